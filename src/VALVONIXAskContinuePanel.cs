using UnityEngine;

/// <summary>
/// Shown when the round's time runs out: continue by watching a rewarded video, or end the round.
/// </summary>
public class VALVONIXAskContinuePanel : VALVONIXPanelUI<VALVONIXObjectPool>
{
	/// <summary>
	/// The video's reward gives the round time again and closes this panel.
	/// </summary>
	public void continueButtonPressed ()
	{
		VALVONIXSingletonClass<VALVONIXSoundManager>.Instance.playButtonSound1 ();
		VALVONIXSingletonClass<VALVONIXAdsManager>.Instance.mVideoReward.show (eVideoRewardType.eVideoRewardWatchContinue);
	}

	/// <summary>
	/// The best score is saved before the game-over panel reads it; that panel closes this one.
	/// </summary>
	public void noButtonPressed ()
	{
		VALVONIXSingletonClass<VALVONIXSoundManager>.Instance.playButtonSound1 ();
		VALVONIXSingletonClass<VALVONIXSaveManager>.Instance.saveBestScore ();
		VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mGameCanvas.showGameOverUI ();
	}
}

/*
 * Runs the pause panel. Opening it stops the ticking sound, halts the time manager's count and
 * logs an analytics event; closing it restarts the count. On Android, opening and closing also
 * show and hide native ads. The two toggles flip the game manager's static music and sound-effect
 * flags, swap the toggle sprite and switch the sound on or off. ExitToMainMenu posts the score,
 * saves, clears the board and returns to the main menu.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using GameSparks.Api.Requests;

public class VALVONIXPauseUI : VALVONIXPanelUI<VALVONIXObjectPool> 
{
	public UnityEngine.UI.Image mBGMTonggle;
	public UnityEngine.UI.Image mSFXTonggle;

	public override void show()
	{
		base.show ();
		VALVONIXSingletonClass<VALVONIXSoundManager>.Instance.stopTimeTicking ();
		VALVONIXSingletonClass<VALVONIXTimeManager>.Instance.mIsStartCount = false;
	    
        // Native ads are shown only on Android, matching the Android-only hide in
        // CloseButtonPressed.
        if (Application.platform == RuntimePlatform.Android)
		{
			VALVONIXSingletonClass<VALVONIXAdsManager>.Instance.mNative.showNativeAds();
		}

		VALVONIXSingletonClass<VALVONIXAnalyticManager>.Instance.trackOpenPauseUI();
	}

	public override void CloseButtonPressed ()
	{
		VALVONIXSingletonClass<VALVONIXSoundManager>.Instance.playButtonSound1 ();
		VALVONIXSingletonClass<VALVONIXTimeManager>.Instance.mIsStartCount = true;
		base.CloseButtonPressed ();

		if (Application.platform == RuntimePlatform.Android)
		{
			VALVONIXSingletonClass<VALVONIXAdsManager>.Instance.mNative.hideNativeAds();
		}
	}

	public void showHowToPlay ()
	{
		VALVONIXSingletonClass<VALVONIXSoundManager>.Instance.playButtonSound1 ();
		VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mGameCanvas.showHowToPlay ();
	}

	public void BGMButtonPressed ()
	{
		VALVONIXSingletonClass<VALVONIXSoundManager>.Instance.playButtonSound1 ();
		// The flag is static on the game manager, so the new state is seen everywhere it is read;
		// the sprite is loaded from Resources on each press.
		VALVONIXGameManager.mGIsMusicOn = !VALVONIXGameManager.mGIsMusicOn;
		
		if (VALVONIXGameManager.mGIsMusicOn)
		{
			mBGMTonggle.sprite = Resources.Load<Sprite>("Art/TonggleOn");
			VALVONIXSingletonClass<VALVONIXSoundManager>.Instance.turnOnBGMMusic ();
		}
		else
		{
			mBGMTonggle.sprite = Resources.Load<Sprite>("Art/TonggleOff");
			VALVONIXSingletonClass<VALVONIXSoundManager>.Instance.turnOffBGMMusic ();
		}
	}

	public void SFXButtonPressed ()
	{
		VALVONIXSingletonClass<VALVONIXSoundManager>.Instance.playButtonSound1 ();
		VALVONIXGameManager.mGIsSFXOn = !VALVONIXGameManager.mGIsSFXOn;

		if (VALVONIXGameManager.mGIsSFXOn)
		{
			mSFXTonggle.sprite = Resources.Load<Sprite>("Art/TonggleOn");	
			VALVONIXSingletonClass<VALVONIXSoundManager>.Instance.turnOnSFXVolume();
		}
		else
		{
			VALVONIXSingletonClass<VALVONIXSoundManager>.Instance.TurnOffSFXVolume();
			mSFXTonggle.sprite = Resources.Load<Sprite>("Art/TonggleOff");
		}
	}

	public void ExitToMainMenu ()
	{
		VALVONIXSingletonClass<VALVONIXSoundManager>.Instance.playButtonSound1 ();
		
		// The score goes to the leaderboard for the current mode and difficulty, both read from
		// the board manager.
		VALVONIXSingletonClass<JFKGPSManager>.Instance.postScoreToLeaderboard(VALVONIXSingletonClassPrefabs<VALVONIXBoardManager , VALVONIXTile>.Instance.mModeType , VALVONIXSingletonClassPrefabs<VALVONIXBoardManager , VALVONIXTile>.Instance.mDifficultType);

		// The posting and the three saves run before clearBoard, while the board still holds the
		// game being left.
		VALVONIXSingletonClass<VALVONIXSaveManager>.Instance.saveBoardData();
		VALVONIXSingletonClass<VALVONIXSaveManager>.Instance.saveBestScore();
		VALVONIXSingletonClass<VALVONIXSaveManager>.Instance.saveGameData();

		VALVONIXSingletonClassPrefabs<VALVONIXBoardManager , VALVONIXTile>.Instance.clearBoard ();
		VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mGameCanvas.showMainMenuUI ();
		VALVONIXSingletonClass<VALVONIXAdsManager>.Instance.mInterstitial.show ();
		VALVONIXGameManager.mGIsOnGamePlay = false;

		VALVONIXSingletonClass<VALVONIXAnalyticManager>.Instance.trackExitMenu(); 
	}
}

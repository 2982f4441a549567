using UnityEngine;

/// <summary>
/// Asks before a new game replaces the saved board; the difficulty panel stays open underneath.
/// </summary>
public class VALVONIXAskOverWriteUI : VALVONIXPanelUI<VALVONIXObjectPool>
{
	private eDifficultType mDifficultTemp;

	public void setDifficultTemp (eDifficultType difficultTemp)
	{
		mDifficultTemp = difficultTemp;
	}

	public void yesButtonPressed ()
	{
		VALVONIXSingletonClass<VALVONIXSoundManager>.Instance.playButtonSound1 ();
		VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mGameCanvas.ClearAllStackAndHidePanel ();
		VALVONIXSingletonClassPrefabs<VALVONIXBoardManager, VALVONIXTile>.Instance.startGame (mDifficultTemp);
	}

	public void noButtonPressed ()
	{
		VALVONIXSingletonClass<VALVONIXSoundManager>.Instance.playButtonSound1 ();
		hide ();
	}
}

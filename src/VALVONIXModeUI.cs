/*
 * Drives the mode-selection panel: each of three buttons plays the button sound and passes its
 * game mode to the board manager's chooseMode, while the back and close handlers dismiss the
 * panel. showModeAnim makes the buttons fly in from below one after another, each rising one world
 * unit past its resting spot before settling back.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class VALVONIXModeUI : VALVONIXPanelUI<VALVONIXObjectPool>
{
	public UnityEngine.UI.Button mRelaxButton;
	public UnityEngine.UI.Button mSurvivalButton;
	public UnityEngine.UI.Button mChallangeButton;

	public void backButtonPressed()
	{
		hide();
	}

	public void showModeAnim()
	{
		// Each button's position at call time is taken as its resting spot, so the buttons should
		// be at rest when this runs; a call made mid-animation would capture a moving position.
		Vector3 tPosition = mRelaxButton.transform.position;
		// The start point is moved down by 0.6 of the world screen height, with x and z set to 0;
		// e.g. with a world height of 10, a button resting at y = 2 starts at y = -4.
		mRelaxButton.transform.position = new Vector3(0,tPosition.y - VALVONIXUtil.getWorldScreenSize().y * 0.6f,0);
		Sequence tMyTweenSequence = DOTween.Sequence();
		
		tMyTweenSequence.Append(mRelaxButton.transform.DOMove(new Vector3(tPosition.x,tPosition.y + 1f,tPosition.z),0.2f));
		tMyTweenSequence.Append(mRelaxButton.transform.DOMove(tPosition,0.1f));

		Vector3 tPosition2 = mSurvivalButton.transform.position;
		mSurvivalButton.transform.position = new Vector3(0,tPosition2.y - VALVONIXUtil.getWorldScreenSize().y * 0.6f,0);

		Sequence tMyTweenSequence2 = DOTween.Sequence();
		// The 0.2 s and 0.4 s delays stagger the buttons, so each one starts as the one before it
		// ends its 0.2 s rise.
		tMyTweenSequence2.SetDelay(0.2f);
		tMyTweenSequence2.Append(mSurvivalButton.transform.DOMove(new Vector3(tPosition2.x,tPosition2.y + 1f,tPosition2.z),0.2f));
		tMyTweenSequence2.Append(mSurvivalButton.transform.DOMove(tPosition2,0.1f));
		
		Vector3 tPosition3 = mChallangeButton.transform.position;
		mChallangeButton.transform.position = new Vector3(0,tPosition3.y - VALVONIXUtil.getWorldScreenSize().y * 0.6f,0);

		Sequence tMyTweenSequence3 = DOTween.Sequence();
		tMyTweenSequence3.SetDelay(0.4f);
		tMyTweenSequence3.Append(mChallangeButton.transform.DOMove(new Vector3(tPosition3.x,tPosition3.y + 1f,tPosition3.z),0.2f));
		tMyTweenSequence3.Append(mChallangeButton.transform.DOMove(tPosition3,0.1f));

	}

	public override void CloseButtonPressed()
	{
		base.CloseButtonPressed ();
		VALVONIXSingletonClass<VALVONIXSoundManager>.Instance.playButtonSound1 ();
	}
	
	public void relaxButtonPressed()
	{
		VALVONIXSingletonClass<VALVONIXSoundManager>.Instance.playButtonSound1 ();
		VALVONIXSingletonClassPrefabs<VALVONIXBoardManager,VALVONIXTile>.Instance.chooseMode(eModeType.eModeTypeRelax);
	}

	public void survivalButtonPressed()
	{
		VALVONIXSingletonClass<VALVONIXSoundManager>.Instance.playButtonSound1 ();
		VALVONIXSingletonClassPrefabs<VALVONIXBoardManager,VALVONIXTile>.Instance.chooseMode(eModeType.eModeTypeSurvival);
	}

	public void challangeButtonPressed ()
	{	
		VALVONIXSingletonClass<VALVONIXSoundManager>.Instance.playButtonSound1 ();
		VALVONIXSingletonClassPrefabs<VALVONIXBoardManager,VALVONIXTile>.Instance.chooseMode(eModeType.eModeTypeChallange);
	}
}

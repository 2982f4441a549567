/*
 * Runs the difficulty-selection panel, which animates its three buttons into place and starts or
 * confirms a new game. Each difficulty button checks for a saved board under the key "BoardData".
 * If one exists, the game canvas asks whether to overwrite it. If not, it clears the panel stack
 * and the board manager starts a game at that difficulty. VALVONIXGameOverUI deletes that key when
 * a game ends, so the overwrite prompt appears only while an unfinished game is saved.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections;


public class VALVONIXDifficultUI : VALVONIXPanelUI<VALVONIXObjectPool>
{
    public Button mEasyButton;
    public Button mNormalButton;
    public Button mHardButton;

	//-------------SettingPanel----------------//
	public Button mAttributionButton;
	public Text mAttributionText;

	public override void Start()
    {
        base.Start();
    }

    public void showDifficultAnim()
    {
        //-------------------Show mEasyButton---------------//
        Vector3 destination = mEasyButton.transform.position;
        // Each button's resting position is read first, then the button is moved below it by 60%
        // of the world screen height, with x and z set to 0. So this must run while the buttons
        // sit at their layout positions; calling it mid-animation would record a shifted position
        // as the destination.
        mEasyButton.transform.position = new Vector3(0f, destination.y - VALVONIXUtil.getWorldScreenSize().y * (0.6f), 0f);
        Sequence sequence = DOTween.Sequence();
        // The button rises to 1 unit above its destination in 0.2 s, then drops back in 0.1 s,
        // which gives a small overshoot and bounce.
        sequence.Append(mEasyButton.transform.DOMove(new Vector3(destination.x, destination.y + 1f, destination.z), 0.2f));
        sequence.Append(mEasyButton.transform.DOMove(destination, 0.1f));

        //------------------Show mNormalButton----------------//
        Vector3 destination2 = mNormalButton.transform.position;
        mNormalButton.transform.position = new Vector3(0f, destination2.y - VALVONIXUtil.getWorldScreenSize().y * (0.6f), 0f);
        Sequence sequence2 = DOTween.Sequence();
        // The delays of 0, 0.2 and 0.4 s stagger the buttons so that each one starts as the one
        // before it reaches its peak.
        sequence2.SetDelay(0.2f);
        sequence2.Append(mNormalButton.transform.DOMove(new Vector3(destination2.x, destination2.y + 1f, destination2.z), 0.2f));
        sequence2.Append(mNormalButton.transform.DOMove(destination2, 0.1f));

        
        //-------------------Show mHardButton---------------//
        Vector3 destination3 = mHardButton.transform.position;
        mHardButton.transform.position = new Vector3(0f, destination3.y - VALVONIXUtil.getWorldScreenSize().y * (0.6f), 0f);
        Sequence sequence3 = DOTween.Sequence();
        sequence3.SetDelay(0.4f);
        sequence3.Append(mHardButton.transform.DOMove(new Vector3(destination3.x, destination3.y + 1f, destination3.z), 0.2f));
        sequence3.Append(mHardButton.transform.DOMove(destination3, 0.1f));

	}

    public void backButtonPressed()
    {
        VALVONIXSingletonClass<VALVONIXSoundManager>.Instance.playButtonSound1();
        hide();
    }

    public void easyButtonPressed()
    {
        VALVONIXSingletonClass<VALVONIXSoundManager>.Instance.playButtonSound1();
        // A saved board means an unfinished game, so the player is asked before it is replaced.
        // The chosen difficulty is passed along so that the prompt can start the right game.
        if (ES2.Exists("BoardData"))
        {
            VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mGameCanvas.showAskOverWriteSaveUI(eDifficultType.eDifficultTypeEasy);
        }
        else
        {
            // Panels are cleared before startGame, so the board is not left under open menus.
            VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mGameCanvas.ClearAllStackAndHidePanel();
            VALVONIXSingletonClassPrefabs<VALVONIXBoardManager, VALVONIXTile>.Instance.startGame(eDifficultType.eDifficultTypeEasy);
        }
    }

    public void normalButtonPressed()
    {
        VALVONIXSingletonClass<VALVONIXSoundManager>.Instance.playButtonSound1();
        if (ES2.Exists("BoardData"))
        {
            VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mGameCanvas.showAskOverWriteSaveUI(eDifficultType.eDifficultTypeNormal);
        }
        else
        {
            VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mGameCanvas.ClearAllStackAndHidePanel();
            VALVONIXSingletonClassPrefabs<VALVONIXBoardManager, VALVONIXTile>.Instance.startGame(eDifficultType.eDifficultTypeNormal);
        }
    }

    public void HardButtonPressed()
    {
        VALVONIXSingletonClass<VALVONIXSoundManager>.Instance.playButtonSound1();
        if (ES2.Exists("BoardData"))
        {
            VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mGameCanvas.showAskOverWriteSaveUI(eDifficultType.eDifficultTypeHard);
        }
        else
        {
            VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mGameCanvas.ClearAllStackAndHidePanel();
            VALVONIXSingletonClassPrefabs<VALVONIXBoardManager, VALVONIXTile>.Instance.startGame(eDifficultType.eDifficultTypeHard);
        }
    }
		
	public void attributionButtonPressed(){
		// The label shows the attribution address for one second, then returnText puts the caption
		// back.
		mAttributionText.text = "http://freedesignfile.com/";
		StartCoroutine( returnText());
	}

	IEnumerator returnText(){
		yield return new WaitForSeconds(1f);
		mAttributionText.text = "Attribution";
	}
}

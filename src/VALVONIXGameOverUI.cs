/*
 * Shows the game-over panel and closes out the finished game. show() closes the continue prompt,
 * stops the ticking sound, plays the game-over sound, shows the banner ad, and drops the panel in
 * from above. It then fills in the score and best score, posts the score through JFKGPSManager,
 * and deletes the saved board so the game can't be resumed. The buttons go back to the main menu
 * or open the leaderboard for the mode and difficulty just played, which are read from the board
 * manager singleton.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class VALVONIXGameOverUI : VALVONIXPanelUI<VALVONIXObjectPool>
{
    public GameObject mGameOverPanel;
    public Text mScoreValueText;
    public Text mBestScoreValueText;

    public override void Start()
    {
        base.Start();
    }

    public override void show()
    {
        base.show();

        VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mGameCanvas.mAskContinueUI.CloseButtonPressed();
        VALVONIXSingletonClass<VALVONIXSoundManager>.Instance.stopTimeTicking();
        VALVONIXSingletonClass<VALVONIXSoundManager>.Instance.playGameOver();
        VALVONIXSingletonClass<VALVONIXAdsManager>.Instance.mBanner.show();

		Vector3 destination = mGameOverPanel.transform.position;
		// The panel starts 60% of the world screen height above its resting position, with x and z
		// set to 0. It is turned on in the sequence's first callback, then moves to 1 unit below
		// its destination in 0.2 s and settles in 0.1 s.
		mGameOverPanel.transform.position = new Vector3(0f, destination.y + VALVONIXUtil.getWorldScreenSize().y * (0.6f), 0f);
		Sequence sequence = DOTween.Sequence();
		sequence.AppendCallback(()=> {
			mGameOverPanel.gameObject.SetActive(true);
		});
		sequence.Append(mGameOverPanel.transform.DOMove(new Vector3(destination.x, destination.y - 1f, destination.z), 0.2f));
		sequence.Append(mGameOverPanel.transform.DOMove(destination, 0.1f));
		sequence.SetAutoKill(true);

		updateScoreText(VALVONIXGameManager.mGPlayerScore);
        // The best score is looked up first by the board manager's current mode and then by its
        // difficulty, so both must still hold the values of the game that just ended.
        updateBestScoreText(VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mScoreDict[VALVONIXSingletonClassPrefabs<VALVONIXBoardManager, VALVONIXTile>.Instance.mModeType].mDifficultDict[VALVONIXSingletonClassPrefabs<VALVONIXBoardManager, VALVONIXTile>.Instance.mDifficultType]);
        // Posting succeeds only if the user is signed in; otherwise postingScore drops it without
        // a message.
        VALVONIXSingletonClass<JFKGPSManager>.Instance.postScoreToLeaderboard(VALVONIXSingletonClassPrefabs<VALVONIXBoardManager, VALVONIXTile>.Instance.mModeType, VALVONIXSingletonClassPrefabs<VALVONIXBoardManager, VALVONIXTile>.Instance.mDifficultType);


        if (ES2.Exists("BoardData"))
        {

            Debug.Log("delete File");
            // Removing the save here means the difficulty panel will start the next game without
            // asking to overwrite it.
            ES2.Delete("BoardData");
        }
    }

    public void updateScoreText(int score)
    {
        // Adding the int to string.Empty turns it into its decimal text.
        mScoreValueText.text = string.Empty + score;
    }

    public void updateBestScoreText(int bestScore)
    {
        mBestScoreValueText.text = string.Empty + bestScore;
    }

    public void mainMenuButtonPressed()
    {
        VALVONIXSingletonClass<VALVONIXSoundManager>.Instance.playButtonSound1();
        // The board is cleared before the menu is shown, so no tiles from the ended game stay
        // behind it.
        VALVONIXSingletonClassPrefabs<VALVONIXBoardManager, VALVONIXTile>.Instance.clearBoard();
        VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mGameCanvas.showMainMenuUI();
    }

    public void openLeaderboard()
    {
        VALVONIXSingletonClass<VALVONIXSoundManager>.Instance.playButtonSound1();
        // Uses the same nine ids as JFKGPSManager.postScoreToLeaderboard, so the board that opens
        // is the one the score was posted to. That overload opens the board only on Android and
        // tries to sign in when not signed in.
        if (VALVONIXSingletonClassPrefabs<VALVONIXBoardManager, VALVONIXTile>.Instance.mModeType == eModeType.eModeTypeRelax)
        {
            switch (VALVONIXSingletonClassPrefabs<VALVONIXBoardManager, VALVONIXTile>.Instance.mDifficultType)
            {
                case eDifficultType.eDifficultTypeEasy:
                    VALVONIXSingletonClass<JFKGPSManager>.Instance.showLeaderboard("LEADERBOARD_BEGINNER_ID");
                    break;
                case eDifficultType.eDifficultTypeNormal:
                    VALVONIXSingletonClass<JFKGPSManager>.Instance.showLeaderboard("LEADERBOARD_NORMAL_ID");
                    break;
                case eDifficultType.eDifficultTypeHard:
                    VALVONIXSingletonClass<JFKGPSManager>.Instance.showLeaderboard("LEADERBOARD_PRO_ID");
                    break;
            }
        }
        else if (VALVONIXSingletonClassPrefabs<VALVONIXBoardManager, VALVONIXTile>.Instance.mModeType == eModeType.eModeTypeSurvival)
        {

            switch (VALVONIXSingletonClassPrefabs<VALVONIXBoardManager, VALVONIXTile>.Instance.mDifficultType)
            {
                case eDifficultType.eDifficultTypeEasy:
                    VALVONIXSingletonClass<JFKGPSManager>.Instance.showLeaderboard("LEADERBOARD_SURVIVAL_BEGINNER_ID");
                    break;
                case eDifficultType.eDifficultTypeNormal:
                    VALVONIXSingletonClass<JFKGPSManager>.Instance.showLeaderboard("LEADERBOARD_SURVIVAL_NORMAL_ID");
                    break;
                case eDifficultType.eDifficultTypeHard:
                    VALVONIXSingletonClass<JFKGPSManager>.Instance.showLeaderboard("LEADERBOARD_SURVIVAL_PRO_ID");
                    break;
            }
        }
        else if (VALVONIXSingletonClassPrefabs<VALVONIXBoardManager, VALVONIXTile>.Instance.mModeType == eModeType.eModeTypeChallange)
        {

            switch (VALVONIXSingletonClassPrefabs<VALVONIXBoardManager, VALVONIXTile>.Instance.mDifficultType)
            {
                case eDifficultType.eDifficultTypeEasy:
                    VALVONIXSingletonClass<JFKGPSManager>.Instance.showLeaderboard("LEADERBOARD_CHALLANGE_BEGINNER_ID");
                    break;
                case eDifficultType.eDifficultTypeNormal:
                    VALVONIXSingletonClass<JFKGPSManager>.Instance.showLeaderboard("LEADERBOARD_CHALLANGE_NORMAL_ID");
                    break;
                case eDifficultType.eDifficultTypeHard:
                    VALVONIXSingletonClass<JFKGPSManager>.Instance.showLeaderboard("LEADERBOARD_CHALLANGE_PRO_ID");
                    break;
            }
        }
    }

}

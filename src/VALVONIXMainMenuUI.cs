/*
 * Drives the main menu panel, whose elements stay hidden from Awake until showMainMenuAnimUI
 * starts music and ads and pops the title and buttons in one after another with DOTween sequences.
 * The sign-in button's label and click action follow the connection state. They are refreshed when
 * the menu is shown and whenever the GPS manager raises its login or sign-out event. The load
 * callback rebuilds a saved game by copying each saved value into the board, time and game
 * managers and pushing it to the game UI, in an order the UI updates depend on. Share and rate act
 * only on Android.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class VALVONIXMainMenuUI : VALVONIXPanelUI<VALVONIXObjectPool>
{
    #region public
    public Image mGameTitle;
    public Button mStartButton;
    public Button mLoadButton;
    public Button mGoogleConnectButton;
    public Button mAchievementButton;
    public Button mLeaderboardButton;
    public Button mNativeShareButton;
    public Button mRateUsButton;
    public Text mGPSSignInDescText;
    #endregion

    #region virtual function
    // --------------------------------------------------
    // @brief   : awake function use for panel initilalize
    // @param   : none
    // @return  : none
    // --------------------------------------------------
    public override void Awake()
    {
        base.Awake();

        // Elements start inactive so nothing shows before showMainMenuAnimUI reveals them. The
        // sign-in label is not touched here, only its button.
        hideAllUI();
    }

    // --------------------------------------------------
    // @brief   : start after Awake fucntion 
    // @param   : none
    // @return  : none
    // --------------------------------------------------
    public override void Start()
    {
        base.Start();

        // Both events share one handler because it takes the signed-in state as a bool and
        // rebuilds the button either way.
        VALVONIXSingletonClass<JFKGPSManager>.Instance.mGPSLoginEvent += updateGPSText;
        VALVONIXSingletonClass<JFKGPSManager>.Instance.mGPSSignOutEvent += updateGPSText;
    }
    #endregion

    #region hide UI
    // --------------------------------------------------
    // @brief   : hide all button and image UI
    // @param   : none
    // @return  : none
    // --------------------------------------------------
    public void hideAllUI()
    {
        mGameTitle.gameObject.SetActive(false);
        mStartButton.gameObject.SetActive(false);
        mLoadButton.gameObject.SetActive(false);
        mGoogleConnectButton.gameObject.SetActive(false);
        mAchievementButton.gameObject.SetActive(false);
        mLeaderboardButton.gameObject.SetActive(false);
        mNativeShareButton.gameObject.SetActive(false);
        mRateUsButton.gameObject.SetActive(false);
    }
    #endregion

    #region show main menu UI
    // --------------------------------------------------
    // @brief   : Play the main menu animation 
    // @param   : none
    // @return  : none
    // --------------------------------------------------
    public void showMainMenuAnimUI()
    {
        // Showing the menu also starts its music, shows the banner and hides native ads, so these
        // side effects repeat each time the animation is played.
        VALVONIXSingletonClass<VALVONIXSoundManager>.Instance.playMainMenuBackgroundMusic();
        VALVONIXSingletonClass<VALVONIXAdsManager>.Instance.mBanner.show();
        VALVONIXSingletonClass<VALVONIXAdsManager>.Instance.mNative.hideNativeAds();
        // Sets the sign-in button from the current connection state instead of waiting for the
        // next login or sign-out event.
        updateGPSText(VALVONIXSingletonClass<JFKGPSManager>.Instance.mIsConnect);

        //for call back use
        float delayTimeTotal = 0.5f;

        //first component to appear
        mGameTitle.transform.localScale = Vector3.zero;
        // Every element follows the same pattern. Its scale is zeroed beforehand, the sequence
        // waits its delay and activates the object, then it overshoots to 1.1 over 0.2 seconds and
        // settles to 1 over 0.1 seconds, so each pop lasts 0.3 seconds.
        Sequence component1Sequence = DOTween.Sequence();
        component1Sequence.SetDelay(delayTimeTotal);
        component1Sequence.AppendCallback(delegate ()
        {
            mGameTitle.gameObject.SetActive(true);
        });
        component1Sequence.Append(mGameTitle.transform.DOScale(1.1f, 0.2f));
        component1Sequence.Append(mGameTitle.transform.DOScale(1, 0.1f));

        //next component to appear
        delayTimeTotal += 0.3f;
        mStartButton.transform.localScale = Vector3.zero;
        Sequence component2Sequence = DOTween.Sequence();
        // The start button appears at 0.8 seconds, 0.3 after the title at 0.5, and every later
        // element adds another 0.3.
        component2Sequence.SetDelay(delayTimeTotal);
        component2Sequence.AppendCallback(delegate ()
        {
            mStartButton.gameObject.SetActive(true);
        });
        component2Sequence.Append(mStartButton.transform.DOScale(1.1f, 0.2f));
        component2Sequence.Append(mStartButton.transform.DOScale(1, 0.1f));

        //next component to appear
        delayTimeTotal += 0.3f;
        // The load button is offered only when ES2.Exists reports the BoardData key.
        if (ES2.Exists("BoardData"))
        {
            mLoadButton.transform.localScale = Vector3.zero;
            Sequence component3Sequence = DOTween.Sequence();
            component3Sequence.SetDelay(delayTimeTotal);
            component3Sequence.AppendCallback(delegate ()
            {
                mLoadButton.gameObject.SetActive(true);
            });
            component3Sequence.Append(mLoadButton.transform.DOScale(1.1f, 0.2f));
            component3Sequence.Append(mLoadButton.transform.DOScale(1, 0.1f));

            //next component to appear
            delayTimeTotal += 0.3f;
        }
        else
        {
            // Without a save no delay step is consumed, so later elements move up a slot. The
            // sign-in button then appears at 1.1 seconds instead of 1.4, and the rate button at
            // 2.3 instead of 2.6.
            mLoadButton.gameObject.SetActive(false);
        }

        //next component to appear
        mGoogleConnectButton.transform.localScale = Vector3.zero;
        Sequence component4Sequence = DOTween.Sequence();
        component4Sequence.SetDelay(delayTimeTotal);
        component4Sequence.AppendCallback(delegate ()
        {
            mGoogleConnectButton.gameObject.SetActive(true);
        });
        component4Sequence.Append(mGoogleConnectButton.transform.DOScale(1.1f, 0.2f));
        component4Sequence.Append(mGoogleConnectButton.transform.DOScale(1, 0.1f));

        //next component to appear
        delayTimeTotal += 0.3f;
        // Leaderboard is revealed before achievements, the reverse of the order in which the
        // fields are declared and hidden.
        mLeaderboardButton.transform.localScale = Vector3.zero;
        Sequence component5Sequence = DOTween.Sequence();
        component5Sequence.SetDelay(delayTimeTotal);
        component5Sequence.AppendCallback(delegate ()
        {
            mLeaderboardButton.gameObject.SetActive(true);
        });
        component5Sequence.Append(mLeaderboardButton.transform.DOScale(1.1f, 0.2f));
        component5Sequence.Append(mLeaderboardButton.transform.DOScale(1, 0.1f));

        //next component to appear
        delayTimeTotal += 0.3f;
        mAchievementButton.transform.localScale = Vector3.zero;
        Sequence component6Sequence = DOTween.Sequence();
        component6Sequence.SetDelay(delayTimeTotal);
        component6Sequence.AppendCallback(delegate ()
        {
            mAchievementButton.gameObject.SetActive(true);
        });
        component6Sequence.Append(mAchievementButton.transform.DOScale(1.1f, 0.2f));
        component6Sequence.Append(mAchievementButton.transform.DOScale(1, 0.1f));

        //next component to appear
        delayTimeTotal += 0.3f;
        mNativeShareButton.transform.localScale = Vector3.zero;
        Sequence component7Sequence = DOTween.Sequence();
        component7Sequence.SetDelay(delayTimeTotal);
        component7Sequence.AppendCallback(delegate ()
        {
            mNativeShareButton.gameObject.SetActive(true);
        });
        component7Sequence.Append(mNativeShareButton.transform.DOScale(1.1f, 0.2f));
        component7Sequence.Append(mNativeShareButton.transform.DOScale(1, 0.1f));

        //next component to appear
        delayTimeTotal += 0.3f;
        // This is the last element. With a save present it starts at 2.6 seconds, so the whole
        // menu finishes at 2.9 after its 0.3 of scaling.
        mRateUsButton.transform.localScale = Vector3.zero;
        Sequence component8Sequence = DOTween.Sequence();
        component8Sequence.SetDelay(delayTimeTotal);
        component8Sequence.AppendCallback(delegate ()
        {
            mRateUsButton.gameObject.SetActive(true);
        });
        component8Sequence.Append(mRateUsButton.transform.DOScale(1.1f, 0.2f));
        component8Sequence.Append(mRateUsButton.transform.DOScale(1, 0.1f));
    }
    #endregion

    #region button pressed
    // --------------------------------------------------
    // @brief   : call back when start button pressed
    // @param   : none
    // @return  : none
    // --------------------------------------------------
    public void startGameButtonPressed()
    {
        VALVONIXSingletonClass<VALVONIXSoundManager>.Instance.playButtonSound1();
        // Only opens the mode selection panel through the game canvas; no board state is set here.
        VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mGameCanvas.showModeMenuUI();
    }

    // --------------------------------------------------
    // @brief   : call back when load game button pressed
    // @param   : none
    // @return  : none
    // --------------------------------------------------
    public void loadGamePressed()
    {

        // The interstitial is requested before the panels are cleared and the board is rebuilt
        // underneath it.
        VALVONIXSingletonClass<VALVONIXAdsManager>.Instance.mInterstitial.show();
        // Analytics records the press before any board data is read.
        VALVONIXSingletonClass<VALVONIXAnalyticManager>.Instance.trackLoadButtonPressed();
        VALVONIXSingletonClass<VALVONIXSoundManager>.Instance.playButtonSound1();
        VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mGameCanvas.ClearAllStackAndHidePanel();

        // This callback is reached from the load button, which showMainMenuAnimUI activates only
        // when the BoardData key exists. Every value below comes from this one record.
        VALVONIXBoardSaveData boardData = VALVONIXSingletonClass<VALVONIXSaveManager>.Instance.loadBoardData();

        //set mode
        VALVONIXSingletonClassPrefabs<VALVONIXBoardManager, VALVONIXTile>.Instance.mModeType = boardData.mModeType;

        //use in UI change 
        VALVONIXSingletonClassPrefabs<VALVONIXBoardManager, VALVONIXTile>.Instance.startGame(boardData.mDifficultType);

        //update from load game
        VALVONIXSingletonClassPrefabs<VALVONIXBoardManager, VALVONIXTile>.Instance.updateFromLoadGame(boardData.mTileArray);

        //update current game score
        VALVONIXGameManager.mGPlayerScore = boardData.mCurrentBoardScore;
        // The static score is set before the label because updateScore only writes text, while
        // showScore later redraws the label from mGPlayerScore on each new score.
        VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mGameCanvas.mGameUI.updateScore(boardData.mCurrentBoardScore);

        //update current game stage
        VALVONIXSingletonClassPrefabs<VALVONIXBoardManager, VALVONIXTile>.Instance.mBoardStage = boardData.mStage;

        // Stage is stored on the board and pushed to the label separately, since updateStageText
        // only sets text.
        VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mGameCanvas.mGameUI.updateStageText(boardData.mStage);

        //update current game time
        VALVONIXSingletonClass<VALVONIXTimeManager>.Instance.mGameTime = boardData.mGameTime;

        //update max time
        VALVONIXSingletonClass<VALVONIXTimeManager>.Instance.updateMaxTime();

        // Order matters here. updateTime returns early when mMaxGameTime is 0 or the mode is
        // Relax, so the mode set above and updateMaxTime must both run first. The bar then fills
        // with mGameTime over the maximum, for example 90 of 180 seconds gives half.
        VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mGameCanvas.mGameUI.updateTime(boardData.mGameTime);

        //update time played, stages cleared without find and finds used
        VALVONIXSingletonClass<VALVONIXTimeManager>.Instance.mPassGameTime = boardData.mPassGameTime;
        // Play statistics are restored as well, so counts such as stages cleared without find
        // continue from the saved values.
        VALVONIXSingletonClassPrefabs<VALVONIXBoardManager, VALVONIXTile>.Instance.mClearStageWithoutFind = boardData.mStageClearWithoutFind;
        // Find and shuffle are stored per board but displayed together with the bought global
        // totals. For example, a saved find count of 0 plus 10 bought shows 10 and the button runs
        // findPairs, whereas a total of 0 or less turns it into a shortcut to the shop.
        VALVONIXSingletonClassPrefabs<VALVONIXBoardManager, VALVONIXTile>.Instance.mUseFindCount = boardData.mUseFindValue;

        //set find value
        VALVONIXSingletonClassPrefabs<VALVONIXBoardManager, VALVONIXTile>.Instance.mFindValue = boardData.mFindValue;

        //update currecnt game find text
        VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mGameCanvas.mGameUI.updateFindText(boardData.mFindValue + VALVONIXGameManager.mGBFindValue);

        //set shuffle value
        VALVONIXSingletonClassPrefabs<VALVONIXBoardManager, VALVONIXTile>.Instance.mShuffleValue = boardData.mShuffleValue;

        //update current game shuffle text
        VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mGameCanvas.mGameUI.updateShuffleText(boardData.mShuffleValue + VALVONIXGameManager.mGBShuffleValue);

        //update the board move type
        VALVONIXSingletonClassPrefabs<VALVONIXBoardManager, VALVONIXTile>.Instance.mMoveEmptyNeighbourType = boardData.mMoveEmptyType;
    }

    // --------------------------------------------------
    // @brief   : call google achivement
    // @param   : none
    // @return  : none
    // --------------------------------------------------
    public void showGoogleAchivementButtonPressed()
    {
        VALVONIXSingletonClass<VALVONIXSoundManager>.Instance.playButtonSound1();
        VALVONIXSingletonClass<JFKGPSManager>.Instance.showAchievement();

        // Analytics is tracked after the achievement screen is requested.
        VALVONIXSingletonClass<VALVONIXAnalyticManager>.Instance.trackOpenAchievement();
    }

    // --------------------------------------------------
    // @brief   : call google leaderboard
    // @param   : none
    // @return  : none
    // --------------------------------------------------
    public void showLeaderboardGoogleButtonPressed()
    {
        VALVONIXSingletonClass<VALVONIXSoundManager>.Instance.playButtonSound1();
        VALVONIXSingletonClass<JFKGPSManager>.Instance.showLeaderboard();

        // Analytics is tracked after the leaderboard screen is requested.
        VALVONIXSingletonClass<VALVONIXAnalyticManager>.Instance.trackOpenLeaderboard();
    }

    // --------------------------------------------------
    // @brief   : update the gps text and callback button
    // @param   : status : whether the player is signed in
    // @return  : none
    // --------------------------------------------------
    public void updateGPSText(bool status)
    {
        // Listeners are cleared first because this runs on every login, sign-out and menu show.
        // Without this, handlers would stack and a single press could both sign out and reconnect.
        mGoogleConnectButton.onClick.RemoveAllListeners();
        if (status == true)
        {
            // When signed in, the label offers sign-out and the click calls signOut.
            mGPSSignInDescText.text = "Sign out";
            mGoogleConnectButton.onClick.AddListener(delegate ()
            {
                VALVONIXSingletonClass<VALVONIXSoundManager>.Instance.playButtonSound1();
                VALVONIXSingletonClass<JFKGPSManager>.Instance.signOut();
            });
        }
        else
        {
            // When not signed in, the label offers sign-in and the click calls connectGPS.
            mGPSSignInDescText.text = "Sign in";
            mGoogleConnectButton.onClick.AddListener(delegate ()
            {
                VALVONIXSingletonClass<VALVONIXSoundManager>.Instance.playButtonSound1();
                VALVONIXSingletonClass<JFKGPSManager>.Instance.connectGPS();
            });
        }
    }

    // --------------------------------------------------
    // @brief   : call native share
    // @param   : none
    // @return  : none
    // --------------------------------------------------
    public void nativeShareButtonPressed()
    {
        // Share and its analytics run only on Android; on any other platform the press does
        // nothing.
        if (Application.platform == RuntimePlatform.Android)
        {
            // Sends a fixed title and promotional message through the share manager.
            VALVONIXSingletonClass<VALVONIXShareManager>.Instance.shareTextMassage("#ONET Connect Animal", "Let's play onet connect animal on android for free  https://play.google.com/apps/publish/?dev_acc=DEVELOPER_ACCOUNT_ID#AppDashboardPlace:p=com.Zennelix.OnetFruit");
            VALVONIXSingletonClass<VALVONIXAnalyticManager>.Instance.trackNativeShare();
        }
    }

    // --------------------------------------------------
    // @brief   : call rate us if is android
    // @param   : none
    // @return  : none
    // --------------------------------------------------
    public void rateUsButtonPressed()
    {
        // Uses the same Android-only guard as share, so on other platforms there is no popup and
        // no rate-us tracking.
        if (Application.platform == RuntimePlatform.Android)
        {
            VALVONIXSingletonClass<VALVONIXAndroidNativePopupManager>.Instance.OnRatePopUp();

            VALVONIXSingletonClass<VALVONIXAnalyticManager>.Instance.trackRateUs();
        }
    }
    #endregion
}

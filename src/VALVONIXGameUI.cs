using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// In-game HUD panel; it subscribes to game manager events in Start, so those events only reach it
/// after Start has run.
/// </summary>
public class VALVONIXGameUI : VALVONIXPanelUI<VALVONIXObjectPool>
{
    #region public
    public GameObject mTimebar;
    public Text mGameTimeText;
    public Image mGameTimeForegroundBar;
    public GameObject mCombarBar;
    public Text mComboTimeText;
    public Image mComboTimeForegroundBar;
    public VALVONIXPraiseWord mPraiseWordCombo;
    public VALVONIXScore mScorePrefab;
    public Button mFindButton;
    public Button mShuffleButton;
    public Image mFindPlusButton;
    public Image mShufflePlusButton;
    public Text mScoreText;
    public Text mShuffleText;
    public Text mFindText;
    public Text mStageText;
    #endregion

    #region private
    private float mCurrentTimePercentage;
    private float mCurrentComboTimePercentage;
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
    }

    // --------------------------------------------------
    // @brief   : start after Awake fucntion 
    // @param   : none
    // @return  : none
    // --------------------------------------------------
    public override void Start()
    {
        base.Start();

        // These subscriptions are never removed here, so a second Start or a destroyed panel would
        // leave stale handlers on the game manager.
        VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mHandleEvent.mUpdateGameTimeEvent += updateTime;
        VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mHandleEvent.mUpdateComboTimeEvent += updateComboTime;
        VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mHandleEvent.mUpdateScoreEvent += showScore;
        VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mHandleEvent.mUpdateShuffleEvent += updateShuffleText;
        VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mHandleEvent.mUpdateFindEvent += updateFindText;
        VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mHandleEvent.mUpdateStageEvent += updateStageText;

        // Shows zero until the first score event arrives.
        restartScore();
    }
    #endregion

    #region hide show and restart
    // --------------------------------------------------
    // @brief   : hide the game time
    // @param   : none 
    // @return  : none
    // --------------------------------------------------
    public void hideGameTime()
    {
        // With the time bar hidden, the combo bar moves up to take its place at -50.
        mTimebar.gameObject.SetActive(false);
        RectTransform rt = mCombarBar.GetComponent<RectTransform>();
        rt.anchoredPosition = new Vector3(0, -50, 0);
    }

    // --------------------------------------------------
    // @brief   : restart the game score text
    // @param   : none 
    // @return  : none
    // --------------------------------------------------
    public void restartScore()
    {
        mScoreText.text = "" + 0;
    }

    // --------------------------------------------------
    // @brief   : show the game time
    // @param   : time : game time to display 
    // @return  : none
    // --------------------------------------------------
    public void showGameTime(float time)
    {
        mTimebar.gameObject.SetActive(true);
        RectTransform rt = mCombarBar.GetComponent<RectTransform>();

        // With the time bar showing, the combo bar sits lower at -100 so the two do not overlap.
        rt.anchoredPosition = new Vector3(0, -100, 0);
     
        mGameTimeText.text = VALVONIXUtil.convertSecondToTime2(time);
        // A fresh game starts with a full bar; the fill is driven by the x scale, from 0 (empty)
        // to 1 (full).
        mCurrentTimePercentage = 1;
        Vector3 newScale = new Vector3(mCurrentTimePercentage, 1, 1);
        mGameTimeForegroundBar.transform.localScale = newScale;
    }

    // --------------------------------------------------
    // @brief   : restart the combo time
    // @param   : none 
    // @return  : none
    // --------------------------------------------------
    public void restartComboTime()
    {
        mCombarBar.gameObject.SetActive(true);

        // Same as the time bar: x scale 1 means the full combo window is left.
        mCurrentComboTimePercentage = 1;
        Vector3 newScale = new Vector3(mCurrentComboTimePercentage, 1, 1);
        mComboTimeForegroundBar.transform.localScale = newScale;
    }
    #endregion

    #region update component
    // --------------------------------------------------
    // @brief   : update the shuffle plus button and text
    // @param   : value : value of shuffle 
    // @return  : none
    // --------------------------------------------------
    public void updateShuffleText(int value)
    {
        // Clearing first keeps only one handler, so each press does a single action however often
        // the count is updated.
        mShuffleButton.onClick.RemoveAllListeners();

        // A count of zero or less turns the button into a shortcut to the shop instead of a
        // shuffle.
        if (value <= 0)
        {
            mShuffleText.gameObject.SetActive(false);
            mShufflePlusButton.gameObject.SetActive(true);

            mShuffleButton.onClick.AddListener(delegate ()
            {
                VALVONIXSingletonClass<VALVONIXSoundManager>.Instance.playButtonSound1();

                VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mGameCanvas.showShopUI();
            });
        }
        else
        {
            mShuffleText.gameObject.SetActive(true);
            // Only positive counts are shown as text; at zero the plus icon takes the text's
            // place.
            mShuffleText.text = "" + value;
            mShufflePlusButton.gameObject.SetActive(false);

            mShuffleButton.onClick.AddListener(delegate ()
            {
                VALVONIXSingletonClass<VALVONIXSoundManager>.Instance.playButtonSound1();

                VALVONIXSingletonClassPrefabs<VALVONIXBoardManager, VALVONIXTile>.Instance.shuffleTile();
            });
        }
    }

    // --------------------------------------------------
    // @brief   : update the find plus button and text
    // @param   : value : value of find 
    // @return  : none
    // --------------------------------------------------
    public void updateFindText(int value)
    {
        // Same pattern as the shuffle button: reset the listeners, then bind either the shop or
        // the find action.
        mFindButton.onClick.RemoveAllListeners();

        // Zero or negative finds leaves the player with a shop button only.
        if (value <= 0)
        {
            mFindText.gameObject.SetActive(false);
            mFindPlusButton.gameObject.SetActive(true);

            mFindButton.onClick.AddListener(delegate ()
            {
                VALVONIXSingletonClass<VALVONIXSoundManager>.Instance.playButtonSound1();

                VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mGameCanvas.showShopUI();
            });
        }
        else
        {
            mFindText.gameObject.SetActive(true);
            mFindText.text = "" + value;
            mFindPlusButton.gameObject.SetActive(false);

            mFindButton.onClick.AddListener(delegate ()
            {

                VALVONIXSingletonClass<VALVONIXSoundManager>.Instance.playButtonSound1();

                VALVONIXSingletonClassPrefabs<VALVONIXBoardManager, VALVONIXTile>.Instance.findPairs();
            });
        }
    }

    // --------------------------------------------------
    // @brief   : show the praise word when player match the tile 
    // @param   : comboValue : value of tile player match
    // @return  : none
    // --------------------------------------------------
    public void updatePraiseComboText(int comboValue)
    {
        // Combos of 2 or less show no praise word. Values are capped at 9, so the enum index runs
        // from 1 (combo 3) to 7 (combo 9 or more).
        if (comboValue > 2)
        {
            if (comboValue >= 9)
                comboValue = 9;
            mPraiseWordCombo.showPraiseWord((ePraiseWordType)(comboValue - 2));
        }
    }

    // --------------------------------------------------
    // @brief   : spawn the score  
    // @param   : scoreValue : score to display
    // @param   : pos : position to sapwn the score
    // @return  : none
    // --------------------------------------------------
    public void showScore(int scoreValue,Vector3 pos)
    {
        // Score popups come from a pool and are put under the AlignCenter child so they are
        // positioned inside that container.
        VALVONIXScore score = mScorePrefab.intancePool<VALVONIXScore>();
        score.transform.SetParent(transform.FindChild("AlignCenter"));
        score.updateScoreText(scoreValue, pos);
        
        // The total comes from the game manager's global score, not from scoreValue, which is only
        // the amount shown in the popup.
        mScoreText.text = VALVONIXGameManager.mGPlayerScore.ToString();
    }

    // --------------------------------------------------
    // @brief   : stop the combo time
    // @param   : none
    // @return  : none
    // --------------------------------------------------
    public void stopComboTime()
    {
        mCombarBar.gameObject.SetActive(false);
    }

    // --------------------------------------------------
    // @brief   : update the game time 
    // @param   : time : set of time dependent on current time
    // @return  : none
    // --------------------------------------------------
    public void updateTime(float time)
    {
        // Infinity mode has no countdown. A max time of zero would divide by zero below, so both
        // cases leave the bar unchanged.
        if (VALVONIXSingletonClassPrefabs<VALVONIXBoardManager, VALVONIXTile>.Instance.mModeType == eModeType.eModeTypeRelax || VALVONIXSingletonClass<VALVONIXTimeManager>.Instance.mMaxGameTime == 0)
        {
            return;
        }
        // Time can go below zero between ticks; it is clamped so the bar never gets a negative
        // scale.
        if (time <= 0)
        {
            time = 0;
        }
        // The fill is the fraction of the max time left, e.g. 30 left of 120 gives a scale of
        // 0.25.
        mCurrentTimePercentage = time / VALVONIXSingletonClass<VALVONIXTimeManager>.Instance.mMaxGameTime;
        mGameTimeText.text = VALVONIXUtil.convertSecondToTime2(time);
        Vector3 newScale = new Vector3(mCurrentTimePercentage, 1, 1);
        mGameTimeForegroundBar.transform.localScale = newScale;
    }

    // --------------------------------------------------
    // @brief   : update the stage text
    // @param   : stageValue : stage of the game
    // @return  : none
    // --------------------------------------------------
    public void updateStageText(int stageValue)
    {
        mStageText.text = "Stage    " + stageValue;
    }

    // --------------------------------------------------
    // @brief   : update the combo time
    // @param   : time : set of the combo time
    // @return  : none
    // --------------------------------------------------
    public void updateComboTime(float time)
    {
        // Clamped for the same reason as the game time.
        if (time <= 0)
        {
            time = 0;
        }
        // The fill is the fraction of the combo window left, e.g. 1.5 left of 3 seconds gives a
        // scale of 0.5.
        mCurrentComboTimePercentage = time / VALVONIXSetting.COMBO_TIME;
        mComboTimeText.text = VALVONIXUtil.convertSecondToTime2(time);
        Vector3 newScale = new Vector3(mCurrentComboTimePercentage, 1, 1);
        mComboTimeForegroundBar.transform.localScale = newScale;
    }
    #endregion

    #region game score
    // --------------------------------------------------
    // @brief   : update the game score
    // @param   : scoreValue : score to display
    // @return  : none
    // --------------------------------------------------
    public void updateScore(int scoreValue)
    {
        // Sets the text directly, as when a saved game is loaded, without spawning a popup.
        mScoreText.text = "" + scoreValue;
    }
    #endregion

    #region button pressed callback
    // --------------------------------------------------
    // @brief   : call back for calling shuffle function
    // @param   : none
    // @return  : none
    // --------------------------------------------------
    public void shuffleButtonPressed()
    {
        // Calls the board directly with no count check; the listeners set in updateShuffleText are
        // the ones that check the count.
        VALVONIXSingletonClassPrefabs<VALVONIXBoardManager, VALVONIXTile>.Instance.shuffleTile();
    }

    // --------------------------------------------------
    // @brief   : call back for calling find function
    // @param   : none
    // @return  : none
    // --------------------------------------------------
    public void findButtonPressed()
    {
        VALVONIXSingletonClassPrefabs<VALVONIXBoardManager, VALVONIXTile>.Instance.findPairs();
    }

    // --------------------------------------------------
    // @brief   : show the game pause canvas
    // @param   : none
    // @return  : none
    // --------------------------------------------------
    public void showPauseButton()
    {
        VALVONIXSingletonClass<VALVONIXSoundManager>.Instance.playButtonSound1();

        VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mGameCanvas.showPanel(eShowPanelType.eShowPanelTypePause);
    }

    // --------------------------------------------------
    // @brief   : show the game shop canvas
    // @param   : none
    // @return  : none
    // --------------------------------------------------
    public void showShop()
    {
        VALVONIXSingletonClass<VALVONIXSoundManager>.Instance.playButtonSound1();

        VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mGameCanvas.showShopUI();
    }
    #endregion
}

/*
 * Acts as a relay: each public method raises its matching C# event, and only if it has
 * subscribers, so callers need no null checks. Three methods also change shared game state first.
 * The match check sets the static gStopFind gate, the time-loss handler opens the continue prompt
 * and stops the combo timer, and the score update adds to the static player score and checks for a
 * score achievement.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class VALVONIXHandleEvent : MonoBehaviour {

    public event Action<List<VALVONIXNode>> mFoundPathEvent;
    public event Action mFailedFoundPathEvent;
    public event Action<bool> mCheckIsMatchPair;
    public event Action<float> mUpdateGameTimeEvent;
    public event Action<bool> mLoseByTimeEvent;
    public event Action<float> mUpdateComboTimeEvent;
    public event Action<bool> mComboTimeEventEnd;
    public event Action<int, Vector3> mUpdateScoreEvent;
    public event Action<int> mUpdateShuffleEvent;
    public event Action<int> mUpdateFindEvent;
    public event Action<int> mUpdateStageEvent;
    public event Action mStageClearEvent;

    public void foundPathEvent(List<VALVONIXNode> pathArray) {
        if(mFoundPathEvent != null)
            mFoundPathEvent(pathArray);
    }

    public void failedFoundPathEvent() {
        if(mFailedFoundPathEvent != null)
            mFailedFoundPathEvent();
    }

    public void checkIsMatchPair(bool check) {
        // The gate stops the call while gStopFind is true. A false argument is never forwarded
        // either, so subscribers of mCheckIsMatchPair only ever receive true, and at most once
        // until gStopFind is reset.
        if(VALVONIXGameManager.gStopFind)
            return;

        if(check) {
            VALVONIXGameManager.gStopFind = true;

            if(mCheckIsMatchPair != null)
                mCheckIsMatchPair(check);
        }
    }

    public void updateGameTimeEvent(float time) {
        if(mUpdateGameTimeEvent != null)
            mUpdateGameTimeEvent(time);
    }

    public void loseByTimeEvent(bool islose) {
        // These two calls run before the event is raised and regardless of islose or whether
        // anyone has subscribed.
        VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mGameCanvas.showAskContinueUI();
        VALVONIXSingletonClass<VALVONIXTimeManager>.Instance.stopComboTime();

        if(mLoseByTimeEvent != null)
            mLoseByTimeEvent(islose);
    }

    public void updateComboTimeEvent(float time) {
        if(mUpdateComboTimeEvent != null)
            mUpdateComboTimeEvent(time);
    }

    public void comboTimeEventEnd(bool IsEnd) {
        if(mComboTimeEventEnd != null)
            mComboTimeEventEnd(IsEnd);
    }

    public void updateScoreEvent(int score, Vector3 pos) {
        // score is a delta. The static total grows first so that the achievement check sees the
        // new total, while subscribers receive only the delta and the position.
        VALVONIXGameManager.mGPlayerScore += score;

        VALVONIXSingletonClass<JFKGPSManager>.Instance.checkUnlockScoreAchievement(VALVONIXGameManager.mGPlayerScore);

        if(mUpdateScoreEvent != null)
            mUpdateScoreEvent(score, pos);
    }

    public void updateShuffleEvent(int shuffleValue) {
        if(mUpdateShuffleEvent != null)
            mUpdateShuffleEvent(shuffleValue);
    }

    public void updateFindEvent(int findValue) {
        if(mUpdateFindEvent != null)
            mUpdateFindEvent(findValue);
    }

    public void updateStageEvent(int stageValue) {
        if(mUpdateStageEvent != null)
            mUpdateStageEvent(stageValue);
    }

    public void stageClearEvent() {
        if(mStageClearEvent != null)
            mStageClearEvent();
    }
}

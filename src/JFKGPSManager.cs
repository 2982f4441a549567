/*
 * Connects the game to Google Play Games services and sends it scores and achievement progress.
 * Awake configures and activates the platform, then starts sign-in; the result is kept in
 * mIsConnect and passed to any mGPSLoginEvent listeners. The score and achievement helpers turn
 * game results (mode, difficulty, stage, combo, counts) into fixed leaderboard or achievement ids
 * and a progress percentage. They all go through three guarded reporters, which do nothing unless
 * the local user is authenticated, so calls made before sign-in finishes are dropped rather than
 * queued.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using System;

public class JFKGPSManager :VALVONIXSingletonClass<JFKGPSManager>
{
	/// <summary>
	/// Raised with the sign-in result after each Authenticate attempt started by connectGPS.
	/// </summary>
	public event Action<bool> mGPSLoginEvent;
	public event Action<bool> mGPSSignOutEvent;
	/// <summary>
	/// True only after a successful Authenticate callback; reset to false by signOut. It stops
	/// connectGPS from authenticating again.
	/// </summary>
	public bool mIsConnect;

	/// <summary>
	/// Configure GPS
	/// </summary>
	public override void Awake ()
	{
		base.Awake ();
		// The platform must be given its configuration before Activate, and Activate must run
		// before any Social call so that Social.localUser and the reporters below go to Play
		// Games.
		PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder ().Build ();
		PlayGamesPlatform.InitializeInstance (config);
		PlayGamesPlatform.DebugLogEnabled = true;
		PlayGamesPlatform.Activate ();

        // Sign-in starts as soon as the singleton wakes, so later screens usually find the user
        // already authenticated.
        connectGPS ();
	}

    public void connectGPS()
    {
        if (!mIsConnect)
        {
            Social.localUser.Authenticate((bool success) => {
                // The field is set before the event fires, so listeners that read mIsConnect see
                // the new result.
                mIsConnect = success;
                GPSLoginEvent(mIsConnect);
            });
        }
    }

	public void signOut ()
	{
		PlayGamesPlatform.Instance.SignOut ();
		// Listeners are notified before the flag is cleared, so during the event mIsConnect still
		// reads true.
		signOutEvent (false);
        mIsConnect = false;
	}

	public void playerStatistic ()
	{

		// Reads the player's stats only when signed in; at present it only logs the days since the
		// last play.
		if (Social.localUser.authenticated) {
			((PlayGamesLocalUser)Social.localUser).GetStats ((rc, stats) => {
				if (rc <= CommonStatusCodes.Success) {
					if (stats.HasDaysSinceLastPlayed()) {
						Debug.Log ("It has been " + stats.DaysSinceLastPlayed + " days");
					}
				}
			});
		}
	}

	//Unlocking achievement with percent option(You cant complete achievement step by step)
	public void unlockAchievement (string achievementID, float value)
	{
		// Progress is a percentage: 50 means half done and 100 means complete. The result callback
		// is ignored, so a failed report is not retried.
		if (Social.localUser.authenticated) {
			Social.ReportProgress (achievementID, value, (bool success) => {
			});
		}
	}

	//Unlocking achievement step by step
	public void unlockAchievementWithStep (string achievementID, int step)
	{
		if (Social.localUser.authenticated) {
			// Adds step to the achievement's stored step count on the service, unlike
			// unlockAchievement, which sends an absolute percentage.
			PlayGamesPlatform.Instance.IncrementAchievement (achievementID, step, (bool success) => {
			});
		}
	}

	//Posting score to specific id of leaderboard
	public void postingScore (long score, string leaderboardID)
	{
		if (Social.localUser.authenticated) {
			Social.ReportScore (score, leaderboardID, (bool success) => {
			});
		}
	}

	//showing achievement that have unlocked
	public void showAchievement ()
	{
		if (Social.localUser.authenticated) {
			Social.ShowAchievementsUI ();
		} else {
			// When not signed in, only Android devices try to sign in again; on other platforms
			// the tap does nothing.
			if (Application.platform == RuntimePlatform.Android) {
                connectGPS();
			}
		}
	}

	//showing every leadrboard
	public void showLeaderboard ()
	{
		if (Social.localUser.authenticated) {
			Social.ShowLeaderboardUI ();
		} else {
			if (Application.platform == RuntimePlatform.Android) {
                connectGPS();

			}
		}
	}

	//showing only specific id's leaderboard
	public void showLeaderboard (string leaderboardID)
	{
		if (Social.localUser.authenticated) {
			// When signed in, the single-board UI opens only on Android. When not signed in, it
			// tries to sign in on every platform, which is the reverse of the overloads above.
			if (Application.platform == RuntimePlatform.Android) {
				PlayGamesPlatform.Instance.ShowLeaderboardUI (leaderboardID);
			}
		} else {
            connectGPS();
		}
	}

	//just post score to leaderboard
	public void postScoreToLeaderboard (eModeType modeType, eDifficultType difficultType)
	{
		// Posts the shared static VALVONIXGameManager.mGPlayerScore, not a parameter, to one of
		// nine boards picked by mode and difficulty. Any other mode or difficulty posts nothing.
		// VALVONIXGameOverUI.openLeaderboard uses the same mapping, so the two must stay in step.
		if (modeType == eModeType.eModeTypeRelax) {
			switch (difficultType) {
			case eDifficultType.eDifficultTypeEasy:
				postingScore (VALVONIXGameManager.mGPlayerScore, "LEADERBOARD_BEGINNER_ID");
				break;
			case eDifficultType.eDifficultTypeNormal:
				postingScore (VALVONIXGameManager.mGPlayerScore, "LEADERBOARD_NORMAL_ID");
				break;
			case eDifficultType.eDifficultTypeHard:
				postingScore (VALVONIXGameManager.mGPlayerScore, "LEADERBOARD_PRO_ID");
				break;
			}
		} else if (modeType == eModeType.eModeTypeSurvival) {
			switch (difficultType) {
			case eDifficultType.eDifficultTypeEasy:
				postingScore (VALVONIXGameManager.mGPlayerScore, "LEADERBOARD_SURVIVAL_BEGINNER_ID");
				break;
			case eDifficultType.eDifficultTypeNormal:
				postingScore (VALVONIXGameManager.mGPlayerScore, "LEADERBOARD_SURVIVAL_NORMAL_ID");
				break;
			case eDifficultType.eDifficultTypeHard:
				postingScore (VALVONIXGameManager.mGPlayerScore, "LEADERBOARD_SURVIVAL_PRO_ID");
				break;
			}
		} else if (modeType == eModeType.eModeTypeChallange) {
			switch (difficultType) {
			case eDifficultType.eDifficultTypeEasy:
				postingScore (VALVONIXGameManager.mGPlayerScore, "LEADERBOARD_CHALLANGE_BEGINNER_ID");
				break;
			case eDifficultType.eDifficultTypeNormal:
				postingScore (VALVONIXGameManager.mGPlayerScore, "LEADERBOARD_CHALLANGE_NORMAL_ID");
				break;
			case eDifficultType.eDifficultTypeHard:
				postingScore (VALVONIXGameManager.mGPlayerScore, "LEADERBOARD_CHALLANGE_PRO_ID");
				break;
			}
		}
	}

	//Unlocking achievements for Contribution
	//Score accumulations
	public void checkUnlockScoreAchievement (int score)
	{
		// Each target gets score divided by its threshold, as a percent. For example, a score of
		// 3000 reports 50% for the 6000 target and 6% for the 50000 target, and 6000 completes the
		// first one.
		unlockAchievement ("ACHIEVEMENT_ONE_ACT_ID", score / 6000f * 100);
		unlockAchievement ("ACHIEVEMENT_THE_SUPERSTAR_ID", score / 50000f * 100);
		unlockAchievement ("ACHIEVEMENT_THE_STAR_ID", score / 100000f * 100);
		unlockAchievement ("ACHIEVEMENT_THE_FAN_ID", score / 500000f * 100);
		unlockAchievement ("ACHIEVEMENT_MASTER_OF_KAH_TAI_ID", score / 1000000f * 100);
		unlockAchievement ("ACHIEVEMENT_EMPEROR_ID", score / 10000000f * 100);
	}

	public void unlockMasterOnet (int findCount, int clearStage)
	{
		// Both checks are exact: it fires only when no find was used and the stage count is
		// exactly 5.
		if (findCount == 0 && clearStage == 5) {
			unlockAchievement ("ACHIEVEMENT_MASTER_OF_ONET_ID", 100.0f);
		}
	}

	//Combo accumulations
	public void unlockCombo (int combo)
	{
		if (combo >= 3) {
			// The percent can go past 100. For example, a combo of 4 sends 133.3, 66.7 and 44.4 to
			// the three achievements. A combo below 3 reports nothing.
			unlockAchievement ("ACHIEVEMENT_COMBO_3_ID", (combo / 3f) * 100);
			unlockAchievement ("ACHIEVEMENT_COMBO_6_ID", (combo / 6f) * 100);
			unlockAchievement ("ACHIEVEMENT_COMBO_9_ID", (combo / 9f) * 100);
		}
	}
		

	//unlock achievement if time is less than 3 minutes
	public void unlockFastEyes (float time)
	{
		// The time is in seconds and the limit is inclusive: exactly 180 still unlocks.
		if (time <= 180f) {
			unlockAchievement ("ACHIEVEMENT_FAST_EYES_ID", 100.0f);
		}
	}

	//unlock achievement if you're survival master
	public void unlockIAmSurvivalMaster (eModeType modeType, int stage)
	{
		if (modeType == eModeType.eModeTypeSurvival && stage == 50) {
			unlockAchievement ("ACHIEVEMENT_I_AM_SURVIVAL_MASTER_ID", 100.0f);
		}
	}


	//unlock achievement difficult of each mode 
	public void unlockDifficult (eModeType modeType, eDifficultType difficultType, int stage)
	{
		// Only reaching exactly stage 10 counts. The mode and difficulty then pick one of nine
		// achievements.
		if (stage == 10) {
			if (modeType == eModeType.eModeTypeRelax) {
				switch (difficultType) {
				case eDifficultType.eDifficultTypeEasy:
					unlockAchievement ("ACHIEVEMENT_LET_GET_A_STEP_ID", 100.0f);
					break;
				case eDifficultType.eDifficultTypeNormal:
					unlockAchievement ("ACHIEVEMENT_GETTING_SERIOUS_ID", 100.0f);
					break;
				case eDifficultType.eDifficultTypeHard:
					unlockAchievement ("ACHIEVEMENT_BEWARE_ID", 100.0f);
					break;
				}
			} else if (modeType == eModeType.eModeTypeSurvival) {
				switch (difficultType) {
				case eDifficultType.eDifficultTypeEasy:
					unlockAchievement ("ACHIEVEMENT_MILD_SURVIVALIST_ID", 100.0f);
					break;
				case eDifficultType.eDifficultTypeNormal:
					unlockAchievement ("ACHIEVEMENT_SURVIVAL_ID", 100.0f);
					break;
				case eDifficultType.eDifficultTypeHard:
					unlockAchievement ("ACHIEVEMENT_HARDCORE_ID", 100.0f);
					break;
				}
			} else if (modeType == eModeType.eModeTypeChallange) {
				switch (difficultType) {
				case eDifficultType.eDifficultTypeEasy:
					unlockAchievement ("ACHIEVEMENT_SLIPPERIDOL_ID", 100.0f);
					break;
				case eDifficultType.eDifficultTypeNormal:
					unlockAchievement ("ACHIEVEMENT_FAULTY_WIRING_ID", 100.0f);
					break;
				case eDifficultType.eDifficultTypeHard:
					unlockAchievement ("ACHIEVEMENT_THAT_AINT_RIGHT_ID", 100.0f);
					break;
				}
			}
		}
	}

	//unlock achievement if you think you are not busy :)
	public void UnlockRelaxAnytimeAnywhere (int stage, eModeType mode)
	{
		if (stage == 50 && mode == eModeType.eModeTypeRelax) {
			unlockAchievement ("ACHIEVEMENT_RELAX_TAKE_IT_EASILY_ID", 100.0f);
		}
	}

	//unlock achievement if you shuffle at the first time
	public void UnlockFirstShuffle()
	{
		unlockAchievement ("ACHIEVEMENT_I_LIKE_TO_SHUFFLE_IT_ID", 100.0f);
	}

	//unlock achievement if you shuffle(50 times)
	public void unlockShuffleILikeShuffle(int shuffleValue)
	{
		// Exact match, so it fires only on the call where the count is exactly 50, not on later
		// counts.
		if (shuffleValue == 50) {
			unlockAchievement ("ACHIEVEMENT_I_LIKE_SHUFFLE_ID", 100.0f);
		}
	}

	//unlock achievement if you try a help button at the first time
	public void UnlockFirstHelp()
	{
		unlockAchievement ("ACHIEVEMENT_I_NEED_HELP_ID", 100.0f);
	}

	//unlock achievement if you find(50 times)
	public void unlockFindINeedMoreHelp(int findValue)
	{
		if (findValue == 50) {
			unlockAchievement ("ACHIEVEMENT_I_NEED_MORE_HELP_ID", 100.0f);
		}
	}


    //Status event of GPSLogin
    public void  GPSLoginEvent(bool status)
	{
		// The null check stops the call from failing when nothing has subscribed.
		if (mGPSLoginEvent != null)
        {
			mGPSLoginEvent (status);
		}
	}

    //Status event of SignOut
    public void signOutEvent(bool status)
	{
		if (mGPSSignOutEvent != null) {
			mGPSSignOutEvent (status);
		}
	}

}

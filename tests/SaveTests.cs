using System.Linq;
using UnityEngine;
using GooglePlayGames;
using Xunit;

public class SaveTests : GameTest
{
	[Fact]
	public void APausedBoardLoadsBackInTheNextRunWithItsFigures ()
	{
		StartBoard ("Survival");
		Tap (AdjacentPair ());
		Click ("Shuffle");
		Scene.Wait (1f);
		int[,] grid = Scene.Grid ();
		Scene.Pause ();
		float time = VALVONIXTimeManager.Instance.mGameTime;

		Launch ();
		Click ("Load");
		Assert.Equal (grid.Cast<int> (), Scene.Grid ().Cast<int> ());
		Assert.Equal ("30", Text ("ScoreText"));
		Assert.Equal ("4", Text ("ShuffleText"));
		Assert.Equal ("3", Text ("FindText"));
		Assert.Equal (eModeType.eModeTypeSurvival, Board.mModeType);
		Assert.InRange (VALVONIXTimeManager.Instance.mGameTime, time - 0.1f, time);
		Assert.False (Shown ("MainMenu"));
		// The loaded board plays on from its score, and its clock runs once the tiles have landed.
		Scene.Wait (2f);
		Assert.InRange (VALVONIXTimeManager.Instance.mGameTime, time - 2f, time - 0.1f);
		Tap (AdjacentPair ());
		Assert.Equal ("60", Text ("ScoreText"));
	}

	[Fact]
	public void WithNoSavedBoardTheMenuOffersNoLoad ()
	{
		Assert.False (ES2.Exists ("BoardData"));
		Assert.DoesNotContain ("Load", Scene.ActiveButtons ().Keys);
	}

	[Fact]
	public void TheGameOverPanelShowsTheBestScoreKeptFromAnEarlierRun ()
	{
		StartBoard ("Challenge");
		Tap (AdjacentPair ());
		Scene.Wait (300f);
		Assert.True (Shown ("AskContinue"));
		Click ("No");
		Assert.True (Shown ("GameOver"));
		Assert.False (Shown ("AskContinue"));
		Assert.Equal ("30", Text ("ScoreValue"));
		Assert.Equal ("30", Text ("BestScoreValue"));
		Assert.Contains (("LEADERBOARD_CHALLANGE_BEGINNER_ID", 30L), PlayGamesPlatform.Instance.ReportedScores);
		// The ended round is no longer offered for loading.
		Assert.False (ES2.Exists ("BoardData"));

		Launch ();
		StartBoard ("Challenge");
		Scene.Wait (300f);
		Click ("No");
		Assert.Equal ("0", Text ("ScoreValue"));
		Assert.Equal ("30", Text ("BestScoreValue"));
	}

	[Fact]
	public void BonusFindsEarnedInOneRunAreThereInTheNext ()
	{
		StartBoard ("Relax");
		Click ("Shop");
		Click ("ShopRow(Clone) 1/Ads");
		Scene.Pause ();

		Launch ();
		Assert.Equal (2, VALVONIXGameManager.mGBFindValue);
		Click ("Load");
		Assert.Equal ("5", Text ("FindText"));
	}

	[Fact]
	public void ResumingARoundWhoseTimeIsOverDeletesItsSavedBoard ()
	{
		StartBoard ("Challenge");
		Scene.Wait (300f);
		Scene.Pause ();
		Assert.True (ES2.Exists ("BoardData"));
		Scene.Resume ();
		Assert.False (ES2.Exists ("BoardData"));
	}

	[Fact]
	public void ARelaxBoardStaysSavedWhenTheAppQuits ()
	{
		StartBoard ("Relax");
		Scene.Quit ();
		Assert.True (ES2.Exists ("BoardData"));
		Launch ();
		Assert.Contains ("Load", Scene.ActiveButtons ().Keys);
	}
}

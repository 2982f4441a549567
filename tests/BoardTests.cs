using System.Linq;
using DG.Tweening;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class BoardTests : GameTest
{
	[Fact]
	public void TheStartShowsTheMainMenuWithItsMusic ()
	{
		Assert.True (Shown ("MainMenu"));
		Assert.Equal (new[] { "Start", "GoogleConnect", "Leaderboard", "Achievement", "Share", "RateUs" }, Scene.ActiveButtons ().Keys.Where (k => k != "Find" && k != "Shuffle" && k != "Pause" && k != "Shop"));
		Assert.Equal ("MainMenuMusic", VALVONIXSoundManager.Instance.mMusicSource.clip.name);
	}

	[Fact]
	public void AModeAndADifficultyStartAFullBoardInsideAnEmptyRing ()
	{
		Click ("Start");
		Click ("Relax");
		Click ("Easy");
		// While the tiles fall in, a hint is refused.
		Click ("Find");
		Assert.Equal ("3", Text ("FindText"));
		Scene.Wait (1.45f);
		VALVONIXTile last = TileAt (16, 9);
		Assert.Equal ((Vector3)last.mNode.mWorldPos, last.transform.position);
		int[,] grid = Scene.Grid ();
		Assert.Equal (18, grid.GetLength (0));
		Assert.Equal (11, grid.GetLength (1));
		for (int x = 0; x < 18; x++)
			for (int y = 0; y < 11; y++)
				Assert.Equal (x == 0 || y == 0 || x == 17 || y == 10, grid [x, y] == 0);
		// Easy deals 18 types, 8 of each.
		Assert.All (grid.Cast<int> ().Where (t => t > 0).GroupBy (t => t), g => Assert.Equal (8, g.Count ()));
		Assert.False (Shown ("DifficultMenu"));
		Assert.Equal ("3", Text ("FindText"));
		Assert.Equal ("5", Text ("ShuffleText"));
		Assert.Equal ("Stage    1", Text ("StageText"));
		Assert.Equal ("GameMusic", VALVONIXSoundManager.Instance.mMusicSource.clip.name);
	}

	[Fact]
	public void AJoinablePairIsRemovedAndScoredAndItsPiecesGoBackToTheirPools ()
	{
		StartBoard ("Relax");
		int[] pair = AdjacentPair ();
		VALVONIXTile first = TileAt (pair [0], pair [1]);
		Tap (pair);
		Assert.Equal (0, Scene.Grid () [pair [0], pair [1]]);
		Assert.Equal (0, Scene.Grid () [pair [2], pair [3]]);
		Assert.Equal ("30", Text ("ScoreText"));
		// Score achievements take the part of their milestone reached: 30 of 6000 is 0.5 %.
		Assert.Equal (0.5, PlayGamesPlatform.Instance.AchievementProgress ["ACHIEVEMENT_ONE_ACT_ID"], 3);
		Assert.False (first.gameObject.activeSelf);
		Assert.Contains (first, Pool ("Tile").mPooledArray);
		Assert.Single (Pool ("DrawLine").mPooledArray);
		// A second match inside the combo window scores combo 2.
		Tap (AdjacentPair ());
		Assert.Equal ("100", Text ("ScoreText"));
		// A third one praises the combo.
		Tap (AdjacentPair ());
		Assert.True (Scene.Canvas.transform.FindChild ("GameUI/PraiseWord/WellDone").gameObject.activeSelf);
		Assert.Equal (50, PlayGamesPlatform.Instance.AchievementProgress ["ACHIEVEMENT_COMBO_6_ID"], 3);
		Scene.Wait (2f);
		Assert.Equal (3, Pool ("Score").mPooledArray.Count);
	}

	[Fact]
	public void EqualTilesThatNoPathJoinsStay ()
	{
		StartBoard ("Relax");
		// Two equal tiles deep inside the full board, not side by side: every neighbour is taken.
		SetType (3, 3, 1);
		SetType (6, 6, 1);
		Scene.Tap (3, 3);
		Scene.Tap (6, 6);
		Scene.Wait (0.5f);
		Assert.Equal (1, Scene.Grid () [3, 3]);
		Assert.Equal (1, Scene.Grid () [6, 6]);
		Assert.Equal ("0", Text ("ScoreText"));
		Assert.Empty (Board.mCurrentTargetArray);
	}

	[Fact]
	public void APathMayHaveThreeStraightSegmentsButNotFour ()
	{
		StartBoard ("Relax");
		// (1,3) to (5,9) runs left, up the empty ring, right and down: four segments.
		SetType (1, 3, 1);
		SetType (5, 9, 1);
		Scene.Tap (1, 3);
		Scene.Tap (5, 9);
		Scene.Wait (0.5f);
		Assert.Equal (1, Scene.Grid () [5, 9]);
		// (1,5) to (1,7) runs left, up and right round the tile between them: three segments.
		SetType (1, 6, 2);
		SetType (1, 5, 1);
		SetType (1, 7, 1);
		Scene.Tap (1, 5);
		Scene.Tap (1, 7);
		Scene.Wait (0.5f);
		Assert.Equal (0, Scene.Grid () [1, 5]);
		Assert.Equal (0, Scene.Grid () [1, 7]);
		Assert.Equal (new[] { new Vector2 (1, 5), new Vector2 (0, 5), new Vector2 (0, 6), new Vector2 (0, 7), new Vector2 (1, 7) }, Board.mPath.Select (n => n.getGridPos ()));
	}

	[Fact]
	public void AHintBlinksAJoinablePairUntilTheBoardIsCleared ()
	{
		StartBoard ("Relax");
		Click ("Find");
		VALVONIXTile[] hinted = Board.mTileArray.Where (t => t.mFindPairSequence != null).ToArray ();
		Assert.Equal (2, hinted.Length);
		Assert.Equal (hinted [0].mTileType, hinted [1].mTileType);
		Assert.Equal ("2", Text ("FindText"));
		Assert.Equal (100f, PlayGamesPlatform.Instance.AchievementProgress ["ACHIEVEMENT_I_NEED_HELP_ID"]);
		// A second press while the hint is pending costs nothing.
		Click ("Find");
		Assert.Equal ("2", Text ("FindText"));
		Scene.Wait (0.3f);
		Assert.Equal (Color.red, hinted [0].mSpriterenderer.color);
		Click ("Pause");
		Click ("Exit");
		Assert.Equal (Color.white, hinted [0].mSpriterenderer.color);
		Scene.Wait (1f);
		Assert.Equal (Color.white, hinted [0].mSpriterenderer.color);
		Assert.Contains (hinted [1], Pool ("Tile").mPooledArray);
		// The searches that found the pairs left their path counter as they found it.
		Assert.Equal (0, Board.mPathfinding.mPathIndex);
	}

	[Fact]
	public void AShuffleKeepsTheTilesAndSpendsOne ()
	{
		StartBoard ("Relax");
		int[,] before = Scene.Grid ();
		Click ("Shuffle");
		Scene.Wait (0.5f);
		int[,] after = Scene.Grid ();
		Assert.NotEqual (before.Cast<int> (), after.Cast<int> ());
		Assert.Equal (before.Cast<int> ().OrderBy (t => t), after.Cast<int> ().OrderBy (t => t));
		Assert.Equal ("4", Text ("ShuffleText"));
		// Each tile sits where its node says.
		VALVONIXTile tile = TileAt (4, 4);
		Assert.Equal ((Vector3)tile.mNode.mWorldPos, tile.transform.position);
	}

	[Fact]
	public void ClearingTheLastPairDealsTheNextStageWithMoreTimeAndTheNextMoveRule ()
	{
		StartBoard ("Challenge");
		float time = VALVONIXTimeManager.Instance.mGameTime;
		ClearStage ();
		Scene.Wait (1f);
		Assert.Equal (2, Board.mBoardStage);
		Assert.Equal ("Stage    2", Text ("StageText"));
		Assert.Equal (144, Scene.Grid ().Cast<int> ().Count (t => t > 0));
		Assert.Equal (eMoveEmptyNeighbourType.eMoveEmptyNeighbourTypeUP, Board.mMoveEmptyNeighbourType);
		Assert.InRange (VALVONIXTimeManager.Instance.mGameTime, time + 178f, time + 180f);
		Assert.Equal (100f, PlayGamesPlatform.Instance.AchievementProgress ["ACHIEVEMENT_FAST_EYES_ID"]);
	}

	[Fact]
	public void OnStageTwoAMatchPullsTheTilesBelowUpIntoTheGap ()
	{
		StartBoard ("Relax");
		Board.mMoveEmptyNeighbourType = eMoveEmptyNeighbourType.eMoveEmptyNeighbourTypeUP;
		int[,] before = Scene.Grid ();
		int[] pair = AdjacentPair ();
		Tap (pair);
		Scene.Wait (0.5f);
		int[,] after = Scene.Grid ();
		int x = pair [0], y = pair [1];
		// The gap left at (x,y) is filled from below and the empty cell ends at the bottom row.
		Assert.Equal (before [x, y - 1], after [x, y]);
		Assert.Equal (0, after [x, 1]);
		Assert.Equal (142, after.Cast<int> ().Count (t => t > 0));
	}
}

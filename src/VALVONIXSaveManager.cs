/*
 * Saves and restores three kinds of data with ES2, each under its own key: best scores
 * ("BestScoreData"), a board in progress ("BoardData") and global counters and flags ("GameData").
 * Best scores live on the game manager in a two-level dictionary, keyed first by mode and then by
 * difficulty. saveBestScore merges the current score into that dictionary before writing it, and
 * saveBoardData always finishes by calling saveBestScore. The load methods read values back by
 * position, so their read order must match the order the data was stored in.
 */
using UnityEngine;
using System.Collections.Generic;

public class VALVONIXSaveManager : VALVONIXSingletonClass<VALVONIXSaveManager> {
	public void saveBestScore ()
	{
		// Replaces the stored best for the current mode and difficulty only when the score is
		// strictly higher. For example, with a best of 120, a score of 150 stores 150 and a score
		// of 120 changes nothing. Both the mode key and the difficulty key must already exist,
		// because the Dictionary indexer throws when a key is missing.
		if (VALVONIXGameManager.mGPlayerScore > VALVONIXGameManager.Instance.mScoreDict [VALVONIXBoardManager.Instance.mModeType].mDifficultDict [VALVONIXBoardManager.Instance.mDifficultType]) {
			VALVONIXGameManager.Instance.mScoreDict [VALVONIXBoardManager.Instance.mModeType].mDifficultDict [VALVONIXBoardManager.Instance.mDifficultType] = VALVONIXGameManager.mGPlayerScore;
		}

		// The whole dictionary is written on every call, even when no new best was set.
		using (ES2Writer write = ES2Writer.Create ("BestScoreData")) {
			VALVONIXSaveBestScoreData _serializeData = new VALVONIXSaveBestScoreData ();
			// This assigns a reference, so the object written is the game manager's live
			// dictionary.
			_serializeData.mScoreDict = VALVONIXGameManager.Instance.mScoreDict;

			write.Write (_serializeData);
			write.Save (false);
		}
	}

	public void loadBestScore ()
	{
		// When nothing is saved yet, the game manager keeps whatever dictionary it already holds.
		if (ES2.Exists ("BestScoreData")) {
			using (ES2Reader read = ES2Reader.Create ("BestScoreData")) {
				VALVONIXSaveBestScoreData _serializeData = new VALVONIXSaveBestScoreData ();
				// The dictionary read from storage replaces the manager's dictionary entirely
				// instead of merging into it.
				_serializeData.mScoreDict = read.ReadDictionary<eModeType,VALVONIXSaveDifficultData> ();
				VALVONIXGameManager.Instance.mScoreDict = _serializeData.mScoreDict;
			}
		}
	}

	public void printALLSaveData ()
	{
		foreach (var item in VALVONIXGameManager.Instance.mScoreDict) {
			
			foreach (var item2 in item.Value.mDifficultDict) {
				// Prints one line per mode and difficulty pair; item2 prints as "[difficulty,
				// score]", followed by how many difficulties that mode has.
				print (string.Empty + item.Key + " = score" + item2 + " check" + item.Value.mDifficultDict.Count);
			}
		}
	}



	public void saveBoardData ()
	{
		// An empty board writes nothing, so any earlier BoardData save stays in place, but the
		// best score is still saved below.
		if (VALVONIXBoardManager.Instance.mTileArray.Count > 0) {
			List<VALVONIXTileSaveData> _tileArray = new List<VALVONIXTileSaveData> ();

			// Tiles are saved in board-list order and no position is stored, so entry i of the
			// saved list can only be matched back to tile i of the board.
			for (int i = 0; i < VALVONIXBoardManager.Instance.mTileArray.Count; i++) {
				VALVONIXTile _tile = VALVONIXBoardManager.Instance.mTileArray [i];
				VALVONIXTileSaveData _tileSaveData = new VALVONIXTileSaveData ();

				// use for sign tile that is match pair
				_tileSaveData.mIsMatch = _tile.mIsMatch;
				_tileSaveData.mTileType = _tile.mTileType;
				// Reads the tile's node, so every tile must have a node assigned.
				_tileSaveData.mIsNotWalkable = _tile.mNode.mIsNotWalkable;

				_tileArray.Add (_tileSaveData);

			}

			using (ES2Writer write = ES2Writer.Create ("BoardData")) {
				// The arguments follow the constructor's parameter order, which is the same order
				// loadBoardData reads them in.
				VALVONIXBoardSaveData _serializeData = new VALVONIXBoardSaveData (_tileArray,
					                                  VALVONIXGameManager.mGPlayerScore,
					                                  VALVONIXBoardManager.Instance.mBoardStage,
					                                  VALVONIXBoardManager.Instance.mFindValue,
					                                  VALVONIXBoardManager.Instance.mShuffleValue,
					                                  VALVONIXTimeManager.Instance.mGameTime,
					                                  VALVONIXTimeManager.Instance.mPassGameTime,
					                                  VALVONIXBoardManager.Instance.mClearStageWithoutFind,
					                                  VALVONIXBoardManager.Instance.mUseFindCount,
					                                  VALVONIXBoardManager.Instance.mModeType,
					                                  VALVONIXBoardManager.Instance.mDifficultType,
					                                  VALVONIXBoardManager.Instance.mMoveEmptyNeighbourType);

				write.Write (_serializeData);
				write.Save (false);
			}
		
		}

		// Runs whether or not a board was written.
		saveBestScore ();
	}

	public VALVONIXBoardSaveData loadBoardData ()
	{
		if (ES2.Exists ("BoardData")) {

			using (ES2Reader read = ES2Reader.Create ("BoardData")) {
				// Reads are positional: the tile list, then score, stage, find, shuffle, two
				// times, the stage-clear and find-use counts, and finally the three enums.
				VALVONIXBoardSaveData _serializeData = new VALVONIXBoardSaveData (read.ReadList<VALVONIXTileSaveData> (),
					read.Read<int> (),
					read.Read<int> (),
					read.Read<int> (),
					read.Read<int> (),
					read.Read<float> (),
					read.Read<float> (),
					read.Read<int> (),
					read.Read<int> (),
					read.Read<eModeType>(),
					read.Read<eDifficultType>(),
					read.Read<eMoveEmptyNeighbourType>());

				return _serializeData;
			}

		}

		// A null return means no board has been saved.
		return null;
	}

	public void saveGameData ()
	{
		// Copies the game manager's static counters and flags into one object and overwrites the
		// previous GameData save.
		using (ES2Writer write = ES2Writer.Create ("GameData")) {
			VALVONIXSaveGameData _serializeData = new VALVONIXSaveGameData ();
			_serializeData.mFindValue = VALVONIXGameManager.mGBFindValue;
			_serializeData.mShuffleValue = VALVONIXGameManager.mGBShuffleValue;
			_serializeData.mUseFind = VALVONIXGameManager.mGUseFind;
			_serializeData.mUseShuffle = VALVONIXGameManager.mGUseShuffle;
			_serializeData.mIsRemoveAds = VALVONIXGameManager.mGRemoveAds;
			_serializeData.mIsShowRateUsOnce = VALVONIXGameManager.mGIsShowRateUsOnce;

			write.Write (_serializeData);
			write.Save (false);
		}
	}

	public VALVONIXSaveGameData loadGameData ()
	{
		if (ES2.Exists ("GameData")) {
			using (ES2Reader read = ES2Reader.Create ("GameData")) {
				VALVONIXSaveGameData _serializeData = new VALVONIXSaveGameData ();
				// Writes the values straight into the game manager's statics, in field order: four
				// ints, then two bools.
				VALVONIXGameManager.mGBFindValue = read.Read<int> ();
				VALVONIXGameManager.mGBShuffleValue = read.Read<int> ();
				VALVONIXGameManager.mGUseFind = read.Read<int> ();
				VALVONIXGameManager.mGUseShuffle = read.Read<int> ();
				VALVONIXGameManager.mGRemoveAds = read.Read<bool> ();
				VALVONIXGameManager.mGIsShowRateUsOnce = read.Read<bool> ();

				// The returned object is new and its fields are never filled, so it only signals
				// that the save existed. A null return means it did not.
				return _serializeData;
			}
		}

		return null;
		

	}











}

/// <summary>
/// Holds the global find and shuffle counters, how many of each were used, and two one-time flags.
/// </summary>
public class VALVONIXSaveGameData {

	public int mFindValue;
	public int mShuffleValue;
	public int mUseFind;
	public int mUseShuffle;
	public bool mIsRemoveAds;
	public bool mIsShowRateUsOnce;

	public void printData (string stringPlus = "")
	{
		// Logs the counters and the remove-ads flag, followed by the caller's extra text.
		Debug.Log (string.Format ("mFindValue = {0} " + " mShuffleValue = {1}" + " mUseFind  = {2}" +
		" mUseShuffle ={3} " + " mIsRemoveAds = {4}" + " string plus ={5} ", mFindValue, mShuffleValue, mUseFind,
			mUseShuffle, mIsRemoveAds, stringPlus));
	}

}

/// <summary>
/// One mode's best scores, keyed by difficulty.
/// </summary>
public class VALVONIXSaveDifficultData {

	public Dictionary<eDifficultType ,int> mDifficultDict = new Dictionary<eDifficultType, int>();
}

/// <summary>
/// The outer map from mode to that mode's per-difficulty best scores.
/// </summary>
public class VALVONIXSaveBestScoreData
{
	public Dictionary<eModeType,VALVONIXSaveDifficultData> mScoreDict = new Dictionary<eModeType, VALVONIXSaveDifficultData>();
}


/// <summary>
/// One tile's saved state. Its place in the list is its only link to a board position.
/// </summary>
[System.Serializable]
public class VALVONIXTileSaveData
{
	public bool mIsMatch;
	public eTileType mTileType;
	public bool mIsNotWalkable;
}

/// <summary>
/// A snapshot of a board in progress, together with the score, stage, helper counts and timers it
/// needs to be resumed.
/// </summary>
[System.Serializable]
public class VALVONIXBoardSaveData
{
	//tile array
	public List<VALVONIXTileSaveData> mTileArray = new List<VALVONIXTileSaveData> ();

	//board
	public int mCurrentBoardScore;
	public int mStage;
	public int mFindValue;
	public int mShuffleValue;

	//time
	public float mGameTime;
	public float mPassGameTime;

	public int mStageClearWithoutFind;
	public int mUseFindValue;
	public eModeType mModeType;
	public eDifficultType mDifficultType;
	public eMoveEmptyNeighbourType mMoveEmptyType;

	/// <summary>
	/// Leaves the tile list empty and every other field at its default.
	/// </summary>
	public VALVONIXBoardSaveData()
	{

	}

	public VALVONIXBoardSaveData (List<VALVONIXTileSaveData> tileArray,
	                           int currentBoardScore,
	                           int stage,
	                           int findValue,
	                           int shuffleValue,
	                           float gameTime,
	                           float passGameTime,
		int stageClearWithoutFind,
		int useFindValue,
		eModeType modeType,
		eDifficultType difficultType,eMoveEmptyNeighbourType moveEmptyType)
	{
		// Stores the caller's list reference rather than a copy.
		mTileArray = tileArray;
		mCurrentBoardScore = currentBoardScore;
		mStage = stage;
		mFindValue = findValue;
		mShuffleValue = shuffleValue;
		mGameTime = gameTime;
		mPassGameTime = passGameTime;
		mStageClearWithoutFind = stageClearWithoutFind;
		mUseFindValue = useFindValue;
		mModeType = modeType;
		mDifficultType = difficultType;
		mMoveEmptyType = moveEmptyType;
	}
}

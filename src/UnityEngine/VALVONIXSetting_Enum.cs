/*
 * Defines the game's enumerations. Each one gives its members explicit integer values that count
 * up from zero with no gaps, so an int that is stored or cast maps straight to a member. Several
 * begin with a None member at 0, which is the value an unset field of that type holds by default.
 */
using UnityEngine;

namespace UnityEngine{
	public enum eDifficultType{
		eDifficultTypeEasy = 0,
		eDifficultTypeNormal = 1,
		eDifficultTypeHard = 2
	}
	public enum eEditType{
		eEditTypePlayGame = 0,
		eEditTypeAddEmptyTile = 1,
		eEditTypeAddWalkableTile = 2
	}
	/// <summary>
	/// These values do not line up with eShopType. For example, Find10x is 0 here but
	/// eShopTypeBUYFind10x is 2, so casting an int from one enum to the other gives a different
	/// item.
	/// </summary>
	public enum eIAPStoreType{
		eIAPStoreTypeFind10x = 0,
		eIAPStoreTypeFind30x = 1,
		eIAPStoreTypeShuffle10x = 2,
		eIAPStoreTypeShuffle30x = 3,
		eIAPStoreTypeRemoveAds = 4
	}
	public enum eMessageStateType{
		eMessageStateTypeTypeOk = 0,
		eMessageStateTypeTypeYes = 1,
		eMessageStateTypeTypeNo = 2,
		eMessageStateTypeTypeRated = 3,
		eMessageStateTypeTypeRemind = 4,
		eMessageStateTypeTypeDeclined = 5,
		eMessageStateTypeTypeClosed = 6
	}
	public enum eModeType{
		eModeTypeRelax = 0,
		eModeTypeSurvival = 1,
		eModeTypeChallange = 2
	}
	/// <summary>
	/// None is 0 and so is the default value. The four directions take 1 to 4.
	/// </summary>
	public enum eMoveEmptyNeighbourType{
		eMoveEmptyNeighbourTypeNone = 0,
		eMoveEmptyNeighbourTypeUP = 1,
		eMoveEmptyNeighbourTypeDown = 2,
		eMoveEmptyNeighbourTypeRight = 3,
		eMoveEmptyNeighbourTypeLeft = 4
	}

	public enum ePanelScroolListType{
		epanelScroolTypeListTop = 0,
		epanelScroolTypeListBottom = 1,
		ePanelScroolTypeListRight = 2
	}

	public enum ePanelScroolType{
		ePanelScroolTypeHorizontalLeft = 0,
		ePanelScroolTypeHorizontalRight = 1,
		ePanelScroolTypeVerticalTop = 2,
		ePanelScroolTypeVerticalBottom = 3
	}
	public enum ePraiseWordType{
		ePraiseWordTypeGreat = 0,
		ePraiseWordTypeWellDone = 1,
		ePraiseWordTypeMarvellous = 2,
		ePraiseWordTypeBrilliant = 3,
		ePraiseWordTypeThatsFantastic = 4,
		ePraiseWordTypeClever = 5,
		ePraiseWordTypeBest = 6,
		ePraiseWordTypeGenius = 7
	}

	public enum eShopType{
		eShopTypeWatchADSTime = 0,
		eShopTypeWatchADSFind = 1,
		eShopTypeBUYFind10x = 2,
		eShopTypeBuyFind30x = 3,
		eShopTypeWatchADSShuffle = 4,
		eShopTypeBuyShuffle10x = 5,
		eShopTypeBuyShuffle30x = 6,
		eShopTypeRemoveAds = 7,
	}
	public enum eShowPanelType{
		eShowPanelTypePause = 0,
		eShowPanelTypeMainMenu = 1,
		eShowPanelTypeModeMenu = 2,
		eShowPanelTypeDifficultMenu = 3,
		eShowPanelTypeShopUI = 4,
		eShowPanelGameOver = 5,
		eShowPanelHowToPlay = 6,
		eShowPanelAskContinue = 7,
		eShowPanelAskOverWriteSave = 8
	}
	/// <summary>
	/// The 44 members hold values 0 to 43. The names skip 35, so from eTileType36 onward each value
	/// is two less than the number in its name; for example, eTileType45 is 43.
	/// </summary>
	public enum eTileType{
		eTileType1 = 0,
		eTileType2 = 1,
		eTileType3 = 2,
		eTileType4 = 3,
		eTileType5 = 4,
		eTileType6 = 5,
		eTileType7 = 6,
		eTileType8 = 7,
		eTileType9 = 8,
		eTileType10 = 9,
		eTileType11 = 10,
		eTileType12 = 11,
		eTileType13 = 12,
		eTileType14 = 13,
		eTileType15 = 14,
		eTileType16 = 15,
		eTileType17 = 16,
		eTileType18 = 17,
		eTileType19 = 18,
		eTileType20 = 19,
		eTileType21 = 20,
		eTileType22 = 21,
		eTileType23 = 22,
		eTileType24 = 23,
		eTileType25 = 24,
		eTileType26 = 25,
		eTileType27 = 26,
		eTileType28 = 27,
		eTileType29 = 28,
		eTileType30 = 29,
		eTileType31 = 30,
		eTileType32 = 31,
		eTileType33 = 32,
		eTileType34 = 33,
		eTileType36 = 34,
		eTileType37 = 35,
		eTileType38 = 36,
		eTileType39 = 37,
		eTileType40 = 38,
		eTileType41 = 39,
		eTileType42 = 40,
		eTileType43 = 41,
		eTileType44 = 42,
		eTileType45 = 43
	}
	public enum eTouchStateType{
		eTouchStateTypeNone = 0,
		eTouchStateTypeBegan = 1,
		eTouchStateTypeMoved = 2,
		eTouchStateTypeEnd = 3
	}
	/// <summary>
	/// None is 0, the default, so a field of this type that is never assigned reads as no reward.
	/// </summary>
	public enum eVideoRewardType{
		eVideoRewardTypeNone = 0,
		eVideoRewardWatchFind = 1,
		eVideoRewardWatchShuffle = 2,
		eVideoRewardWatchTime = 3,
		eVideoRewardWatchContinue = 4,
	}
}

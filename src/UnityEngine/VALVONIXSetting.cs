using UnityEngine;

namespace UnityEngine
{
    public static class VALVONIXSetting 
    {
        /// <summary>
        /// Changing these key strings stops data saved under the old names from being found by
        /// them.
        /// </summary>
        public const string SL_KEY_GAME_DATA = "GameData";
        public const string SL_KEY_BOARD_DATA = "BoardData";
        public const string SL_BEST_SCORE_DATA = "BestScoreData";

        public const int TARGET_FRAMERATE = 200;

        /// <summary>
        /// Paths end with a slash so an asset name can be appended directly.
        /// </summary>
        public const string MATERIAL_PATH = "Arts/Material/";
        public const string ITEM_PATH = "Arts/Item/";
        public const string Blacksmith_PATH = "Arts/Characters/";

        public const bool APP_MODE_DEBUG = false;
        public const int FACEBOOK_REQUEST_100_PRIZE = 30;
        public const int FACEBOOK_REQUEST_40_PRIZE = 10;
        public const int FACEBOOK_REQUEST_10_PRIZE = 5;
        public const bool PLAYER_INVICIBLE = false;

        public const float SLOW_TIME_TIMESCALE = 0.5f;

        public const float SURVIVAL_GAME_TIME = 600f;                        //if user select survival the time is 10 minut or 600 sec
        public const float CHALLANGE_GAME_TIME = 300f;                        //if user select challage the time is 5 minut or 300 sec

        public const float COMBO_TIME = 3f;

        public const float GET_TIME_NEXT_LEVEL = 180f;          //when next level user will get time if user selected challage game play mode
        /// <summary>
        /// Tied to the next-level bonus, so a rewarded video and a challenge level-up both add 180
        /// seconds (3 minutes); changing one changes both.
        /// </summary>
        public const float GET_TIME_REWARDS = GET_TIME_NEXT_LEVEL;          //if user watch ads video reward when playing user can get time

        public const int START_GAME_SHUFFLE_VALUE = 5;         //start game try to get 5 shuffle
        public const int START_GAME_FIND_VALUE = 3;            //start game try to get 3 find

        public const bool USE_FIND_CHEAT = false;
        //used to check or not used is done
        public const bool CANNOT_USE_HINT_AFTER_USED = false;

        public const bool SKIP_WATCHING_VIDEO_REWARD = false;
    }
}

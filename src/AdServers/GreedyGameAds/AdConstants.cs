/*
 * Lists GreedyGame ad unit ids alongside an enum whose values line up with positions in that
 * array.
 */
namespace AdServers.GreedyGameAds
{
    public static class AdConstants
    {
        /// <summary>
        /// Ids at indexes 0–5 start with "float-" and those at 6–9 start with "unit-", matching the
        /// _C and _N enum suffixes.
        /// </summary>
        public static string[] ad_ids =
        {
            "float-2704",//Main_Scene_Bottom
            "float-2705",//Home_Panel
            "float-2706",//Game_Button
            "float-2707",//Reward_Gift_Panel
            "float-2708",//Classroom Tile
            "float-2709",//Songs Tile
            "unit-3724",//Winpanel_native
            "unit-3722",//Dailyvideos_native
            "unit-3723",//Memorygame_native
            "unit-3748"//Mainscene_top_native
        };

        public enum Ads
        {
            MAINSCENE_BR_C,
            HOME_PANEL_C,
            GAME_BUTTON_C,
            REWARD_GIFT_PANEL_C,
            CLASSROOM_TILE_C,
            SONGS_TILE_C,
            WIN_PANEL_N,
            /// <summary>
            /// Set explicitly to 8 to match the memory-game id at index 8, since WIN_PANEL_N is 6
            /// and index 7 has no enum member.
            /// </summary>
            MEMORY_TILE_N = 8,
            MAINSCENE_TOP_N = 9
        }
    }
}

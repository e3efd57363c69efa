/*
 * Holds one shared instance of each scene and game subsystem in static fields, so classes reach
 * one another through them. Each field is null until assigned; Game_Screen's constructor reads
 * Game_Battlers and Game_System, so those must be set first.
 */
namespace BDF2007
{
    class BDF
    {
        public static Scene_Main Scene_Main_Object;
        public static Scene_Select Scene_Select_Object;
        public static Scene_Battle Scene_Battle_Object;
        public static Scene_Result Scene_Result_Object;
        public static Game_Sound Game_Sound;
        public static Game_Screen Game_Screen;
        public static Game_Input Game_Input;
        public static Game_System Game_System;
        public static Game_Battlers Game_Battlers;
        public static Game_Users Game_Users;
        public static Game_Cache Game_Cache;
        public static Game_Map Game_Map;
        public static Game_Player Game_Player;
        public static BDFPacket BDFPacket;
        public static Game_Stage Game_Stage;
        public static Debug Debug;
    }
}

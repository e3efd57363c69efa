using System;
using System.IO;
using System.Runtime.Serialization;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BDF2007.Tests
{
    /// <summary>
    /// Builds the game's globals the way Program.Main and Scene_Main do, in a fresh working
    /// folder that holds the shipped dat/ definitions.
    /// </summary>
    static class Game
    {
        static readonly string repo = FindRepo();

        static string FindRepo()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "dat"))) dir = Path.GetDirectoryName(dir);
            return dir;
        }

        public static string NewWorkingFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "bdf2007-" + Guid.NewGuid().ToString("N"));
            foreach (string file in Directory.GetFiles(Path.Combine(repo, "dat"), "*.txt", SearchOption.AllDirectories))
            {
                string target = Path.Combine(dir, file.Substring(repo.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            Directory.SetCurrentDirectory(dir);
            return dir;
        }

        /// <summary>A fresh working folder and the globals that Program.Main builds.</summary>
        public static void Start()
        {
            NewWorkingFolder();
            BDF.Game_System = new Game_System();
            BDF.Game_Battlers = new Game_Battlers();
            BDF.Game_Users = new Game_Users();
            if (BDF.BDFPacket == null) BDF.BDFPacket = new BDFPacket();   // it holds UDP 5974 for the whole run
            BDF.Debug = new Debug();
        }

        /// <summary>An offline game of the style, one user, up to the battle's globals.</summary>
        public static void Offline(BDFPacket.GameStyle style)
        {
            Start();
            BDF.BDFPacket.Game_Style = (int)style;
            BDF.Game_Users.User.Add(new Game_User("Tester", 0, false, false, false));
            BDF.Game_Users.MY_ID = 0;
            BDF.Game_Battlers.Battler.Add(BDF.Game_Battlers.GetBattler(0, 0));
            BDF.Game_Cache = new Game_Cache();
            if (BDF.Game_Screen == null) BDF.Game_Screen = new Game_Screen();
            BDF.Game_Screen.Initialize();
            BDF.Game_Sound = new Game_Sound();
            BDF.Game_Player = new Game_Player();
            BDF.Game_Map = new Game_Map();
            BDF.Game_Stage = new Game_Stage(1);
            BDF.Scene_Main_Object = (Scene_Main)FormatterServices.GetUninitializedObject(typeof(Scene_Main));
            BDF.Scene_Battle_Object = (Scene_Battle)FormatterServices.GetUninitializedObject(typeof(Scene_Battle));
            BDF.Game_System.initialize();
        }

        /// <summary>Adds a computer enemy (team 3), as Game_Stage does.</summary>
        public static Game_Battler AddEnemy()
        {
            BDF.Game_Stage.SetAIUserAdd(0);
            return BDF.Game_Battlers.Battler[BDF.Game_Battlers.Battler.Count - 1];
        }

        /// <summary>Runs GameEndjudge until the end cut-in it starts has played out.</summary>
        public static void JudgeThroughCutin()
        {
            BDF.Game_System.GameEndjudge();
            BDF.Game_Screen.ScreenCutInCount = 1000;
            BDF.Game_System.GameEndjudge();
        }
    }
}

/*
 * Sets up the game's shared services in BDF and runs a loop that starts one scene after another
 * until no scene is requested. Scenes are chosen by the Go flags: the constructor raises
 * GoSceneSelect, and each call to GotoNextScene clears the flag it acts on, creates that scene and
 * runs it. The next choice depends on which flag is raised when that run returns; with none
 * raised, Run disposes the services and exits the application.
 */
using System;

namespace BDF2007
{
    class Scene_Main : IDisposable
    {
        //シーンループフラグ
        public bool ExitFlag = false;

        //バトルへゴーフラグ
        public bool GoSceneBattle = false;

        //セレクトゴー
        public bool GoSceneSelect = false;

        //結果へゴー
        public bool GoSceneResult = false;

        public string GoSeneResultType = "";

        /// <summary>
        /// コンストラクタ 各種基本クラス初期化
        /// 
        /// </summary>
        public Scene_Main()
        {
            ////キャッシュ初期化
            BDF.Game_Cache = new Game_Cache();

            //インプット初期化
            BDF.Game_Input = new Game_Input();

            //画面初期化
            BDF.Game_Screen  = new Game_Screen();

            //画面初期化（画像読み込み開始）
            BDF.Game_Screen.InitializeSurfaceLoad();

            //マウスカーソルの非表示
            if (!BDF.Game_System.bFullScreenMode) BDF.Game_Input.mouse.Hide();

            BDF.Game_Sound = new Game_Sound();
            BDF.Game_Player = new Game_Player();
            BDF.Game_Map = new Game_Map();
            // The stage starts from Game_System.GameStageInitialCount, so Game_System must already
            // exist when this constructor runs.
            BDF.Game_Stage = new Game_Stage(BDF.Game_System.GameStageInitialCount);

            GoSceneSelect = true;
        }
        public void Dispose()
        {
            BDF.Game_Screen.Dispose();
            BDF.Game_Input.Dispose();
            BDF.Game_System.Dispose();
        }

        /// <summary>
        /// 次のシーンへ移動
        /// </summary>
        private void GotoNextScene()
        {
            // Flags are checked in the order select, battle, result, and only the first raised one
            // is handled per call; the select flag is read on this instance, the others through
            // BDF.Scene_Main_Object.
            if (GoSceneSelect)
            {
                GoSceneSelect = false;
                System.Console.Write("NextScene.GoSceneSelect\r\n");

                BDF.Scene_Select_Object = new Scene_Select();
                BDF.Scene_Select_Object.Run();
            }
            else if (BDF.Scene_Main_Object.GoSceneBattle)
            {
                BDF.Scene_Main_Object.GoSceneBattle = false;
                System.Console.Write("Scene_Battle.NextScene.GoSceneBattle\r\n");

                BDF.Scene_Battle_Object = new Scene_Battle();
                BDF.Scene_Battle_Object.Run();
            }
            else if (BDF.Scene_Main_Object.GoSceneResult)
            {
                BDF.Scene_Main_Object.GoSceneResult = false;
                System.Console.Write("Scene_Battle.NextScene.GoSceneResult\r\n");

                // GoSeneResultType is passed to the result scene as set by whoever raised
                // GoSceneResult.
                BDF.Scene_Result_Object = new Scene_Result(GoSeneResultType);
                BDF.Scene_Result_Object.Run();
            }
            else ExitFlag = true;
        }

        /// <summary>
        /// シーンループ開始
        /// </summary>
        public void Run()
        {
            // Each pass handles one scene; ExitFlag is set only by GotoNextScene when no flag is
            // raised.
            while (!ExitFlag)
            {
                System.Console.Write("GotoNextScene()\r\n");
                GotoNextScene();
            }
            
            System.Console.Write("NextScene NotAlive a Scene Object!! Exit Game...\r\n");
            // The cursor clip is released before disposing, and Application.Exit then ends the
            // Windows Forms message loops.
            BDF.Game_Screen.ReleaseClipCursor();
            Dispose();
            System.Windows.Forms.Application.Exit();

            return;
        }
    }
}

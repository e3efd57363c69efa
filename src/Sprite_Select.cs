/*
 * Draws the character select screen once per update call: a ping-pong background animation,
 * scrolling game-style and select strips, fire sprites, three team stages with the characters that
 * have confirmed, a row of characters still choosing, the local player's portrait and name sliding
 * in, and mode badges. DrawTeamStage orders the stages so the local player's team is drawn last at
 * y 180 with the highest alpha, and it calls DrawStageUsers for each stage. SpotLightEffect holds
 * a fade value for each player that rises while the character stands on a stage; CancelBattler
 * resets it. Every animation counter advances once per update call.
 */
using System;

namespace BDF2007
{
    class Sprite_Select : Sprite_Master, IDisposable
    {
        /// <summary>
        /// ステージ背景数
        /// </summary> 
        private const Int32 stage_bg_count = 6;

        /// <summary>
        /// 背景アニメーション速度
        /// </summary>
        private const Int32 bg_anim_speed = 6;



        /// <summary>
        /// スポットライト用のエフェクト配列
        /// </summary>
        private Int32[] SpotLightEffect;    
        /// <summary>
        /// Horizontal offset subtracted from every column of the selection row in DrawUsers.
        /// </summary>
        public  Int32   ScrollX;            //ユーザーのスクロール量
        public  Int32   MAX_ScrollX;        //スクロールする最大値
        public  Int32   EffectCount;        //背景エフェクト数
        public  Int32   StageEffectCount;   //チームステージエフェクト数
        /// <summary>
        /// Scratch x position that DrawStageUsers recomputes for each character before drawing it.
        /// </summary>
        private Int32   onStageX;            //ステージ上にいるキャラクター用のスクロール値
        /// <summary>
        /// Slot counter that DrawStageUsers consumes; it sets both the column and the row of each
        /// standing character.
        /// </summary>
        private Int32   onStageCount;       //ステージ上にいるキャラクター数
        /// <summary>
        /// Shared scratch rectangle that update, DrawStageUsers and DrawUsers each overwrite before
        /// they use it.
        /// </summary>
        private Yanesdk.Draw.Rect     rc;   //Rect計算用

        /// <summary>
        /// Source strips in team_stage.png given as left, top, right, bottom (the order
        /// DrawStageUsers uses when it builds a Rect from chrBaseRect); each strip is 96 pixels
        /// tall with 16-pixel gaps between them.
        /// </summary>
        private Yanesdk.Draw.Rect   TeamA_rc = new Yanesdk.Draw.Rect(0, 0, 640, 96);       //チームステージ選択時の位置
        private Yanesdk.Draw.Rect   TeamB_rc = new Yanesdk.Draw.Rect(0, 112, 640, 208);
        private Yanesdk.Draw.Rect   TeamC_rc = new Yanesdk.Draw.Rect(0, 224, 640, 320);
        private Yanesdk.Draw.Rect   TeamD_rc = new Yanesdk.Draw.Rect(0, 336, 640, 432);

        /// <summary>
        /// Alpha by drawing order in DrawTeamStage: 80 for the back stage at y 360, 160 for the
        /// middle stage at 270, and 240 for the local team's stage at 180.
        /// </summary>
        private Int32[] AlphaStage = { 80, 160, 240 };       //未選択時のアルファ値

        
        #region 画像パス
        /// <summary>
        /// update picks a frame with stage_bg_Anmcount / bg_anim_speed; the counter runs from 0 to
        /// 36, so the index runs from 0 to 6 and all seven entries are drawn.
        /// </summary>
        private string[] stage_bg_pictuername =   //背景画像のBitmap
        {
            "./dat/select/select_bg00.jpg",
            "./dat/select/select_bg04.jpg",
            "./dat/select/select_bg12.jpg",
            "./dat/select/select_bg20.jpg",
            "./dat/select/select_bg28.jpg",
            "./dat/select/select_bg32.jpg",
            "./dat/select/select_bg36.jpg"
        };


        private string character_names_pictuername =
        "./dat/select/chr_names.png";


        /// <summary>
        /// Drives the slide-in of the portrait and name; it counts up to 64, but the slide uses it
        /// only up to 10.
        /// </summary>
        public Int32      ChrNameEffectCount = 0; //キャラ名無地エフェクト用カウント
        private Int32      stage_bg_Anmcount = 0;  //ステージ背景アニメーションカウント
        /// <summary>
        /// False while the background frame counter rises and true while it falls.
        /// </summary>
        private Boolean    stage_bg_AnmBackt = false;//アニメを加算するか減算するかのフラグ

        private string     stage_pictuername =                //ステージセレクト時のステージ画像
            "./dat/select/team_stage.png";
        private string     stage_spotlight = 
            "./dat/select/SelectSpotLight.png";

        private string[] teamlabel_bg_pictuername = 
        {          "./dat/select/select_teamr_bg.png",
                "./dat/select/select_teamg_bg.png",
            "./dat/select/select_teamb_bg.png"
        };

        private string     chrselect_pictuername =          //キャラクターセレクトの流れてるエフェクト
            "./dat/select/select_chrselect_bg.png";
        private string gamestyle_pictuername = 
            "./dat/select/select_gamestyle.png";
        
        /// <summary>
        /// Scroll offsets: the 640 counter moves the horizontal strips by 4 per call, and the 480
        /// counter moves the vertical game-style strips by 3 per call.
        /// </summary>
        Int32 chrselect_effectcount640 = 0;
        Int32 chrselect_effectcount480 = 0;


#endregion
        

        /// <summary>
        /// コンストラクタ。このクラスを使う前にDraw_Systemを呼ぶのを忘れないように
        /// </summary>
        public Sprite_Select()
        {
            // Indexed by PLAYER_ID in DrawStageUsers and CancelBattler, so every PLAYER_ID must be
            // below the user count at the time of construction.
            SpotLightEffect = new Int32[Game_Users.User.Count];
            StageEffectCount = 0;
            ChrNameEffectCount = 0;
            EffectCount = 0;
            ScrollX = 0;

            Game_Screen.window.Screen.Select();

            if (Game_Users.GetUsersCount() > 13)
            {
                // The row shows 13 users before it scrolls; each extra user adds 48 to the limit,
                // so 15 users give 96. With 13 or fewer users the limit stays 0.
                MAX_ScrollX = (Game_Users.GetUsersCount() - 13) * 48;
            }


            Game_Cache.CreateCache(stage_pictuername,true);  //ステージ画像をキャッシング
            Game_Cache.ReadCache("./dat/select/sl_fire.png", true);  //炎画像をキャッシング

            

            //背景画像をキャッシング
            for (Int32 i = 0; i < stage_bg_count; i++)
            {
                // Preloads background frames 0 to 5 only (stage_bg_count).
                Game_Cache.CreateCache(stage_bg_pictuername[i], false);
            }

            Game_Screen.window.Screen.Unselect();
        }
     

        public void dispose()
        {


                      
        }

        /// <summary>
        /// セレクト画面に表示するもののほとんどをこの関数で行っている
        /// </summary>
        public void update()
        {
            // Selects the screen and sets alpha blending and a black clear color before any
            // drawing in this frame.
            Game_Screen.Screen.Select();
            Game_Screen.Screen.BlendSrcAlpha();   //半透明ブレンDモードを使う
            Game_Screen.Screen.SetClearColor (0, 0, 0);//ブラック

            // Draw_CUTIN runs twice per frame: with false here before all other drawing, and with
            // true after the portrait and name.
            Draw_CUTIN(false);     

            Game_Screen.Screen.SetColor(255, 220,220, 255); //カラー設定
            // The frame index is the counter divided by 6, so each frame is held for 6 calls; for
            // example, a count of 13 gives frame 2.
            Game_Screen.Screen.Blt(Game_Cache.ReadCache(stage_bg_pictuername[stage_bg_Anmcount / bg_anim_speed]), 0, 0);

            // Stays null when Game_Style is outside 0 to 5, because no case matches.
            Yanesdk.Draw.Rect stylerc = null;   //ゲームスタイル表示用

            //ステージ選択モードのキャラクター選択面背景
            if (chrselect_effectcount480 < 480)
            {
                chrselect_effectcount480 += 3; //ラスタースクロール
            }
            else
            {
                chrselect_effectcount480  = 0; //カウンタリセット
            }

            // Each style takes a 100-pixel-wide column of the style image, with left 100 × style
            // and right 100 × (style + 1); style 3, for example, takes 300 to 400.
            switch (BDFPacket.Game_Style)
            {
                case 0://4にん
                        stylerc = new Yanesdk.Draw.Rect(0, 0,
                        100, 960);
                        break;
                case 1://5にん
                        stylerc = new Yanesdk.Draw.Rect(100, 0,
                        200, 960);
                        break;
                case 2://6にん
                        stylerc = new Yanesdk.Draw.Rect(200, 0,
                        300, 960);
                        break;
                case 3://7にん
                        stylerc = new Yanesdk.Draw.Rect(300, 0,
                        400, 960);
                        break;
                case 4://8にん
                        stylerc = new Yanesdk.Draw.Rect(400, 0,
                        500, 960);
                        break;      
                case 5://インタビューテスト
                        stylerc = new Yanesdk.Draw.Rect(500, 0,
                        600, 960);
                        break;            
           
            }

            // The right copy at x 540 moves up and the left copy at x 0 moves down; because the
            // source column is 960 tall, twice the 480 screen, each copy covers the full height
            // for every counter value from 0 to 480.
            Game_Screen.Screen.Blt(Game_Cache.ReadCache(gamestyle_pictuername, true),
                540, -chrselect_effectcount480, stylerc);

            Game_Screen.Screen.Blt(Game_Cache.ReadCache(gamestyle_pictuername, true),
                0, chrselect_effectcount480 - 480, stylerc);



            //キャラクター選択面背景
            Game_Screen.Screen.SetColor(255,255, 255,200); //カラー設定

            if (chrselect_effectcount640 < 640)
            {
                chrselect_effectcount640 += 4; //ラスタースクロール
            }
            else
            {
                chrselect_effectcount640 = 0; //カウンタリセット
            }

            Game_Screen.Screen.Blt(Game_Cache.ReadCache(chrselect_pictuername, true),
                -chrselect_effectcount640, -2);




            Game_Screen.Screen.SetColor(255,200, 200, 200); //カラー設定

            //ステージ選択モードのキャラクター選択面背景火炎
            foreach(fire_object fire in Scene_Select_Object.fire_objects)
            {
            Game_Screen.Screen.Blt(
                            Game_Cache.ReadCache(fire.pictuer_name,true), 
                                                 fire.X, fire.Y);
            }
            // Resets the color to opaque white so the stage drawing starts from a known color.
            Game_Screen.Screen.SetColor(255);




            // The stages are drawn before the selection row, so the row of users still choosing
            // appears on top of them.
            DrawTeamStage();            //チームステージ選択
            DrawUsers();                //ユーザの選択面表示

       

            Game_Screen.Screen.SetColor(255
                , 255, 255, 200); //カラー設定

            // The team label band is skipped in style 5; elsewhere MyUser.TeamID indexes a
            // three-entry array, so it must be 0 to 2. The two copies, 640 apart, make the band
            // scroll right without a gap.
            if (BDFPacket.Game_Style != 5)
            {
                Game_Screen.Screen.Blt(Game_Cache.ReadCache(teamlabel_bg_pictuername[Game_Users.MyUser.TeamID], true),
                chrselect_effectcount640, 400);

                Game_Screen.Screen.Blt(Game_Cache.ReadCache(teamlabel_bg_pictuername[Game_Users.MyUser.TeamID], true),
                    chrselect_effectcount640 - 640, 400);
            }


            Game_Screen.Screen.SetColor(255); //カラー設定


            // The slide step is the counter capped at 10; at 0 the portrait is at (-240, 240) and
            // at 10 it reaches (160, 40) plus the battler's view offsets, while the name goes from
            // (-320, 300) to (80, 100).
            Int32 chrname_y = (this.ChrNameEffectCount > 10) ? 10 : this.ChrNameEffectCount;
            if (this.ChrNameEffectCount < 64)
            {
                this.ChrNameEffectCount++;
            }

            // The portrait and name are shown only while the local user has not confirmed a
            // choice.
            if (!Game_Users.MyUser.bResult_Ready)
            {
                // Numbers above 16 map to fixed rows only for 94, 95, 96, 97 and 17; for any other
                // value above 16, rc keeps whatever it last held, because it is a field.
                if (Game_Users.MyUser.ChooseBattlerNumber > 16)
                {
                    if (Game_Users.MyUser.ChooseBattlerNumber == 95)
                        rc = new Yanesdk.Draw.Rect(0,192,160,256);
                    if (Game_Users.MyUser.ChooseBattlerNumber == 97)
                        rc = new Yanesdk.Draw.Rect(0,1152,160,1216);
                    if (Game_Users.MyUser.ChooseBattlerNumber == 96)
                        rc = new Yanesdk.Draw.Rect(0,1088,160,1152);
                    if (Game_Users.MyUser.ChooseBattlerNumber == 94)
                        rc = new Yanesdk.Draw.Rect(0,1216,160,1280);
                    if (Game_Users.MyUser.ChooseBattlerNumber == 17)
                        rc = new Yanesdk.Draw.Rect(0,1280,160,1344);
                    
    
                }
                else
                {
                    // One 64-pixel row in the name image for each battler number: number n spans
                    // 64n to 64(n+1), so 3 spans 192 to 256.
                    rc = new Yanesdk.Draw.Rect(
                        0, 64 * Game_Users.MyUser.ChooseBattlerNumber,
                        160, 64 * (Game_Users.MyUser.ChooseBattlerNumber + 1));
                    
                }
                
                Game_Screen.Screen.Blt(
                    Game_Cache.ReadCache(Game_Battlers.MyUser.crisis_pictuer_name,true),
                            chrname_y * 40 - 240 + Game_Battlers.MyUser.selectViewOffsetX,
                            240 - chrname_y * 20 + Game_Battlers.MyUser.selectViewOffsetY);


                Game_Screen.Screen.BltRotate(
                    Game_Cache.ReadCache(character_names_pictuername, true),
                         chrname_y * 40 - 320, 300 - chrname_y * 20, rc,
                            -20, 4f, 120, 120);
            }

            Draw_CUTIN(true);     



            // Counts the badges drawn so far; each badge sits 40 pixels above the one before it,
            // starting at y 440, so easy mode plus chaos mode put easy at 440 and chaos at 400.
            Int32 ch = 0; //残り表示数


            if (Game_System.bEasyMode)
            {
                Game_Screen.Screen.Blt(
                Game_Cache.ReadCache(Game_System.SystemMsgPictuer, true), 440, 440 - ch * 40,
                Game_System.rc_EasyMode);
                ch++;
            }

            if (Game_System.bChaosMode)
            {

                Game_Screen.Screen.Blt(
                Game_Cache.ReadCache(Game_System.SystemMsgPictuer, true),
                 420, 440 - ch * 40,
                Game_System.rc_ChaosMode);
                ch++;
            }

            if (Game_System.bMisoTukkomi)
            {
                Game_Screen.Screen.Blt(
                Game_Cache.ReadCache(Game_System.SystemMsgPictuer, true), 390, 440 - ch * 40,
                Game_System.rc_MisoTukkomi);
                ch++;
            }

            if (Game_System.bExtreme)
            {
                Game_Screen.Screen.Blt(
                Game_Cache.ReadCache(Game_System.SystemMsgPictuer, true), 450, 440 - ch * 40,
                Game_System.rc_Extream);
                ch++;
            }
            
            
            // This badge ignores ch and is always placed at (0, 440), though it still increments
            // ch.
            if (Game_System.bSyncSpeedUp)
            {
                Game_Screen.Screen.Blt(
                Game_Cache.ReadCache(Game_System.SystemMsgPictuer, true), 0, 440,
                Game_System.rc_SokudoYusen);
                ch++;
            }
 

            
            Update();

            // The counter ping-pongs: it rises to 36, then falls to 0, a cycle of 72 calls.
            if (!stage_bg_AnmBackt)
            {
                stage_bg_Anmcount++;

                if (36 == stage_bg_Anmcount)
                {
                    stage_bg_AnmBackt = true;
                }
            }
            else
            {

                stage_bg_Anmcount--;

                if (stage_bg_Anmcount == 0)
                {
                    stage_bg_AnmBackt = false;
                }
            }
                     
            
        }



        /// <summary>
        /// チームステージ選択画面
        /// </summary>
        private void DrawTeamStage()
        {

                // For team 0 the back and middle stages (C and B) are drawn only in style 2;
                // otherwise only team A's stage appears. In style 5 the D strip replaces A.
                if (Game_Users.MyUser.TeamID == 0)
                {



                    if (BDFPacket.Game_Style == 2)
                    {
                        //##############################
                        // ６にんじょうのとき
                        // チームCを下段にあげる
                        //##############################
                        Game_Screen.Screen.SetColor(255,255, 255, AlphaStage[0]); //カラー設定


                        // With a positive StageEffectCount the back stage stays fixed while the
                        // middle and front stages shift down by it; with a zero or negative value
                        // the back and middle stages shift by it and the front stage stays at 180.
                        if (StageEffectCount > 0)
                        {

                            Game_Screen.Screen.Blt(Game_Cache.ReadCache(stage_pictuername), 0,
                            360, TeamC_rc);

                        }
                        else
                        {
                            Game_Screen.Screen.Blt(Game_Cache.ReadCache(stage_pictuername), 0,
                            360 + StageEffectCount, TeamC_rc);
                        }
                        DrawStageUsers(0, 2, AlphaStage[0]);

                        Game_Screen.Screen.SetColor(255,255, 255, AlphaStage[1]); //カラー設定
                        Game_Screen.Screen.Blt(Game_Cache.ReadCache(stage_pictuername), 0,
                         270 + StageEffectCount, TeamB_rc);
                        DrawStageUsers(0, 1, AlphaStage[1]);


                    }

                    Game_Screen.Screen.SetColor(255,255, 255, AlphaStage[2]); //カラー設定
                    if (StageEffectCount > 0)
                    {
                        //##############################
                        // インタビューテストの時
                        // ステージを切り替える
                        //#############################3
                        if (BDFPacket.Game_Style == 5)
                        {
                            Game_Screen.Screen.Blt(Game_Cache.ReadCache(stage_pictuername), 0,
                            180 + StageEffectCount, TeamD_rc);
                        }
                        else
                        {
                            Game_Screen.Screen.Blt(Game_Cache.ReadCache(stage_pictuername), 0,
                            180 + StageEffectCount, TeamA_rc);
                        }
                        


                    }
                    else
                    {
                        if (BDFPacket.Game_Style == 5)
                        {
                                //##############################
                                // インタビューテストの時
                                // ステージを切り替える
                                //#############################3
                                Game_Screen.Screen.Blt(Game_Cache.ReadCache(stage_pictuername), 0,
                                180, TeamD_rc);
                        }
                        else
                        {
                            Game_Screen.Screen.Blt(Game_Cache.ReadCache(stage_pictuername), 0,
                            180, TeamA_rc);
                        }
                    }
                    DrawStageUsers(0, 0, AlphaStage[2]);

                }


                // Team 1 puts A at the back, C in the middle and B in front; team 2 puts B, A and
                // C in the same three places. The local team always ends up in front.
                if (Game_Users.MyUser.TeamID == 1)
                {

                    Game_Screen.Screen.SetColor(255,255, 255, AlphaStage[0]); //カラー設定

                    if (StageEffectCount > 0)
                    {


                        Game_Screen.Screen.Blt(Game_Cache.ReadCache(stage_pictuername), 0,
                        360, TeamA_rc);


                    }
                    else
                    {
                        Game_Screen.Screen.Blt(Game_Cache.ReadCache(stage_pictuername), 0,
                        360 + StageEffectCount, TeamA_rc);
                    }

                    DrawStageUsers(1, 0, AlphaStage[0]);


                    Game_Screen.Screen.SetColor(255,255, 255, AlphaStage[1]); //カラー設定
                    Game_Screen.Screen.Blt(Game_Cache.ReadCache(stage_pictuername), 0,
                    270 + StageEffectCount, TeamC_rc);
                    DrawStageUsers(1, 2, AlphaStage[1]);

                    Game_Screen.Screen.SetColor(255,255, 255, AlphaStage[2]); //カラー設定

                    if (StageEffectCount > 0)
                    {

                        Game_Screen.Screen.Blt(Game_Cache.ReadCache(stage_pictuername), 0,
                        180 + StageEffectCount, TeamB_rc);


                    }
                    else
                    {
                        Game_Screen.Screen.Blt(Game_Cache.ReadCache(stage_pictuername), 0,
                        180, TeamB_rc);
                    }
                    DrawStageUsers(1, 1, AlphaStage[2]);


                }

                if (Game_Users.MyUser.TeamID == 2)
                {

                    Game_Screen.Screen.SetColor(255,255, 255, AlphaStage[0]); //カラー設定

                    if (StageEffectCount > 0)
                    {


                        Game_Screen.Screen.Blt(Game_Cache.ReadCache(stage_pictuername), 0,
                        360, TeamB_rc);


                    }
                    else
                    {
                        Game_Screen.Screen.Blt(Game_Cache.ReadCache(stage_pictuername), 0,
                        360 + StageEffectCount, TeamB_rc);
                    }
                    DrawStageUsers(2, 1, AlphaStage[0]);

                    Game_Screen.Screen.SetColor(255,255, 255, AlphaStage[1]); //カラー設定
                    Game_Screen.Screen.Blt(Game_Cache.ReadCache(stage_pictuername), 0,
                     270 + StageEffectCount, TeamA_rc);
                    DrawStageUsers(2, 0, AlphaStage[1]);

                    Game_Screen.Screen.SetColor(255,255, 255, AlphaStage[2]); //カラー設定
                    if (StageEffectCount > 0)
                    {
                        Game_Screen.Screen.Blt(Game_Cache.ReadCache(stage_pictuername), 0,
                            180 + StageEffectCount, TeamC_rc);
                    }
                    else
                    {
                        Game_Screen.Screen.Blt(Game_Cache.ReadCache(stage_pictuername), 0,
                            180, TeamC_rc);
                    }

                    DrawStageUsers(2, 2, AlphaStage[2]);


                }


                // Moves StageEffectCount 4 toward zero on each call; for example, 8 becomes 4 and
                // then 0, and from 0 both tests fail, so it stays 0.
                if (StageEffectCount < 0) StageEffectCount += 4;
                if (StageEffectCount > 0) StageEffectCount -= 4;

        }



        /// <summary>
        /// stagetype is the local team and viewstage is the team whose stage is being drawn.
        /// </summary>
        private void DrawStageUsers(Int32 stagetype, Int32 viewstage, Int32 alpha)
        {
            Int32[] offset = new Int32[3];

//y
            if (stagetype == 0)
            {
                //シミュレータ
                offset[0] = 220;
                // Base y for the characters of each team; in each of the three cases it sits 40
                // below that team's stage strip (180, 270 or 360), so the local team's characters
                // land at 220.
                offset[1] = 310;
                offset[2] = 400;
            }
            if (stagetype == 1)
            {
                //ファスタ
                offset[1] = 220;
                offset[2] = 310;
                offset[0] = 400;
            }
            if (stagetype == 2)
            {
                //マン異
                offset[2] = 220;
                offset[1] = 400;
                offset[0] = 310;
            }

            Int32 team_count = Game_Player.GetTeamCount(viewstage);

            onStageCount = 0;
            // The count starts at the team size and drops by one for each member of viewstage met
            // in list order, ready or not. A ready member takes the value before its own
            // decrement, so its slot depends on its place in the list.
            onStageCount = team_count;

            for (int i = 0; i < Game_Battlers.Battler.Count; i++)
            {
                //##########################################################
                //
                //                   ステージ上にいるキャラの描画
                //						前詰め方式 
                //
                //##########################################################
                if (Game_Battlers.Battler[i] != null)
                {
                    // The non-short-circuit & evaluates both sides; Battler[i].USER must be
                    // non-null for any non-null battler.
                    if ((Game_Battlers.Battler[i].USER.TeamID == viewstage) & 
                        (!Game_Battlers.Battler[i].USER.bResult_Ready))
                        onStageCount--; //カウンタを逃がす

                    if ((Game_Battlers.Battler[i].USER.TeamID == viewstage) & 
                        (Game_Battlers.Battler[i].USER.bResult_Ready))
                    {
                        // chrBaseRect is read only after these two calls.
                        Game_Battlers.Battler[i].isGraphicChange = false;
                        Game_Battlers.Battler[i].Graphic_Stand();
                        rc = new Yanesdk.Draw.Rect(Game_Battlers.Battler[i].chrBaseRect.Left,
                                          Game_Battlers.Battler[i].chrBaseRect.Top,
                                          Game_Battlers.Battler[i].chrBaseRect.Right,
                                          Game_Battlers.Battler[i].chrBaseRect.Bottom);

                        // Column is slot % 8 times 66, with 32 added on even rows, and 64 taken
                        // off while the slot is below 8; slot 3 gives 198 + 32 − 64 = 166, and
                        // slot 9 gives 66. Each full row of 8 raises the sprite by 24.
                        onStageX = 
                        ((onStageCount % 8) * 66) +
                        ((((onStageCount/8)%2) == 0) ? 32 : 0);//ギリギリキャラクターがでかい時有情報の接近防止
                            //ステージ上の列を隣のステージに直す
                            if(onStageCount < 8) 
                            onStageX -= 64;

                        Game_Screen.Screen.Blt(Game_Cache.ReadCache(
                            Game_Battlers.Battler[i].pictuer_name),
                                 48 + onStageX - Game_Battlers.Battler[i].chrBaseRect.Width / 2,
                    -Game_Battlers.Battler[i].chrBaseRect.Height + 48 + offset[Game_Battlers.Battler[i].USER.TeamID] - ((onStageCount / 8) * 24),//スポットライト
                                 rc);


                        // Pads sprites shorter than 64 pixels, so a 40-pixel sprite puts its name
                        // at offset + 32 + 24, the same as a 64-pixel one.
                        Int32 chrheight = Game_Battlers.Battler[i].chrBaseRect.Height < 64 ?
                                            64 - Game_Battlers.Battler[i].chrBaseRect.Height : 0;

                        Game_System.DrawUserName(
                                        Game_Battlers.Battler[i], 
                                        64 + onStageX,
                                        offset[Game_Battlers.Battler[i].USER.TeamID] + 
                                        (Game_Battlers.Battler[i].chrBaseRect.Height - 8) + chrheight - ((onStageCount / 8) * 24),
                                         0.6f, new Yanesdk.Draw.Color4ub(0,0,0,255));  




                        // The spotlight is drawn only while the fade value is strictly between 0
                        // and 255, with alpha 255 minus the value, so it fades out over about 50
                        // calls. On the first call the value is 0 and nothing is drawn.
                        if ((SpotLightEffect[Game_Battlers.Battler[i].USER.PLAYER_ID] > 0) &
                            (SpotLightEffect[Game_Battlers.Battler[i].USER.PLAYER_ID] < 255))
                        {
                            Game_Screen.Screen.SetColor(255,255, 255,
                                255 - SpotLightEffect[Game_Battlers.Battler[i].USER.PLAYER_ID]); //カラー設定

                            //新スポットライト(全チーム共通バージョン)
                            Game_Screen.Screen.Blt(Game_Cache.ReadCache
                               (stage_spotlight),
                                                  16 + onStageX - Game_Battlers.Battler[i].chrBaseRect.Width / 4,
                            -(Game_Battlers.Battler[i].chrBaseRect.Height / 2) + offset[Game_Battlers.Battler[i].USER.TeamID] - 390 - 
                            ((onStageCount / 8) * 24));

                            // Restores this stage's alpha, because the spotlight changed the
                            // current color.
                            Game_Screen.Screen.SetColor(255, 255, 255,
                                alpha); //カラー設定

                        }

                        // Clamped at 255, so after the fade the spotlight stays hidden until
                        // CancelBattler resets the value to 0.
                        SpotLightEffect[Game_Battlers.Battler[i].USER.PLAYER_ID] += 5;

                        if (SpotLightEffect[Game_Battlers.Battler[i].USER.PLAYER_ID] > 255)
                        {
                            SpotLightEffect[Game_Battlers.Battler[i].USER.PLAYER_ID] = 255;
                        }

                        onStageCount--; //カウンタを減算する

                    }
                }
            }

        }


        /// <summary>
        /// 勝利チーム再選択時のスポットライトを消すメソッド
        /// </summary>
        /// <param name="gu"></param>
        public void CancelBattler(Game_User gu)
        {
            // Resetting the fade value lets the spotlight play again on the next confirmation, and
            // clearing bResult_Ready moves the user from the stage back to the selection row.
            SpotLightEffect[gu.PLAYER_ID] = 0;
            gu.bResult_Ready = false;
        }


        /// <summary>
        /// キャラクターの選択面表示メソッド
        /// </summary>
        private void DrawUsers()
        {
            // Column index for every non-null battler; it also advances for confirmed battlers,
            // who are not drawn, so they leave empty columns.
            Int32 team_count = 0;



            for (int i = 0; i < Game_Battlers.Battler.Count; i++)
            {

                //##############################
                //
                //	          ユーザの選択
                //
                //##############################

                if (Game_Battlers.Battler[i] != null)
                {
                    if (!Game_Battlers.Battler[i].USER.bResult_Ready)
                    {

                        Game_Battlers.Battler[i].isGraphicChange = false;
                        Game_Battlers.Battler[i].Graphic_Stand();

                        // Columns are drawn only while their left edge is left of x 640; with
                        // ScrollX 0, column 6 at 576 is drawn and column 7 at 672 is not.
                        if (team_count * 96 - ScrollX < 640)
                        {
                            rc = new Yanesdk.Draw.Rect(
                                Game_Battlers.Battler[i].chrBaseRect.Left,
                                    Game_Battlers.Battler[i].chrBaseRect.Top,
                                Game_Battlers.Battler[i].chrBaseRect.Right,
                                    Game_Battlers.Battler[i].chrBaseRect.Bottom);

                            Game_Screen.Screen.Blt(Game_Cache.ReadCache(Game_Battlers.Battler[i].pictuer_name),
                              team_count * 96 + 32 - Game_Battlers.Battler[i].chrBaseRect.Width / 2 - ScrollX,
                                         64 - Game_Battlers.Battler[i].chrBaseRect.Height / 2, rc);
                            // The cost label is drawn yellow over the column, and the cost number
                            // is then drawn in white 16 pixels left of the column center.
                            rc = Game_System.rc_CostString;
                            
                            Game_Screen.Screen.SetColor(255,255, 0);         //黄
                            Game_Screen.Screen.Blt
                            (Game_Cache.ReadCache(Game_System.SystemMsgPictuer), 
                                    team_count * 96 + 32 - ScrollX - 32, 2, rc);
                            
                            Game_Screen.Screen.SetColor(255); //カラー設定
                            Game_System.CountWrite(Game_Battlers.Battler[i].BATTLER_COST,
                                                  96 * team_count + 32 - ScrollX - 16, 16,
                                                  Game_System.COUNT_TYPE.WHITE,1F);//コスト数描画


                            Game_Screen.Screen.SetColor(255,255,255, 160); //カラー設定

                            // The soldier title shows when bLuciferTitle is set without
                            // bBerunaruTitle, the master title when both are set, and neither
                            // title when bLuciferTitle is clear.
                            if (!Game_Battlers.Battler[i].USER.bBerunaruTitle & 
                                 Game_Battlers.Battler[i].USER.bLuciferTitle)
                            Game_Screen.Screen.Blt
                            (Game_Cache.ReadCache(Game_System.SystemMsgPictuer), 
                                    team_count * 96 + 32 - ScrollX - 32, 72, Game_System.rc_BDFSOLDIER);


                            if (Game_Battlers.Battler[i].USER.bBerunaruTitle &
                            Game_Battlers.Battler[i].USER.bLuciferTitle)
                            Game_Screen.Screen.Blt
                            (Game_Cache.ReadCache(Game_System.SystemMsgPictuer),
                                    team_count * 96 + 32 - ScrollX - 32, 72, Game_System.rc_BDFMASTER);

                            Game_Screen.Screen.SetColor(255,255,255, 255); //カラー設定
                            Game_System.DrawUserName(Game_Battlers.Battler[i],
                            96 * team_count + 32 - ScrollX, 108, 0.6f,
                             new Yanesdk.Draw.Color4ub(255,255,255,255));                
                        }

                    }

                    team_count++;


                }

            }

        }

    }
}

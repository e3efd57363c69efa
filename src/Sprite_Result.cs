/*
 * Each call to update() draws one full result screen. It lays down a background, runs an animated
 * "result" logo, and then fades in one 96-pixel row of pre-rendered stats per battler. Below the
 * rows it shows either a footer label for the next mode or a staff roll. The constructor must run
 * first: it renders each user's stat strings into textures, captures the screenshot background,
 * computes how far the rows extend past four, and preloads the two result images. Two counters
 * drive the timing. EffectCount paces the logo and the row fade-in. StaffRollCount walks a fixed
 * schedule that appends credit images to a list, and the list is redrawn on every call. At the end
 * of the schedule the roll either just stops (easy mode) or unlocks the Lucifer result, syncs the
 * end with the network peer and hands control to the battle scene.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Yanesdk.Draw;

namespace BDF2007
{
    // ========================================
    // 演出用のスプライト
    // ========================================
    class Sprite_Result : Sprite_Master
    {
        public const int MAX_STAFFROLL_COUNT = 5000;

        /// <summary>
        /// Set by the constructor to true only when BDFPacket.Game_Style is 3 or 4; update() checks
        /// it to decide whether to draw the SCORE line at (4, 448).
        /// </summary>
        public bool bScoreShow = false;     // スコア表示用

        /// <summary>
        /// One scheduled credit image with its own age counter. Update() draws it according to
        /// rolltype. Type 0 spins and zooms in at the centre, then rises and stops drawing after
        /// 400 calls. Type 1 scrolls up from y 480 with no end. Type 2 spins and zooms in, then
        /// fades out and stops drawing after 510 calls.
        /// </summary>
        class staff_roll : IDisposable
        {
            /// <summary>
            /// Age of this entry in Update() calls; it is incremented at the end of every Update()
            /// whose picture name is non-empty, and every position, scale, angle and alpha below is
            /// derived from it.
            /// </summary>
            private int rollcount = 0;
            /// <summary>
            /// An empty name makes Update() skip everything, including the age increment, so such
            /// an entry never draws or ages.
            /// </summary>
            private String roll_pictuername = "";
            /// <summary>
            /// Only 0, 1 and 2 select an animation; any other value draws nothing but still ages
            /// the entry.
            /// </summary>
            private int rolltype = 0;

            public staff_roll(String pictuername, int type)
            {
                roll_pictuername = pictuername;
                rolltype = type;
            }

            public void Dispose()
            {
            }

            /// <summary>
            /// Draws this entry once for its current age and then advances the age. StaffRollUpdate
            /// calls it for every list entry on every call, so the entry's life is measured purely
            /// in those calls.
            /// </summary>
            public void Update()
            {
                if (roll_pictuername != "")
                {
                    int rad;
                    float Rate;
                    // Type 0 is drawn only while rollcount < 400. After that the else branch calls
                    // the empty-bodied Dispose() on every call, so the image simply stops
                    // appearing while its node stays in the list.
                    if (rolltype == 0)
                    {
                        if (rollcount < 400)
                        {
                            // The scale shrinks from 10x toward 1x at 0.1 per call: rollcount 0
                            // gives 10.0, 50 gives 5.0, and 90 reaches 1.0, where the clamp holds
                            // it for the rest of the entry's life.
                            Rate = 10.0f - ((float)rollcount / 10);
                            if (Rate < 1.0f) Rate = 1.0f;
                            // For the first 100 calls the angle grows by 20 per call (99 gives
                            // 1980), making the image spin while it shrinks; from 100 on it is
                            // drawn unrotated.
                            if (rollcount < 100)
                            {
                                rad = rollcount * 20;
                            }
                            else
                            {
                                rad = 0;
                            }
                            // Resets the colour to opaque white, so a tint or alpha left by
                            // earlier drawing does not carry into this image.
                            Game_Screen.Screen.SetColor(255);
                            // After 100 calls the image climbs one pixel per call from the centre:
                            // rollcount 101 gives y 239 and 399 gives y -59. At exactly 100 the
                            // else branch draws at 240, so the motion has no jump.
                            if (rollcount > 100)
                            {
                                Game_Screen.Screen.BltRotate(Game_Cache.ReadCache(roll_pictuername, true), (int)(320), (int)(240 - rollcount + 100), rad, Rate, 4);
                            }
                            else
                            {
                                Game_Screen.Screen.BltRotate(Game_Cache.ReadCache(roll_pictuername, true), (int)(320), (int)(240), rad, Rate, 4);
                            }
                        }
                        else
                        {
                            this.Dispose();
                        }
                    }
                    // Type 1 has no end condition: y = 480 - rollcount keeps decreasing on every
                    // call, unscaled and unrotated. It sets no colour itself, so it uses whatever
                    // colour the previous draw left; update() sets opaque white before
                    // StaffRollUpdate, and type 0 and type 2 entries reset it to 255.
                    if (rolltype == 1)
                    {
                        Game_Screen.Screen.BltRotate(Game_Cache.ReadCache(roll_pictuername, true), (int)(320), (int)(480-rollcount), 0, 1.0f, 4);
                    }

                    if (rolltype == 2)
                    {
                            // Type 2 lives for 510 calls and uses the same spin-and-shrink curve
                            // as type 0, but it stays centred instead of rising.
                            if (rollcount < 510)
                            {
                                Rate = 10.0f - ((float)rollcount / 10);
                                if (Rate < 1.0f) Rate = 1.0f;
                                if (rollcount < 100)
                                {
                                    rad = rollcount * 20;
                                }
                                else
                                {
                                    rad = 0;
                                }
                                // Fully opaque for the first 255 calls, then alpha = 255 -
                                // (rollcount - 255). For example, 300 gives 210 and 509 gives 1,
                                // so the image fades out over the same 255 calls.
                                if (rollcount < 255)
                                {
                                    Game_Screen.Screen.SetColor(255);
                                }
                                else
                                {
                                    Game_Screen.Screen.SetColor(255, 255, 255, 255 - (rollcount - 255));
                                }
                                Game_Screen.Screen.BltRotate(Game_Cache.ReadCache(roll_pictuername, true), (int)(320), (int)(240), rad, Rate, 4);

                                // Restores opaque white so the fade alpha does not leak into the
                                // entries drawn after this one.
                                Game_Screen.Screen.SetColor(255);
                            }
                            else
                            {
                                this.Dispose();
                            }
                    }
                    // The increment sits outside the type checks, so every entry with a name ages
                    // by one per call even after it has stopped drawing.
                    rollcount++;
                }

            }
        }

        private GlTexture PlayerNameTexture = new GlTexture();
        /// <summary>
        /// Holds every credit entry spawned by StaffRollUpdate. Entries are appended and never
        /// removed in this class, so later entries are drawn on top of earlier ones.
        /// </summary>
        private LinkedList<staff_roll> sf_object = new LinkedList<staff_roll>();
        public Boolean bStaffRollShow = false;
        public int StaffRollCount = 0;
        /// <summary>
        /// Cursor reused by StaffRollUpdate to walk sf_object; it holds no meaning between calls.
        /// </summary>
        private LinkedListNode<staff_roll> sf_node;
        // 以下画像ファイル名登録

        public string[] staff_roll_agenda = {
                                                "./dat/sfr/sf_01.png",
                                                "./dat/sfr/sf_02.png",
                                                "./dat/sfr/sf_03.png",
                                                "./dat/sfr/sf_04.png",
                                                "./dat/sfr/sf_05.png",
                                                "./dat/sfr/sf_06.png",
                                                "./dat/sfr/sf_07.png",
                                                "./dat/sfr/sf_08.png",
                                                "./dat/sfr/sf_09.png",
                                                "./dat/sfr/sf_10.png",
                                                "./dat/sfr/sf_11.png",
                                            };

        /// <summary>
        /// Sixteen name images, indexes 0 to 15. Together with the eleven staff_roll_agenda images
        /// and the fourteen staff_roll_material images below, every index is referenced somewhere
        /// in StaffRollUpdate's schedule, so resizing an array means rechecking those indexes.
        /// </summary>
        public string[] staff_roll_name = {
                                                "./dat/sfr/sfn_00.png",
                                                "./dat/sfr/sfn_01.png",
                                                "./dat/sfr/sfn_02.png",
                                                "./dat/sfr/sfn_03.png",
                                                "./dat/sfr/sfn_04.png",
                                                "./dat/sfr/sfn_05.png",
                                                "./dat/sfr/sfn_06.png",
                                                "./dat/sfr/sfn_07.png",
                                                "./dat/sfr/sfn_08.png",
                                                "./dat/sfr/sfn_09.png",
                                                "./dat/sfr/sfn_10.png",
                                                "./dat/sfr/sfn_11.png",
                                                "./dat/sfr/sfn_12.png",
                                                "./dat/sfr/sfn_13.png",
                                                "./dat/sfr/sfn_14.png",
                                                "./dat/sfr/sfn_15.png",
                                            };

        public string[] staff_roll_material = {
                                                "./dat/sfr/sft_01.png",
                                                "./dat/sfr/sft_02.png",
                                                "./dat/sfr/sft_03.png",
                                                "./dat/sfr/sft_04.png",
                                                "./dat/sfr/sft_05.png",
                                                "./dat/sfr/sft_06.png",
                                                "./dat/sfr/sft_07.png",
                                                "./dat/sfr/sft_08.png",
                                                "./dat/sfr/sft_09.png",
                                                "./dat/sfr/sft_10.png",
                                                "./dat/sfr/sft_11.png",
                                                "./dat/sfr/sft_12.png",
                                                "./dat/sfr/sft_13.png",
                                                "./dat/sfr/sft_14.png",
                                            };

        /// <summary>
        /// Background image used by update() for scene types other than 3, 4, 6 and 7; the
        /// constructor caches it with false.
        /// </summary>
        private string result_bk_pictuername = "./dat/result/result_bk.jpg";
        /// <summary>
        /// The animated logo drawn by Draw_ResultOver; the constructor caches it with true, and the
        /// reads pass the same flag.
        /// </summary>
        private string result_pictuername = "./dat/result/result.png";

        /// <summary>
        /// Source rectangles given as (left, top, right, bottom), written as x + width and y +
        /// height. For example, rc_NextStage spans 304 to 427 horizontally and 3 to 30 vertically.
        /// The labels drawn from them in update() are cut from Game_System.SystemMsgPictuer.
        /// </summary>
        private Rect rc_Ace = new Rect(0, 222, 76, 256);
        private Rect rc_Win = new Rect(0, 64, 64, 96);
        private Rect rc_Lose = new Rect(64, 64, 64 + 80, 96);
        private Rect rc_Rank = new Rect(64 + 80, 64, 64 + 80 + 90, 96);
        private Rect rc_NextStage = new Rect(304, 3, 304 + 123, 3 + 27);
        private Rect rc_Exit = new Rect(426, 3, 426 + 53, 3 + 29);
        private Rect rc_Ready = new Rect(320, 32, 320 + 144, 32 + 32);
        private Rect rc_SeeYouAgain = new Rect(234, 260, 234 + 214, 260 + 28);
        private Rect rc_MultiPlay = new Rect(312, 299, 312 + 127, 299 + 27);
        private Rect rc_VSMODE = new Rect(312, 334, 312 + 104, 334 + 26);
        private Rect rc_SURVIVAL = new Rect(312, 368, 312 + 108, 368 + 26);
        private Rect rc_DEATHMATCH = new Rect(312, 401, 312 + 150, 401 + 26);
        private Rect rc_BALLOON_TRIP = new Rect(312, 436, 312 + 158, 436 + 27);
        private Rect rc_SINGLE_PLAY = new Rect(312, 471, 312 + 140, 471 + 27);

        /// <summary>
        /// Receives Game_Screen.ScreenShot in the constructor when one exists; update() draws it
        /// tinted over a black image for scene types 3, 4, 6 and 7.
        /// </summary>
        private GlTexture GLBackGround = new GlTexture();

        /// <summary>
        /// Subtracted from every row's y coordinate in update(). This class only resets ScrollY to
        /// 0, so any scrolling comes from whoever sets this public field.
        /// </summary>
        public int ScrollY = 0;
        /// <summary>
        /// Extra height of the battler list beyond four rows, at 96 per row; the constructor
        /// computes it.
        /// </summary>
        public int MAX_ScrollY = 0;
        /// <summary>
        /// Animation clock advanced at the end of each update() call. It runs 0 to 555 and then
        /// wraps to 300, so the logo intro (up to 255) and the row fade-in (151 to 278) play only
        /// once.
        /// </summary>
        public int EffectCount = 0;
        /// <summary>
        /// Scale and angle of the logo, recomputed by Draw_ResultOver while EffectCount &lt; 129.
        /// </summary>
        private float ResultRate;
        private int ResultRad;
        // ========================================
        // 構築実行
        // ========================================
        public Sprite_Result()
        {

            // Runs once per result screen, and nothing in this class rebuilds these textures, so
            // later changes to a user's counts are not reflected. The score is shown only for
            // Game_Style 3 or 4, and the staff roll is armed only when the main scene's result
            // type is the string "7".
            if (BDFPacket.Game_Style == 3 || BDFPacket.Game_Style == 4)
            {
                bScoreShow = true;
            }
            else
            {
                bScoreShow = false;
            }

            if ("7" == Scene_Main_Object.GoSeneResultType)
            {
                bStaffRollShow = true;
            }
            // ユーザーリストからユーザーを取得
            foreach (Game_User user in Game_Users.User)
            {
                // 各ユーザーの結果を文字列テクスチャとしてセットするよ♥
                user.GL_AcePoint = GetGlTextureString("ACE POINT:" + user.AcePoint.ToString());
                // Each stat label becomes its own texture through GetGlTextureString, which
                // creates a fresh GlTexture per call; update() only blits these, without
                // re-rendering text.
                user.GL_MAX_MonzetuCombo = GetGlTextureString("ＭＡＸ悶絶コンボ:" + user.MAX_MonzetuCombo.ToString());
                user.GL_TotalKillPlayerCount = GetGlTextureString("殺害数:" + user.TotalKillPlayerCount.ToString());
                user.GL_CrashBalloonCount = GetGlTextureString("風船破壊数:" + user.CrashBalloonCount.ToString());
                user.GL_DeadPlayerCount = GetGlTextureString("死亡数:" + user.DeadPlayerCount.ToString());
                user.GL_TotalKillFriendCount = GetGlTextureString("仲間殺害数:" + user.TotalKillFriendCount.ToString());
				// Percentage = CrisisUseCount / LastBossStageCount computed in double, times 100,
				// truncated by the int cast. For example, 3 of 8 gives 37.5, which becomes 37.
				user.GL_CrisisUseCount = GetGlTextureString("クライシス率:" + (int)(((double)user.CrisisUseCount / Game_Stage.LastBossStageCount) * 100)+ " ％");
                user.GL_LostCostCount = GetGlTextureString("浪費コスト:" + user.LostCostCount.ToString());
            }
            // Without a screenshot, GLBackGround keeps the empty texture it was created with.
            if (Game_Screen.ScreenShot != null)
            {
				GLBackGround.SetSurface(Game_Screen.ScreenShot);
            }

            // カウント初期化
            EffectCount = 0;
            // ScrollY and MAX_ScrollY are reset here on every construction, so no earlier scroll
            // state carries into a new result screen.
            ScrollY = 0;
            MAX_ScrollY = 0;
            // バトラーの数によって表示エリアを拡張
            if (Game_Battlers.Battler.Count > 4)
            {
                // Four rows fit without extension. For example, 6 battlers give (6 - 4) * 96 =
                // 192.
                MAX_ScrollY = (Game_Battlers.Battler.Count - 4) * 96;
            }
            // Preloads both result images so the first update() finds them in the cache.
            Game_Cache.CreateCache(result_bk_pictuername, false);
            Game_Cache.CreateCache(result_pictuername, true);
            Game_System.SetRating();
        }
        /// <summary>
        /// Renders the message with Game_Screen.font24 into a surface, wraps it in a new texture,
        /// and returns that texture to the caller.
        /// </summary>
        private GlTexture GetGlTextureString(string message)
        {
            GlTexture tex = new GlTexture();
			tex.SetSurface( Game_Screen.font24.DrawBlendedUnicode(message));
            return tex;
        }

        /// <summary>
        /// Scratch source rectangle rebuilt from each battler's chrBaseRect inside update()'s row
        /// loop.
        /// </summary>
        private Rect rc;
        // ========================================
        // resultを暗転して登場させるよ♥
        // ========================================
        private void Draw_ResultOver()
        {
            if (EffectCount > 255) return;

            if (EffectCount < 129)
            {
                // Shrinks from 10x at 1/12 per call: EffectCount 0 gives 10.0, 60 gives 5.0, and
                // 108 reaches 1.0, where the clamp holds it until the spin phase ends.
                ResultRate = 10.0f - ((float)EffectCount / 12);
                if (ResultRate < 1.0f) ResultRate = 1.0f;
                if (EffectCount < 129)
                {
                    ResultRad = EffectCount * 20;
                }
                else
                {
                    ResultRad = 0;
                }
                // Alpha is 255 - EffectCount before 100 (40 gives 215) and a fixed 155 from 100 to
                // 128, so the logo stays partly transparent while it spins.
                Game_Screen.Screen.SetColor(255, 255, 255, EffectCount < 100 ? 255 - EffectCount : 155);
                Game_Screen.Screen.BltRotate(Game_Cache.ReadCache(result_pictuername, true), (int)(320), (int)(240), ResultRad, ResultRate, 4);

                Game_Screen.Screen.SetColor(255);
            }
            else
            {
                // The exact-equality test fires the sound on only one call per pass.
                if (EffectCount == 130)
                {
                    Game_Sound.PlaySE(Game_Sound.SE.CANON1);
                }
                if (EffectCount < 150)
                {
                    Game_Screen.Screen.BltRotate(Game_Cache.ReadCache(result_pictuername, true), (int)(320), (int)(240), 0, 1.0f, 4);
                }
                else
                {
                    // y = 240 + (EffectCount - 150)^2, so the logo accelerates downward: 155 gives
                    // 265, 160 gives 340 and 170 gives 640.
                    Game_Screen.Screen.BltRotate(Game_Cache.ReadCache(result_pictuername, true), (int)(320), (int)(240 + Math.Pow(EffectCount - 150, 2)), 0, 1.0f, 4);
                }
            }
        }

        // ========================================
        // 更新処理
        // ========================================
        public void update()
        {

            // Selects the screen as the drawing target before any blit in this call.
            Game_Screen.Screen.Select();

            // シーン実体がnull＝クラス外で開放した＝UIは処理する必要無し♥
            if (Scene_Result_Object == null) return;
            // リザルト・スタッフロールの場合
            if (Scene_Result_Object.sceneType == "4" || Scene_Result_Object.sceneType == "3" || Scene_Result_Object.sceneType == "6" || Scene_Result_Object.sceneType == "7")
            {
                // Scene types 3, 4, 6 and 7 draw the saved screenshot over black with a dark tint
                // of (81, 60, 0, 220); that colour stays set until the next SetColor.
                Game_Screen.Screen.Blt(Game_Cache.ReadCache(Game_System.black_pictuer_name, false), 0, 0);
                Game_Screen.Screen.SetColor(81, 60, 0, 220);
                Game_Screen.Screen.Blt(GLBackGround, 0, 0);
            }
            else
            {
                // All other scene types use the cached result background instead.
                Game_Screen.Screen.Blt(Game_Cache.ReadCache(result_bk_pictuername, false), 0, 0);
            }


            // Called with false before all result content and with true near the end, so whatever
            // each pass draws ends up beneath or on top of the rows respectively.
            Draw_CUTIN(false);

            // resultの文字のエフェクトを処理
            Draw_ResultOver();

            // Rows start only once the logo begins to fall (after 150), so they fade in while the
            // logo drops away.
            if (EffectCount > 150)
            {
                // i counts only non-null battlers, so null entries leave no gap; row i occupies y
                // from i * 96 - ScrollY.
                int i = 0;
                Game_Battler battler;
                foreach (Game_Battler tmp_battler in Game_Battlers.Battler)
                {
                    if (tmp_battler != null)
                    {
                        battler = (Game_Battler)tmp_battler;
						// Alpha = (EffectCount - 150) * 2, capped at 255: 151 gives 2, 200 gives
						// 100, and from 278 the rows are opaque. After the wrap to 300 they stay
						// opaque.
						Game_Screen.Screen.SetColor(255, 255, 255, (EffectCount - 150) * 2 > 255 ? 255 : (EffectCount - 150) * 2);

                        // Clears the change flag and then forces the standing pose, so chrBaseRect
                        // and pictuer_name below describe the standing frame.
                        battler.isGraphicChange = false;

                        battler.Graphic_Stand();
                        // chrBaseRect is copied into a float Rect because the Blt overload takes a
                        // Rect as its source region.
                        rc = new Rect((float)battler.chrBaseRect.Left, (float)battler.chrBaseRect.Top, (float)battler.chrBaseRect.Right, (float)battler.chrBaseRect.Bottom);
                        // The sprite is centred on x 64 and on y i * 96 + 52 - ScrollY. For
                        // example, row 1 with a 64-pixel-tall frame is drawn at top 96 + 52 - 32 =
                        // 116.
                        Game_Screen.Screen.Blt(Game_Cache.ReadCache(battler.pictuer_name), (int)(64 - battler.chrBaseRect.Width / 2), (int)(i * 96 + 52 - ScrollY - battler.chrBaseRect.Height / 2), rc);

						// Title badges are drawn semi-transparent at alpha 160. Only bLuciferTitle
						// gives the soldier badge, both titles give the master badge, and no badge
						// appears without bLuciferTitle.
						Game_Screen.Screen.SetColor(255, 255, 255, 160);
                        if (battler.USER.bBerunaruTitle == false && battler.USER.bLuciferTitle == true)
                            Game_Screen.Screen.Blt(Game_Cache.ReadCache(Game_System.SystemMsgPictuer), (int)(32),
                               (int)(i * 96 + (battler.chrBaseRect.Height + 25) - ScrollY - battler.chrBaseRect.Height / 2), Game_System.rc_BDFSOLDIER);

                        if (battler.USER.bBerunaruTitle == true && battler.USER.bLuciferTitle == true)
                            Game_Screen.Screen.Blt(Game_Cache.ReadCache(Game_System.SystemMsgPictuer), (int)(32),
                                   (int)(i * 96 + (battler.chrBaseRect.Height + 25) - ScrollY - battler.chrBaseRect.Height / 2), Game_System.rc_BDFMASTER);

						// Restores opaque white after the badges.
						Game_Screen.Screen.SetColor(255);
 

                        // Name colour per team: 0 red, 1 green, 2 blue, 3 black. Any other TeamID
                        // draws no name.
                        if (battler.USER.TeamID == 0) Game_System.DrawUserName(battler, (int)(64), (int)(i * 96 + (battler.chrBaseRect.Height + 60) - ScrollY - battler.chrBaseRect.Height / 2), 0.6f, new Color4ub((byte)255, (byte)0, (byte)0, (byte)255));
                        if (battler.USER.TeamID == 1) Game_System.DrawUserName(battler, (int)(64), (int)(i * 96 + (battler.chrBaseRect.Height + 60) - ScrollY - battler.chrBaseRect.Height / 2), 0.6f, new Color4ub((byte)0, (byte)255, (byte)0, (byte)255));
                        if (battler.USER.TeamID == 2) Game_System.DrawUserName(battler, (int)(64), (int)(i * 96 + (battler.chrBaseRect.Height + 60) - ScrollY - battler.chrBaseRect.Height / 2), 0.6f, new Color4ub((byte)0, (byte)100, (byte)255, (byte)255));
                        if (battler.USER.TeamID == 3) Game_System.DrawUserName(battler, (int)(64), (int)(i * 96 + (battler.chrBaseRect.Height + 60) - ScrollY - battler.chrBaseRect.Height / 2), 0.6f, new Color4ub((byte)0, (byte)0, (byte)0, (byte)255));

                        // The same team colour tints the stat textures that follow; other team IDs
                        // keep the white set just above.
                        if (battler.USER.TeamID == 0) Game_Screen.Screen.SetColor(255, 0, 0);
                        if (battler.USER.TeamID == 1) Game_Screen.Screen.SetColor(0, 255, 0);
                        if (battler.USER.TeamID == 2) Game_Screen.Screen.SetColor(0, 100, 255);
                        if (battler.USER.TeamID == 3) Game_Screen.Screen.SetColor(0, 0, 0);

                        // リザルト・シングルプレイ画面だよ♥
                        if (Scene_Result_Object.sceneType == "3" || Scene_Result_Object.sceneType == "4")
                        {
                            // 最大悶絶数を表示
                            Game_Screen.Screen.Blt(battler.USER.GL_MAX_MonzetuCombo, 128, i * 96 + 28 - ScrollY);
                            // 合計殺害数を表示
                            Game_Screen.Screen.Blt(battler.USER.GL_TotalKillPlayerCount, 352, i * 96 + 28 - ScrollY);
                            // 死亡数を表示
                            Game_Screen.Screen.Blt(battler.USER.GL_DeadPlayerCount, 512, i * 96 + 28 - ScrollY);
                            // Resets to white so the win, lose and rank labels and numbers are
                            // untinted.
                            Game_Screen.Screen.SetColor(255);
                            // 試合結果関連を表示
                            // 勝ち
                            Game_Screen.Screen.Blt(Game_Cache.ReadCache(Game_System.SystemMsgPictuer), 128, i * 96 + 64 - ScrollY, rc_Win);
                            // Numbers sit at fixed offsets to the right of their labels on the
                            // same y, 64 pixels into the row.
                            Game_System.CountWrite(battler.USER.Win, 128 + 32, i * 96 + 64 - ScrollY, Game_System.COUNT_TYPE.RESULT, 1.0f);
                            // 負け
                            Game_Screen.Screen.Blt(Game_Cache.ReadCache(Game_System.SystemMsgPictuer), 128 + 160, i * 96 + 64 - ScrollY, rc_Lose);
                            Game_System.CountWrite(battler.USER.Lose, 128 + 202, i * 96 + 64 - ScrollY, Game_System.COUNT_TYPE.RESULT, 1.0f);
                            // 順位
                            Game_Screen.Screen.Blt(Game_Cache.ReadCache(Game_System.SystemMsgPictuer), 128 + 322, i * 96 + 64 - ScrollY, rc_Rank);
                            Game_System.CountWrite(battler.USER.Rank, 128 + 374, i * 96 + 64 - ScrollY, Game_System.COUNT_TYPE.RESULT, 1.0f);

                            // First place gets a marker icon cut from item.png at (48, 0)-(72,
                            // 24), placed at the row's left edge.
                            if (battler.USER.Rank == 1)
                            {
                                Game_Screen.Screen.SetColor(255);
                                Game_Screen.Screen.Blt(Game_Cache.ReadCache("./dat/system/item.png"), (int)(0 + 16), (int)(i * 96 + 28 + 4 - ScrollY), new Rect(0 + 48, 0, 48 + 24, 0 + 24));
                            }
                        }
                        // リザルト・ＭＵＬＴＩ★ＰＬＡＹ画面だよ♥
                        if (Scene_Result_Object.sceneType == "8" || Scene_Result_Object.sceneType == "6" || Scene_Result_Object.sceneType == "7" || Scene_Result_Object.sceneType == "5" || Scene_Result_Object.sceneType == "1" || Scene_Result_Object.sceneType == "2")
                        {
                            // Multiplayer stats are tinted opaque red. The scene type lists of
                            // this block and the single-play block share no value, so at most one
                            // stats layout is drawn per row.
                            Game_Screen.Screen.SetColor(255, 0, 0, 255);

                            // ACEポイントを表示
                            Game_Screen.Screen.Blt(battler.USER.GL_AcePoint, (int)(0 + 128), (int)(i * 96 + 20 - ScrollY));

                            // ＭＡＸ悶絶コンボ数を表示
                            Game_Screen.Screen.Blt(battler.USER.GL_MAX_MonzetuCombo, (int)(0 + 320), (int)(i * 96 + 20 - ScrollY));

                            // 殺害数を表示
                            Game_Screen.Screen.Blt(battler.USER.GL_TotalKillPlayerCount, (int)(0 + 128), (int)(i * 96 + 46 - ScrollY));

                            // 味方殺害数を表示
                            Game_Screen.Screen.Blt(battler.USER.GL_TotalKillFriendCount, (int)(0 + 128), (int)(i * 96 + 76 - ScrollY));

                            // 風船破壊数を表示
                            Game_Screen.Screen.Blt(battler.USER.GL_CrashBalloonCount, (int)(0 + 245), (int)(i * 96 + 46 - ScrollY));

                            // コスト数を表示
                            Game_Screen.Screen.Blt(battler.USER.GL_LostCostCount, (int)(0 + 410), (int)(i * 96 + 76 - ScrollY));

                            // クライシス率を表示
                            Game_Screen.Screen.Blt(battler.USER.GL_CrisisUseCount, (int)(0 + 430), (int)(i * 96 + 46 - ScrollY));

							// 死亡数を表示
							Game_Screen.Screen.Blt(battler.USER.GL_DeadPlayerCount, (int)(0 + 288), (int)(i * 96 + 76 - ScrollY));

							// The team's ace gets the same marker icon as first place in single
							// play.
							if (Game_Player.GetAceBattlerID(battler.USER.TeamID) == battler.PLAYER_ID)
							{
								Game_Screen.Screen.SetColor(255);
								Game_Screen.Screen.Blt(Game_Cache.ReadCache("./dat/system/item.png"), (int)(0 + 16), (int)(i * 96 + 28 + 4 - ScrollY), new Rect((float)(0 + 48), (float)(0), (float)(48 + 24), (float)(0 + 24)));
							}

							// RatingMsgValue picks the image from Game_System.RatingMsg; 0 or less
							// draws no rating message.
							if (battler.USER.RatingMsgValue > 0)
							{
								Game_Screen.Screen.Blt(Game_Cache.ReadCache(Game_System.RatingMsg[battler.USER.RatingMsgValue]), (int)(64), (int)(i * 96 + 12 - ScrollY));
							}
                            // Restores white before the Ready label and the next row.
                            Game_Screen.Screen.SetColor(255);
                        }

                        // Readyの文字を付ける
                        if (battler.USER.bResult_Ready == true)
                        {
							// Opaque white so the Ready label is drawn untinted at the row's left
							// edge.
							Game_Screen.Screen.SetColor(255, 255, 255);
                            Game_Screen.Screen.Blt(Game_Cache.ReadCache(Game_System.SystemMsgPictuer), 0, i * 96 + 64 - ScrollY, rc_Ready);
                        }
                        // Incremented only for non-null battlers, which keeps the rows contiguous.
                        i++;
                    }
                }
                // Resets the colour so the staff roll or footer label is drawn untinted.
                Game_Screen.Screen.SetColor(255, 255, 255);
                // While the staff roll runs it replaces the footer labels entirely;
                // StaffRollUpdate therefore only advances after EffectCount passes 150.
                if (bStaffRollShow == true)
                {
                    StaffRollUpdate();
                }
                else
                {
                    // The See you again label appears only on the stage after the one counted by
                    // BerunaruBossStageCount, with its alpha derived from EffectCount.
                    if ("6" == Scene_Result_Object.sceneType)
                    {
                        // 最終面クリアで最後にカウントが進んだ場合は次に面が無いから"See you again"を表示
                        if (Game_Stage.GameStageCount == Game_Stage.BerunaruBossStageCount + 1)
                        {
                            Game_Screen.Screen.SetColor(255, 255, 255, (int)((EffectCount % 255) * 8));
                            Game_Screen.Screen.Blt(Game_Cache.ReadCache(Game_System.SystemMsgPictuer), 10, Game_Screen.Screen.Height - 40, rc_SeeYouAgain);
                            Game_Screen.Screen.SetColor(255);
                        }
                    }
                    // A client shows Next Stage for ResultClientGameMode 0 and Exit for 1, bottom
                    // right.
                    if (BDFPacket.bClientMode == true)
                    {
                            if (Game_Battlers.MyUser.USER.ResultClientGameMode == 0)
                            {
                                Game_Screen.Screen.Blt(Game_Cache.ReadCache(Game_System.SystemMsgPictuer), 480, Game_Screen.Screen.Height - 40, rc_NextStage);
                            }
                            if (Game_Battlers.MyUser.USER.ResultClientGameMode == 1)
                            {
                                Game_Screen.Screen.Blt(Game_Cache.ReadCache(Game_System.SystemMsgPictuer), 540, Game_Screen.Screen.Height - 40, rc_Exit);
                            }
                    }
                    // The mode label is drawn for the server, or for a non-server whose User[0] is
                    // ready. In the non-server case it moves to the top left and scrolls with the
                    // rows.
                    if (BDFPacket.bServerMode == true || Game_Users.User[0].bResult_Ready == true)
                    {
                        int left = 480;
                        int top = Game_Screen.Screen.Height - 40;
                        // サーバーではないのにResult_Readyになって場合はサーバー側がサーバーを抜けた場合だよ♥
                        if (BDFPacket.bServerMode != true && Game_Users.User[0].bResult_Ready == true)
                        {
                            left = 5;
                            top = 80 - ScrollY;
                        }

                        // Each label has two sources: the server uses ResultServerGameMode 1, 2, 0
                        // and 3, and a client uses Game_Style 2, 4, 1 and 5 for VS, Survival,
                        // Multi Play and Deathmatch.
                        if (((BDFPacket.bServerMode == true && Game_Battlers.MyUser.USER.ResultServerGameMode == 1) || (BDFPacket.bClientMode == true && BDFPacket.Game_Style == 2)))
                        {
                            Game_Screen.Screen.Blt(Game_Cache.ReadCache(Game_System.SystemMsgPictuer), left, top, rc_VSMODE);
                        }
                        if (((BDFPacket.bServerMode == true && Game_Battlers.MyUser.USER.ResultServerGameMode == 2) || (BDFPacket.bClientMode == true && BDFPacket.Game_Style == 4)))
                        {
                            Game_Screen.Screen.Blt(Game_Cache.ReadCache(Game_System.SystemMsgPictuer), left, top, rc_SURVIVAL);
                        }
                        if (((BDFPacket.bServerMode == true && Game_Battlers.MyUser.USER.ResultServerGameMode == 0) || (BDFPacket.bClientMode == true && BDFPacket.Game_Style == 1)))
                        {
                            Game_Screen.Screen.Blt(Game_Cache.ReadCache(Game_System.SystemMsgPictuer), left, top, rc_MultiPlay);
                        }
                        if (((BDFPacket.bServerMode == true && Game_Battlers.MyUser.USER.ResultServerGameMode == 3) || (BDFPacket.bClientMode == true && BDFPacket.Game_Style == 5)))
                        {
                            Game_Screen.Screen.Blt(Game_Cache.ReadCache(Game_System.SystemMsgPictuer), left, top, rc_DEATHMATCH);
                        }
                        // Server mode 4 shows Exit without checking server or client flags.
                        if (Game_Battlers.MyUser.USER.ResultServerGameMode == 4)
                        {
                            Game_Screen.Screen.Blt(Game_Cache.ReadCache(Game_System.SystemMsgPictuer), left, top, rc_Exit);
                        }
                    }
                    // Offline play: ResultSingleGameMode 0 shows Single Play, 1 shows Balloon Trip
                    // and 2 shows Exit.
                    if (BDFPacket.bClientMode == false && BDFPacket.bServerMode == false)
                    {
                            if (Game_Battlers.MyUser.USER.ResultSingleGameMode == 0)
                            {
                                Game_Screen.Screen.Blt(Game_Cache.ReadCache(Game_System.SystemMsgPictuer), 480, Game_Screen.Screen.Height - 40, rc_SINGLE_PLAY);
                            }

							if (Game_Battlers.MyUser.USER.ResultSingleGameMode == 1)
							{
								Game_Screen.Screen.Blt(Game_Cache.ReadCache(Game_System.SystemMsgPictuer), 480, Game_Screen.Screen.Height - 40, rc_BALLOON_TRIP);
							}

							if (Game_Battlers.MyUser.USER.ResultSingleGameMode == 2)
							{
								Game_Screen.Screen.Blt(Game_Cache.ReadCache(Game_System.SystemMsgPictuer), 480, Game_Screen.Screen.Height - 40, rc_Exit);
							}
                    }
                }
            }

            // スコアを出す条件を満たしていた場合にだけ出す、ってことだよ♥
            if (bScoreShow == true)
            {
                Game_Screen.Screen.SetColor(0, 255, 255);
                // The displayed score is the sum of GameScore and GameBonusScore.
                Game_Screen.Screen.DrawString("SCORE " + (Game_System.GameScore + Game_System.GameBonusScore), 4, 448, 16);
            }
            if (bStaffRollShow == true && Game_System.bEasyMode == true)
            {
                // The easy-mode badge is shown only while the staff roll runs.
                Game_Screen.Screen.Blt(Game_Cache.ReadCache(Game_System.SystemMsgPictuer, true), (int)(440), (int)(440), Game_System.rc_EasyMode);
            }

            Draw_CUTIN(true);
            // Update with a capital U is a separate member, not this method.
            Update();

            // Counts up to 555 and then jumps back to 300, which keeps EffectCount above the logo
            // and fade ranges forever after the first pass.
            if (EffectCount < 555)
            {
                EffectCount++;
            }
            else
            {
                EffectCount = 300;
            }

        }

        /// <summary>
        /// Advances the credits by one step. Each scheduled spawn tests StaffRollCount for an exact
        /// value, so the textual order of the tests does not matter: 1450 fires before 1550, and
        /// 5400 before 5450. It then draws every entry, handles the checkpoints at 7300 and 7800,
        /// and finally increments the counter.
        /// </summary>
        private void StaffRollUpdate()
        {
            staff_roll tmpstaff;

            if (StaffRollCount == 100)
            {
                // The first credit appears 100 calls after the roll starts; counting starts at 0
                // because the increment comes last.
                tmpstaff = new staff_roll(staff_roll_agenda[0], 0);
                sf_object.AddLast(tmpstaff);
            }
            if (StaffRollCount == 550)
            {
                tmpstaff = new staff_roll(staff_roll_agenda[1], 0);
                sf_object.AddLast(tmpstaff);
            }
            if (StaffRollCount == 950)
            {
                tmpstaff = new staff_roll(staff_roll_agenda[3], 0);
                sf_object.AddLast(tmpstaff);
            }
            if (StaffRollCount == 1100)
            {
                tmpstaff = new staff_roll(staff_roll_name[1], 0);
                sf_object.AddLast(tmpstaff);
            }
            if (StaffRollCount == 1550)
            {
                // The same name image is spawned twice: at 1100 as a type 0 entry and at 1550 as a
                // scroller.
                tmpstaff = new staff_roll(staff_roll_name[1], 1);
                sf_object.AddLast(tmpstaff);
            }
            if (StaffRollCount == 1450)
            {
                tmpstaff = new staff_roll(staff_roll_agenda[2], 0);
                sf_object.AddLast(tmpstaff);
            }
            if (StaffRollCount == 3300)
            {
                tmpstaff = new staff_roll(staff_roll_agenda[6], 0);
                sf_object.AddLast(tmpstaff);
            }
            if (StaffRollCount == 4900)
            {
                tmpstaff = new staff_roll(staff_roll_agenda[5], 0);
                sf_object.AddLast(tmpstaff);
            }
            if (StaffRollCount == 5300)
            {
                tmpstaff = new staff_roll(staff_roll_agenda[7], 0);
                sf_object.AddLast(tmpstaff);
            }
            if (StaffRollCount == 2200)
            {
                tmpstaff = new staff_roll(staff_roll_agenda[4], 0);
                sf_object.AddLast(tmpstaff);
            }
            if (StaffRollCount == 5450)
            {
                tmpstaff = new staff_roll(staff_roll_name[10], 0);
                sf_object.AddLast(tmpstaff);
            }
            if (StaffRollCount == 5400)
            {
                tmpstaff = new staff_roll(staff_roll_name[12], 1);
                sf_object.AddLast(tmpstaff);
            }
            if (StaffRollCount == 5500)
            {
                tmpstaff = new staff_roll(staff_roll_name[14], 1);
                sf_object.AddLast(tmpstaff);
            }
            if (StaffRollCount == 5600)
            {
                tmpstaff = new staff_roll(staff_roll_name[15], 1);
                sf_object.AddLast(tmpstaff);
            }
            if (StaffRollCount == 5700)
            {
                tmpstaff = new staff_roll(staff_roll_name[13], 1);
                sf_object.AddLast(tmpstaff);
            }
            if (StaffRollCount == 6000)
            {
                tmpstaff = new staff_roll(staff_roll_agenda[9], 1);
                sf_object.AddLast(tmpstaff);
            }
            if (StaffRollCount == 6250)
            {
                tmpstaff = new staff_roll(staff_roll_agenda[10], 0);
                sf_object.AddLast(tmpstaff);
            }
            if (StaffRollCount == 6550)
            {
                tmpstaff = new staff_roll(staff_roll_agenda[8], 0);
                sf_object.AddLast(tmpstaff);
            }

            //--staff_roll_leader
            if (StaffRollCount == 6650)
            {
                // The only type 2 entry fades out by 6650 + 510 = 7160, before the 7300
                // checkpoint.
                tmpstaff = new staff_roll(staff_roll_name[0], 2);
                sf_object.AddLast(tmpstaff);
            }
            //--staff_roll_character
            if (StaffRollCount == 1590)
            {
                tmpstaff = new staff_roll(staff_roll_name[3], 0);
                sf_object.AddLast(tmpstaff);
            }
            if (StaffRollCount == 2850)
            {
                tmpstaff = new staff_roll(staff_roll_name[3], 1);
                sf_object.AddLast(tmpstaff);
            }
            // One test spawns this scroller twice, at 1650 and at 2750.
            if (StaffRollCount == 1650 || StaffRollCount == 2750)
            {
                tmpstaff = new staff_roll(staff_roll_name[4], 1);
                sf_object.AddLast(tmpstaff);
            }
            if (StaffRollCount == 1750)
            {
                tmpstaff = new staff_roll(staff_roll_name[11], 1);
                sf_object.AddLast(tmpstaff);
            }
            if (StaffRollCount == 2300)
            {
                tmpstaff = new staff_roll(staff_roll_name[2], 0);
                sf_object.AddLast(tmpstaff);
            }
            if (StaffRollCount == 2250)
            {
                tmpstaff = new staff_roll(staff_roll_name[5], 1);
                sf_object.AddLast(tmpstaff);
            }
            if (StaffRollCount == 2350)
            {
                tmpstaff = new staff_roll(staff_roll_name[6], 1);
                sf_object.AddLast(tmpstaff);
            }
            if (StaffRollCount == 2450)
            {
                tmpstaff = new staff_roll(staff_roll_name[7], 1);
                sf_object.AddLast(tmpstaff);
            }
            if (StaffRollCount == 2550)
            {
                tmpstaff = new staff_roll(staff_roll_name[8], 1);
                sf_object.AddLast(tmpstaff);
            }
            if (StaffRollCount == 2650)
            {
                tmpstaff = new staff_roll(staff_roll_name[9], 1);
                sf_object.AddLast(tmpstaff);
            }
            // ---staff_roll_material
            if (StaffRollCount == 3250)
            {
                tmpstaff = new staff_roll(staff_roll_material[0], 1);
                sf_object.AddLast(tmpstaff);
            }
            if (StaffRollCount == 3450)
            {
                tmpstaff = new staff_roll(staff_roll_material[1], 1);
                sf_object.AddLast(tmpstaff);
            }
            if (StaffRollCount == 3350)
            {
                tmpstaff = new staff_roll(staff_roll_material[2], 1);
                sf_object.AddLast(tmpstaff);
            }
            if (StaffRollCount == 3550)
            {
                tmpstaff = new staff_roll(staff_roll_material[3], 1);
                sf_object.AddLast(tmpstaff);
            }
            if (StaffRollCount == 3650)
            {
                tmpstaff = new staff_roll(staff_roll_material[4], 1);
                sf_object.AddLast(tmpstaff);
            }
            if (StaffRollCount == 3750)
            {
                tmpstaff = new staff_roll(staff_roll_material[5], 1);
                sf_object.AddLast(tmpstaff);
            }
            if (StaffRollCount == 3850)
            {
                tmpstaff = new staff_roll(staff_roll_material[6], 1);
                sf_object.AddLast(tmpstaff);
            }
            if (StaffRollCount == 4000)
            {
                tmpstaff = new staff_roll(staff_roll_material[7], 1);
                sf_object.AddLast(tmpstaff);
            }
            if (StaffRollCount == 4150)
            {
                tmpstaff = new staff_roll(staff_roll_material[8], 1);
                sf_object.AddLast(tmpstaff);
            }
            if (StaffRollCount == 4250)
            {
                tmpstaff = new staff_roll(staff_roll_material[9], 1);
                sf_object.AddLast(tmpstaff);
            }
            if (StaffRollCount == 4350)
            {
                tmpstaff = new staff_roll(staff_roll_material[10], 1);
                sf_object.AddLast(tmpstaff);
            }
            if (StaffRollCount == 4450)
            {
                tmpstaff = new staff_roll(staff_roll_material[11], 1);
                sf_object.AddLast(tmpstaff);
            }
            if (StaffRollCount == 4550)
            {
                tmpstaff = new staff_roll(staff_roll_material[12], 1);
                sf_object.AddLast(tmpstaff);
            }
            if (StaffRollCount == 4650)
            {
                tmpstaff = new staff_roll(staff_roll_material[13], 1);
                sf_object.AddLast(tmpstaff);
            }

            // Every entry is updated on every call in insertion order, including finished ones;
            // type 1 entries keep moving upward indefinitely.
            sf_node = sf_object.First;
            while (sf_node != null)
            {
                sf_node.Value.Update();
                sf_node = sf_node.Next;
            }

            // 特殊クリアでルシファーが現れるぜ、ってことを表示する
            if (StaffRollCount == 7300)
            {
                // At 7300, normal mode unlocks the Lucifer result: it resets the player's team
                // cost, starts the cut-in, records the boss result and creates the marker file.
                // Easy mode instead ends the roll, so update() stops calling this method and
                // returns to drawing the footer labels.
                if (Game_System.bEasyMode != true)
                {
                    // The cost is indexed by the local user's TeamID.
                    Game_System.TeamCostValue[Game_Users.MyUser.TeamID] = Game_System.MULTI_BASE_COST;
                    Game_Screen.CutinStart(Game_Screen.CUTIN_TYPE.HERE_COMES, -1);
                    Game_System.BDFSoldier_born();
                    Game_System.WriteBossBattleResult("ルシファー",true);
                    Game_System.CreateFile("lucifer");
                }
                else
                {
                    bStaffRollShow = false;
                }
            }

            if (StaffRollCount == 7800)
            {
                if (Game_System.bEasyMode == true)
                {
                    bStaffRollShow = false;
                }
                else
                {
                    // The server first runs its staff-roll-end sync and then sends an "S" packet
                    // with an empty payload.
                    if (BDFPacket.bServerMode)
                    {
                        System.Console.Write("STAFFROLL ServerSyncStaffrollEnd()\r\n");
                        BDFPacket.ServerSyncStaffrollEnd();
                        BDFPacket.Send(BDFPacket.CreatePacket("S", ""));
                    }
                    if (BDFPacket.bClientMode)
                    {
                        // The client sends "Y" with its own ID and then blocks this call, polling
                        // packets every 16 ms, until GotoNextStage turns true. Nothing is drawn
                        // during the wait. The flag is then cleared so the next result scene
                        // starts waiting afresh.
                        BDFPacket.Send(BDFPacket.CreatePacket("Y", Game_Users.MY_ID.ToString()));
                        System.Console.Write("STAFFROLL CtoS_STAFFROLL_END Send to Server\r\n");
                        while (!Scene_Result_Object.GotoNextStage)
                        {
                            BDFPacket.GetPacketData();
                            Thread.Sleep(16);
                        }
                        Scene_Result_Object.GotoNextStage = false;
                    }

                    // Dropping the scene object makes the next update() return immediately. The
                    // rest of the current call no longer reads it, so clearing it here is safe for
                    // this call.
                    Scene_Result_Object = null;

                    // Raising this flag asks the main scene to switch to battle.
                    Scene_Main_Object.GoSceneBattle = true;
                }
            }

            // Incremented last, so each checkpoint above fires on exactly one call.
            StaffRollCount++;
        }
    }
}

/*
 * Draws the end-of-stage result screen: a spinning title graphic, then one 96-pixel row of
 * statistics for each battler, and, after the final boss stage is won, a timed staff roll that
 * ends by switching to the battle scene. The constructor prepares everything that does not change
 * while the screen is open: the per-user statistic text textures, the background screenshot, the
 * scroll limit, the cached images and the rating. The caller then invokes update once per frame,
 * and everything is driven by the frame counter EffectCount. Once EffectCount passes 150, update
 * also advances the staff roll through StaffRollUpdate, which spawns staff_roll entries at fixed
 * StaffRollCount values and updates them all in a shared list.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Windows.Forms;


namespace BDF2007 
{
    /// <summary>
    /// Holds the state for one result screen. LoseMode and bStaffRollShow are fixed in the
    /// constructor and choose the background and the footer behaviour for the screen's whole
    /// lifetime.
    /// </summary>
    class Sprite_Result_COM : Sprite_Master
    {
        /// <summary>
        /// Set in the constructor only when the stage was won and the stage just finished is the
        /// one after LastBossStageCount. When it is set, the staff roll replaces the blinking
        /// footer caption.
        /// </summary>
        public bool bStaffRollShow = false;
        /// <summary>
        /// Animates one staff-roll image. Each Update call draws the image for the current
        /// rollcount and then advances rollcount by one. The type number picks the motion: 0 spins
        /// in and then rises, 1 scrolls up from the bottom, and 2 spins in and then fades out in
        /// place.
        /// </summary>
        private class staff_roll : IDisposable
        {
            private int rollcount = 0;
            /// <summary>
            /// An empty name disables the entry, because Update draws nothing and does not advance
            /// rollcount.
            /// </summary>
            private string roll_pictuername = "";
            private int rolltype = 0;
            public staff_roll(string pictuername,int type)
            {
                roll_pictuername = pictuername;
                rolltype = type;
            }
            /// <summary>
            /// Has an empty body, so the calls from Update only mark the end of the animation. The
            /// entry stays in the owner's list and keeps being updated.
            /// </summary>
            public void Dispose()
            {
            }
            /// <summary>
            /// Type 0 traced: at rollcount 50 the scale is 10 - 5 = 5.0 and the angle is 1000. From
            /// rollcount 90 the scale is clamped to 1. From rollcount 100 the angle is 0. From
            /// rollcount 101 the image moves up one pixel per frame (y = 240 - rollcount + 100, so
            /// y is 239 at 101 and -59 at 399). From 400 onward nothing is drawn.
            /// </summary>
            public void Update()
            {
                if (roll_pictuername != "")
                {
                    int Angle;
                    float ResultRate;
                    if (rolltype == 0)
                    {
                        if (rollcount < 400)
                        {
                            ResultRate = 10.0f - (rollcount / 10.0f);
                            if (ResultRate < 1)
                            {
                                ResultRate = 1;
                            }
                            if (rollcount < 100)
                            {
                                Angle = rollcount * 20;
                            }
                            else
                            {
                                Angle = 0;
                            }
                            // The alpha is reset to full because earlier draws in the same frame
                            // may have left a different color set.
                            Game_Screen.Screen.SetColor(255);
                            // At exactly rollcount 100 the image is still drawn at the centre; the
                            // upward drift starts one frame later.
                            if (rollcount > 100)
                            {
                                Game_Screen.Screen.BltRotate(Game_Cache.ReadCache(roll_pictuername, true), 320, 240 - rollcount + 100, Angle, ResultRate, E_BLTLAYER.HERE_COMES);
                            }
                            else
                            {
                                Game_Screen.Screen.BltRotate(Game_Cache.ReadCache(roll_pictuername, true), 320, 240, Angle, ResultRate, E_BLTLAYER.HERE_COMES);
                            }
                        }
                        else
                        {
                            Dispose();
                        }
                    }
                    // Type 1 has no end condition and no color call of its own. It draws at scale
                    // 1 with no rotation at y = 480 - rollcount, using whatever color the previous
                    // draw left, so it climbs one pixel per frame indefinitely.
                    if (rolltype == 1)
                    {
                        Game_Screen.Screen.BltRotate(Game_Cache.ReadCache(roll_pictuername, true), 320, 480 - rollcount, 0, 1.0f, E_BLTLAYER.HERE_COMES);
                    }
                    // Type 2 uses the same spin and zoom as type 0 but stays centred. From
                    // rollcount 255 the alpha falls by one per frame (255 at 255, 1 at 509), and
                    // after 510 frames it stops drawing.
                    if (rolltype == 2)
                    {
                        if (rollcount < 510)
                        {
                            ResultRate = 10.0f - (rollcount / 10.0f);
                            if (ResultRate < 1)
                            {
                                ResultRate = 1;
                            }
                            if (rollcount < 100)
                            {
                                Angle = rollcount * 20;
                            }
                            else
                            {
                                Angle = 0;
                            }
                            if (rollcount < 255)
                            {
                                Game_Screen.Screen.SetColor(255);
                            }
                            else
                            {
                                Game_Screen.Screen.SetColor(255, 255, 255, (255 - (rollcount - 255)));
                            }
                            Game_Screen.Screen.BltRotate(Game_Cache.ReadCache(roll_pictuername, true), 320, 240, Angle, ResultRate, E_BLTLAYER.HERE_COMES);
                            // Restores full color so the fade does not carry over to the entries
                            // drawn after this one.
                            Game_Screen.Screen.SetColor(255);
                        }
                        else
                        {
                            Dispose();
                        }
                    }
                    // The counter advances even after an entry has finished, so finished type 0
                    // and type 2 entries keep calling Dispose every frame.
                    rollcount++;
                }
            }
        }
        public const int MAX_STAFFROLL_COUNT = 5000;
        /// <summary>
        /// Counts StaffRollUpdate calls. It advances only on frames where the staff roll is shown
        /// and EffectCount is past 150, and every timed event below compares against it.
        /// </summary>
        public int StaffRollCount = 0;
        /// <summary>
        /// Image paths for the staff roll, grouped into three tables. The spawn schedule below
        /// picks entries from these tables by index, not in table order.
        /// </summary>
        public string[] staff_roll_agenda = 
        {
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
        public string[] staff_roll_name =
        {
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
        public string[] staff_roll_material =
        {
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
        };
        /// <summary>
        /// Entries are appended and never removed, so every roll spawned since the staff roll began
        /// is updated on each later frame.
        /// </summary>
        private LinkedList<staff_roll> sf_object = new LinkedList<staff_roll>();
        /// <summary>
        /// Used only as the cursor for walking sf_object in StaffRollUpdate.
        /// </summary>
        private LinkedListNode<staff_roll> sf_node;

        /// <summary>
        /// Spawns staff_roll entries at fixed StaffRollCount values between 100 and 6650, draws
        /// every entry, and fires the closing events at 7300 and 7800. Each check tests equality,
        /// so each event fires once as the counter passes its value. The blocks are not in time
        /// order, but because no two share a value, their order only matters for where an entry
        /// lands in the list.
        /// </summary>
        private void StaffRollUpdate()
        {
            if (StaffRollCount == 100)
            {
                staff_roll frol = new staff_roll(staff_roll_agenda[0], 0);
                sf_object.AddLast(frol);
            }
            if (StaffRollCount == 550)
            {
                staff_roll frol = new staff_roll(staff_roll_agenda[1], 0);
                sf_object.AddLast(frol);
            }
            if (StaffRollCount == 950)
            {
                staff_roll frol = new staff_roll(staff_roll_agenda[3], 0);
                sf_object.AddLast(frol);
            }
            if (StaffRollCount == 1100)
            {
                staff_roll frol = new staff_roll(staff_roll_name[1], 0);
                sf_object.AddLast(frol);
            }
            if (StaffRollCount == 1550)
            {
                staff_roll frol = new staff_roll(staff_roll_name[1], 1);
                sf_object.AddLast(frol);
            }
            if (StaffRollCount == 1450)
            {
                staff_roll frol = new staff_roll(staff_roll_agenda[2], 0);
                sf_object.AddLast(frol);
            }

            if (StaffRollCount == 3300)
            {
                staff_roll frol = new staff_roll(staff_roll_agenda[6], 0);
                sf_object.AddLast(frol);
            }
            if (StaffRollCount == 4900)
            {
                staff_roll frol = new staff_roll(staff_roll_agenda[5], 0);
                sf_object.AddLast(frol);
            }
            if (StaffRollCount == 5300)
            {
                staff_roll frol = new staff_roll(staff_roll_agenda[7], 0);
                sf_object.AddLast(frol);
            }
            if (StaffRollCount == 2200)
            {
                staff_roll frol = new staff_roll(staff_roll_agenda[4], 0);
                sf_object.AddLast(frol);
            }
            if (StaffRollCount == 5450)
            {
                staff_roll frol = new staff_roll(staff_roll_name[10], 0);
                sf_object.AddLast(frol);
            }
            if (StaffRollCount == 5400)
            {
                staff_roll frol = new staff_roll(staff_roll_name[12], 1);
                sf_object.AddLast(frol);
            }
            if (StaffRollCount == 5500)
            {
                staff_roll frol = new staff_roll(staff_roll_name[14], 1);
                sf_object.AddLast(frol);
            }
            if (StaffRollCount == 5600)
            {
                staff_roll frol = new staff_roll(staff_roll_name[15], 1);
                sf_object.AddLast(frol);
            }
            if (StaffRollCount == 5700)
            {
                staff_roll frol = new staff_roll(staff_roll_name[13], 1);
                sf_object.AddLast(frol);
            }
            if (StaffRollCount == 6000)
            {
                staff_roll frol = new staff_roll(staff_roll_agenda[9], 1);
                sf_object.AddLast(frol);
            }
            if (StaffRollCount == 6250)
            {
                staff_roll frol = new staff_roll(staff_roll_agenda[10], 0);
                sf_object.AddLast(frol);
            }
            if (StaffRollCount == 6550)
            {
                staff_roll frol = new staff_roll(staff_roll_agenda[8], 0);
                sf_object.AddLast(frol);
            }
            if (StaffRollCount == 6650)
            {
                staff_roll frol = new staff_roll(staff_roll_name[0], 2);
                sf_object.AddLast(frol);
            }
            if (StaffRollCount == 1590)
            {
                staff_roll frol = new staff_roll(staff_roll_name[3], 0);
                sf_object.AddLast(frol);
            }
            if (StaffRollCount == 2850)
            {
                staff_roll frol = new staff_roll(staff_roll_name[3], 1);
                sf_object.AddLast(frol);
            }
            // One condition spawns the same image twice, at 1650 and at 2750.
            if ((StaffRollCount == 1650) || (StaffRollCount == 2750))
            {
                staff_roll frol = new staff_roll(staff_roll_name[4], 1);
                sf_object.AddLast(frol);
            }
            if (StaffRollCount == 1750)
            {
                staff_roll frol = new staff_roll(staff_roll_name[11], 1);
                sf_object.AddLast(frol);
            }
            if (StaffRollCount == 2300)
            {
                staff_roll frol = new staff_roll(staff_roll_name[2], 0);
                sf_object.AddLast(frol);
            }
            if (StaffRollCount == 2250)
            {
                staff_roll frol = new staff_roll(staff_roll_name[5], 1);
                sf_object.AddLast(frol);
            }
            if (StaffRollCount == 2350)
            {
                staff_roll frol = new staff_roll(staff_roll_name[6], 1);
                sf_object.AddLast(frol);
            }
            if (StaffRollCount == 2450)
            {
                staff_roll frol = new staff_roll(staff_roll_name[7], 1);
                sf_object.AddLast(frol);
            }
            if (StaffRollCount == 2550)
            {
                staff_roll frol = new staff_roll(staff_roll_name[8], 1);
                sf_object.AddLast(frol);
            }
            if (StaffRollCount == 2650)
            {
                staff_roll frol = new staff_roll(staff_roll_name[9], 1);
                sf_object.AddLast(frol);
            }
            if (StaffRollCount == 3250)
            {
                staff_roll frol = new staff_roll(staff_roll_material[0], 1);
                sf_object.AddLast(frol);
            }
            if (StaffRollCount == 3450)
            {
                staff_roll frol = new staff_roll(staff_roll_material[1], 1);
                sf_object.AddLast(frol);
            }
            if (StaffRollCount == 3350)
            {
                staff_roll frol = new staff_roll(staff_roll_material[2], 1);
                sf_object.AddLast(frol);
            }
            if (StaffRollCount == 3550)
            {
                staff_roll frol = new staff_roll(staff_roll_material[3], 1);
                sf_object.AddLast(frol);
            }
            if (StaffRollCount == 3650)
            {
                staff_roll frol = new staff_roll(staff_roll_material[4], 1);
                sf_object.AddLast(frol);
            }
            if (StaffRollCount == 3750)
            {
                staff_roll frol = new staff_roll(staff_roll_material[5], 1);
                sf_object.AddLast(frol);
            }
            if (StaffRollCount == 3850)
            {
                staff_roll frol = new staff_roll(staff_roll_material[6], 1);
                sf_object.AddLast(frol);
            }
            if (StaffRollCount == 4000)
            {
                staff_roll frol = new staff_roll(staff_roll_material[7], 1);
                sf_object.AddLast(frol);
            }
            if (StaffRollCount == 4150)
            {
                staff_roll frol = new staff_roll(staff_roll_material[8], 1);
                sf_object.AddLast(frol);
            }
            if (StaffRollCount == 4250)
            {
                staff_roll frol = new staff_roll(staff_roll_material[9], 1);
                sf_object.AddLast(frol);
            }
            if (StaffRollCount == 4350)
            {
                staff_roll frol = new staff_roll(staff_roll_material[10], 1);
                sf_object.AddLast(frol);
            }
            if (StaffRollCount == 4450)
            {
                staff_roll frol = new staff_roll(staff_roll_material[11], 1);
                sf_object.AddLast(frol);
            }
            if (StaffRollCount == 4550)
            {
                staff_roll frol = new staff_roll(staff_roll_material[12], 1);
                sf_object.AddLast(frol);
            }


            // Entries are updated in the order they were added, so later-spawned rolls draw over
            // earlier ones within the HERE_COMES layer.
            sf_node = sf_object.First;
            while (sf_node != null)
            {
                sf_node.Value.Update();
                sf_node = sf_node.Next;
            }

            // At count 7300 the team cost of the local user's team is changed, a HERE_COMES cut-in
            // starts with argument -1, and Game_System.CreateFile is called with "lucifer".
            if (StaffRollCount == 7300)
            {
                // コスト回復
                if ((Game_System.TeamCostValue[Game_Users.MyUser.TeamID] + 2000) > Game_System.BASE_COST)
                {
                    Game_System.TeamCostValue[Game_Users.MyUser.TeamID] += 2000;
                }
                else
                {
                    Game_System.TeamCostValue[Game_Users.MyUser.TeamID] = Game_System.BASE_COST;
                }
                Game_Screen.CutinStart(Game_Screen.CUTIN_TYPE.HERE_COMES, -1);


                Game_System.CreateFile("lucifer");
            }

            // Five hundred staff-roll frames after the closing cut-in, the main scene is told to
            // go to battle.
            if (StaffRollCount == 7800)
            {
                Scene_Main_Object.GoSceneBattle = true;
            }

            // Incremented last, so the events at count 0 see 0 on the first call.
            StaffRollCount++;
        }

        /// <summary>
        /// MAX_ScrollY is the scroll range for the battler rows. It is computed in the constructor,
        /// and ScrollY is subtracted from every row's y coordinate.
        /// </summary>
        public int ScrollY, MAX_ScrollY;
        /// <summary>
        /// Counts frames from 0. It drives the title animation, the row fade-in and the footer
        /// alpha. When it reaches 555 it is set back to 300, so after the intro it cycles through
        /// 300 to 555, which is 256 frames per loop.
        /// </summary>
        public int EffectCount;
        private float ResultRate;
        private int ResultRad;
        private string result_bk_pictuername = "./dat/result/result_bk.jpg";
        private string result_pictuername = "./dat/result/result.png";

        private Yanesdk.Draw.GlTexture PlayerNameTexture = new Yanesdk.Draw.GlTexture();

        /// <summary>
        /// The constructor takes left, top, right, bottom, as the conversion from chrBaseRect in
        /// update shows. rc_Ready, rc_SeeYouAgain and rc_Exit cut their captions from the
        /// SystemMsgPictuer sheet.
        /// </summary>
        private Yanesdk.Draw.Rect rc_Ace = new Yanesdk.Draw.Rect(0f, 222f, 76f, 256f);
        private Yanesdk.Draw.Rect rc_Win = new Yanesdk.Draw.Rect(0f, 64f, 64f, 96f);
        private Yanesdk.Draw.Rect rc_Lose = new Yanesdk.Draw.Rect(64f, 64f, 144f, 96f);
        private Yanesdk.Draw.Rect rc_Rank = new Yanesdk.Draw.Rect(144f, 64f, 234f, 96f);
        private Yanesdk.Draw.Rect rc_NextStage = new Yanesdk.Draw.Rect(304f, 0f, 427f, 30f);
        private Yanesdk.Draw.Rect rc_Exit = new Yanesdk.Draw.Rect(428f, 0f, 479f, 32f);
        private Yanesdk.Draw.Rect rc_SeeYouAgain = new Yanesdk.Draw.Rect(234f, 260f, 448f, 288f);
        private Yanesdk.Draw.Rect rc_Ready = new Yanesdk.Draw.Rect(320f, 32f, 464f, 64f);
        private Yanesdk.Draw.Rect rc_MultiPlay = new Yanesdk.Draw.Rect(312f, 299f, 439f, 326f);
        private Yanesdk.Draw.Rect rc_VSMODE = new Yanesdk.Draw.Rect(312f, 334f, 416f, 360f);
        private Yanesdk.Draw.Rect rc_SURVIVAL = new Yanesdk.Draw.Rect(312f, 368f, 420f, 394f);
        private Yanesdk.Draw.Rect rc_DEATHMATCH = new Yanesdk.Draw.Rect(312f, 401f, 462f, 427f);
        private Yanesdk.Draw.Rect rc_BALLOON_TRIP = new Yanesdk.Draw.Rect(312f, 436f, 470f, 463f);
        private Yanesdk.Draw.Rect rc_SINGLE_PLAY = new Yanesdk.Draw.Rect(312f, 471f, 452f, 498f);

        public bool LoseMode = false;

        /// <summary>
        /// A true lose selects the losing background and never enables the staff roll. For a win,
        /// the staff roll is enabled only when GameStageCount equals LastBossStageCount + 1.
        /// </summary>
        public Sprite_Result_COM(bool lose)
        {
            LoseMode = lose;

            if (LoseMode == false)
            {
                if (Game_Stage.LastBossStageCount + 1 == Game_Stage.GameStageCount)
                {
                    bStaffRollShow = true;
                }
            }

            // Every statistic is rendered into a texture once, here. update only blits these
            // textures, so values that change later will not show on this screen.
            foreach (Game_User user in Game_Users.User)
            {
                user.GL_AcePoint = GetGlTextureString("ACE POINT:" + user.AcePoint);
                user.GL_MAX_MonzetuCombo = GetGlTextureString("ＭＡＸ悶絶コンボ:" + user.MAX_MonzetuCombo);
                user.GL_TotalKillPlayerCount = GetGlTextureString("殺害数:" + user.TotalKillPlayerCount);
                user.GL_CrashBalloonCount = GetGlTextureString("風船破壊数:" + user.CrashBalloonCount);
                user.GL_DeadPlayerCount = GetGlTextureString("死亡数:" + user.DeadPlayerCount);
                user.GL_TotalKillFriendCount = GetGlTextureString("仲間殺害数:" + user.TotalKillFriendCount);
                // The double division keeps the fraction; with ints, 3 / 12 would give 0. As
                // doubles, 3 / 12 * 100 = 25, which is then truncated to the int 25.
                user.GL_CrisisUseCount = GetGlTextureString("クライシス率:" + (int)(((double)user.CrisisUseCount / (double)Game_Stage.LastBossStageCount) * 100) + " ％");
                user.GL_LostCostCount = GetGlTextureString("浪費コスト:" + user.LostCostCount);
            }


            // The screenshot becomes the background texture, which update draws tinted only in
            // winning mode.
            if (Game_Screen.ScreenShot != null)
            {
                GLBackGround.SetSurface(Game_Screen.ScreenShot);
            }

            EffectCount = 0;

            ScrollY = 0;
            MAX_ScrollY = 0;
            // Each row is 96 pixels tall and four rows fit without scrolling. For example, 6
            // battlers give (6 - 4) * 96 = 192.
            if (Game_Battlers.Battler.Count > 4)
            {
                MAX_ScrollY = (Game_Battlers.Battler.Count - 4) * 96;
            }

            // The second argument matches the one used when these images are read back in update
            // and Draw_ResultOver.
            Game_Cache.CreateCache(result_bk_pictuername, false);
            Game_Cache.CreateCache(result_pictuername,true);

            // Called after the textures are built. The RatingMsgValue that update reads for each
            // user is expected to be set from here on.
            Game_System.SetRating();
        }

        /// <summary>
        /// Renders the message with font24 and wraps it in a new texture. The constructor makes
        /// eight of these for each user.
        /// </summary>
        private Yanesdk.Draw.GlTexture GetGlTextureString(string message)
        {
            Yanesdk.Draw.GlTexture texture = new Yanesdk.Draw.GlTexture();
            texture.SetSurface(Game_Screen.font24.DrawBlendedUnicode(message));
            return texture;
        }

        private Yanesdk.Draw.Rect rc;
        private Yanesdk.Draw.GlTexture GLBackGround = new Yanesdk.Draw.GlTexture();
        /// <summary>
        /// Plays the title intro on EffectCount 0 to 150 and draws nothing after 255. For
        /// EffectCount 0 to 128 it spins and shrinks the title: at 60 the scale is 10 - 5 = 5, the
        /// angle is 1200 and the alpha is 195; the scale clamps to 1 near 108, and the alpha holds
        /// at 155 from 100. For 129 to 149 it draws the title still at scale 1. For 150 to 255 it
        /// draws nothing.
        /// </summary>
        private void Draw_ResultOver()
        {
            if (EffectCount > 255)
            {
                return;
            }
            if(EffectCount < 129)
            {
                ResultRate = 10.0f - (EffectCount / 12.0f);
                if (ResultRate < 1)
                {
                    ResultRate = 1;
                }
                // Always true inside the outer branch, so ResultRad is EffectCount * 20 for the
                // whole spin.
                if (EffectCount < 129)
                {
                    ResultRad = (EffectCount * 20);
                }
                else
                {
                    ResultRad = 0;
                }

                Game_Screen.Screen.SetColor(255,255,255, EffectCount < 100 ? 255 - EffectCount : 155);

                Game_Screen.Screen.BltRotate(Game_Cache.ReadCache(result_pictuername,true),320,240,ResultRad,ResultRate, E_BLTLAYER.HERE_COMES);
                Game_Screen.Screen.SetColor(255);
            }
            else
            {
                // Because EffectCount later wraps to 300, never below, the cannon sound plays only
                // once per result screen.
                if (EffectCount == 130)
                {
                    Game_Sound.PlaySE(Game_Sound.SE.CANON1);
                }
                if (EffectCount < 150)
                {
                    Game_Screen.Screen.BltRotate(Game_Cache.ReadCache(result_pictuername,true),320,240,0,1.0f, E_BLTLAYER.HERE_COMES);
                }
            }
        }

        /// <summary>
        /// Draws one frame in a fixed order: background, the first cut-in pass, the title, the
        /// battler rows, then the staff roll or footer, the score, the second cut-in pass, the
        /// Update call, and finally the frame-counter step.
        /// </summary>
        public void update()
        {
            Game_Screen.Screen.Select();
            Game_Screen.Screen.SetClearColor(0, 0, 0);

            Game_Screen.Screen.SetColor(255,255,255);
            // A win draws the black image and then the stage screenshot over it, tinted brown at
            // alpha 220. A loss draws the result_bk image instead.
            if(LoseMode == false)
            {
                Game_Screen.Screen.Blt(Game_Cache.ReadCache(Game_System.black_pictuer_name,false),0,0);
                Game_Screen.Screen.SetColor(81,60,0,220);
                Game_Screen.Screen.Blt(GLBackGround, 0, 0);
            }
            else
            {
                Game_Screen.Screen.Blt(Game_Cache.ReadCache(result_bk_pictuername, false), 0, 0);
            }

            // The cut-in is drawn twice per frame, with false here and true near the end, around
            // all result content.
            Draw_CUTIN(false);

            Draw_ResultOver();
            // Rows, staff roll and footer all wait until the title has finished its still phase.
            if (EffectCount > 150)
            {
                // Counts only non-null battlers, so rows stay packed with no gap for a null entry.
                int i = 0;
                foreach(Game_Battler sprite in Game_Battlers.Battler)
                {
                    if (sprite != null)
                    {
                        // Fades rows in over about 128 frames: at EffectCount 214 the alpha is
                        // 128. It is capped at 255, so after the wrap to 300 rows stay fully
                        // opaque.
                        Game_Screen.Screen.SetColor(255,255,255,((EffectCount - 150) * 2 > 255) ? 255 : (EffectCount - 150) * 2);
                        sprite.isGraphicChange = false;
                        sprite.Graphic_Stand();
                        // The rect is copied after Graphic_Stand runs, so any change that call
                        // makes to chrBaseRect applies to this frame's blit.
                        rc = new Yanesdk.Draw.Rect(sprite.chrBaseRect.Left,sprite.chrBaseRect.Top,
                            sprite.chrBaseRect.Right,sprite.chrBaseRect.Bottom);
                        // Centres the sprite at x 64 and at y 52 within its 96-pixel row, shifted
                        // up by ScrollY.
                        Game_Screen.Screen.Blt(Game_Cache.ReadCache(sprite.pictuer_name)
                                       , 64 - sprite.chrBaseRect.Width / 2,
                                       (i * 96) + 52 - ScrollY - sprite.chrBaseRect.Height / 2, rc);
                        // Name colors by TeamID: 0 red, 1 green, 2 blue, 3 black. Any other team
                        // ID draws no name.
                        if (sprite.USER.TeamID == 0)
                            Game_System.DrawUserName(sprite, 64, (i * 96) + (sprite.chrBaseRect.Height + 60) - ScrollY - sprite.chrBaseRect.Height / 2, 0.6f, new Yanesdk.Draw.Color4ub(255, 0, 0, 255));
                        if (sprite.USER.TeamID == 1)
                            Game_System.DrawUserName(sprite, 64, (i * 96) + (sprite.chrBaseRect.Height + 60) - ScrollY - sprite.chrBaseRect.Height / 2, 0.6f, new Yanesdk.Draw.Color4ub(0, 255, 0, 255));
                        if (sprite.USER.TeamID == 2)
                            Game_System.DrawUserName(sprite, 64, (i * 96) + (sprite.chrBaseRect.Height + 60) - ScrollY - sprite.chrBaseRect.Height / 2, 0.6f, new Yanesdk.Draw.Color4ub(0, 100, 255, 255));
                        if (sprite.USER.TeamID == 3)
                            Game_System.DrawUserName(sprite, 64, (i * 96) + (sprite.chrBaseRect.Height + 60) - ScrollY - sprite.chrBaseRect.Height / 2, 0.6f, new Yanesdk.Draw.Color4ub(0, 0, 0, 255));

                        // All statistic textures are tinted red and placed at fixed offsets within
                        // the row (20, 46 and 76 pixels down).
                        Game_Screen.Screen.SetColor(255, 0, 0, 255);
                        Game_Screen.Screen.Blt(sprite.USER.GL_AcePoint, 128, (i * 96) + 20 - ScrollY);
                        Game_Screen.Screen.Blt(sprite.USER.GL_MAX_MonzetuCombo, 320, (i * 96) + 20 - ScrollY);
                        Game_Screen.Screen.Blt(sprite.USER.GL_TotalKillPlayerCount, 128, (i * 96) + 46 - ScrollY);
                        Game_Screen.Screen.Blt(sprite.USER.GL_TotalKillFriendCount, 128, (i * 96) + 76 - ScrollY);
                        Game_Screen.Screen.Blt(sprite.USER.GL_CrashBalloonCount, 245, (i * 96) + 46 - ScrollY);
                        Game_Screen.Screen.Blt(sprite.USER.GL_LostCostCount, 410, (i * 96) + 76 - ScrollY);
                        Game_Screen.Screen.Blt(sprite.USER.GL_CrisisUseCount, 430, (i * 96) + 46 - ScrollY);
                        Game_Screen.Screen.Blt(sprite.USER.GL_DeadPlayerCount, 288, (i * 96) + 76 - ScrollY);

                        // The ace icon is a 24x24 piece of item.png, drawn only for the battler
                        // that GetAceBattlerID reports for that team.
                        if (Game_Player.GetAceBattlerID(sprite.USER.TeamID) == sprite.PLAYER_ID)
                        {
                            Game_Screen.Screen.SetColor(255);
                            Game_Screen.Screen.Blt(Game_Cache.ReadCache("./dat/system/item.png"), 16, (i * 96) + 48 - ScrollY, new Yanesdk.Draw.Rect(48f, 0f, 72f, 24f));
                        }

                        Game_Screen.Screen.SetColor(255, 0, 0);
                        // A value of 0 draws no rating message; higher values index
                        // Game_System.RatingMsg.
                        if (sprite.USER.RatingMsgValue > 0)
                        {
                            Game_Screen.Screen.Blt(Game_Cache.ReadCache(Game_System.RatingMsg[sprite.USER.RatingMsgValue]), 64, (i * 96) + 12 - ScrollY);
                        }

                        Game_Screen.Screen.SetColor(255);
                        if (sprite.USER.bResult_Ready)
                        {
                            Game_Screen.Screen.Blt(Game_Cache.ReadCache(Game_System.SystemMsgPictuer), 0, (i * 96) + 64 - ScrollY, rc_Ready);
                        }

                        i++;
                    }
                }

                if (bStaffRollShow)
                {
                    StaffRollUpdate();
                }
                else
                {
                    // The footer's alpha is computed as (EffectCount % 255) * 8, for example 45 *
                    // 8 = 360 at EffectCount 300. The see-you-again caption replaces the exit
                    // caption only on the stage after BerunaruBossStageCount.
                    if (Game_Stage.GameStageCount == Game_Stage.BerunaruBossStageCount + 1)
                    {
                        Game_Screen.Screen.SetColor(255, 255, 255, (EffectCount % 255) * 8);
                        Game_Screen.Screen.Blt(Game_Cache.ReadCache(Game_System.SystemMsgPictuer), 400, Game_Screen.Screen.Height - 40, rc_SeeYouAgain);
                    }
                    else
                    {
                        Game_Screen.Screen.SetColor(255, 255, 255, (EffectCount % 255) * 8);
                        Game_Screen.Screen.Blt(Game_Cache.ReadCache(Game_System.SystemMsgPictuer), 540, Game_Screen.Screen.Height - 40, rc_Exit);
                    }
                }
            }

            // The running score, including bonus, is shown only for Game_Style 3 or 4.
            if (BDFPacket.Game_Style == 3 || BDFPacket.Game_Style == 4)
            {
                Game_Screen.Screen.SetColor(0, 255, 255);
                Game_Screen.Screen.DrawString("SCORE " + (Game_System.GameScore + Game_System.GameBonusScore), 4, 448, 16);
            }

            Draw_CUTIN(true);

            Update();


            // Counting up to 555 and then jumping to 300 replays the steady part of the screen
            // without repeating the intro or the cannon sound.
            if (EffectCount < 555)
            {
                EffectCount++;
            }
            else
            {
                EffectCount = 300;
            }
        }
    }
}

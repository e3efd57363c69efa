/*
 * Runs the result screen after a match. The constructor resets per-user result state and picks a
 * BGM by scene type. Run loops frame by frame while this instance stays BDF.Scene_Result_Object,
 * and Update, reached once the sprite's entry effect passes 150, handles scrolling, mode choice
 * and confirming. Confirming behaves differently offline, as server and as client; it sends
 * one-letter packets through BDF.BDFPacket and counts ready users in ReadyUserCount. When everyone
 * is ready, when the local player confirms offline, or when a client sees GotoNextStage, a
 * 200-step countdown fades out at 100 and then builds a new Game_Stage.
 */
using Yanesdk.System;
using Yanesdk.Input;
using Yanesdk.Draw;
using System;
using System.Collections;//ArrayList
using System.ComponentModel;//Yanesdk Graphic
using System.IO;//Yanesdk Graphic
using System.Drawing;//Yanesdk Graphic
using System.Drawing.Imaging;//Yanesdk Graphic

namespace BDF2007
{
    /// <summary>
    /// Scene_Result（リザルト画面）
    /// </summary>
    class Scene_Result : IDisposable
    {
        /// <summary>
        /// sceneType holds one of these strings, and the constructor compares against the same
        /// literals, so "2" is TRIP and "8" is MULTI_LOSE.
        /// </summary>
        public class scene_type
        {
            public const string SINGLE = "1";
            public const string TRIP = "2";
            public const string VSMODE = "3";
            public const string DEATHMACH = "4";
            public const string SURVIVAL = "5";
            public const string MULTI_WIN_END = "6";
            public const string MULTI_WIN_STAFF = "7";
            public const string MULTI_LOSE = "8";

        }

        Sprite_Result Sprite_Result = new Sprite_Result();

        public string sceneType;
        /// <summary>
        /// LimitViewCount counts the frames Run actually updates. EndLimitCount stays 0 until the
        /// end countdown starts and then becomes 200; EndCount counts Update calls from that point.
        /// </summary>
        public Int32 LimitViewCount = 0;
        /// <summary>
        /// ReadyUserCount starts from the users with ConnectionOut set, so those users count as
        /// ready from the start; each local confirmation adds one.
        /// </summary>
        public int ReadyUserCount= 0;
        public bool GotoNextStage = false;
        public Int32 EndCount = 0;
        public Int32 EndLimitCount = 0;

        public Scene_Result(string stype)
        {
            BDF.BDFPacket.Game_Mode = 3;
            BDF.Game_Screen.Initialize();

            //リザルト用変数の初期化
            
            sceneType = stype;
            LimitViewCount = 0;
            EndCount = 0;
            EndLimitCount = 0;

            foreach(Game_User gu in BDF.Game_Users.User)
            {
                if (gu.ConnectionOut) ReadyUserCount++;
                gu.bResult_Ready = false;
                gu.ResultClientGameMode = 0;
            }

            // Finishing a trip with score plus bonus above 10000 makes Game_System create the
            // BDFTrip10000over file; exactly 10000 does not.
            if(sceneType == "2")//トリップ完走の実績
            {
                if (BDF.Game_System.GameScore + BDF.Game_System.GameBonusScore > 10000)
                {
                    BDF.Game_System.CreateFile("BDFTrip10000over");
                }
            }

            // MULTI_LOSE, SINGLE, TRIP and SURVIVAL play the lose BGM; MULTI_WIN_END, DEATHMACH
            // and VSMODE play the win BGM; MULTI_WIN_STAFF plays the staff roll. Each type matches
            // exactly one group.
            if (sceneType == "8" || sceneType == "1" || sceneType == "2" || sceneType == "5")
            {
                BDF.Game_Sound.PlayBGM(Game_Sound.BGM.BGM_LOSE, true);
            }
            
            if (sceneType == "6" || sceneType == "4" || sceneType == "3")
            {
                BDF.Game_Sound.PlayBGM(Game_Sound.BGM.BGM_ResultWin, true);
            }
            if (sceneType == "7")
            {
                BDF.Game_Sound.PlayBGM(Game_Sound.BGM.BGM_STAFF_ROLL, true);
            }
        }


        public void Dispose()
        {

        }
        //--------------------------------------------------------------------------
        //  ● 更新
        //--------------------------------------------------------------------------
        public void Run()
        {
            // Run returns only when Scene_Result_Object no longer refers to this instance. That
            // happens here on a packet or a disconnect, or in Update.
            while (this == BDF.Scene_Result_Object)
            {
                // On frames the fps timer marks for skipping nothing is updated, but WaitFrame
                // still runs, so LimitViewCount counts only updated frames.
                if (!BDF.Game_System.fpsTimer.ToBeSkip)
                {
                    //入力部分の更新
                    BDF.Game_Input.PlayerKey.Update();

                    // A true result from GetPacketData ends the scene at once, before input is
                    // processed.
                    if (BDF.BDFPacket.GetPacketData())
                    {
                        BDF.Scene_Result_Object = null;
                        break;
                    }


                    if (BDF.BDFPacket.chkDisableGameContinue())
                    {
                        //エラー表示
                        System.Windows.Forms.MessageBox.Show("クライアントがすべて切断しました。");
                        BDF.Scene_Result_Object = null;
                        break;
                    }


                    Sprite_Result.update();

                    // Input and the end countdown wait until the sprite's EffectCount passes 150,
                    // so nothing can be confirmed during the opening effect.
                    if (Sprite_Result.EffectCount > 150)
                        this.Update();


                    BDF.Game_Sound.UpdateSound();
                    LimitViewCount++;


                }
                BDF.Game_System.fpsTimer.WaitFrame();
            }


            Dispose();
        }

        /// <summary>
        /// 描画処理以外を行う
        /// </summary>
        public void Update()
        {
            //マスター音量の調整
            BDF.Game_System.MasterVolumeUpdate();
            Game_User gu = BDF.Game_Users.MyUser;

            if (BDF.Game_Input.PlayerKey.IsPush(GameKey.ACT1)
                &
                !gu.bResult_Ready
                )//Aを押したとき
            {
            }
            //↑キー
            if (BDF.Game_Input.PlayerKey.IsPress(GameKey.UP))
            {
                // Each UP press-frame scrolls 1% of MAX_ScrollY (at least one pixel) and clamps at 0.
                if (Sprite_Result.ScrollY - Math.Max(1, Sprite_Result.MAX_ScrollY / 100) > 0)
                {
                    Sprite_Result.ScrollY -= Math.Max(1, Sprite_Result.MAX_ScrollY / 100);
                }
                else
                {
                    Sprite_Result.ScrollY = 0;
                }
            }
            // MAX_ScrollY is recomputed after the UP handling, so a change in battler count first
            // affects the DOWN check in the same frame. With 4 or fewer battlers it is left as it
            // was; with 6 battlers it is (6 - 4) * 96 = 192.
            if (BDF.Game_Battlers.Battler.Count > 4)
            {
                Sprite_Result.MAX_ScrollY = (BDF.Game_Battlers.Battler.Count - 4) * 96;
            }

            //↓キー
            if (BDF.Game_Input.PlayerKey.IsPress(GameKey.DOWN))
            {
                // DOWN mirrors UP: it steps by 1% of MAX_ScrollY, at least one pixel, and clamps
                // at MAX_ScrollY.
                if (Sprite_Result.MAX_ScrollY > Sprite_Result.ScrollY + Math.Max(1, Sprite_Result.MAX_ScrollY / 100))
                {
                    Sprite_Result.ScrollY += Math.Max(1, Sprite_Result.MAX_ScrollY / 100);
                }
                else
                {
                    Sprite_Result.ScrollY = Sprite_Result.MAX_ScrollY;
                }
            }

            // LEFT and RIGHT cycle the choice for the current mode only while the user has not
            // confirmed, so after confirming the choice is frozen.
            if (BDF.Game_Input.PlayerKey.IsPush(GameKey.LEFT)
                &
                !gu.bResult_Ready
                )//左キー
            {
                if (!gu.bResult_Ready)
                {
                    SelectModeBack(gu);
                }
            }
            if (BDF.Game_Input.PlayerKey.IsPush(GameKey.RIGHT)
                &
                !gu.bResult_Ready
                )//右キー
            {
                if (!gu.bResult_Ready)
                {
                    SelectModeNext(gu);
                }
            }


            if (BDF.Game_Input.PlayerKey.IsPush(GameKey.JUMP)
                )
            {//ジャンプキー　ファイナライズ
                // Confirming is refused once the user is ready. In the MULTI_WIN_STAFF scene it is
                // also refused while the staff roll is shown.
                if (!gu.bResult_Ready
                    &(BDF.Scene_Result_Object.sceneType != scene_type.MULTI_WIN_STAFF
                        || !Sprite_Result.bStaffRollShow
                    )                
                )
                {
                    gu.bResult_Ready = true;
                    //決定音
                    BDF.Game_Sound.PlaySE(Game_Sound.SE.OK1);

                    // Offline, choice 0 sets Game_Style 0, choice 1 sets 3, and choice 2 clears
                    // Scene_Result_Object, which ends Run after this frame. The first two start
                    // the countdown further down because bResult_Ready is now true.
                    if (!BDF.BDFPacket.bServerMode & !BDF.BDFPacket.bClientMode)
                    {
                        if (gu.ResultSingleGameMode == 0)
                        {
                            BDF.BDFPacket.Game_Style = 0;
                        }
                        if (gu.ResultSingleGameMode == 1)
                        {
                            BDF.BDFPacket.Game_Style = 3;
                        }
                        if (gu.ResultSingleGameMode == 2)
                        {
                            BDF.Scene_Result_Object = null;
                        }
                    }


                    if (BDF.BDFPacket.bServerMode)
                    {

                        // Server choice 4 sends a U packet with the user ID and leaves the screen
                        // at once, skipping the countdown.
                        if (gu.ResultServerGameMode == 4)
                        {//実行モードの選択を終了する
                            BDF.BDFPacket.Send(
                                                BDF.BDFPacket.
                                                CreatePacket
                                                    ("U",
                                                        BDF.Game_Users.MY_ID.ToString()
                                                    )
                                             );
                            BDF.Scene_Result_Object = null;
                            return;
                        }


                        // Kept to detect a change. Server choices 0, 1, 2 and 3 map to Game_Style
                        // 1, 2, 4 and 5, and only a changed style sets bInitializeUserStatus.
                        int before_game_type = BDF.BDFPacket.Game_Style;


                        if (
                                gu.ResultServerGameMode == 1 |
                                gu.ResultServerGameMode == 0 |
                                gu.ResultServerGameMode == 3 |
                                gu.ResultServerGameMode == 2
                            )
                        {
                            if (gu.ResultServerGameMode == 1)
                                BDF.BDFPacket.Game_Style = 2;
                            if (gu.ResultServerGameMode == 0)
                                BDF.BDFPacket.Game_Style = 1;
                            if (gu.ResultServerGameMode == 3)
                                BDF.BDFPacket.Game_Style = 5;
                            if (gu.ResultServerGameMode == 2)
                                BDF.BDFPacket.Game_Style = 4;

                            //Game_Styleが変化したならフラグをたてておいてくればこの結果を探らせる
                            if (before_game_type != BDF.BDFPacket.Game_Style)
                                BDF.Game_System.bInitializeUserStatus = true;


                            // The server announces its own readiness with an R packet and counts
                            // itself in ReadyUserCount.
                            BDF.BDFPacket.Send(
                                                BDF.BDFPacket.
                                                CreatePacket
                                                    ("R",
                                                        BDF.Game_Battlers.MY_ID.ToString()
                                                    )
                                             );
                            ReadyUserCount++;
                        }
                    }
                    if (BDF.BDFPacket.bClientMode)
                    {

                        // Client choice 1 sends T and leaves. Choice 0 sends Q with the player ID
                        // and counts itself ready, while the move onward waits for GotoNextStage.
                        if (gu.ResultClientGameMode == 1)
                        {//実行モードの選択を終了する
                            BDF.BDFPacket.Send(
                                                BDF.BDFPacket.
                                                CreatePacket
                                                    ("T",
                                                        BDF.Game_Battlers.MY_ID.ToString()
                                                    )
                                             );
                            BDF.Scene_Result_Object = null;
                            return;
                        }
                        if (gu.ResultClientGameMode == 0)
                        {
                            gu.bResult_Ready = true;
                            BDF.BDFPacket.Send(
                                                BDF.BDFPacket.
                                                CreatePacket
                                                    ("Q",
                                                        gu.PLAYER_ID.ToString()
                                                    )
                                             );
                            ReadyUserCount++;
                        }
                    }
                }
            }

            //サーバーが次のモードに進む命令を送信する
            if (BDF.BDFPacket.bServerMode)
            {
                // The server proceeds once ReadyUserCount reaches or passes GetUsersCount(). The
                // EndLimitCount == 0 test makes the S packet and GoSceneSelect happen only once,
                // and S is not sent when Game_Style is 0 or 3.
                if (!(BDF.Game_Users.GetUsersCount() > ReadyUserCount))
                {
                    if (EndLimitCount == 0)
                    {
                        if (BDF.BDFPacket.Game_Style != 0 & BDF.BDFPacket.Game_Style != 3)
                            BDF.BDFPacket.Send(
                                                BDF.BDFPacket.
                                                CreatePacket
                                                    ("S", "")
                                             );

                        BDF.Scene_Main_Object.GoSceneSelect = true;
                        EndLimitCount = 200;
                    }

                    // EndCount reaches 100 halfway through the 200-step countdown, and the
                    // fade-out cut-in starts there.
                    if (EndCount == 100)
                        BDF.Game_Screen.CutinStart(Game_Screen.CUTIN_TYPE.FEED_OUT1,-1);
                }
            }

            if (BDF.BDFPacket.bClientMode)
            {
                if (GotoNextStage)
                {
                    if (EndLimitCount == 0)
                        EndLimitCount = 200;

                    if (EndCount == 100)
                        BDF.Game_Screen.CutinStart(Game_Screen.CUTIN_TYPE.FEED_OUT1,-1);
                }

            }

            if (!BDF.BDFPacket.bClientMode & !BDF.BDFPacket.bServerMode)
            {
                if (gu.bResult_Ready)
                {
                    if (EndLimitCount == 0)
                        EndLimitCount = 200;

                    if (EndCount == 100)
                        BDF.Game_Screen.CutinStart(Game_Screen.CUTIN_TYPE.FEED_OUT1,-1);
                }
            }

            // EndCount advances once per Update after the countdown starts, including the call
            // that started it. When it reaches 200, ACE points are reset, a new Game_Stage is
            // built from GameStageInitialCount and the scene is cleared.
            if (EndLimitCount > 0)
                EndCount++;

            if (EndLimitCount > 0 & EndCount == EndLimitCount)
            {
                GotoNextStage = false;
                BDF.Game_Users.ACEPoint_Initialize();
                BDF.Game_Stage = new Game_Stage(BDF.Game_System.GameStageInitialCount);
                BDF.Scene_Result_Object = null;
                BDF.Scene_Main_Object.GoSceneSelect = true;
            }
        }

        /// <summary>
        /// モードを進める処理
        /// </summary>
        /// <param name="gu"></param>
        private void SelectModeNext(Game_User gu)
        {
            // Each branch returns right after one step. Without the returns the chained ifs would
            // cascade: 0 would become 1, then 2, and so on up to 4 in a single press.
            if (BDF.BDFPacket.bServerMode)
            {
                // Server choices cycle 0, 1, 2, 3, 4 and back to 0; a value outside 0 to 4 is left
                // as it is.
                if (gu.ResultServerGameMode == 4)
                {
                    gu.ResultServerGameMode = 0;
                    return;
                }
                if (gu.ResultServerGameMode == 0)
                {
                    gu.ResultServerGameMode = 1;
                    return;
                }
                if (gu.ResultServerGameMode == 1)
                {
                    gu.ResultServerGameMode = 2;
                    return;
                }
                if (gu.ResultServerGameMode == 2)
                {
                    gu.ResultServerGameMode = 3;
                    return;
                }
                if (gu.ResultServerGameMode == 3)
                {
                    gu.ResultServerGameMode = 4;
                    return;
                }
            }
            // Client choices toggle between 0 and 1.
            if (BDF.BDFPacket.bClientMode)
            {
                if (gu.ResultClientGameMode == 0)
                {
                    gu.ResultClientGameMode = 1;
                    return;
                }
                if (gu.ResultClientGameMode == 1)
                {
                    gu.ResultClientGameMode = 0;
                    return;
                }
            }

            // Offline choices cycle 0, 1, 2 and back to 0; else-if does the same job as the
            // returns above.
            if (!BDF.BDFPacket.bServerMode & !BDF.BDFPacket.bClientMode)
            {
                if (gu.ResultSingleGameMode == 0)
                {
                    gu.ResultSingleGameMode = 1;
                }
                else if (gu.ResultSingleGameMode == 1)
                {
                    gu.ResultSingleGameMode = 2;
                }
                else if (gu.ResultSingleGameMode == 2)
                {
                    gu.ResultSingleGameMode = 0;
                }
            }
        }

        /// <summary>
        /// モードを戻す処理
        /// </summary>
        /// <param name="gu"></param>
        private void SelectModeBack(Game_User gu)
        {
            // Runs the same cycles as SelectModeNext in reverse: server 0 wraps to 4, client
            // toggles, and offline 0 wraps to 2.
            if (BDF.BDFPacket.bServerMode)
            {
                if (gu.ResultServerGameMode == 0)
                {
                    gu.ResultServerGameMode = 4;
                    return;
                }
                if (gu.ResultServerGameMode == 1)
                {
                    gu.ResultServerGameMode = 0;
                    return;
                }
                if (gu.ResultServerGameMode == 2)
                {
                    gu.ResultServerGameMode = 1;
                    return;
                }
                if (gu.ResultServerGameMode == 3)
                {
                    gu.ResultServerGameMode = 2;
                    return;
                }
                if (gu.ResultServerGameMode == 4)
                {
                    gu.ResultServerGameMode = 3;
                    return;
                }
            }
            if (BDF.BDFPacket.bClientMode)
            {
                if (gu.ResultClientGameMode == 1)
                {
                    gu.ResultClientGameMode = 0;
                    return;
                }
                if (gu.ResultClientGameMode == 0)
                {
                    gu.ResultClientGameMode = 1;
                    return;
                }
            }

            if (!BDF.BDFPacket.bServerMode & !BDF.BDFPacket.bClientMode)
            {
                if (gu.ResultSingleGameMode == 2)
                {
                    gu.ResultSingleGameMode = 1;
                }
                else if (gu.ResultSingleGameMode == 1)
                {
                    gu.ResultSingleGameMode = 0;
                }
                else if (gu.ResultSingleGameMode == 0)
                {
                    gu.ResultSingleGameMode = 2;
                }
            }
        }

    }//End Scene_Result
}

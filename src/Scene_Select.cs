/*
 * Runs the character-select scene, which reads keys and packets each frame and lets the local user
 * change team, character and readiness. Each change is sent to the other side as a packet. The
 * constructor resets user and battler state and rebuilds the Battler list so it matches the user
 * list one for one. Run loops while BDF.Scene_Select_Object still points to this instance and
 * calls update once per frame that is not skipped. When every user is ready, a non-client, or a
 * client whose GotoBattleGame is set, starts a 200-frame countdown. It starts a fade at frame 100
 * and, at the end, clears the scene object and sets GoSceneBattle on the main scene.
 */
using System;
using System.Collections.Generic;
using Yanesdk.Draw;
using Yanesdk.Input;
using Yanesdk.System;
using Yanesdk.Sound;
using System.Windows.Forms;
using System.Web;

namespace BDF2007
{
    class Scene_Select : IDisposable
    {

        //==============================================================================
        // ■ Scene_Select
        //==============================================================================

        public Sprite_Select Sprite_Select;
        public int EndCount;                                                            //    終了するまでのカウント
        public int EndLimitCount;                                                       //    終了するまでの最大時間
        /// <summary>
        /// Counts the frames that were not skipped; Run adds one after each update.
        /// </summary>
        public int LimitViewCount = 0;
        /// <summary>
        /// Goes up when the local user readies and down when the server cancels; the start check in
        /// update uses GetPlayerReadyCount instead of this field.
        /// </summary>
        public int ReadyUserCount = 0;
        /// <summary>
        /// Only read in client mode, where setting it to true starts the countdown.
        /// </summary>
        public bool GotoBattleGame = false;
        /// <summary>
        /// Holds 30 effect objects, which are updated once per frame at the top of update.
        /// </summary>
        public List<fire_object> fire_objects = new List<fire_object>();
        /// <summary>
        /// Set when the server sends "3" and cleared when the countdown ends; while it is true, Run
        /// does not call GetPacketData.
        /// </summary>
        public bool bPacketReadBlock = false;

        public Scene_Select()
        {
            // One-shot flag: ModeChangeInitialize runs once, and the flag is cleared so later
            // select scenes skip it.
            if (BDF.Game_System.bInitializeUserStatus)
            {
                BDF.Game_Users.ModeChangeInitialize();
                BDF.Game_System.bInitializeUserStatus = false;
            }
            BDF.Game_Screen.Initialize();
            BDF.BDFPacket.Game_Mode = 1;
            GotoBattleGame = false;
            EndCount = 0;
            EndLimitCount = 0;
            BDF.Game_System.EraseUserData();
            BDF.Game_Battlers.Battler.Clear();
            // Battler gets one entry per user in the same order, with null for users whose
            // ConnectionOut is set. GetBattler receives the user's index i, and update later
            // indexes Battler by PLAYER_ID.
            for (int i = 0; i < BDF.Game_Users.User.Count; i++)
            {
                // Every user starts not ready, disconnected ones included, so GetPlayerReadyCount
                // starts from zero.
                BDF.Game_Users.User[i].bResult_Ready = false;
                if (BDF.Game_Users.User[i].ConnectionOut == false)
                {
                    BDF.Game_Battlers.Battler.Add(BDF.Game_Battlers.GetBattler(BDF.Game_Users.User[i].ChooseBattlerNumber, i));
                }
                else
                {
                    BDF.Game_Battlers.Battler.Add(null);
                }
            }
            Sprite_Select = new Sprite_Select();
            InitializeLifeCount();
            Random rnd = new Random();
            fire_objects.Clear();
            // 15 passes of two adds give 30 objects at random positions from 0 to 639 and 0 to
            // 479, half built with 8,-8 and half with 4,-4.
            for (int i = 0; i < 15; i++)
            {
                fire_objects.Add(new fire_object(rnd.Next(640), rnd.Next(480), 8, -8));
                fire_objects.Add(new fire_object(rnd.Next(640), rnd.Next(480), 4, -4));
            }
        }

        /// <summary>
        /// Resets all four TeamCostValue slots to TOTAL_COST.
        /// </summary>
        private void InitializeLifeCount()
        {
            BDF.Game_System.TeamCostValue[0] = BDF.Game_System.TOTAL_COST;
            BDF.Game_System.TeamCostValue[1] = BDF.Game_System.TOTAL_COST;
            BDF.Game_System.TeamCostValue[2] = BDF.Game_System.TOTAL_COST;
            BDF.Game_System.TeamCostValue[3] = BDF.Game_System.TOTAL_COST;
        }

        public void Run()
        {
            BDF.Game_Sound.PlayBGM(Game_Sound.BGM.CHR_SELECT, true);
            // The loop ends when BDF.Scene_Select_Object is set to null, whether by a packet, the
            // player-count check, ESC or the end of the countdown.
            while (BDF.Scene_Select_Object == this)
            {
                //IOスレッド(代理)
                if (BDF.Game_System.fpsTimer.ToBeSkip == false)
                {
                    BDF.Game_Input.PlayerKey.Update();
                    if (bPacketReadBlock == false)
                    {
                        // A true result leaves the scene at once, so update does not run for that
                        // frame.
                        if (BDF.BDFPacket.GetPacketData())
                        {
                            BDF.Scene_Select_Object = null;
                            break;
                        }
                    }
                    // Checked every frame; the message box blocks until it is closed, and then the
                    // scene ends.
                    if (BDF.BDFPacket.chkDisableGameContinue())
                    {
                        MessageBox.Show("ゲーム参加人数が足りません。");
                        BDF.Scene_Select_Object = null;
                        break;
                    }

                    // The sprite updates before update handles input, so changes made this frame
                    // reach the sprite on the next frame.
                    Sprite_Select.update();
                    update();
                    BDF.Game_Sound.UpdateSound();
                    LimitViewCount++;
                }
                BDF.Game_System.fpsTimer.WaitFrame();
            }

            Dispose();
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Handles one frame of input for the local user, then checks readiness and advances the
        /// countdown.
        /// </summary>
        private void update()
        {
            foreach (fire_object o in BDF.Scene_Select_Object.fire_objects)
            {
                o.update();
            }
            // Every key in this method acts on MyUser only; other users change only through the
            // packet handling in Run.
            Game_User gu = BDF.Game_Users.MyUser;
            BDF.Game_System.MasterVolumeUpdate();

            // Teams can change only in Game_Style 2 and only while not ready. TeamID wraps within
            // 0 to 2, so pressing right on 2 gives 0 and pressing left on 0 gives 2.
            if (BDF.Game_Input.PlayerKey.IsPush(Game_Input.KEY.RIGHT) && gu.bResult_Ready == false)
            {
                if (BDF.BDFPacket.Game_Style == 2)
                {
                    BDF.Game_Sound.PlaySE(Game_Sound.SE.SELECT);
                    Sprite_Select.StageEffectCount = -80;
                    gu.TeamID++;
                    if (gu.TeamID > 2) gu.TeamID = 0;
                }
                else
                {
                    BDF.Game_Sound.PlaySE(Game_Sound.SE.CANCEL2);
                }
            }
            if (BDF.Game_Input.PlayerKey.IsPush(Game_Input.KEY.LEFT) && gu.bResult_Ready == false)
            {
                if (BDF.BDFPacket.Game_Style == 2)
                {
                    Sprite_Select.StageEffectCount = -80;
                    BDF.Game_Sound.PlaySE(Game_Sound.SE.SELECT);
                    gu.TeamID--;
                    if (gu.TeamID < 0) gu.TeamID = 2;
                }
                else
                {
                    BDF.Game_Sound.PlaySE(Game_Sound.SE.CANCEL2);
                }
            }

            // Picks a random number from 0 to 16. In styles 0 and 3 it is applied locally.
            // Otherwise the client sends "E" with "id@number" and puts back the old number e, so
            // its local choice is unchanged. The server sends "F" and rebuilds its battler at
            // once.
            if (BDF.Game_System.GetAsyncKey_R() && gu.bResult_Ready == false)
            {
                Random r = new Random();
                int e = gu.ChooseBattlerNumber;
                gu._ChooseBattlerNumber = r.Next(17);
                BDF.Game_Sound.PlaySE(Game_Sound.SE.SELECT);
                if ((BDF.BDFPacket.Game_Style == 0) || (BDF.BDFPacket.Game_Style == 3))
                {
                    BDF.Game_Battlers.Battler[gu.PLAYER_ID] = BDF.Game_Battlers.GetBattler(gu.ChooseBattlerNumber, gu.PLAYER_ID);
                }
                else
                {
                    if (BDF.BDFPacket.bClientMode)
                    {
                        BDF.BDFPacket.Send(BDF.BDFPacket.CreatePacket("E", gu.PLAYER_ID.ToString() + "@" + gu.ChooseBattlerNumber));
                        gu._ChooseBattlerNumber = e;
                    }
                    if (BDF.BDFPacket.bServerMode)
                    {
                        BDF.BDFPacket.Send(BDF.BDFPacket.CreatePacket("F", gu.PLAYER_ID.ToString() + "@" + gu.ChooseBattlerNumber));
                        BDF.Game_Battlers.Battler[gu.PLAYER_ID] = BDF.Game_Battlers.GetBattler(gu.ChooseBattlerNumber, gu.PLAYER_ID);
                    }
                }
            }
            // Up and Down step the choice by one, split by style and mode in the same way as the
            // random pick. For example, a client on 4 pressing Up sends "id@3" and then returns to
            // 4.
            if (BDF.Game_Input.PlayerKey.IsPush(Game_Input.KEY.UP) && gu.bResult_Ready == false)
            {
                Sprite_Select.ChrNameEffectCount = 0;
                BDF.Game_Sound.PlaySE(Game_Sound.SE.SELECT);
                if ((BDF.BDFPacket.Game_Style == 0) || (BDF.BDFPacket.Game_Style == 3))
                {
                    gu.ChooseBattlerNumber = gu.ChooseBattlerNumber - 1;
                    BDF.Game_Battlers.Battler[gu.PLAYER_ID] = BDF.Game_Battlers.GetBattler(gu.ChooseBattlerNumber, gu.PLAYER_ID);
                }
                else
                {
                    if (BDF.BDFPacket.bClientMode)
                    {
                        gu.ChooseBattlerNumber = gu.ChooseBattlerNumber - 1;
                        BDF.BDFPacket.Send(BDF.BDFPacket.CreatePacket("E", gu.PLAYER_ID.ToString() + "@" + gu.ChooseBattlerNumber));
                        gu.ChooseBattlerNumber = gu.ChooseBattlerNumber + 1;
                    }
                    if (BDF.BDFPacket.bServerMode)
                    {
                        gu.ChooseBattlerNumber = gu.ChooseBattlerNumber - 1;
                        BDF.BDFPacket.Send(BDF.BDFPacket.CreatePacket("F", gu.PLAYER_ID.ToString() + "@" + gu.ChooseBattlerNumber));
                        BDF.Game_Battlers.Battler[gu.PLAYER_ID] = BDF.Game_Battlers.GetBattler(gu.ChooseBattlerNumber, gu.PLAYER_ID);
                    }
                }
            }
            // Mirrors the Up branch: the client sends the number plus one and then steps back.
            if (BDF.Game_Input.PlayerKey.IsPush(Game_Input.KEY.DOWN) && gu.bResult_Ready == false)
            {
                Sprite_Select.ChrNameEffectCount = 0;
                BDF.Game_Sound.PlaySE(Game_Sound.SE.SELECT);
                if ((BDF.BDFPacket.Game_Style == 0) || (BDF.BDFPacket.Game_Style == 3))
                {
                    gu.ChooseBattlerNumber = gu.ChooseBattlerNumber + 1;
                    BDF.Game_Battlers.Battler[gu.PLAYER_ID] = BDF.Game_Battlers.GetBattler(gu.ChooseBattlerNumber, gu.PLAYER_ID);
                }
                else
                {
                    if (BDF.BDFPacket.bClientMode)
                    {
                        gu.ChooseBattlerNumber = gu.ChooseBattlerNumber + 1;
                        BDF.BDFPacket.Send(BDF.BDFPacket.CreatePacket("E", gu.PLAYER_ID.ToString() + "@" + gu.ChooseBattlerNumber));
                        gu.ChooseBattlerNumber = gu.ChooseBattlerNumber - 1;
                    }
                    if (BDF.BDFPacket.bServerMode)
                    {
                        gu.ChooseBattlerNumber = gu.ChooseBattlerNumber + 1;
                        BDF.BDFPacket.Send(BDF.BDFPacket.CreatePacket("F", gu.PLAYER_ID.ToString() + "@" + gu.ChooseBattlerNumber));
                        BDF.Game_Battlers.Battler[gu.PLAYER_ID] = BDF.Game_Battlers.GetBattler(gu.ChooseBattlerNumber, gu.PLAYER_ID);
                    }
                }
            }

            // ESC ends the scene at once; the rest of update, countdown included, is skipped for
            // this frame.
            if (BDF.Game_System.GetAsyncKey_ESCState())
            {
                BDF.Scene_Select_Object = null;
            }
            else
            {
                // Scrolls by MAX_ScrollX/100 per held frame, clamped at 0. With MAX_ScrollX 1000
                // the step is 10, so ScrollX 5 goes to 0, not -5.
                if (BDF.Game_Input.PlayerKey.IsPress(Game_Input.KEY.BTN_L))
                {
                    if (gu.PLAYER_ID == BDF.Game_Battlers.MY_ID)
                    {
                        if (Sprite_Select.ScrollX - Sprite_Select.MAX_ScrollX / 100 > 0)
                        {
                            Sprite_Select.ScrollX -= Sprite_Select.MAX_ScrollX / 100;
                        }
                        else
                        {
                            Sprite_Select.ScrollX = 0;
                        }
                    }
                }
                if (BDF.Game_Input.PlayerKey.IsPress(Game_Input.KEY.BTN_R))
                {
                    if (gu.PLAYER_ID == BDF.Game_Battlers.MY_ID)
                    {
                        // Clamped at MAX_ScrollX: with MAX_ScrollX 1000, ScrollX 995 goes to 1000
                        // because 1000 > 1005 is false.
                        if (Sprite_Select.MAX_ScrollX > Sprite_Select.ScrollX + Sprite_Select.MAX_ScrollX / 100)
                        {
                            Sprite_Select.ScrollX += Sprite_Select.MAX_ScrollX / 100;
                        }
                        else
                        {
                            Sprite_Select.ScrollX = Sprite_Select.MAX_ScrollX;
                        }
                    }
                }

                // Triangle swaps a base number for another when a flag allows: 5 to 97, 1 to 96, 9
                // to 94, 3 to 95. None of the new numbers matches a later check, so a press swaps
                // at most once. Unlike the arrows, the swap is applied locally in every mode, and
                // the client keeps the new number after sending "E".
                if ((BDF.Game_Input.PlayerKey.IsPush(Game_Input.KEY.TRIANGLE)) && gu.bResult_Ready == false)
                {
                    if ((gu.ChooseBattlerNumber == 5) && (gu.bBerunaruTitle == true))
                    {
                        gu.ChooseBattlerNumber = 97;
                        BDF.Game_Battlers.Battler[gu.PLAYER_ID] = BDF.Game_Battlers.GetBattler(gu.ChooseBattlerNumber, gu.PLAYER_ID);
                        if (BDF.BDFPacket.bClientMode)
                        {
                            BDF.BDFPacket.Send(BDF.BDFPacket.CreatePacket("E", gu.PLAYER_ID.ToString() + "@" + gu.ChooseBattlerNumber));
                        }
                        if (BDF.BDFPacket.bServerMode)
                        {
                            BDF.BDFPacket.Send(BDF.BDFPacket.CreatePacket("F", gu.PLAYER_ID.ToString() + "@" + gu.ChooseBattlerNumber));
                            BDF.Game_Battlers.Battler[gu.PLAYER_ID] = BDF.Game_Battlers.GetBattler(gu.ChooseBattlerNumber, gu.PLAYER_ID);
                        }
                    }
                    if ((gu.ChooseBattlerNumber == 1) && (gu.bLuciferTitle == true))
                    {
                        gu.ChooseBattlerNumber = 96;
                        BDF.Game_Battlers.Battler[gu.PLAYER_ID] = BDF.Game_Battlers.GetBattler(gu.ChooseBattlerNumber, gu.PLAYER_ID);
                        if (BDF.BDFPacket.bClientMode)
                        {
                            BDF.BDFPacket.Send(BDF.BDFPacket.CreatePacket("E", gu.PLAYER_ID.ToString() + "@" + gu.ChooseBattlerNumber));
                        }
                        if (BDF.BDFPacket.bServerMode)
                        {
                            BDF.BDFPacket.Send(BDF.BDFPacket.CreatePacket("F", gu.PLAYER_ID.ToString() + "@" + gu.ChooseBattlerNumber));
                            BDF.Game_Battlers.Battler[gu.PLAYER_ID] = BDF.Game_Battlers.GetBattler(gu.ChooseBattlerNumber, gu.PLAYER_ID);
                        }
                    }
                    if ((gu.ChooseBattlerNumber == 9) && (gu.bUseSkytan == true))
                    {
                        gu.ChooseBattlerNumber = 94;
                        BDF.Game_Battlers.Battler[gu.PLAYER_ID] = BDF.Game_Battlers.GetBattler(gu.ChooseBattlerNumber, gu.PLAYER_ID);
                        if (BDF.BDFPacket.bClientMode)
                        {
                            BDF.BDFPacket.Send(BDF.BDFPacket.CreatePacket("E", gu.PLAYER_ID.ToString() + "@" + gu.ChooseBattlerNumber));
                        }
                        if (BDF.BDFPacket.bServerMode)
                        {
                            BDF.BDFPacket.Send(BDF.BDFPacket.CreatePacket("F", gu.PLAYER_ID.ToString() + "@" + gu.ChooseBattlerNumber));
                            BDF.Game_Battlers.Battler[gu.PLAYER_ID] = BDF.Game_Battlers.GetBattler(gu.ChooseBattlerNumber, gu.PLAYER_ID);
                        }
                    }
                    if ((gu.ChooseBattlerNumber == 3) && (BDF.Game_System.GetKiichi == true))
                    {
                        gu.ChooseBattlerNumber = 95;
                        BDF.Game_Battlers.Battler[gu.PLAYER_ID] = BDF.Game_Battlers.GetBattler(gu.ChooseBattlerNumber, gu.PLAYER_ID);
                        if (BDF.BDFPacket.bClientMode)
                        {
                            BDF.BDFPacket.Send(BDF.BDFPacket.CreatePacket("E", gu.PLAYER_ID.ToString() + "@" + gu.ChooseBattlerNumber));
                        }
                        if (BDF.BDFPacket.bServerMode)
                        {
                            BDF.BDFPacket.Send(BDF.BDFPacket.CreatePacket("F", gu.PLAYER_ID.ToString() + "@" + gu.ChooseBattlerNumber));
                            BDF.Game_Battlers.Battler[gu.PLAYER_ID] = BDF.Game_Battlers.GetBattler(gu.ChooseBattlerNumber, gu.PLAYER_ID);
                        }
                    }
                }
                if (BDF.Game_Input.PlayerKey.IsPush(Game_Input.KEY.CIRCLE))
                {
                    if (gu.bResult_Ready == false)
                    {
                        // Game_Style 1 always accepts; the other styles ask isCharacterDecide with
                        // the user's current team.
                        if (((BDF.BDFPacket.Game_Style == 1) || (isCharacterDecide(gu, gu.TeamID))))
                        {
                            BDF.Game_Sound.PlaySE(Game_Sound.SE.CHR_DECIDE);
                            if (BDF.BDFPacket.bClientMode)
                            {
                                // The payload is "id@number@team", sent as "I" by a client and "J"
                                // by the server. The user is marked ready at once, without waiting
                                // for a reply.
                                BDF.BDFPacket.Send(BDF.BDFPacket.CreatePacket("I", gu.PLAYER_ID.ToString() + "@" + gu.ChooseBattlerNumber + "@" + gu.TeamID));
                            }
                            if (BDF.BDFPacket.bServerMode)
                            {
                                BDF.BDFPacket.Send(BDF.BDFPacket.CreatePacket("J", gu.PLAYER_ID.ToString() + "@" + gu.ChooseBattlerNumber + "@" + gu.TeamID));
                            }
                            ReadyUserCount++;
                            gu.bResult_Ready = true;
                        }
                        else
                        {
                            BDF.Game_Sound.PlaySE(Game_Sound.SE.CANCEL2);
                        }
                    }
                }
                if (BDF.Game_Input.PlayerKey.IsPush(Game_Input.KEY.CROSS))
                {
                    // A ready user can cancel only before the countdown starts, while
                    // EndLimitCount is 0.
                    if (EndLimitCount == 0)
                    {
                        if (gu.bResult_Ready)
                        {
                            BDF.Game_Sound.PlaySE(Game_Sound.SE.CANCEL2);
                            if (BDF.BDFPacket.bClientMode)
                            {
                                // The client only sends "O"; the server sends "P", calls
                                // CancelBattler and lowers ReadyUserCount.
                                BDF.BDFPacket.Send(BDF.BDFPacket.CreatePacket("O", gu.PLAYER_ID.ToString() + "@" + gu.ChooseBattlerNumber + "@" + gu.TeamID));
                            }
                            if (BDF.BDFPacket.bServerMode)
                            {
                                BDF.BDFPacket.Send(BDF.BDFPacket.CreatePacket("P", gu.PLAYER_ID.ToString() + "@" + gu.ChooseBattlerNumber + "@" + gu.TeamID));
                                BDF.Scene_Select_Object.Sprite_Select.CancelBattler(gu);
                                BDF.Scene_Select_Object.ReadyUserCount--;
                            }
                        }
                    }
                }
                // A client does not check readiness itself; it starts the 200-frame countdown once
                // GotoBattleGame is set and starts the fade when EndCount reaches 100.
                if (BDF.BDFPacket.bClientMode)
                {
                    if (GotoBattleGame)
                    {
                        if (EndLimitCount == 0)
                        {
                            EndLimitCount = 200;
                        }
                        if (EndCount == 100) BDF.Game_Screen.CutinStart(Game_Screen.CUTIN_TYPE.FEED_OUT1);
                    }
                }
                // Non-clients start once the number of ready users, counted over all users by
                // GetPlayerReadyCount, reaches GetUsersCount. They also need more than one Battler
                // entry, or style 0, 3 or 4.
                if ((BDF.Game_Users.GetUsersCount() <= GetPlayerReadyCount()) && (!BDF.BDFPacket.bClientMode))
                {
                    if (((BDF.Game_Battlers.Battler.Count > 1) || (BDF.BDFPacket.Game_Style == 4)
                        || (BDF.BDFPacket.Game_Style == 0)) || (BDF.BDFPacket.Game_Style == 3))
                    {
                        // Because of the EndLimitCount guard this block runs once; on later frames
                        // only the fade check below runs.
                        if (EndLimitCount == 0)
                        {
                            BDF.Game_System.EraseUserData();

                            if (!BDF.BDFPacket.bClientMode)
                            {
                                Console.Write("Scene_Select Write Character Data To WEB_SYSTEM --START\r\n");
                                // Passes every user's choice to ChoseCharacter, disconnected users
                                // included.
                                foreach (Game_User gui in BDF.Game_Users.User)
                                {
                                    BDF.Game_System.ChoseCharacter(gui.ChooseBattlerNumber);
                                }
                                Console.Write("Scene_Select Write Character Data To WEB_SYSTEM --END\r\n");
                            }

                            // Outside styles 0 and 3, the server sends "3" with an empty payload
                            // and stops reading packets until the countdown ends.
                            if (!(BDF.BDFPacket.Game_Style == 0) && !(BDF.BDFPacket.Game_Style == 3))
                            {
                                if (BDF.BDFPacket.bServerMode)
                                {
                                    Console.Write("Scene_Select SentTo StoC_SELECT_GOBATTLE_SCENE \r\n");
                                    bPacketReadBlock = true;
                                    BDF.BDFPacket.Send(BDF.BDFPacket.CreatePacket("3", ""));
                                }
                            }
                            EndLimitCount = 200;
                        }
                        if (EndCount == 100) BDF.Game_Screen.CutinStart(Game_Screen.CUTIN_TYPE.FEED_OUT1);
                    }
                }

                // EndCount rises by one per frame once EndLimitCount is 200. The fade starts on
                // the frame that checks EndCount 100, and the switch comes when EndCount reaches
                // 200, about 100 frames later.
                if (EndLimitCount > 0) EndCount++;
                if (EndLimitCount > 0 && EndCount == EndLimitCount)
                {
                    bPacketReadBlock = false;
                    Console.Write("Scene_Select GoSceneBattle:true \r\n");
                    BDF.Scene_Select_Object = null;
                    BDF.Scene_Main_Object.GoSceneBattle = true;
                    bool writeFlag = true;
                    // A client in style 1, 2, 4 or 5 skips WritePlayInfomation; styles 0 and 3,
                    // and any non-client, write it.
                    if (BDF.BDFPacket.Game_Style == 1 || (BDF.BDFPacket.Game_Style == 5) || 
                        (BDF.BDFPacket.Game_Style == 2) || (BDF.BDFPacket.Game_Style == 4))
                    {
                        if (BDF.BDFPacket.bClientMode)
                        {
                            writeFlag = false;
                        }
                    }
                    if (writeFlag)
                    {
                        BDF.Game_System.WritePlayInfomation();
                    }
                }
            }

        }

        /// <summary>
        /// Counts ready users including those with ConnectionOut set, unlike getReadyCount.
        /// </summary>
        private int GetPlayerReadyCount()
        {
            int e = 0;
            foreach (Game_User gu in BDF.Game_Users.User)
            {
                if (gu.bResult_Ready == true) e++;
            }
            return e;
        }

        /// <summary>
        /// Only Game_Style 2 limits the choice; every other style returns true for a user who is
        /// not yet ready, and a user who is already ready gets false.
        /// </summary>
        private bool isCharacterDecide(Game_User gu, int stage_no)
        {
            if (gu.bResult_Ready == false)
            {
                if (BDF.BDFPacket.Game_Style == 2)
                {
                    // The team is checked only when the other connected ready users number
                    // GetUsersCount() - 1, so this user would be the last to ready; otherwise the
                    // answer is true.
                    if (getReadyCount() == BDF.Game_Users.GetUsersCount() - 1)
                    {
                        int useTeamCount = 0;
                        for (int i = 0; i < 3; i++)
                        {
                            if (GetReadyTeamCount(i) > 0) useTeamCount++;
                        }
                        // If at least two of teams 0 to 2 already have ready users, any team is
                        // accepted.
                        if (useTeamCount >= 2) return true;
                        int readyTeamCoutn = 0;
                        // The first pass always returns, since readyTeamCoutn is at most 1 there:
                        // false if stage_no's team already has ready users. Example: with three
                        // users, two ready on team 0, the third gets false on team 0 and true on
                        // team 1.
                        for (int i = 0; i < 2; i++)
                        {
                            if (GetReadyTeamCount(i) > 0)
                            {
                                readyTeamCoutn += 1;
                            }
                            if (readyTeamCoutn <= 1)
                            {
                                if (GetReadyTeamCount(stage_no) > 0)
                                {
                                    return false;
                                }
                                return true;
                            }
                        }
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Counts ready users, skipping those with ConnectionOut set.
        /// </summary>
        private int getReadyCount()
        {
            int e = 0;
            foreach (Game_User gu in BDF.Game_Users.User)
            {
                if (gu.ConnectionOut == false)
                {
                    if (gu.bResult_Ready == true) e++;
                }
            }
            return e;
        }

        /// <summary>
        /// Counts connected, ready users whose TeamID equals TeamType.
        /// </summary>
        public int GetReadyTeamCount(int TeamType)
        {
            int e = 0;
            foreach (Game_User gu in BDF.Game_Users.User)
            {
                if (gu.ConnectionOut == false)
                {
                    if (gu.TeamID == TeamType)
                    {
                        if (gu.bResult_Ready == true)
                        {
                            e++;
                        }
                    }
                }
            }
            return e;
        }
    }
}

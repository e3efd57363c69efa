/*
 * Runs one battle scene from setup through its frame loop to teardown, working almost entirely
 * through shared state on the static BDF object. The constructor prepares mode-specific data and,
 * in some modes, builds the map. Run then shows an opening cut-in and loops once per frame while
 * BDF.Scene_Battle_Object still refers to this instance. Each frame reads input, syncs over the
 * network, updates battlers, the map, collisions and judging, and then waits for the next frame.
 * The loop ends when another part of the game clears or replaces BDF.Scene_Battle_Object, or when
 * the network sync returns true.
 */
namespace BDF2007 {
    using System;
    using System.Collections;
    /// <summary>
    /// Owns the battle sprite set, which Dispose releases when Run's loop ends.
    /// </summary>
    internal class Scene_Battle : IDisposable {
        public Sprite_Battle Sprite_Battle;
        /// <summary>
        /// Leaves Game_Mode at 2 and SyncOutCount at 0 before the system is initialized, then
        /// applies setup that depends on Game_Style. Several style checks can act in one
        /// construction: style 0 also meets the map-creation check, and style 3 meets both that
        /// check and the team-cost reset.
        /// </summary>
        public Scene_Battle() {
            Console.Write("Scene_Battle()\r\n");
            BDF.BDFPacket.Game_Mode = 2;
            BDF.BDFPacket.SyncOutCount = 0;
            BDF.Game_System.initialize();
            Sprite_Battle = new Sprite_Battle();
            // Style 3 zeroes only team 0's cost entry. The other entries keep whatever
            // Game_System.initialize left in them.
            if ((BDF.BDFPacket.Game_Style == 3)) {
                BDF.Game_System.TeamCostValue[0] = 0;
            }
            // Style 4 passes 3 to SetAIUserAdd and restarts the survival appearance counter from
            // 0.
            if ((BDF.BDFPacket.Game_Style == 4)) {
                BDF.Game_Stage.SetAIUserAdd(3);
                BDF.Game_Map.SurvivalAppearCount = 0;
            }
            // Style 5 gives every non-null battler slot a MonzetuGage of 500. Empty slots in the
            // array are skipped.
            if ((BDF.BDFPacket.Game_Style == 5)) {
                foreach (Game_Battler item in BDF.Game_Battlers.Battler) {
                    if ((item != null)) {
                        item.MonzetuGage = 500;
                    }
                }
            }
            // Only styles 0 and 1 run the enemy stage setup. Run uses the same pair of styles to
            // choose the stage-dependent cut-ins.
            if (((BDF.BDFPacket.Game_Style == 0) 
                        || (BDF.BDFPacket.Game_Style == 1))) {
                BDF.Game_Stage.EnemyStageSetup();
            }
            // The map is created in server mode, or in style 0 or 3 whatever the mode. Outside
            // server mode, WaitReadyBattleClientMode does nothing, so those styles build the map
            // without waiting.
            if ((BDF.BDFPacket.bServerMode 
                        || ((BDF.BDFPacket.Game_Style == 0) 
                        || (BDF.BDFPacket.Game_Style == 3))))
            {
                WaitReadyBattleClientMode();
                BDF.Game_Map.CreateMap();
            }
            // Runs after every style-specific step and after any map creation, whichever branches
            // were taken above.
            BDF.Game_System.EraseUserData();
            BDF.Game_Screen.SetWindowCenter();
        }
        /// <summary>
        /// Blocks on ServerSyncBattleWait only when this side is the server and the game is not in
        /// the sync-out restart path. A restart skips the wait, and Run later clears that restart
        /// flag.
        /// </summary>
        private void WaitReadyBattleClientMode() {
            if (BDF.BDFPacket.bServerMode) {
                if (!BDF.Game_System.SyncOutReStartGame) {
                    BDF.BDFPacket.ServerSyncBattleWait();
                }
            }
        }
        /// <summary>
        /// Called at the end of Run once the frame loop exits. It releases the sprites created in
        /// the constructor.
        /// </summary>
        public void Dispose() {
            Console.Write("Scene_Battle.Dispose()\r\n");
            this.Sprite_Battle.Dispose();
        }
        /// <summary>
        /// Checks teams 0 to 2 and sets the cost entry of each team with no members to 0. Teams
        /// that have members keep their current value.
        /// </summary>
        private void SetupTeamCost() {
            int i;
            for (i = 0; (i < 3); i = (i + 1)) {
                if ((BDF.Game_Player.GetTeamCount(i) == 0)) {
                    BDF.Game_System.TeamCostValue[i] = 0;
                }
            }
        }
        /// <summary>
        /// Sets up networking and the opening cut-in, then drives the per-frame loop. Control
        /// returns to the caller only after the loop stops.
        /// </summary>
        public void Run() {
            Console.Write("Scene_Battle.Run()\r\n");
            // Sync data is reset before the server sends its packet, with type "X" and an empty
            // body.
            BDF.BDFPacket.SyncInitializeData();
            if (BDF.BDFPacket.bServerMode) {
                // サーバならパケットを送る
                BDF.BDFPacket.Send(BDF.BDFPacket.CreatePacket("X", ""));
            }
            // Picks exactly one opening cut-in. Style 3 gets the balloon-trip cut-in, and styles 0
            // and 1 get a boss message when the stage count matches a boss stage. All other cases
            // get READY_GO.
            if ((BDF.BDFPacket.Game_Style == 3)) {
                BDF.Game_Screen.CutinStart(
                            Game_Screen.CUTIN_TYPE.BALLOON_TRIP,
                            -1);
            }
            else {
                if (((BDF.BDFPacket.Game_Style == 0) 
                            || (BDF.BDFPacket.Game_Style == 1))) {
                    // The boss stage counts are compared in a fixed order and the first match
                    // wins. If two of those counts held the same value, only the earlier branch's
                    // cut-in would play.
                    if ((BDF.Game_Stage.GameStageCount 
                                == BDF.Game_Stage.LastBossStageCount)) {
                        BDF.Game_Screen.CutinStart(
                                    Game_Screen.CUTIN_TYPE.LUCIFER_MSG,
                                    -1);
                    }
                    else {
                        if ((BDF.Game_Stage.GameStageCount 
                                    == BDF.Game_Stage.MiddleBossAppear_StageCount)) {
                            BDF.Game_Screen.CutinStart(
                                        Game_Screen.CUTIN_TYPE.SOMORI_MSG,
                                        -1);
                        }
                        else {
                            if ((BDF.Game_Stage.GameStageCount 
                                        == BDF.Game_Stage.MayaBossAppear_StageCount)) {
                                BDF.Game_Screen.CutinStart(
                                            Game_Screen.CUTIN_TYPE.MAYA_MSG,
                                            -1);
                            }
                            else {
                                if ((BDF.Game_Stage.GameStageCount 
                                            == BDF.Game_Stage.BerunaruBossStageCount)) {
                                    BDF.Game_Screen.CutinStart(
                                                Game_Screen.CUTIN_TYPE.BERU_MSG,
                                                -1);
                                }
                                else {
                                    if ((BDF.Game_Stage.GameStageCount 
                                                == BDF.Game_Stage.AojiruBossAppear_StageCount)) {
                                        BDF.Game_Screen.CutinStart(
                                                    Game_Screen.CUTIN_TYPE.AOJIRU_MSG,
                                                    -1);
                                    }
                                    else {
                                        BDF.Game_Screen.CutinStart(
                                                    Game_Screen.CUTIN_TYPE.READY_GO,
                                                    -1);
                                    }
                                }
                            }
                        }
                    }
                }
                else {
                    BDF.Game_Screen.CutinStart(
                                Game_Screen.CUTIN_TYPE.READY_GO,
                                -1);
                }
            }
            // On the restart path, the local user's sprite flashes and a new NetworkOptimiza
            // replaces the old one. The frame counter and survival counter restart from 0. The
            // flag is cleared here so that later checks treat play as normal.
            if (BDF.Game_System.SyncOutReStartGame) {
                // Twist1 リスタートゲーム対策
                BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(45, BDF.Game_Battlers.MyUser);
                BDF.BDFPacket.optimiza = new NetworkOptimiza();
                // rev.165
                BDF.Game_System.framecount = 0;
                BDF.Game_Map.SurvivalAppearCount = 0;
                BDF.Game_System.SyncOutReStartGame = false;
            }
            // Starts screenshot counting at once. Each processed frame then adds one to
            // ScreenShotCount while this flag stays true.
            BDF.Game_Screen.bScreenShot = true;
            // Compares references, so the loop keeps going only while the global scene object is
            // this very instance. Clearing it or setting a new scene ends the loop at the next
            // check.
            while (((object)BDF.Scene_Battle_Object == (object)this)) {
                // When the timer marks a frame to be skipped, no game logic runs and framecount
                // does not advance. The loop only waits for the next frame.
                if (!BDF.Game_System.fpsTimer.ToBeSkip) {
                    // Must run before input is polled. On sync frames it saves the previous keys
                    // and gives each user an empty key array that the input updates below then
                    // fill.
                    this.initialize();
                    // Local keyboard and mouse are polled only when framecount is a multiple of
                    // NETWORK_SYNC_SPEED. For example, with a speed of 3, polling happens on
                    // frames 0, 3, 6 and so on.
                    if (((BDF.Game_System.framecount 
                                % BDF.Game_System.NETWORK_SYNC_SPEED) == 0)) {
                        BDF.Game_Input.PlayerKey.Update();
                        BDF.Game_Input.mouse.Update();
                        BDF.Game_Input.MouseInterfaceUpdate();
                        BDF.Game_Input.MouseToKeyConvert();
                    }
                    // Runs every processed frame, not only on polling frames. It converts the key
                    // state for network use.
                    BDF.Game_Input.ConvertNetworkKey();
                    // A true result from Sync ends the battle. The scene object is cleared and the
                    // loop exits to Dispose.
                    if (BDF.BDFPacket.Sync()) {
                        BDF.Scene_Battle_Object = null;
                        break;
                    }
                    // Something during input or sync may have cleared the scene object. Breaking
                    // here still reaches Dispose.
                    if ((BDF.Scene_Battle_Object == null)) {
                        break;
                    }
                    // Battler and scene logic waits until framecount is above 5, so processed
                    // frames 0 to 5 skip update. The map and collision steps below still run on
                    // those frames.
                    if ((BDF.Game_Screen.b_LOCK_CONTROL == false)) {
                        if ((5 < BDF.Game_System.framecount)) 
                                    update();
                    }
                    // update can end the scene from inside a battler update. In that case Run
                    // returns at once, without the rest of the frame or the Dispose call after the
                    // loop.
                    if ((BDF.Scene_Battle_Object == null)) {
                        return;
                    }
                    // b_LOCK_GAME is read again before each step. If a step sets the lock, the
                    // remaining steps of this frame are skipped.
                    if ((BDF.Game_Screen.b_LOCK_GAME == false)) {
                        BDF.Game_Map.update();
                    }
                    if ((BDF.Game_Screen.b_LOCK_GAME == false)) {
                        BDF.Game_Player.VectorUpdate();
                    }
                    if ((BDF.Game_Screen.b_LOCK_GAME == false)) {
                        BDF.Game_Player.touch_Character();
                    }
                    if ((BDF.Game_Screen.b_LOCK_GAME == false)) {
                        BDF.Game_Player.attack_SeaMonsters();
                    }
                    if ((BDF.Game_Screen.b_LOCK_GAME == false)) {
                        BDF.Game_Player.attack_Character();
                    }
                    if ((BDF.Game_Screen.b_LOCK_GAME == false)) {
                        BDF.Game_Player.attack_CharacterToMapObjects();
                    }
                    if ((BDF.Game_Screen.b_LOCK_GAME == false)) {
                        BDF.Game_Player.touch_MapObjects();
                    }
                    if ((BDF.Game_Screen.b_LOCK_GAME == false)) {
                        BDF.Game_Player.attack_MapObjects();
                    }
                    if ((BDF.Game_Screen.b_LOCK_GAME == false)) {
                        // Appear returns a negative value when no monster appears. A value of zero
                        // or more is used as an index into exists_monster and marks that monster
                        // as present.
                        int monstar_type = Game_SeaMonster.Appear();
                        if ((0 <= monstar_type)) {
                            BDF.Game_Map.exists_monster[monstar_type] = true;
                        }
                    }
                    if ((BDF.Game_Screen.b_LOCK_GAME == false)) {
                        BDF.Game_System.Game_Radar.update();
                    }
                    if ((BDF.Game_Screen.b_LOCK_GAME == false)) {
                        BDF.Game_System.CrisisFieldCheck();
                    }
                    // VariableCheck runs only when both the game lock and the special lock are
                    // off.
                    if (((BDF.Game_Screen.b_LOCK_GAME == false) 
                                & (BDF.Game_Screen.b_LOCK_SPECIAL == false))) {
                        BDF.Game_System.VariableCheck();
                    }
                    // Sprites and the end-of-game judgement run every processed frame, whatever
                    // the lock flags say.
                    this.Sprite_Battle.update();
                    BDF.Game_System.GameEndjudge();
                    if (BDF.Game_Screen.bScreenShot) BDF.Game_Screen.ScreenShotCount++;
                    // Recentres the window on frames 0, 100, 200 and so on, and framecount is only
                    // incremented after this check. On the restart path framecount was reset to 0,
                    // so frame 0 recentres again.
                    if ((BDF.Game_System.framecount % 100) ==  0) {
                        BDF.Game_Screen.SetWindowCenter();
                    }                  
                    BDF.Game_System.framecount = (BDF.Game_System.framecount + 1);                
                }
                // Runs for skipped and processed frames alike, so the loop keeps to the timer's
                // pace.
                BDF.Game_System.fpsTimer.WaitFrame();
            }
            this.Dispose();
        }
        /// <summary>
        /// On sync frames (framecount a multiple of NETWORK_SYNC_SPEED), stores each connected
        /// user's keys as the previous keys and starts a fresh key array. Users marked
        /// ConnectionOut keep their arrays unchanged.
        /// </summary>
        private void initialize() {
            if (((BDF.Game_System.framecount 
                        % BDF.Game_System.NETWORK_SYNC_SPEED) == 0)) {
                Game_User User;
                foreach (Game_User User_loopVariable in BDF.Game_Users.User) {
                    User = User_loopVariable;
                    if ((User.ConnectionOut == false)) {
                        // Copies PressKey.Length entries, so BeforePressKey must be at least as
                        // long as PressKey.
                        Array.Copy(User.PressKey, User.BeforePressKey, ((int)User.PressKey.Length));
                        // Eleven key slots, all false, until the input updates in Run set them.
                        User.PressKey = new bool[11];
                    }
                }
            }
        }
        /// <summary>
        /// Returns true as soon as any of teams 0 to 2 has its crisis flag set, and false when none
        /// does.
        /// </summary>
        private bool isUseCrisis() {
            int i;
            for (i = 0; (i < 3); i = (i + 1)) {
                if (BDF.Game_System.bCrisisTeam[i]) {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Replaces battlers that have a pending class change with a new battler object in the same
        /// PLAYER_ID slot. It also runs down seed timers for the battlers this pass reaches.
        /// </summary>
        private void ChangeClass() {
            int bx;
            int by;
            Game_Battler Battler;
            foreach (Game_Battler Battler_loopVariable in BDF.Game_Battlers.Battler) {
                Battler = Battler_loopVariable;
                if ((Battler != null)) {
                    // Only four class names are handled here. A battler with bChangeClass set and
                    // any other name is left as it is in this pass.
                    if (Battler.bChangeClass) {
                        if ((Battler.class_name == "メカナポレオン")) {
                            bx = Battler.bChangeClassX;
                            by = Battler.bChangeClassY;
                            // The new battler comes from GetBattler with the given number and the
                            // same player ID, and takes over the saved change position. The first
                            // two branches also carry over the balloon count, crisis flag, gauge
                            // limit and special flag.
                            BDF.Game_Battlers.Battler[Battler.PLAYER_ID] = BDF.Game_Battlers.GetBattler(16, Battler.PLAYER_ID);
                            BDF.Game_Battlers.Battler[Battler.PLAYER_ID].X = bx;
                            BDF.Game_Battlers.Battler[Battler.PLAYER_ID].Y = by;
                            // Twist2 チェンジナポがクラスチェンジした時に、風船カウントを引き継がせる
                            BDF.Game_Battlers.Battler[Battler.PLAYER_ID].GBalloon.BalloonCount = Battler.ChangeClassBalloonCount;
                            // キャラクラスチェンジ後も、チから復活フラグを引き継がせる
                            BDF.Game_Battlers.Battler[Battler.PLAYER_ID].CrisisFieldUsed = Battler.bChangeClassCrisis;
                            // キャラクラスチェンジ後もモンゼツゲージの上限を引き継がせる
                            BDF.Game_Battlers.Battler[Battler.PLAYER_ID].MonzetuLimitGage = Battler.ChangeClassMonzetuLimit;
                            // Twist1 キャラクラスチェンジ後もスペシャルボンバーフラグを引き継がせる
                            BDF.Game_Battlers.Battler[Battler.PLAYER_ID].SPECIAL_CRASH_BALLOON = Battler.bChangeClassSpecialCrash;
                            BDF.Game_Sound.PlaySE(Game_Sound.SE.DARKNESS);
                            // After a replacement, the scan restarts from the first slot through a
                            // recursive call, and break stops the current pass. Each change is
                            // handled in one fresh pass, and seed timers are only counted in the
                            // pass that finishes without a replacement.
                            this.ChangeClass();
                            break;
                        }
                        // Shadow status is cleared on the outgoing battler before it is replaced.
                        // Otherwise this branch carries over the same values as the one above.
                        if ((Battler.class_name == "ナポレオン")) {
                            Battler.Status_Shadow = false;
                            bx = Battler.bChangeClassX;
                            by = Battler.bChangeClassY;
                            BDF.Game_Battlers.Battler[Battler.PLAYER_ID] = BDF.Game_Battlers.GetBattler(98, Battler.PLAYER_ID);
                            BDF.Game_Battlers.Battler[Battler.PLAYER_ID].X = bx;
                            BDF.Game_Battlers.Battler[Battler.PLAYER_ID].Y = by;
                            // Twist2 ナポレオンがクラスチェンジした時に、風船カウントを引き継がせる
                            BDF.Game_Battlers.Battler[Battler.PLAYER_ID].GBalloon.BalloonCount = Battler.ChangeClassBalloonCount;
                            // キャラクラスチェンジ後も、チから復活フラグを引き継がせる
                            BDF.Game_Battlers.Battler[Battler.PLAYER_ID].CrisisFieldUsed = Battler.bChangeClassCrisis;
                            // キャラクラスチェンジ後も、モンゼツゲージの上限を引き継がせる
                            BDF.Game_Battlers.Battler[Battler.PLAYER_ID].MonzetuLimitGage = Battler.ChangeClassMonzetuLimit;
                            // Twist1 キャラクラスチェンジ後もスペシャルボンバーフラグを引き継がせる
                            BDF.Game_Battlers.Battler[Battler.PLAYER_ID].SPECIAL_CRASH_BALLOON = Battler.bChangeClassSpecialCrash;
                            BDF.Game_Sound.PlaySE(Game_Sound.SE.DARKNESS);
                            this.ChangeClass();
                            break;
                        }
                        // This branch carries no balloon count and plays no sound. It keeps the
                        // crisis flag, the gauge limit and the special flag.
                        if ((Battler.class_name == "大森喜一")) {
                            bx = Battler.bChangeClassX;
                            by = Battler.bChangeClassY;
                            BDF.Game_Battlers.Battler[Battler.PLAYER_ID] = BDF.Game_Battlers.GetBattler(95, Battler.PLAYER_ID);
                            BDF.Game_Battlers.Battler[Battler.PLAYER_ID].X = bx;
                            BDF.Game_Battlers.Battler[Battler.PLAYER_ID].Y = by;
                            // キャラクラスチェンジ後もチから復活フラグを引き継がせる
                            BDF.Game_Battlers.Battler[Battler.PLAYER_ID].CrisisFieldUsed = Battler.bChangeClassCrisis;
                            // キャラクラスチェンジ後もモンゼツゲージの上限を引き継がせる
                            BDF.Game_Battlers.Battler[Battler.PLAYER_ID].MonzetuLimitGage = Battler.ChangeClassMonzetuLimit;
                            // Twist1 キャラクラスチェンジ後もスペシャルボンバーフラグを引き継がせる
                            BDF.Game_Battlers.Battler[Battler.PLAYER_ID].SPECIAL_CRASH_BALLOON = Battler.bChangeClassSpecialCrash;
                            this.ChangeClass();
                            break;
                        }
                        // Twist4 ミッシェルの最終形態
                        if ((Battler.class_name == "ミッシェル")) {
                            // Only the gauge limit and the special flag carry over. The crisis
                            // flag and balloon count come from the new battler as GetBattler set
                            // them.
                            bx = Battler.bChangeClassX;
                            by = Battler.bChangeClassY;
                            BDF.Game_Battlers.Battler[Battler.PLAYER_ID] = BDF.Game_Battlers.GetBattler(94, Battler.PLAYER_ID);
                            BDF.Game_Battlers.Battler[Battler.PLAYER_ID].X = bx;
                            BDF.Game_Battlers.Battler[Battler.PLAYER_ID].Y = by;
                            // キャラクラスチェンジ後もモンゼツゲージの上限を引き継がせる
                            BDF.Game_Battlers.Battler[Battler.PLAYER_ID].MonzetuLimitGage = Battler.ChangeClassMonzetuLimit;
                            // Twist1 キャラクラスチェンジ後もスペシャルボンバーフラグを引き継がせる
                            BDF.Game_Battlers.Battler[Battler.PLAYER_ID].SPECIAL_CRASH_BALLOON = Battler.bChangeClassSpecialCrash;
                            this.ChangeClass();
                            break;
                        }
                    }
                    // Twist3 シードのクラスはクラスチェンジ処理が無いので、ここで処理する
                    if ((Battler.Status_SEED 
                                & ((Battler.class_name == "スカイ") 
                                || (Battler.class_name == "サイレーン")))) 
                                {
                        // The zero check comes before the countdown. Starting from SeedTimer 1,
                        // this pass lowers it to 0, and the next pass plays the sound and clears
                        // the seed. Seeded battlers with other class names count down to 0 and
                        // stay seeded here.
                        if ((Battler.SeedTimer == 0)) {
                            BDF.Game_Sound.PlaySE(Game_Sound.SE.DARKNESS);
                            Battler.Status_SEED = false;
                        }
                    }
                    // The timer stops at 0 and never goes negative.
                    if (Battler.Status_SEED) {
                        if ((0 < Battler.SeedTimer)) 
                                    Battler.SeedTimer = (Battler.SeedTimer - 1);
                    }
                }
            }
        }
        /// <summary>
        /// Runs the per-frame battle logic after the frame-5 warm-up. Class changes are applied
        /// before any battler updates, so a replacement battler gets its first update in the same
        /// frame.
        /// </summary>
        private void update() {
            // Screenshot counting is switched on again at frame 500.
            if ((BDF.Game_System.framecount == 500)) {
                BDF.Game_Screen.bScreenShot = true;
            }
            BDF.Game_System.MasterVolumeUpdate();
            this.ChangeClass();
            BDF.Game_System.UpdateClockUp();
            if (((BDF.Game_System.bBattleOver == false) 
                        & (BDF.Game_System.bGameOver == false))) {
                // While the battle and game are still running and the crisis check holds, the
                // crisis BGM is restarted with looping if it is not currently playing.
                if (BDF.Game_System.isCririsFieldCheck()) {
                    if ((BDF.Game_Sound.BGML.GetSound(
                                BDF.Game_System.CrisisLastBGMNo).IsPlaying() == false)) {
                        BDF.Game_Sound.PlayBGM(
                                    BDF.Game_System.CrisisLastBGMNo,
                                    true);
                        Console.Write("BGM停止バグにつき再生\n");
                    }
                }
            }
            Game_Battler Battler;
            foreach (Game_Battler Battler_loopVariable in BDF.Game_Battlers.Battler) {
                Battler = Battler_loopVariable;
                if ((Battler != null)) {
                    // A battler update can clear the scene object. The method then returns without
                    // updating the remaining battlers or checking collisions.
                    Battler.update();
                    if ((BDF.Scene_Battle_Object == null)) 
                                return;
                }
            }
            // Object-to-object collisions are checked after every battler has moved in this frame.
            this.touch_ObjectToObject();
            // The HERE_COMES cut-in appears only on frame 1000, only if the battle is not over,
            // and only once. All three challenger flags are cleared together, even when only one
            // of them was set.
            if (((((BDF.Game_Stage.MiddleBoss_HereComesNewChallenger 
                        || BDF.Game_Stage.MayaBoss_HereComesNewChallenger) 
                        || BDF.Game_Stage.AojiruBoss_HereComesNewChallenger)) 
                        && ((BDF.Game_System.framecount == 1000) 
                        && (BDF.Game_System.bBattleOver == false)))) {
                BDF.Game_Screen.CutinStart(
                            Game_Screen.CUTIN_TYPE.HERE_COMES,
                            -1);
                BDF.Game_Stage.MiddleBoss_HereComesNewChallenger = false;
                BDF.Game_Stage.MayaBoss_HereComesNewChallenger = false;
                BDF.Game_Stage.AojiruBoss_HereComesNewChallenger = false;
            }
        }
        /// <summary>
        /// Compares each pair of live, or laser-attacking, map objects from different owners, and
        /// calls TouchObjectToObjectExec on touch or laser overlap. Each object's touch rectangle
        /// is stretched by its velocity, so it covers this frame's movement.
        /// </summary>
        private void touch_ObjectToObject() {
            Rect target;
            Rect attackObjRect;
            Rect touchObjectRect;
            Rect touchAttackObjRect;
            Hashtable ht = new Hashtable();
            foreach (Game_Object _Object in BDF.Game_Map.map_objcts) {
                if (((!_Object.bThrough && !_Object.bDead) || _Object.bLaserAttack)) {
                    target = _Object.GetTouchObjectRect();
                    attackObjRect = _Object.GetAttackObjectRect();
                    // rev.165
                    if ((0 < _Object.VectorX)) {
                        target.Right = (target.Right + ((int)(_Object.VectorX)));
                    }
                    if ((_Object.VectorX < 0)) {
                        target.Left = (target.Left + ((int)(_Object.VectorX)));
                    }
                    if ((0 < _Object.VectorY)) {
                        target.Bottom = (target.Bottom + ((int)(_Object.VectorY)));
                    }
                    if ((_Object.VectorY < 0)) {
                        target.Top = (target.Top + ((int)(_Object.VectorY)));
                    }
                    foreach (Game_Object obj in BDF.Game_Map.map_objcts) {
                        // Objects that pass through or are dead are skipped unless they are laser
                        // attacking. An object is never paired with itself or with objects that
                        // share its owner.
                        if ((((!obj.bThrough && !obj.bDead) || obj.bLaserAttack) 
                                    && !object.ReferenceEquals(_Object, obj) 
                                    && !object.ReferenceEquals(_Object.OwnerBattler, obj.OwnerBattler))) {
                            // The key is the sum of both hash codes, so (a, b) and (b, a) give the
                            // same key. Each pair is therefore handled once per call, from
                            // whichever object comes first in the outer loop.
                            if (ht.ContainsKey(_Object.GetHashCode() + obj.GetHashCode())) {
                                continue;
                            }
                            else {
                                ht.Add(_Object.GetHashCode() + obj.GetHashCode(), true);
                            }
                            // The pair is already recorded before these skips, so a skipped pair
                            // is not looked at again in this call. Pairs where both powers are -1
                            // are skipped, and so are the 0/98 type combination and pairs where
                            // both powers are 99.
                            if (((_Object.objectPower == -1) 
                                        && (obj.objectPower == -1))) {
                                continue;
                            }
                            if (((((_Object.objectType == 0) 
                                        && (obj.objectType == 98)) 
                                        || ((obj.objectType == 0) 
                                        && (_Object.objectType == 98))) 
                                        || ((_Object.objectPower == 99) 
                                        && (obj.objectPower == 99)))) {
                                continue;
                            }
                            touchObjectRect = obj.GetTouchObjectRect();
                            touchAttackObjRect = obj.GetAttackObjectRect();
                            if ((0 < obj.VectorX)) {
                                touchObjectRect.Right = (touchObjectRect.Right + ((int)(obj.VectorX)));
                            }
                            if ((obj.VectorX < 0)) {
                                touchObjectRect.Left = (touchObjectRect.Left + ((int)(obj.VectorX)));
                            }
                            if ((0 < obj.VectorY)) {
                                touchObjectRect.Bottom = (touchObjectRect.Bottom + ((int)(obj.VectorY)));
                            }
                            if ((obj.VectorY < 0)) {
                                touchObjectRect.Top = (touchObjectRect.Top + ((int)(obj.VectorY)));
                            }
                            // A rectangle with zero width or height never counts as touching. A
                            // nonzero result from isTouchObject counts as a touch.
                            if (((((touchObjectRect.Width != 0) 
                                        && (touchObjectRect.Height != 0)) 
                                        && (target.Height != 0)) 
                                        && (target.Width != 0))) {
                                switch (Game_Object.isTouchObject(target, touchObjectRect)) {
                                    case 0:
                                        break;
                                    default:
                                        _Object.TouchObjectToObjectExec(_Object, obj);
                                        break;
                                }
                            }
                            // Laser checks are made in both directions. The first object's attack
                            // rectangle is tested against the other's touch rectangle, and then
                            // the reverse. The handler always receives the outer object first, so
                            // one pair can fire the handler up to three times in a frame.
                            if (((!_Object.bDead 
                                        && !obj.bDead) 
                                        && (_Object.bLaserAttack 
                                        || obj.bLaserAttack))) {
                                if (((_Object.objectPower != -1) 
                                            && (obj.objectPower != -1))) {
                                    if (((!(attackObjRect.Width == 0) 
                                                && !(attackObjRect.Height == 0)) 
                                                && !(touchObjectRect.Width == 0) 
                                                && !(touchObjectRect.Height == 0))) {
                                        if (BDF.Game_Player.isAttackLaserObject(touchObjectRect, attackObjRect, _Object)) {
                                            _Object.TouchObjectToObjectExec(_Object, obj);
                                        }
                                    }
                                    if (((!(touchAttackObjRect.Width == 0) 
                                                && !(touchAttackObjRect.Height == 0)) 
                                                && !(target.Width == 0) 
                                                && !(target.Height == 0))) {
                                        if (BDF.Game_Player.isAttackLaserObject(target, touchAttackObjRect, obj)) {
                                            _Object.TouchObjectToObjectExec(_Object, obj);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}

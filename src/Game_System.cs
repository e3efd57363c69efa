/*
 * Holds the battle's shared rules and state. GameEndjudge, called once a frame, lets JudgeEnd
 * decide the end from who is still alive, then waits for the end cut-in before it picks the next
 * stage or a result screen. Team costs pay for RecoveryPlayer's revivals. When a team's cost can
 * no longer pay, VariableCheck arms one variable special, which VariableOpen spends. The crisis
 * field and clock-up are counted down by their check methods, and cut-ins or music start only on
 * the frame they switch. Chance comes from one seeded sequence that host and clients restart
 * together, and boss wins and unlocks are kept as small text files in the working folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Yanesdk.Draw;
using Yanesdk.Input;
using Yanesdk.Timer;

namespace BDF2007
{
    /// <summary>
    /// The game's rules and state: timing and chance, the end of a battle, team costs, the crisis
    /// field, clock-up, the variable special, team messages, settings, and the records kept in
    /// the working folder.
    /// </summary>
    class Game_System : IDisposable
    {
        /// <summary>Milliseconds since the game started; drives the animations.</summary>
        public class Timer
        {
            /// <summary>
            /// StartNew begins timing when the Game_System is built, so Time counts from then, not
            /// from a battle's start.
            /// </summary>
            private readonly System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
            /// <summary>
            /// The cast to int wraps after int.MaxValue milliseconds, about 24.8 days of running,
            /// and the value then turns negative.
            /// </summary>
            public int Time { get { return (int)watch.ElapsedMilliseconds; } }
        }

        /// <summary>
        /// The values double as row numbers of the count picture in CountWrite: RED is row 0 at y
        /// 0, and RESULT is row 6 at y 144.
        /// </summary>
        public enum COUNT_TYPE { RED, GREEN, BLUE, BLACK, WHITE, MONZETU, RESULT }

        /// <summary>
        /// Counts frames. SavePacket starts each logged line with it, and initialize sets it back
        /// to 0 for each battle.
        /// </summary>
        public int framecount = 0;
        public Timer GameTimer = new Timer();
        public FpsTimer fpsTimer = new FpsTimer();
        public Game_Radar Game_Radar = new Game_Radar();
        public int ShakeX = 0;
        public int MAX_ShadowWaitCount = 3;

        #region 設定（ロビーが設定し、サーバが送る）
        public bool bFullScreenMode = false;
        public bool BDFWindowTopMost = false;
        /// <summary>
        /// Taken from the lobby's start-stage field, which allows 1 to 21.
        /// </summary>
        public int GameStageInitialCount = 1;
        public int BASE_COST = 1000;
        public int MULTI_BASE_COST = 1000;
        public bool bSysMisoTukkomi = false;
        public bool bSysEasyMode = false;
        public bool bSysChaosMode = false;
        public bool bSysExtreme = false;
        /// <summary>
        /// The lobby allows 1 to 10, and bSyncSpeedUp is true for any value above 1.
        /// </summary>
        public int NETWORK_SYNC_SPEED = 1;
        public decimal ServerDamageBase = 1;
        public bool bInitializeUserStatus = false;
        public bool SyncOutReStartGame = false;

        // Gameplay reads the settings the lobby made or the host sent.
        public bool bEasyMode { get { return bSysEasyMode; } }
        public bool bChaosMode { get { return bSysChaosMode; } }
        public bool bMisoTukkomi { get { return bSysMisoTukkomi; } }
        public bool bExtreme { get { return bSysExtreme; } }
        public bool bSyncSpeedUp { get { return NETWORK_SYNC_SPEED > 1; } }

        /// <summary>Each team's cost at the start: the cap that kills can raise it to.</summary>
        public int TOTAL_COST { get { return BDF.BDFPacket.Game_Style == 2 ? BASE_COST : MULTI_BASE_COST; } }
        #endregion

        #region 乱数（ホストとクライアントで同じ列）
        /// <summary>
        /// Seeded with 0 until ServerRandomSeed is set, so the draws already match on every machine
        /// before the host's seed arrives.
        /// </summary>
        private Random random = new Random(0);
        private int _ServerRandomSeed = 0;
        /// <summary>The host sends it with the map; setting it starts the shared sequence again.</summary>
        public int ServerRandomSeed
        {
            get { return _ServerRandomSeed; }
            // Replacing the generator restarts the sequence. Host and clients stay in step only
            // while they set the same seed and then make the same draws in the same order.
            set { _ServerRandomSeed = value; random = new Random(value); }
        }
        /// <summary>
        /// Next(n) returns 0 to n-1, so these three give 0..159, 0..599 and 0..5999, and each one
        /// advances the shared sequence.
        /// </summary>
        public int GetRandomize160() { return random.Next(160); }
        /// <summary>
        /// Builds a fresh generator from seed plus the shared seed and draws once, which leaves the
        /// shared sequence untouched. With seed 5 and ServerRandomSeed 100 it returns the first
        /// draw of Random(105), the same value on each call.
        /// </summary>
        public int GetRandomize160(int seed) { return new Random(seed + _ServerRandomSeed).Next(160); }
        public int GetRandomize600() { return random.Next(600); }
        public int GetRandomize6000() { return random.Next(6000); }
        #endregion

        #region バトルの状態
        /// <summary>
        /// bBattleOver marks a won or decided battle and bGameOver a lost one. JudgeEnd sets at
        /// most one of them in a frame, and initialize clears both.
        /// </summary>
        public bool bBattleOver = false;
        public bool bGameOver = false;
        public int GameScore = 0;
        public int GameBonusScore = 0;
        /// <summary>
        /// Indexed by team ID 0 to 3. RecoveryPlayer spends it, and VariableCheck compares it with
        /// a battler's cost.
        /// </summary>
        public int[] TeamCostValue = new int[4];

        /// <summary>
        /// Per team: whether its crisis field is on, and how many CrisisFieldCheck calls it has
        /// left.
        /// </summary>
        public bool[] bCrisisTeam = new bool[4];
        public int[] CrisisFieldCount = new int[4];
        /// <summary>
        /// The team and battler that opened a field most recently; a later field from any team
        /// overwrites both.
        /// </summary>
        public int CrisisFieldUseTeam = 0;
        public Game_Battler CrisisFiledUseBattler;
        public int CrisisLastBGMNo = (int)Game_Sound.BGM.BGM_CRISIS;
        /// <summary>
        /// How long a field lasts, counted down by one on each CrisisFieldCheck call.
        /// </summary>
        public const int CRISIS_FIELD_TIME = 2000;

        public bool bClockUpField = false;
        /// <summary>
        /// UpdateClockUp ends a battler's clock-up once its ClockupValue passes this; counting from
        /// 0, that happens on the 601st call.
        /// </summary>
        public const int CLOCK_UP_TIME = 600;

        /// <summary>
        /// Set by VariableCheck; cleared by VariableOpen or initialize.
        /// </summary>
        public bool[] bVariableReadyTeam = new bool[4];

        /// <summary>
        /// One list of rendered message textures per team. SetTeamMessage appends to it and
        /// initialize empties it.
        /// </summary>
        public LinkedList<GlTexture>[] TEAM_MESSAGE = {
            new LinkedList<GlTexture>(), new LinkedList<GlTexture>(), new LinkedList<GlTexture>(), new LinkedList<GlTexture>() };
        public int[] TEAM_MESSAGE_ViewCount = new int[4];
        #endregion

        #region 画像
        public string SystemMsgPictuer = "./dat/system/systemmsg.png";
        public string black_pictuer_name = "./dat/system/black.png";
        public string blue_pictuer_name = "./dat/system/blue.png";
        public string red_pictuer_name = "./dat/system/red.png";
        public string yellow_pictuer_name = "./dat/system/yellow.png";
        public string white_pictuer_name = "./dat/system/white.png";
        public string WindowBase_pictuerName = "./dat/system/windowbase.png";
        public string HereComes_pictuerName = "./dat/system/herecomes.png";
        public string CrisisMsg_pictuerName = "./dat/system/crisismsg.png";
        public string CrisisFieldGage_pictuerName = "./dat/system/crisisgage.png";
        public string[] CrisisField_pictuerName = {
            "./dat/system/crisisfield0.png", "./dat/system/crisisfield1.png",
            "./dat/system/crisisfield2.png", "./dat/system/crisisfield3.png" };
        public string Variable_OK_pictuerName = "./dat/system/variable_ok.png";
        public string LuciferAppear_pictuerName = "./dat/system/lucifer_appear.png";
        public string Lucifer1Message_pictuerName = "./dat/system/lucifer1.png";
        public string Lucifer2Message_pictuerName = "./dat/system/lucifer2.png";
        public string Lucifer3Message_pictuerName = "./dat/system/lucifer3.png";
        public string Lucifer4Message_pictuerName = "./dat/system/lucifer4.png";
        public string Lucifer5Message_pictuerName = "./dat/system/lucifer5.png";
        public string BerunaruMessage1_pictuerName = "./dat/system/berunaru1.png";
        public string BerunaruMessage2_pictuerName = "./dat/system/berunaru2.png";
        public string BerunaruMessage3_pictuerName = "./dat/system/berunaru3.png";
        public string MayaMessage_pictuerName = "./dat/system/maya.png";
        public string SOmoriMessage_pictuerName = "./dat/system/somori.png";
        public string AojiruMessage_pictuerName = "./dat/system/aojiru.png";
        public string[] SEED_B_pictuer = {
            "./dat/system/seed_b00.png", "./dat/system/seed_b01.png", "./dat/system/seed_b02.png", "./dat/system/seed_b03.png",
            "./dat/system/seed_b04.png", "./dat/system/seed_b05.png", "./dat/system/seed_b06.png", "./dat/system/seed_b07.png",
            "./dat/system/seed_b08.png", "./dat/system/seed_b09.png", "./dat/system/seed_b10.png", "./dat/system/seed_b11.png",
            "./dat/system/seed_b12.png", "./dat/system/seed_b13.png", "./dat/system/seed_b14.png", "./dat/system/seed_b15.png" };
        public string CostGagePictuer = "./dat/system/costgage.png";
        public string LifeGage = "./dat/system/lifegage.png";
        public string MonzetuGage = "./dat/system/monzetugage.png";
        public string MonzetuLimitCursor_pictuerName = "./dat/system/monzetucursor.png";
        public string flightGagePictuer1 = "./dat/system/flightgage1.png";
        public string flightGagePictuer2 = "./dat/system/flightgage2.png";
        public string[] iflightCPictuer = {
            "./dat/system/flight0.png", "./dat/system/flight1.png", "./dat/system/flight2.png", "./dat/system/flight3.png",
            "./dat/system/flight4.png", "./dat/system/flight5.png", "./dat/system/flight6.png", "./dat/system/flight7.png" };
        public string DeadMsgPictuer = "./dat/system/deadmsg.png";
        public string Recording_pictuerName = "./dat/system/recording.png";
        public string PlayBack_pictuerName = "./dat/system/playback.png";
        /// <summary>Index 0 is no rating; see SetRating.</summary>
        public string[] RatingMsg = { "", "./dat/system/rating1.png", "./dat/system/rating2.png", "./dat/system/rating3.png" };
        /// <summary>
        /// The digit sheet CountWrite reads: digits run across in COUNT_WIDTH steps, and COUNT_TYPE
        /// rows run down in COUNT_HEIGHT steps.
        /// </summary>
        public string CountPictuer = "./dat/system/count.png";

        // Places of the pictures in SystemMsgPictuer and the gauges.
        public Rect rc_AceMsg = new Rect(0, 0, 128, 32);
        /// <summary>
        /// Each Rect gives left, top, right and bottom, the way CountWrite builds its digit cells,
        /// so rc_Anchor covers a 32 by 32 square starting at y 32.
        /// </summary>
        public Rect rc_Anchor = new Rect(0, 32, 32, 64);
        public Rect rc_BDFSOLDIER = new Rect(0, 64, 160, 96);
        public Rect rc_BDFMASTER = new Rect(160, 64, 320, 96);
        public Rect rc_EasyMode = new Rect(0, 96, 160, 128);
        public Rect rc_ChaosMode = new Rect(160, 96, 320, 128);
        public Rect rc_MisoTukkomi = new Rect(0, 128, 160, 160);
        public Rect rc_Extream = new Rect(160, 128, 320, 160);
        public Rect rc_SokudoYusen = new Rect(0, 160, 160, 192);
        public Rect rc_CostString = new Rect(160, 160, 224, 192);
        public Rect rc_CostStringRed = new Rect(0, 192, 48, 208);
        public Rect rc_CostStringGreen = new Rect(48, 192, 96, 208);
        public Rect rc_CostStringBlue = new Rect(96, 192, 144, 208);
        public Rect rc_CostStringBlack = new Rect(144, 192, 192, 208);
        /// <summary>
        /// These five start again at y 0, on a gauge sheet: a 100 by 12 base strip, then one
        /// 12-high strip per team colour below it.
        /// </summary>
        public Rect rc_CostGageBase = new Rect(0, 0, 100, 12);
        public Rect rc_CostGageRed = new Rect(0, 12, 100, 24);
        public Rect rc_CostGageGreen = new Rect(0, 24, 100, 36);
        public Rect rc_CostGageBlue = new Rect(0, 36, 100, 48);
        public Rect rc_CostGageBlack = new Rect(0, 48, 100, 60);
        public Rect rc_GameOverMsg = new Rect(0, 208, 256, 240);
        public Rect rc_StageMsg = new Rect(256, 208, 384, 240);
        public Rect rc_VariableString = new Rect(0, 240, 256, 272);
        /// <summary>
        /// The special gauge's back and front strips, 200 by 16 each.
        /// </summary>
        public Rect rc_MonzetuGageB = new Rect(0, 0, 200, 16);
        public Rect rc_MonzetuGageF = new Rect(0, 16, 200, 32);
        public Rect rc_MonzetuLimitCursor = new Rect(0, 0, 16, 16);
        /// <summary>
        /// Six 256 by 32 messages, stacked down from y 272.
        /// </summary>
        public Rect[] rc_KillPlayerMsg = {
            new Rect(0, 272, 256, 304), new Rect(0, 304, 256, 336), new Rect(0, 336, 256, 368),
            new Rect(0, 368, 256, 400), new Rect(0, 400, 256, 432), new Rect(0, 432, 256, 464) };
        /// <summary>
        /// Eleven combo-count pictures in two 64-wide columns; the last one spans 192 by 64.
        /// </summary>
        public Rect[] rc_MonzetuComboCount = {
            new Rect(256, 272, 320, 304), new Rect(256, 304, 320, 336), new Rect(256, 336, 320, 368),
            new Rect(256, 368, 320, 400), new Rect(256, 400, 320, 432), new Rect(256, 432, 320, 464),
            new Rect(320, 272, 384, 304), new Rect(320, 304, 384, 336), new Rect(320, 336, 384, 368),
            new Rect(320, 368, 384, 400), new Rect(320, 400, 512, 464) };
        /// <summary>
        /// The size of one source cell in the count picture; CountWrite scales it by rate when
        /// drawing.
        /// </summary>
        public const int COUNT_WIDTH = 16;
        public const int COUNT_HEIGHT = 24;
        #endregion

        /// <summary>Esc and R, the volume keys (PageUp, PageDown): SDL key codes.</summary>
        private readonly KeyBoardInput keyBoard = new KeyBoardInput();
        public const int KEY_ESC = 27, KEY_R = 114, KEY_VOLUME_UP = 280, KEY_VOLUME_DOWN = 281;

        /// <summary>バトル開始時の初期化</summary>
        public void initialize()
        {
            // Resets the per-battle state for all four team slots. The settings, TeamCostValue and
            // the random generator keep their values.
            framecount = 0;
            GameScore = 0;
            GameBonusScore = 0;
            bBattleOver = false;
            bGameOver = false;
            bClockUpField = false;
            for (int i = 0; i < 4; i++)
            {
                bCrisisTeam[i] = false;
                CrisisFieldCount[i] = 0;
                bVariableReadyTeam[i] = false;
                TEAM_MESSAGE[i].Clear();
                TEAM_MESSAGE_ViewCount[i] = 0;
            }
            CrisisFiledUseBattler = null;
        }

        /// <summary>
        /// Holds nothing that needs releasing, so the body stays empty.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>The battlers of users who left are dropped, and their keys cleared.</summary>
        public void EraseUserData()
        {
            // Walks the users by index because a user's index is also its battler's slot. Leavers
            // stay in the list, so the other users keep their slots.
            for (int i = 0; i < BDF.Game_Users.User.Count; i++)
            {
                if (!BDF.Game_Users.User[i].ConnectionOut) continue;
                // A fresh array of MAXKEYLIST false entries, so the leaver's last pressed keys
                // stop acting.
                BDF.Game_Users.User[i].PressKey = new bool[Game_Input.MAXKEYLIST];
                // The guard skips users that have no battler slot yet.
                if (i < BDF.Game_Battlers.Battler.Count) BDF.Game_Battlers.Battler[i] = null;
            }
        }

        #region バトル終了判定
        /// <summary>
        /// Called once a frame after drawing. Sets bBattleOver or bGameOver with its cut-in when the
        /// style's end is reached; once that cut-in has run, goes on to the next stage or to the
        /// result screen and clears the battle scene so its loop ends.
        /// </summary>
        public void GameEndjudge()
        {
            // First pass: detect the end and start its cut-in, then return, so the cut-in begins
            // before anything moves on.
            if (!bBattleOver && !bGameOver)
            {
                JudgeEnd();
                if (bBattleOver) BDF.Game_Screen.CutinStart(Game_Screen.CUTIN_TYPE.BATTLE_OVER, -1);
                if (bGameOver) BDF.Game_Screen.CutinStart(Game_Screen.CUTIN_TYPE.GAME_OVER, -1);
                return;
            }
            // Later passes wait here for as long as either end cut-in is running.
            if (BDF.Game_Screen.b_BATTLEOVER_CUTIN || BDF.Game_Screen.b_GAMEOVER_CUTIN) return;

            string resultType = null;
            switch (BDF.BDFPacket.Game_Style)
            {
                case (int)BDFPacket.GameStyle.SingleMode:
                case (int)BDFPacket.GameStyle.MultiMode:
                    if (bGameOver)
                    {
                        // A game over in single or multi: style 0 gets SINGLE, and the other style
                        // gets MULTI_LOSE.
                        resultType = BDF.BDFPacket.Game_Style == 0 ? Scene_Result.scene_type.SINGLE : Scene_Result.scene_type.MULTI_LOSE;
                        break;
                    }
                    // Runs before the stage count moves on, since it compares the stage just
                    // cleared with the boss stages.
                    WriteStageBossResult();
                    // Example: clearing stage 7 when LastBossStageCount is 7 gives
                    // MULTI_WIN_STAFF. Clearing a stage that matches neither boss count leaves
                    // resultType null, and the next battle is stage 8.
                    int cleared = BDF.Game_Stage.GameStageCount;
                    BDF.Game_Stage.GameStageCount++;
                    if (cleared == BDF.Game_Stage.LastBossStageCount) resultType = Scene_Result.scene_type.MULTI_WIN_STAFF;
                    else if (cleared == BDF.Game_Stage.BerunaruBossStageCount) resultType = Scene_Result.scene_type.MULTI_WIN_END;
                    break;
                case (int)BDFPacket.GameStyle.VSMode: resultType = Scene_Result.scene_type.VSMODE; break;
                case (int)BDFPacket.GameStyle.BalloonTrip: resultType = Scene_Result.scene_type.TRIP; break;
                case (int)BDFPacket.GameStyle.Survival: resultType = Scene_Result.scene_type.SURVIVAL; break;
                case (int)BDFPacket.GameStyle.DeathMatch: resultType = Scene_Result.scene_type.DEATHMACH; break;
            }

            // The computer's fighters leave with the battle: the result screen waits for every
            // user left to be ready, and select builds a battler for each.
            BDF.Game_Stage.RemoveAIUser();
            // With no result, the next stage is fought, and each connected user gets a new battler
            // built from the one it chose.
            if (resultType == null)
            {
                // 次のステージへ
                for (int i = 0; i < BDF.Game_Users.User.Count; i++)
                {
                    if (!BDF.Game_Users.User[i].ConnectionOut)
                        BDF.Game_Battlers.Battler[i] = BDF.Game_Battlers.GetBattler(BDF.Game_Users.User[i].ChooseBattlerNumber, i);
                }
                BDF.Scene_Main_Object.GoSceneBattle = true;
            }
            else
            {
                BDF.Scene_Main_Object.GoSeneResultType = resultType;
                BDF.Scene_Main_Object.GoSceneResult = true;
            }
            // Cleared in both branches, after the scene flags for the next step are set.
            BDF.Scene_Battle_Object = null;
        }

        /// <summary>Sets bBattleOver or bGameOver when this frame ends the battle.</summary>
        private void JudgeEnd()
        {
            // Counts living battlers per team and in all; null slots, leavers and the dead are
            // skipped.
            int[] alive = new int[4];
            int aliveBattlers = 0;
            foreach (Game_Battler gb in BDF.Game_Battlers.Battler)
            {
                if (gb == null || gb.USER.ConnectionOut || gb.Status_Dead) continue;
                alive[gb.USER.TeamID]++;
                aliveBattlers++;
            }
            // Teams 0 to 2 count as players, and team 3 is the side that single and multi must
            // wipe out.
            int players = alive[0] + alive[1] + alive[2];
            int aliveTeams = 0;
            for (int i = 0; i < 4; i++) if (alive[i] > 0) aliveTeams++;

            switch (BDF.BDFPacket.Game_Style)
            {
                case (int)BDFPacket.GameStyle.SingleMode:
                case (int)BDFPacket.GameStyle.MultiMode:
                    // Losing every player is tested first, so a frame that also empties team 3
                    // gives a game over.
                    if (players == 0) bGameOver = true;
                    else if (alive[3] == 0) bBattleOver = true;
                    break;
                // Trip and survival end only when every player is gone.
                case (int)BDFPacket.GameStyle.BalloonTrip:
                case (int)BDFPacket.GameStyle.Survival:
                    if (players == 0) bGameOver = true;
                    break;
                case (int)BDFPacket.GameStyle.VSMode:
                    // aliveTeams includes team 3. With one team or none left, the battle is over,
                    // which covers the last two teams dying together.
                    if (aliveTeams <= 1) bBattleOver = true;
                    break;
                case (int)BDFPacket.GameStyle.DeathMatch:
                    // Free for all: one battler or none left, whatever their teams.
                    if (aliveBattlers <= 1) bBattleOver = true;
                    break;
            }
        }

        /// <summary>A boss stage cleared is recorded, so its unlock holds in the next run.</summary>
        private void WriteStageBossResult()
        {
            // GameStageCount still holds the cleared stage here. Each boss stage matched appends a
            // win line, which BossBeaten finds later.
            if (BDF.Game_Stage.GameStageCount == BDF.Game_Stage.MiddleBossAppear_StageCount) WriteBossBattleResult("大森喜一", true);
            if (BDF.Game_Stage.GameStageCount == BDF.Game_Stage.MayaBossAppear_StageCount) WriteBossBattleResult("マヤ", true);
            if (BDF.Game_Stage.GameStageCount == BDF.Game_Stage.BerunaruBossStageCount) WriteBossBattleResult("ベルナール", true);
        }
        #endregion

        #region コスト
        /// <summary>
        /// A dead battler comes back if its team's cost still pays for it: the cost is taken, and
        /// it returns at the top of the map with full balloons and a while of invincibility.
        /// </summary>
        public bool RecoveryPlayer(Game_Battler gb)
        {
            // Example: team cost 1000, battler cost 300: the battler revives, the team keeps 700
            // and the user's LostCostCount grows by 300. With 200 left it returns false and the
            // battler stays dead.
            int team = gb.USER.TeamID;
            if (gb.USER.ConnectionOut || TeamCostValue[team] < gb.BATTLER_COST) return false;
            TeamCostValue[team] -= gb.BATTLER_COST;
            gb.USER.LostCostCount += gb.BATTLER_COST;
            gb.Status_Dead = false;
            gb.Status_DeadFlight = false;
            gb.VectorX = gb.VectorY = gb.VectorForceX = gb.VectorForceY = 0;
            // Spawn x runs from 32 to Width-33, e.g. 32 to 607 on a 640-wide map, up to maps 6064
            // wide. Math.Max keeps the modulus at least 1, so a map 64 wide or less spawns at x
            // 32. The draw comes from the shared sequence, so it matches across machines only if
            // each makes the same calls in the same order.
            gb.X = 32 + GetRandomize6000() % Math.Max(1, BDF.Game_Map.Width - 64);
            gb.Y = 32;
            gb.GBalloon.BalloonCount = gb.MAX_BalloonCount;
            gb.InvincibleCount = 200;
            return true;
        }
        #endregion

        #region クライシスフィールド
        /// <summary>The battler's team turns on its field: its specials cost nothing while it lasts.</summary>
        public void CrisisFieldUse(Game_Battler gb)
        {
            int team = gb.USER.TeamID;
            // Opening the field spends the battler's whole special gauge.
            gb.MonzetuGage = 0;
            bCrisisTeam[team] = true;
            // A second use by the same team restarts the count at the full 2000 instead of adding
            // to it.
            CrisisFieldCount[team] = CRISIS_FIELD_TIME;
            CrisisFieldUseTeam = team;
            CrisisFiledUseBattler = gb;
            BDF.Game_Screen.CutinStart(Game_Screen.CUTIN_TYPE.CRISIS, gb.PLAYER_ID);
            // Plays whatever CrisisLastBGMNo holds; it starts as the crisis tune.
            BDF.Game_Sound.PlayBGM(CrisisLastBGMNo, true);
        }

        /// <summary>Counts every field down; when the last one ends the map's music comes back.</summary>
        public void CrisisFieldCheck()
        {
            // Read before counting, so the map music comes back only on the call where the last
            // field closes, not on every call without one.
            bool wasCrisis = isCririsFieldCheck();
            for (int i = 0; i < 4; i++)
            {
                if (!bCrisisTeam[i]) continue;
                // The count is decremented before the test, so a count of 1 reaches 0 and switches
                // the team off on this call.
                if (--CrisisFieldCount[i] <= 0) bCrisisTeam[i] = false;
            }
            if (wasCrisis && !isCririsFieldCheck()) BDF.Game_Sound.PlayBGM_MAP();
        }

        public bool CrisisTeamUseCheck(Game_Battler gb)
        {
            return bCrisisTeam[gb.USER.TeamID];
        }

        public bool isCririsFieldCheck()
        {
            // True while any of the four teams has a field on.
            for (int i = 0; i < 4; i++) if (bCrisisTeam[i]) return true;
            return false;
        }
        #endregion

        #region クロックアップ
        /// <summary>
        /// The field is on while any battler is clocked up; each clock-up ends after CLOCK_UP_TIME
        /// frames. The start and end of the field show their messages.
        /// </summary>
        public void UpdateClockUp()
        {
            // Counts each clocked-up battler on by one. A battler that passes CLOCK_UP_TIME is
            // reset and not counted, so the field can close on that same call.
            bool any = false;
            foreach (Game_Battler gb in BDF.Game_Battlers.Battler)
            {
                if (gb == null || !gb.Status_Clockup) continue;
                if (++gb.ClockupValue > CLOCK_UP_TIME)
                {
                    gb.Status_Clockup = false;
                    gb.ClockupValue = 0;
                    continue;
                }
                any = true;
            }
            // bClockUpField still holds the last call's state here, so each cut-in starts only on
            // the switch.
            if (any && !bClockUpField)
            {
                BDF.Game_Screen.CutinStart(Game_Screen.CUTIN_TYPE.CLOCK_UP, -1);
            }
            if (!any && bClockUpField)
            {
                BDF.Game_Screen.CutinStart(Game_Screen.CUTIN_TYPE.CLOCK_OVER, -1);
                BDF.Game_Sound.PlaySE(Game_Sound.SE.CLOCK_OVER);
            }
            // Stored after both checks, so the next call can see whether the state changed.
            bClockUpField = any;
        }
        #endregion

        #region ヴァリアブル
        /// <summary>A team whose cost is spent, with a battler still standing, gets one variable special.</summary>
        public void VariableCheck()
        {
            // Skips the computer's fighters, the dead, and battlers that already used their
            // special.
            foreach (Game_Battler gb in BDF.Game_Battlers.Battler)
            {
                if (gb == null || gb.AI.AI_MODE || gb.Status_Dead || gb.bVariableUse) continue;
                // The team is armed once its cost can't pay for this battler's revival, e.g. 200
                // left against a cost of 300. Nothing here disarms it.
                if (TeamCostValue[gb.USER.TeamID] < gb.BATTLER_COST) bVariableReadyTeam[gb.USER.TeamID] = true;
            }
        }

        /// <summary>Key A: a battler of a ready team uses the special (number 99) once.</summary>
        public void VariableOpen(Game_Battler gb)
        {
            int team = gb.USER.TeamID;
            // Needs an armed team, a battler that hasn't used its special yet, and a battler that
            // is free to start a special.
            if (!bVariableReadyTeam[team] || gb.bVariableUse || !gb.isCanSpecial()) return;
            // Disarms the team. The next VariableCheck arms it again if another living team mate
            // hasn't used its own, so each battler gets at most one.
            bVariableReadyTeam[team] = false;
            gb.bVariableUse = true;
            gb.UseSpecailNo = 99;
            gb.Status_UseSpecail = true;
            BDF.Game_Screen.CutinStart(Game_Screen.CUTIN_TYPE.SPECIAL, gb.PLAYER_ID);
        }
        #endregion

        #region メッセージと描画
        /// <summary>A line for the team's message list, drawn with the screen's font.</summary>
        public void SetTeamMessage(int teamId, string message)
        {
            GlTexture tex = new GlTexture();
            // The text is rendered once with font24 and appended, so the newest line is last in
            // the list.
            tex.SetSurface(BDF.Game_Screen.font24.DrawBlendedUnicode(message));
            TEAM_MESSAGE[teamId].AddLast(tex);
        }

        /// <summary>Draws value in digits from the COUNT_TYPE row of the count picture.</summary>
        public void CountWrite(int value, int x, int y, COUNT_TYPE type, float rate)
        {
            // The sign is dropped: -42 draws as 42.
            string digits = Math.Abs(value).ToString();
            // The step between digits, truncated to whole pixels: rate 0.5 gives 8.
            int w = (int)(COUNT_WIDTH * rate);
            GlTexture count = BDF.Game_Cache.ReadCache(CountPictuer, true);
            for (int i = 0; i < digits.Length; i++)
            {
                // Example: 305 at rate 0.5 draws 3, 0 and 5 at x, x+8 and x+16. The 3 is cut from
                // 48 to 64 across; for RESULT, the rows run from 144 to 168.
                int d = digits[i] - '0';
                Rect rc = new Rect(d * COUNT_WIDTH, (int)type * COUNT_HEIGHT, (d + 1) * COUNT_WIDTH, ((int)type + 1) * COUNT_HEIGHT);
                BDF.Game_Screen.Screen.Blt(count, x + i * w, y, rc,
                    new Yanesdk.Draw.Size(COUNT_WIDTH * rate, COUNT_HEIGHT * rate));
            }
        }

        /// <summary>The user's name texture, in color, scaled by rate.</summary>
        public void DrawUserName(Game_Battler gb, int x, int y, float rate, Color4ub color)
        {
            // A user without a name texture gets nothing drawn.
            if (gb.USER.Surface_Name == null) return;
            // The tint applies to this blit only; SetColor(255) afterwards keeps later draws from
            // taking on color.
            BDF.Game_Screen.Screen.SetColor(color.R, color.G, color.B, color.A);
            BDF.Game_Screen.Screen.BltRotate(gb.USER.Surface_Name, x, y, 0, rate, 1);
            BDF.Game_Screen.Screen.SetColor(255);
        }

        /// <summary>
        /// Each user's line on the result screen: 1 the top killer, 2 nobody killed it, 3 it
        /// killed a team mate, 0 none.
        /// </summary>
        public void SetRating()
        {
            // The highest kill count of any user; it stays 0 if nobody killed.
            int best = 0;
            foreach (Game_User gu in BDF.Game_Users.User) best = Math.Max(best, gu.TotalKillPlayerCount);
            foreach (Game_User gu in BDF.Game_Users.User)
            {
                gu.RatingMsgValue = 0;
                // The cases are tested in order, so a top killer who also died or killed a team
                // mate still gets 1, and every user tied at the top gets 1. Example: kills 3, 3
                // and 0 give 1 and 1; the third gets 2, 3 or 0 from its deaths and team kills.
                if (best > 0 && gu.TotalKillPlayerCount == best) gu.RatingMsgValue = 1;
                else if (gu.DeadPlayerCount == 0) gu.RatingMsgValue = 2;
                else if (gu.TotalKillFriendCount > 0) gu.RatingMsgValue = 3;
            }
        }
        #endregion

        #region キー
        public bool GetAsyncKey_ESCState() { return keyBoard.IsPress(KEY_ESC); }
        public bool GetAsyncKey_R() { return keyBoard.IsPress(KEY_R); }

        /// <summary>PageUp and PageDown change the volume, which Game_Sound saves.</summary>
        public void MasterVolumeUpdate()
        {
            // Both keys are tested on each call, so holding both raises the volume and then lowers
            // it.
            if (keyBoard.IsPress(KEY_VOLUME_UP)) BDF.Game_Sound.ChangeUpVolume();
            if (keyBoard.IsPress(KEY_VOLUME_DOWN)) BDF.Game_Sound.ChangeDownVolume();
        }
        #endregion

        #region 記録（作業フォルダのファイル）
        /// <summary>
        /// Each line holds the boss name, True or False as bool prints it, then the time in
        /// sortable form.
        /// </summary>
        public const string BossResultFile = "bossbattle.txt";

        /// <summary>Marks that name was earned: a file "name.txt" in the working folder.</summary>
        public void CreateFile(string name)
        {
            // Overwrites any earlier file of that name; the flags below test only whether such a
            // file exists.
            File.WriteAllText(name + ".txt", DateTime.Now.ToString("s") + "\r\n");
        }

        public void WriteBossBattleResult(string bossName, bool win)
        {
            // Appended in UTF-8, the encoding BossBeaten uses to read the file, so the boss names
            // match when read back.
            File.AppendAllText(BossResultFile, bossName + "," + win + "," + DateTime.Now.ToString("s") + "\r\n", Encoding.UTF8);
        }

        public void BDFSoldier_born()
        {
            // Appends one line per call with the local player's name.
            File.AppendAllText("bdfsoldier.txt", BDF.Game_Users.MyUser.PLAYER_NAME + "," + DateTime.Now.ToString("s") + "\r\n", Encoding.UTF8);
        }

        public void WritePlayInfomation()
        {
            // One line per call: the time, the style, the stage, then name:battler for each user.
            StringBuilder sb = new StringBuilder(DateTime.Now.ToString("s"));
            sb.Append(",style=" + BDF.BDFPacket.Game_Style + ",stage=" + BDF.Game_Stage.GameStageCount);
            foreach (Game_User gu in BDF.Game_Users.User) sb.Append("," + gu.PLAYER_NAME + ":" + gu.ChooseBattlerNumber);
            File.AppendAllText("playinfo.txt", sb + "\r\n", Encoding.UTF8);
        }

        public void ChoseCharacter(int battlerNumber)
        {
            // No encoding is given, so File uses UTF-8; the line holds only the time and a number.
            File.AppendAllText("chosecharacter.txt", DateTime.Now.ToString("s") + "," + battlerNumber + "\r\n");
        }

        public void SavePacket(string text)
        {
            // Each line starts with framecount, which initialize resets at the start of each
            // battle.
            File.AppendAllText("packet.log", framecount + "," + text + "\r\n", Encoding.UTF8);
        }

        private bool BossBeaten(string bossName)
        {
            // No record file means no boss has been beaten.
            if (!File.Exists(BossResultFile)) return false;
            foreach (string line in File.ReadAllLines(BossResultFile, Encoding.UTF8))
                if (line.StartsWith(bossName + "," + true)) return true;
            return false;
        }

        /// <summary>
        /// The lucifer and melvirix flags test only that their files exist, such as the one
        /// CreateFile("lucifer") would make; the other two flags read the boss record.
        /// </summary>
        public bool GetLuciferFlag { get { return File.Exists("lucifer.txt"); } }
        public bool GetBerunaruFlag { get { return BossBeaten("ベルナール"); } }
        public bool GetMelvirixFlag { get { return File.Exists("BDFTrip10000over.txt"); } }
        public bool GetKiichi { get { return BossBeaten("大森喜一"); } }
        #endregion
    }
}

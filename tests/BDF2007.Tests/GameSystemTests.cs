/*
 * Runs Game_System's end-of-battle judgement, recovery, seeded random numbers, unlock records and
 * crisis field through offline games, each built afresh by Game.Offline in a new working folder.
 * Most tests zero one team's cost, mark its fighters dead and call Game.JudgeThroughCutin. That
 * helper runs GameEndjudge, forces the cut-in counter forward and runs GameEndjudge again, so the
 * test can check the outcome and the scene flags it leaves. The unlock tests write their records
 * into the working folder, then build a new Game_System and expect it to see them, as a later
 * start of the game would.
 */
using System.IO;
using System.Reflection;
using Xunit;

namespace BDF2007.Tests
{
    public class GameSystemTests
    {
        [Fact]
        public void ClearedStageGoesOnToTheNextBattle()
        {
            Game.Offline(BDFPacket.GameStyle.SingleMode);
            Game_Battler enemy = Game.AddEnemy();
            // AddEnemy puts the enemy on team 3. With that team's cost at zero, its dead fighter
            // cannot be recovered, so the stage counts as cleared.
            BDF.Game_System.TeamCostValue[3] = 0;
            enemy.Status_Dead = true;

            Game.JudgeThroughCutin();

            Assert.True(BDF.Game_System.bBattleOver);
            Assert.Equal(2, BDF.Game_Stage.GameStageCount);
            Assert.True(BDF.Scene_Main_Object.GoSceneBattle);
            Assert.False(BDF.Scene_Main_Object.GoSceneResult);
            // A decided battle drops its scene object, while BattleGoesOnWhileBothSidesStand
            // checks that an undecided one keeps it.
            Assert.Null(BDF.Scene_Battle_Object);
            Assert.Single(BDF.Game_Battlers.Battler);   // the computer's fighters are gone
        }

        /// <summary>Behind a user who left the game, only the computer's fighters leave with the battle.</summary>
        [Fact]
        public void ClearedStageKeepsThePlayersBehindAUserWhoLeft()
        {
            Game.Offline(BDFPacket.GameStyle.MultiMode);
            foreach (string name in new[] { "Gone", "Guest" })
            {
                int id = BDF.Game_Users.User.Count;
                BDF.Game_Users.User.Add(new Game_User(name, id, false, false, false));
                BDF.Game_Battlers.Battler.Add(BDF.Game_Battlers.GetBattler(0, id));
            }
            // EraseUserData runs after the user is marked as gone. The clear should then keep all
            // three users in order and leave that user's battler slot null instead of moving Guest
            // down into it.
            BDF.Game_Users.User[1].ConnectionOut = true;
            BDF.Game_System.EraseUserData();
            Game.AddEnemy().Status_Dead = true;
            BDF.Game_System.TeamCostValue[3] = 0;

            Game.JudgeThroughCutin();

            Assert.Equal(new[] { "Tester", "Gone", "Guest" }, BDF.Game_Users.User.ConvertAll(u => u.PLAYER_NAME));
            Assert.Null(BDF.Game_Battlers.Battler[1]);
            Assert.Equal("Guest", BDF.Game_Battlers.Battler[2].USER.PLAYER_NAME);
        }

        [Fact]
        public void LastStageClearedGoesToTheStaffRoll()
        {
            Game.Offline(BDFPacket.GameStyle.SingleMode);
            // Starting on the last boss stage sends the clear to the staff roll rather than to a
            // next battle, and the stage count moves on to the Berunaru stage.
            BDF.Game_Stage.GameStageCount = BDF.Game_Stage.LastBossStageCount;
            Game.AddEnemy().Status_Dead = true;
            BDF.Game_System.TeamCostValue[3] = 0;

            Game.JudgeThroughCutin();

            Assert.Equal(Scene_Result.scene_type.MULTI_WIN_STAFF, BDF.Scene_Main_Object.GoSeneResultType);
            Assert.Equal(BDF.Game_Stage.BerunaruBossStageCount, BDF.Game_Stage.GameStageCount);

            // The staff roll, at its frame 7300, writes the records that unlock Lucifer.
            BDF.Scene_Result_Object = new Scene_Result(BDF.Scene_Main_Object.GoSeneResultType);
            // Sprite_Result is a private instance field of Scene_Result, so it is read by
            // reflection. The roll is then set straight to the frame that writes the records.
            Sprite_Result roll = (Sprite_Result)typeof(Scene_Result).GetField("Sprite_Result", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(BDF.Scene_Result_Object);
            roll.EffectCount = 151;
            roll.StaffRollCount = 7300;
            roll.update();
            BDF.Scene_Result_Object = null;

            // The flag is checked on a newly built Game_System, which reads the records written by
            // the roll, as at the next start.
            Assert.True(new Game_System().GetLuciferFlag);
            Assert.Contains("ルシファー,True", File.ReadAllText("bossbattle.txt"));
            Assert.StartsWith("Tester,", File.ReadAllText("bdfsoldier.txt"));
        }

        [Theory]
        [InlineData((int)BDFPacket.GameStyle.SingleMode, Scene_Result.scene_type.SINGLE)]
        [InlineData((int)BDFPacket.GameStyle.MultiMode, Scene_Result.scene_type.MULTI_LOSE)]
        [InlineData((int)BDFPacket.GameStyle.BalloonTrip, Scene_Result.scene_type.TRIP)]
        [InlineData((int)BDFPacket.GameStyle.Survival, Scene_Result.scene_type.SURVIVAL)]
        public void LostGameGoesToItsResult(int style, string resultType)
        {
            Game.Offline((BDFPacket.GameStyle)style);
            Game.AddEnemy();
            // Team 0 is the players' side. With its cost at zero, its dead fighter cannot be
            // recovered, so the game is lost and each style goes to its own result type.
            BDF.Game_System.TeamCostValue[0] = 0;
            BDF.Game_Battlers.Battler[0].Status_Dead = true;

            Game.JudgeThroughCutin();

            Assert.True(BDF.Game_System.bGameOver);
            Assert.True(BDF.Scene_Main_Object.GoSceneResult);
            Assert.Equal(resultType, BDF.Scene_Main_Object.GoSeneResultType);
            Assert.Null(BDF.Scene_Battle_Object);
            Assert.Equal(1, BDF.Game_Users.GetUsersCount());   // the result waits for the players alone
        }

        [Fact]
        public void BattleGoesOnWhileBothSidesStand()
        {
            Game.Offline(BDFPacket.GameStyle.SingleMode);
            Game.AddEnemy();

            // Neither side has a dead fighter, so even with the cut-in counter forced forward both
            // judge runs leave the battle going.
            Game.JudgeThroughCutin();

            Assert.False(BDF.Game_System.bBattleOver || BDF.Game_System.bGameOver);
            Assert.NotNull(BDF.Scene_Battle_Object);
        }

        [Fact]
        public void RecoveryTakesTheBattlersCostUntilTheTeamCannotPay()
        {
            Game.Offline(BDFPacket.GameStyle.SingleMode);
            Game_Battler gb = BDF.Game_Battlers.Battler[0];
            // The first recovery pays BATTLER_COST and leaves 10. The second fails, so the test
            // assumes BATTLER_COST is over 10, and it checks that a refused recovery takes nothing
            // from the team.
            BDF.Game_System.TeamCostValue[0] = gb.BATTLER_COST + 10;
            gb.Status_Dead = true;

            Assert.True(BDF.Game_System.RecoveryPlayer(gb));
            Assert.False(gb.Status_Dead);
            Assert.Equal(10, BDF.Game_System.TeamCostValue[0]);

            gb.Status_Dead = true;
            Assert.False(BDF.Game_System.RecoveryPlayer(gb));
            Assert.True(gb.Status_Dead);
            Assert.Equal(10, BDF.Game_System.TeamCostValue[0]);
        }

        [Fact]
        public void SeededInstancesDrawTheSameSequence()
        {
            // The two instances stand for a host and a client sharing one seed. Drawing in the
            // same order must give equal values at every step, and GetRandomize600 stays within 0
            // to 599.
            Game_System host = new Game_System(), client = new Game_System();
            host.ServerRandomSeed = 1234;
            client.ServerRandomSeed = 1234;
            for (int i = 0; i < 50; i++)
            {
                Assert.Equal(host.GetRandomize160(), client.GetRandomize160());
                Assert.Equal(host.GetRandomize6000(), client.GetRandomize6000());
            }
            Assert.InRange(host.GetRandomize600(), 0, 599);
        }

        /// <summary>A balloon trip scored over 10000, bonus included, is recorded and unlocks the variant at the next start.</summary>
        [Fact]
        public void TripOver10000IsRecordedForTheNextStart()
        {
            Game.Offline(BDFPacket.GameStyle.BalloonTrip);
            // 8500 + 1500 is exactly 10000, which is not over 10000, so nothing is recorded. Then
            // 8501 + 1500 = 10001, which is over, and the variant is unlocked.
            BDF.Game_System.GameScore = 8500;
            BDF.Game_System.GameBonusScore = 1500;
            // Constructing the TRIP result is what writes the record; the object itself is not
            // kept.
            new Scene_Result(Scene_Result.scene_type.TRIP);
            Assert.False(new Game_System().GetMelvirixFlag);

            BDF.Game_System.GameScore = 8501;
            new Scene_Result(Scene_Result.scene_type.TRIP);
            Assert.True(new Game_System().GetMelvirixFlag);
        }

        [Fact]
        public void EarnedUnlocksAreReadBackInTheNextRun()
        {
            // Only the working folder is made, without the game's globals, since each Game_System
            // here is used on its own.
            Game.NewWorkingFolder();
            Game_System run1 = new Game_System();
            Assert.False(run1.GetLuciferFlag || run1.GetKiichi || run1.GetMelvirixFlag || run1.GetBerunaruFlag);

            // The lucifer file and a won boss battle turn on their flags for the next run, while a
            // lost boss battle leaves GetBerunaruFlag off.
            run1.CreateFile("lucifer");
            run1.WriteBossBattleResult("大森喜一", true);
            run1.WriteBossBattleResult("ベルナール", false);

            Game_System run2 = new Game_System();
            Assert.True(run2.GetLuciferFlag);
            Assert.True(run2.GetKiichi);
            Assert.False(run2.GetBerunaruFlag);
        }

        [Fact]
        public void CrisisFieldLastsItsTimeThenEnds()
        {
            Game.Offline(BDFPacket.GameStyle.SingleMode);
            Game_Battler gb = BDF.Game_Battlers.Battler[0];
            BDF.Game_System.CrisisFieldUse(gb);
            Assert.True(BDF.Game_System.CrisisTeamUseCheck(gb));

            // One CrisisFieldCheck stands for one frame. After CRISIS_FIELD_TIME calls, neither
            // the field nor the team's use of it is active any more.
            for (int i = 0; i < Game_System.CRISIS_FIELD_TIME; i++) BDF.Game_System.CrisisFieldCheck();

            Assert.False(BDF.Game_System.isCririsFieldCheck());
            Assert.False(BDF.Game_System.CrisisTeamUseCheck(gb));
        }
    }
}

using Xunit;

namespace BDF2007.Tests
{
    /// <summary>The battle's objects, specials and computer fighters, run through the game's own per-frame calls.</summary>
    public class BattleTests
    {
        /// <summary>An object that expires takes nothing off the life of those before it in the list.</summary>
        [Fact]
        public void ObjectsAgeOnceAFrameWhileAnotherExpires()
        {
            Game.Offline(BDFPacket.GameStyle.SingleMode);
            Game_Battler me = BDF.Game_Battlers.Battler[0];
            Game_Object lasting = new Game_Object(0, 0, 61, me);
            Game_Object spent = new Game_Object(0, 0, 61, me);
            spent.bDead = true;
            BDF.Game_Map.map_objcts.Add(lasting);
            BDF.Game_Map.map_objcts.Add(spent);

            BDF.Game_Map.update();

            Assert.Equal(1, lasting.LifeTimeCount);
            Assert.Equal(new[] { lasting }, BDF.Game_Map.map_objcts);
        }

        /// <summary>A laser drone still has its picture once it has aimed at its target and fired.</summary>
        [Fact]
        public void DroneKeepsItsPictureWhenItFires()
        {
            Game.Offline(BDFPacket.GameStyle.SingleMode);
            Game_Battler target = Game.AddEnemy();
            target.X = 600;
            target.Y = 100;
            Game_Object drone = new Game_Object(0, 0, 21, BDF.Game_Battlers.Battler[0]);

            while (drone.ObjectCount <= 60) drone.ObjectAction();

            Assert.True(drone.objAttackRect.Width > 0);   // the laser is out
            Assert.Equal(32, drone.objBaseRect.Width);
            Assert.Equal(32, drone.objBaseRect.Height);
        }

        /// <summary>Tukkomi's special 4 is refused while its last one runs, and then costs nothing.</summary>
        [Fact]
        public void RefusedSpecialKeepsTheGauge()
        {
            Game.Offline(BDFPacket.GameStyle.SingleMode);
            Game_Battler tukkomi = BDF.Game_Battlers.GetBattler(1, 0);
            BDF.Game_Battlers.Battler[0] = tukkomi;
            tukkomi.MonzetuGage = 200;
            tukkomi.GAnim.Counter[11] = 5;

            Assert.False(tukkomi.canSpecial(4));
            Assert.Equal(200, tukkomi.MonzetuGage);

            tukkomi.GAnim.Counter[11] = 0;
            Assert.True(tukkomi.canSpecial(4));
            Assert.Equal(0, tukkomi.MonzetuGage);
        }

        /// <summary>Kana walking right is hit in the same box as walking left.</summary>
        [Fact]
        public void KanaIsTouchedAlikeWalkingEitherWay()
        {
            Game.Offline(BDFPacket.GameStyle.SingleMode);
            Game_Battler kana = BDF.Game_Battlers.GetBattler(11, 0);
            BDF.Game_Battlers.Battler[0] = kana;
            BDF.Game_Input = new Game_Input();
            kana.StandGroundList.Add(new Game_Object(0, 0, 61, kana));   // she walks on the ground
            float[] heights = new float[2];
            for (int key = 3; key <= 4; key++)   // left, then right
            {
                kana.USER.PressKey = new bool[Game_Input.MAXKEYLIST];
                kana.USER.PressKey[key] = true;
                kana.update();
                heights[key - 3] = kana.chrTouchRect.Bottom - kana.chrTouchRect.Top;
            }

            Assert.Equal(64, heights[0]);
            Assert.Equal(heights[0], heights[1]);
        }

        /// <summary>A computer fighter flying fast above a far target turns to its dive.</summary>
        [Theory]
        [InlineData(1)]    // Tukkomi
        [InlineData(16)]   // Napo
        public void ComputerDivesAtAFarTargetBelow(int fighter)
        {
            Game.Offline(BDFPacket.GameStyle.SingleMode);
            Game_Battler computer = BDF.Game_Battlers.GetBattler(fighter, 0);
            BDF.Game_Battlers.Battler[0] = computer;
            Game_Battler target = Game.AddEnemy();
            computer.X = 100;
            computer.Y = 100;
            computer.VectorX = 2;
            target.X = 800;
            target.Y = 400;
            computer.AI.TargetBattler = target;
            computer.AI.TemplateActionPattern = 2;

            computer.AI.ActionTemplate();

            Assert.Equal(3, computer.AI.TemplateActionPattern);
        }
    }
}

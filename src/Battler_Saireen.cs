/*
 * Defines one playable battler: the constructor sets its stats, sprite sheet and cost table, and
 * GetDamage decides how incoming hits are scored. A hit is scored one way when the battler is the
 * boss and another way in normal play. Specail(number) runs one frame of the active special move
 * per call: it advances a GAnim.Counter slot (8 to 11), picks sprite and hit rectangles from that
 * frame number, and clears Status_UseSpecail when the move ends. SpecailDamage handles contact
 * with another battler, reading the same counters and the catchFlag/catchGb pair that Specail
 * resets. Most Graphic_* methods return without change once isGraphicChange is set, so the first
 * graphic chosen in a frame is kept.
 */
using System.Windows.Forms; 

using Yanesdk;
using Yanesdk.System;
using Yanesdk.Draw;
using Yanesdk.Input;


namespace BDF2007
{
    class Battler_Saireen : Game_Battler, Interface_Battler, Interface_Graphic_Pattern
    {
        /// <summary>
        /// Not read or written anywhere in this class.
        /// </summary>
        public int RefrectCount = 0;
        /// <summary>
        /// Set by SpecailDamage cases 2 and 3 on the first battler touched during moves 2 and 3;
        /// Specail resets it at frame 0 of those moves and uses it to choose between the short (no
        /// catch) and long (caught) ending.
        /// </summary>
        private bool catchFlag;
        /// <summary>
        /// The battler grabbed while catchFlag is true; it is assigned in the same step that sets
        /// catchFlag, so whenever the flag is true this holds the grabbed target.
        /// </summary>
        private Game_Battler catchGb; 

        /// <summary>
        /// Rectangles here and below are corner pairs on the sprite sheet. For example, (0,0,32,64)
        /// is a 32×64 cell, which matches the size of every standing and moving frame.
        /// </summary>
        public Battler_Saireen(int number)
        {
            GAnim.bInitialize[0] = false;

            Battler_Number = number;
            MonzetuUpValue = 4.0f;
            MoveSpeed = 2.0;
            Toughness = 10;
            MAX_MoveSpeed = 6.0;
            flight_power = 5;
            flight_chargeSpeed = 5;
            create_BalloonSpeed = 3.5f;
            MAX_BalloonCount = 4;

            chrBaseRect = new Rect(0, 0, 32, 64);
            chrTouchRect = new Rect(0, 1, 32, 63);

            pictuer_name = "./dat/chr/saireen.png";

            class_version = 1;
            class_name = "サイレーン";
            cutin_pictuer_name = "./dat/chr/saireen_cutin.png";
            crisis_pictuer_name = "./dat/chr/saireen_crisis.png";
            scutin_pictuer_name = "./dat/chr/saireen_cutin_s.png";
            seed_pictuer_name = "./dat/chr/special_cutin04.png";

            AI = new AI_Saireen(this);
            GBalloon = new Game_Balloon(MAX_BalloonCount, this);
            GRockon = new Game_Rockon(this);


            // Indices 1 to 4 match the special numbers handled by Specail. The costs of 100 and
            // 200 also trigger a cut-in in canSpecial, while the two 40-point modes do not.
            BATTLER_COST = 380;
            SPECIAL_COST[1] = 100;
            SPECIAL_COST[2] = 40;
            SPECIAL_COST[3] = 40;
            SPECIAL_COST[4] = 200;

        }

        /// <summary>
        /// Pays for a special out of MonzetuGage if there is enough. For example, with a gauge of
        /// 150, special 4 (cost 200) returns false and nothing is spent, while special 2 (cost 40)
        /// spends 40 and returns true without a cut-in.
        /// </summary>
        public override bool canSpecial(int special_number)
        {
            if (MonzetuGage >= SPECIAL_COST[special_number])
            {
                MonzetuGageLevelDown(SPECIAL_COST[special_number]);           
                // The cut-in plays only for the expensive specials, which are currently numbers 1
                // and 4.
                if (SPECIAL_COST[special_number] >= 100) BDF.Game_Screen.CutinStart(Game_Screen.CUTIN_TYPE.SPECIAL, PLAYER_ID);

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Applies a hit from another battler. The return value is true only outside boss mode when
        /// the battler had no balloons left at the moment of the hit. Callers in this class treat
        /// true as a knockout and call SetDeathFlight.
        /// </summary>
        public override bool GetDamage(Game_Battler AttackBattler, int DamageValue, int PiyoriValue, int InvicibleValue, int x, int y, double VectorForceX, double VectorForceY)
        {
            bool FlightFlag = false;

            // As boss, balloons are refilled to 4 on every hit, so the boss can only be defeated
            // through BOSS_TotalDamage, and this branch always returns false.
            if (bBossFlag)
            {
                GBalloon.BalloonCount = 4;
                // Direct hits count 25% extra toward the boss total: a 50-point hit adds 62,
                // because 62.5 is truncated by the int cast.
                BOSS_TotalDamage += (int)(DamageValue * 1.25);

                USER.BossTotalDamage += (int)(DamageValue * 1.25);
                
                // Integer halving: a 51-point hit stores 25.
                Damage_Value = DamageValue / 2;
                InvincibleCount = 20;

                BDF.Game_Sound.PlaySE(Game_Sound.SE.BOSSHIT);
                BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(39, this);

                Status_Invisible = false;

                // Once the running total passes BOSS_MAXHP, the attacker is credited with the
                // kill. If that attacker is the local player, the screenshot flag is also set.
                if (BOSS_TotalDamage > BOSS_MAXHP)
                {
                    SetDeathFlight("", AttackBattler);
                    if (AttackBattler.PLAYER_ID == BDF.Game_Battlers.MY_ID)
                    {
                        BDF.Game_Screen.bScreenShot = true;
                    }
                }
            }
            else
            {
                // The balloon count is checked before any balloon is crashed, so the hit that pops
                // the last balloon still returns false; only a hit landing on zero balloons
                // returns true.
                if (GBalloon.BalloonCount == 0) { FlightFlag = true; }
                // A balloon is only popped when SPECIAL_CRASH_BALLOON is set, and the crash is
                // credited to the attacker's user statistics.
                if (GBalloon.BalloonCount > 0 & SPECIAL_CRASH_BALLOON == true)
                { 
                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(5, this);
                    Status_Bomb = true;
                    GBalloon.CrashBalloon();
                    AttackBattler.USER.CrashBalloonCount++;
                }

                SetDefaultDamage(DamageValue, PiyoriValue, InvicibleValue, x, y, VectorForceX, VectorForceY);
            }
            return FlightFlag;

        }

        /// <summary>
        /// Same scoring as the battler overload, but for hits from a game object, with credit going
        /// to the object's owner. Two details differ. Damage counts toward the boss total at a
        /// reduced rate: a 50-point hit adds 40, because it is divided by 1.25. The boss's
        /// invincibility after such a hit is also longer: 50 instead of 20.
        /// </summary>
        public override bool GetDamage(Game_Object gameObject, int DamageValue, int PiyoriValue, int InvicibleValue, int x, int y, double VectorForceX, double VectorForceY)
        {
            bool FlightFlag = false;

            if (bBossFlag)
            {
                GBalloon.BalloonCount = 4;
                BOSS_TotalDamage += (int)(DamageValue / 1.25);

                USER.BossTotalDamage += (int)(DamageValue / 1.25) ;
                
                Damage_Value = DamageValue / 2;
                InvincibleCount = 50;

                if (BOSS_TotalDamage > BOSS_MAXHP)
                {
                    SetDeathFlight("", gameObject.OwnerBattler);
                    if (gameObject.OwnerBattler.PLAYER_ID == BDF.Game_Battlers.MY_ID)
                    {
                        BDF.Game_Screen.bScreenShot = true;
                    }

                    // On defeat this returns before the boss hit sound, the flash and the
                    // Status_Invisible reset, so those happen only on hits that do not finish the
                    // boss.
                    return false;
                }

                BDF.Game_Sound.PlaySE(Game_Sound.SE.BOSSHIT);
                BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(39, this);

                Status_Invisible = false;
            }
            else
            {
                if (GBalloon.BalloonCount == 0) { FlightFlag = true; }
                if (GBalloon.BalloonCount > 0 & SPECIAL_CRASH_BALLOON == true)
                {
                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(5, this);
                    Status_Bomb = true;
                    GBalloon.CrashBalloon();
                    gameObject.OwnerBattler.USER.CrashBalloonCount++;
                }

                SetDefaultDamage(DamageValue, PiyoriValue, InvicibleValue, x, y, VectorForceX, VectorForceY);
            }

            return FlightFlag;

        }

        /// <summary>
        /// Resolves contact between an active special move and another battler (crash_gb). Its
        /// timing comes from the same GAnim.Counter slots that Specail advances, so the outcome
        /// depends on which frame of the move the contact happens on.
        /// </summary>
        public override void SpecailDamage(Game_Battler crash_gb, int specail_number)
        {
            switch (specail_number)
            {
                //サポートモード
                case 1:
                    break;

                //モード1
                case 2:
                    // The first contact in move 2 becomes the catch. The target is given this
                    // battler's velocity so it travels along. Counter[9] then jumps to 30, which
                    // moves Specail to the wind-up pose and lets it reach the throw at frame 40
                    // instead of ending the move at frame 20.
                    if (!catchFlag)
                    {
                        catchFlag = true;
                        catchGb = crash_gb;

                        crash_gb.VectorX = VectorX;
                        crash_gb.VectorY = VectorY;

                        BDF.Game_Sound.PlaySE(Game_Sound.SE.ATK_HIT);

                        GAnim.Counter[9] = 30;
                    }
                    else
                    {
                        // After a catch, and only in SEED state, any other battler touched once
                        // the counter has passed 30 is thrown with the same formula as the caught
                        // target. For example, with flightGageCount 60 it takes 110 damage and 8
                        // stun, and is knocked 10 units horizontally.
                        if (Status_SEED == true & crash_gb != catchGb & GAnim.Counter[9] > 30)
                        {
                            crash_gb.VectorY = -20; 
                            BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(23, this);

                            // Direction 0 throws to the negative X side and direction 1 to the
                            // positive side; any other value leaves the copied VectorX in place.
                            if (direction == 0)
                            {
                                crash_gb.VectorX = -(flightGageCount / 6);
                            }
                            if (direction == 1)
                            {
                                crash_gb.VectorX = flightGageCount / 6 ;
                            }

                            if (crash_gb.GetDamage(this, 50 + flightGageCount, 4 + flightGageCount / 15, 10, crash_gb.X, crash_gb.Y, crash_gb.VectorX, crash_gb.VectorY) == true)
                            {
                                crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + PLAYER_NAME + " の極・巴投げで死亡", this);
                            }

                            // When this battler is the boss, the throw also pops one of the
                            // target's balloons if it has any.
                            if (bBossFlag)
                            {
                                if (crash_gb.GBalloon.BalloonCount > 0) crash_gb.GBalloon.CrashBalloon();
                            }

                            MonzetuComboCountUp();

                        }
                    }
                    break;


                //モード2
                case 3:
                    // Mirror of case 2 for move 3, using Counter[10] as its frame counter. The
                    // extra targets in SEED state are still launched upward with VectorY -20, even
                    // though the caught target in Specail case 3 is driven downward.
                    if (!catchFlag)
                    {
                        catchFlag = true;
                        catchGb = crash_gb;

                        crash_gb.VectorX = VectorX;
                        crash_gb.VectorY = VectorY;

                        BDF.Game_Sound.PlaySE(Game_Sound.SE.ATK_HIT);

                        GAnim.Counter[10] = 30;
                    }
                    else
                    {
                        if (Status_SEED == true & crash_gb != catchGb & GAnim.Counter[10] > 30)
                        {
                            crash_gb.VectorY = -20;
                            BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(23, this);

                            if (direction == 0)
                            {
                                crash_gb.VectorX = -(flightGageCount / 6);
                            }
                            if (direction == 1)
                            {
                                crash_gb.VectorX = flightGageCount / 6 ;
                            }

                            if (crash_gb.GetDamage(this, 50 + flightGageCount, 4 + flightGageCount / 15, 10, crash_gb.X, crash_gb.Y, crash_gb.VectorX, crash_gb.VectorY) == true)
                            {
                                crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + PLAYER_NAME + " のシューティング・バインドで死亡", this);
                            }

                            if (bBossFlag)
                            {
                                if (crash_gb.GBalloon.BalloonCount > 0) crash_gb.GBalloon.CrashBalloon();
                            }

                            MonzetuComboCountUp();
                        }
                    }
                    break;


                //サイレーン　必殺技
                case 4:
                    // Counter[11] is below 121 during the charge and dash of move 4. During that
                    // time the target is held 64 pixels in front of this battler and moves with
                    // its velocity, and this battler stays invincible for 10 more ticks on each
                    // contact.
                    if(GAnim.Counter[11] < 121)
                    {
                        InvincibleCount = 10;

                        crash_gb.VectorX = VectorX;
                        crash_gb.VectorY = VectorY;

                        if (direction == 0)
                        {
                            crash_gb.X = X - 64;
                            crash_gb.Y = Y;
                        }
                        else
                        {
                            crash_gb.X = X + 64;
                            crash_gb.Y = Y;
                        }

                        // Checking Status_Damage first means the 100-point damage marker, the
                        // sound and the flash happen only when the target is not already in the
                        // damaged state.
                        if (crash_gb.Status_Damage == false)
                        {
                            crash_gb.Status_Damage = true;
                            crash_gb.Damage_Value = 100;

                            BDF.Game_Sound.PlaySE(Game_Sound.SE.ATK_HIT);
                            BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(23, crash_gb);
                        }

                    }
                    else
                    {
                        // From frame 121 on, which is the wide-hitbox finish, all of the target's
                        // balloons are removed before the 200-point hit. Against another
                        // Battler_Saireen that is not the boss, the zero balloon count makes
                        // GetDamage return true, so the death flight follows straight away.
                        crash_gb.GBalloon.BalloonCount = 0;
                        crash_gb.VectorY = -20; 

                        if (crash_gb.GetDamage(this, 200, 100, 10, crash_gb.X, crash_gb.Y, 0, 0) == true)
                        {
                            crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + PLAYER_NAME + " のゴッドフィンガーで死亡", this);
                        }

                        BDF.Game_Sound.PlaySE(Game_Sound.SE.EXPLOSION2);
                        // Two effects are offset upward from this battler, at 96 and 490 pixels
                        // above it. Two more are placed on the target.
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(65, 0, -96, this);
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(66, 0, -490, this);
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(40, crash_gb);
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(41, crash_gb);

                        MonzetuComboCountUp();
                    }
                    break;


                //サイレーン　必殺技　青頭まだか
                case 99:
                    // Variant 99 uses the same grab-and-finish pattern on Counter[11], but the
                    // finish starts at 80, which matches the 100-frame timeline of Specail case
                    // 99. It pops only one balloon and deals 150 damage with 10 stun.
                    if (GAnim.Counter[11] < 80)
                    {
                        InvincibleCount = 10;

                        crash_gb.VectorX = VectorX;
                        crash_gb.VectorY = VectorY;

                        if (direction == 0)
                        {
                            crash_gb.X = X - 64;
                            crash_gb.Y = Y;
                        }
                        else
                        {
                            crash_gb.X = X + 64;
                            crash_gb.Y = Y;
                        }

                        if (crash_gb.Status_Damage == false)
                        {
                            crash_gb.Status_Damage = true;
                            crash_gb.Damage_Value = 100;

                            BDF.Game_Sound.PlaySE(Game_Sound.SE.ATK_HIT);
                            BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(23, crash_gb);
                        }

                    }
                    else
                    {
                        crash_gb.GBalloon.CrashBalloon();
                        crash_gb.VectorY = -20;

                        if (crash_gb.GetDamage(this, 150, 10, 10, crash_gb.X, crash_gb.Y, 0, 0) == true)
                        {
                            crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + PLAYER_NAME + " の青汁フィンガーで死亡", this);
                        }

                        BDF.Game_Sound.PlaySE(Game_Sound.SE.EXPLOSION2);
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(65, 0, -96, this);
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(66, 0, -490, this);
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(40, crash_gb);
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(41, crash_gb);

                        MonzetuComboCountUp();
                    }
                    break;
            }

        }


        /// <summary>
        /// Contact by a special move's projectile object. Every case currently does nothing, and so
        /// does any number not listed.
        /// </summary>
        public override void SpecailDamage(Game_Battler crash_gb, int specail_number, Game_Object gameObject)
        {
            switch (specail_number)
            {
                //サポートモード
                case 1:
                    break;

                //モード1
                case 2:
                    break;


                //モード2
                case 3:
                    break;
            }

        }

        /// <summary>
        /// Advances the active special move by one frame. Each call sets isGraphicChange, so the
        /// guarded Graphic_* methods leave this frame's sprite alone. The move ends by clearing
        /// Status_UseSpecail and resetting its counter slot.
        /// </summary>
        public override void Specail(int number)
        {
            int frame;

            switch (number)
            {
                //サポートモード
                case 1:
                    // Support mode runs on Counter[8]. The pose changes at frames 20, 35 and 60.
                    // At 150 the bonus stats are applied and the move ends.
                    GAnim.Initialize(8);
                    isGraphicChange = true;

                    chrTouchRect = new Rect(0, 1, 32, 64);
                    // An empty attack rectangle means this move cannot touch anyone, so
                    // SpecailDamage case 1 is never reached through it.
                    chrAttackRect = new Rect(0, 0, 0, 0);

                    frame = GAnim.Counter[8];

                    if (frame >= 0 & frame < 20) chrBaseRect = new Rect(96, 64, 128, 128);
                    if (frame >= 20 & frame < 35) chrBaseRect = new Rect(128, 64, 160, 128);
                    if (frame >= 35 & frame < 60) chrBaseRect = new Rect(160, 64, 192, 128);
                    if (frame >= 60) { chrBaseRect = new Rect(192, 64, 224, 128); }

                    if (frame == 5) BDF.Game_Sound.PlaySE(Game_Sound.SE.APPEAR_MONSTER);
                    if (frame == 60) BDF.Game_Sound.PlaySE(Game_Sound.SE.ENERGY_UP);
                    if (frame == 60) BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(6, 0, -32, this);

                    // The bonus values are set only here, at the end of the animation, so
                    // cancelling earlier grants nothing.
                    if (GAnim.Counter[8] >= 150)
                    {
                        Status_Bonus = true;

                        Bonusflight_power = 1;
                        Bonusflight_chargeSpeed = 1;
                        BonusMAX_MoveSpeed = 2.0;
                        Bonuscreate_BalloonSpeed = 3.0f;
                        BonusMonzetuUpValue = 2.0f; 

                        Status_UseSpecail = false;
                        GAnim.Counter[8] = 0;
                    }

                    GAnim.Counter[8]++;
                    break;


                //モード1
                case 2:
                    // Move 2 is a catch-and-throw on Counter[9]. Without a catch it ends once the
                    // counter passes 20, which is 21 frames. A catch made by SpecailDamage jumps
                    // the counter to 30, and the move then ends once it passes 55. DirectionLock
                    // keeps the throw direction fixed for the whole move.
                    GAnim.Initialize(9);
                    isGraphicChange = true;

                    DirectionLock = true;


                    chrTouchRect = new Rect(0, 1, 32, 64);

                    // In SEED state the grab box grows from 48×64 to 64×88, and it reaches 24
                    // pixels higher.
                    if (Status_SEED == true)
                    {
                        chrAttackRect = new Rect(0, -24, 64, 64);
                    }
                    else
                    {
                        chrAttackRect = new Rect(0, 0, 48, 64);
                    }

                    frame = GAnim.Counter[9];

                    if (frame == 0) 
                    {
                        catchFlag = false;
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.THROWING);
                    }

                    // Rows are chosen by direction: direction 0 uses sheet rows 256–320 and
                    // direction 1 uses rows 320–384.
                    if (frame >= 0 & frame < 30) { chrBaseRect = new Rect(0, 256 + direction * 64, 48, 320 + direction * 64); }
                    if (frame >= 30 & frame < 40) { chrBaseRect = new Rect(48, 256 + direction * 64, 96, 320 + direction * 64); }
                    if (frame >= 40 & frame < 55) { chrBaseRect = new Rect(96, 256 + direction * 64, 160, 320 + direction * 64); }

                    // Frame 40 is only reached after a catch, because without one the move ends at
                    // 21. So catchGb has always been assigned by SpecailDamage in this run of the
                    // move by the time it is used here.
                    if (frame == 40) 
                    {
                        catchGb.VectorY = -20; 
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(23, this);

                        if (direction == 0)
                        {
                            catchGb.VectorX = -(flightGageCount / 6);
                        }
                        if (direction == 1)
                        {
                            catchGb.VectorX = flightGageCount / 6;
                        }

                        // Damage and stun grow with flightGageCount. For example, a value of 60
                        // gives 110 damage, 8 stun and a horizontal launch of 10.
                        if (catchGb.GetDamage(this, 50 + flightGageCount, 4 + flightGageCount / 15, 10, catchGb.X, catchGb.Y, catchGb.VectorX, catchGb.VectorY) == true)
                        {
                            catchGb.SetDeathFlight(catchGb.PLAYER_NAME + " が " + PLAYER_NAME + " の巴投げで死亡", this);
                        }

                        if (bBossFlag)
                        {
                            if (catchGb.GBalloon.BalloonCount > 0) catchGb.GBalloon.CrashBalloon();
                        }

                        MonzetuComboCountUp();
                    }

                    GAnim.Counter[9]++;

                    if (catchFlag == false)
                    {
                        if (GAnim.Counter[9] > 20)
                        {
                            Status_UseSpecail = false;
                            GAnim.Counter[9] = 0;
                        }
                    }
                    else
                    {
                        if (GAnim.Counter[9] > 55)
                        {
                            // A successful throw ends with 20 ticks of invincibility; a missed
                            // grab does not.
                            InvincibleCount = 20;
                            Status_UseSpecail = false;
                            GAnim.Counter[9] = 0;
                        }
                    }

                    break;


                //モード2
                case 3:
                    // Move 3 follows the same timeline as move 2 on Counter[10]. The differences
                    // are that the caught target is driven downward (VectorY +20), the stun grows
                    // more slowly (flightGageCount/30, so 60 gives 6), and the throw frame uses a
                    // different sprite cell.
                    GAnim.Initialize(10);
                    isGraphicChange = true;

                    DirectionLock = true;

                    chrTouchRect = new Rect(0, 1, 32, 64);

                    if (Status_SEED == true)
                    {
                        chrAttackRect = new Rect(0, -24, 64, 64);
                    }
                    else
                    {
                        chrAttackRect = new Rect(0, 0, 48, 64);
                    }

                    frame = GAnim.Counter[10];

                    if (frame == 0) 
                    {
                        catchFlag = false;
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.THROWING);
                    }

                    if (frame >= 0 & frame < 30) { chrBaseRect = new Rect(0, 256 + direction * 64, 48, 320 + direction * 64); }
                    if (frame >= 30 & frame < 40) { chrBaseRect = new Rect(48, 256 + direction * 64, 96, 320 + direction * 64); }
                    if (frame >= 40 & frame < 55) { chrBaseRect = new Rect(160, 256 + direction * 64, 192, 320 + direction * 64); }

                    if (frame == 40) 
                    {
                        catchGb.VectorY = 20; 
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(23, this);

                        if (direction == 0)
                        {
                            catchGb.VectorX = -(flightGageCount / 6);
                        }
                        if (direction == 1)
                        {
                            catchGb.VectorX = flightGageCount / 6 ;
                        }

                        if (catchGb.GetDamage(this, 50 + flightGageCount, 4 + flightGageCount / 30, 10, catchGb.X, catchGb.Y, catchGb.VectorX, catchGb.VectorY) == true)
                        {
                            catchGb.SetDeathFlight(catchGb.PLAYER_NAME + " が " + PLAYER_NAME + " のシューティングバインドで死亡", this);
                        }

                        if (bBossFlag)
                        {
                            if (catchGb.GBalloon.BalloonCount > 0) catchGb.GBalloon.CrashBalloon();
                        }

                        MonzetuComboCountUp();
                    }

                    GAnim.Counter[10]++;

                    if (catchFlag == false)
                    {
                        if (GAnim.Counter[10] > 20)
                        {
                            Status_UseSpecail = false;
                            GAnim.Counter[10] = 0;
                        }
                    }
                    else
                    {
                        if (GAnim.Counter[10] > 55)
                        {
                            InvincibleCount = 20;
                            Status_UseSpecail = false;
                            GAnim.Counter[10] = 0;
                        }
                    }

                    break;
                //サイレーン　必殺技
                case 4:
                    // The finisher runs on Counter[11] and always ends once the counter passes
                    // 140. SEED state shortens the charge from 80 to 40 frames and leaves the
                    // direction unlocked, so the battler can still turn while charging.
                    GAnim.Initialize(11);
                    isGraphicChange = true;

                    if (Status_SEED == false)
                    {
                        DirectionLock = true;
                    }
                    else
                    {
                         DirectionLock = false;
                    }

                    chrTouchRect = new Rect(0, 1, 32, 64);

                    chrAttackRect = new Rect(0, 0, 0, 0);

                    frame = GAnim.Counter[11];

                    if (Status_SEED == true)
                    {

                        // During the charge, the sprite alternates between two cells each time
                        // GameTimer.Time crosses a multiple of 64. There is no attack box during
                        // this phase.
                        if (frame >= 0 & frame < 40)
                        {
                            //点滅
                            if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0) { chrBaseRect = new Rect(96, 128 + direction * 64, 128, 192 + direction * 64); }
                            else { chrBaseRect = new Rect(128, 128 + direction * 64, 160, 192 + direction * 64); }
                        }

                        if (frame >= 40 & frame < 42) { chrBaseRect = new Rect(160, 128 + direction * 64, 208, 192 + direction * 64); }
                        // The one-unit upward nudge is applied once, on the first dash frame.
                        // After that the horizontal speed is forced to ±20 on every frame until
                        // 120.
                        if (frame == 40)
                        {
                            VectorY--;
                        }
                        if (frame >= 40 & frame < 120)
                        {
                            if (direction == 0)
                            {
                                VectorX = -20;
                            }
                            else
                            {
                                VectorX = 20;
                            }
                        }
                        if (frame >= 42 & frame < 120) 
                        {
                            chrAttackRect = new Rect(0, 0, 48, 64);
                            chrBaseRect = new Rect(208, 128 + direction * 64, 264, 192 + direction * 64); 
                        }
                        // For the last 20 frames, the hit box spans 48 pixels behind to 96 pixels
                        // ahead. This is the phase in which SpecailDamage case 4 applies the
                        // finishing blow.
                        if (frame >= 120 & frame < 140) 
                        {
                            chrAttackRect = new Rect(-48, 0, 96, 64);
                            chrBaseRect = new Rect(64, 192, 96, 256); 
                        }

                        if (frame == 0)
                        {
                            BDF.Game_Sound.PlaySE(Game_Sound.SE.ENERGY_UP);
                            BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(6, 0, -32, this);
                        }

                        GAnim.Counter[11] += 1;

                        if (GAnim.Counter[11] > 140)
                        {
                            Status_UseSpecail = false;
                            GAnim.Counter[11] = 0;
                        }
                    }
                    else
                    {
                        // The non-SEED timeline matches the SEED one with every charge boundary
                        // moved 40 frames later. The flashing runs to 80, the dash from 80 to 120,
                        // and the attack box appears at 85.
                        if (frame >= 0 & frame < 80)
                        {
                            //点滅
                            if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0) { chrBaseRect = new Rect(96, 128 + direction * 64, 128, 192 + direction * 64); }
                            else { chrBaseRect = new Rect(128, 128 + direction * 64, 160, 192 + direction * 64); }
                        }

                        if (frame >= 80 & frame < 85) { chrBaseRect = new Rect(160, 128 + direction * 64, 208, 192 + direction * 64); }
                        if (frame == 80)
                        {
                            VectorY--;
                        }
                        if (frame >= 80 & frame < 120)
                        {
                            if (direction == 0)
                            {
                                VectorX = -20;
                            }
                            else
                            {
                                VectorX = 20;
                            }
                        }
                        if (frame >= 85 & frame < 120)
                        {
                            chrAttackRect = new Rect(0, 0, 48, 64);
                            chrBaseRect = new Rect(208, 128 + direction * 64, 264, 192 + direction * 64);
                        }
                        if (frame >= 120 & frame < 140)
                        {
                            chrAttackRect = new Rect(-48, 0, 96, 64);
                            chrBaseRect = new Rect(64, 192, 96, 256);
                        }

                        if (frame == 0)
                        {
                            BDF.Game_Sound.PlaySE(Game_Sound.SE.ENERGY_UP);
                            BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(6, 0, -32, this);
                        }

                        GAnim.Counter[11] += 1;

                        if (GAnim.Counter[11] > 140)
                        {
                            Status_UseSpecail = false;
                            GAnim.Counter[11] = 0;
                        }
                    }


                    break;


                //サイレーン　必殺技　青頭まだか
                case 99:
                    // Variant 99 shares Counter[11] with move 4 and ends at frame 100. At frame 40
                    // it applies the same bonus stats as support mode, then dashes from 40 to 80.
                    // From 80 to 100 it uses the wide hit box, which matches the threshold
                    // SpecailDamage case 99 uses for its finish.
                    GAnim.Initialize(11);
                    isGraphicChange = true;

                    chrTouchRect = new Rect(0, 1, 32, 64);

                    chrAttackRect = new Rect(0, 0, 0, 0);

                    frame = GAnim.Counter[11];

                    if (frame >= 0 & frame < 10) chrBaseRect = new Rect(96, 64, 128, 128);
                    if (frame >= 10 & frame < 25) chrBaseRect = new Rect(128, 64, 160, 128);
                    if (frame >= 25 & frame < 40) chrBaseRect = new Rect(160, 64, 192, 128);

                    if (frame == 40)
                    {
                        Status_Bonus = true;

                        Bonusflight_power = 1;
                        Bonusflight_chargeSpeed = 1;
                        BonusMAX_MoveSpeed = 2.0;
                        Bonuscreate_BalloonSpeed = 3.0f;
                        BonusMonzetuUpValue = 2.0f;
                        VectorY--;
                    }
                    if (frame >= 40 & frame < 80)
                    {
                        if (direction == 0)
                        {
                            VectorX = -20;
                        }
                        else
                        {
                            VectorX = 20;
                        }
                    }
                    if (frame >= 40 & frame < 80)
                    {
                        chrAttackRect = new Rect(0, 0, 48, 64);
                        chrBaseRect = new Rect(208, 128 + direction * 64, 264, 192 + direction * 64);
                    }
                    if (frame >= 80 & frame < 100)
                    {
                        chrAttackRect = new Rect(-48, 0, 96, 64);
                        chrBaseRect = new Rect(64, 192, 96, 256);
                    }

                    if (frame == 5) BDF.Game_Sound.PlaySE(Game_Sound.SE.APPEAR_MONSTER);
                    if (frame == 40) BDF.Game_Sound.PlaySE(Game_Sound.SE.ENERGY_UP);
                    if (frame == 40) BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(6, 0, -32, this);


                    GAnim.Counter[11]++;

                    if (GAnim.Counter[11] >= 100)
                    {
                        Status_UseSpecail = false;
                        GAnim.Counter[11] = 0;
                    }

                    break;

            }
        }

        #region Interface_Graphic_Pattern メンバ

        /// <summary>
        /// Unlike the other graphic methods, this one does not check isGraphicChange first, so it
        /// overrides any sprite already chosen this frame. Direction 0 uses the cell at x 128–160
        /// and direction 1 the cell at x 96–128.
        /// </summary>
        public override void Graphic_PIYORI()   
        {
            GAnim.Initialize(7);
            isGraphicChange = true;

            chrTouchRect = new Rect(0, 1, 32, 63);

            chrBaseRect = new Rect(128 - direction * 32, 0, 160 - direction * 32, 64);
        }

        public override void Graphic_DeathFlight()
        {
            // Blinks between two cells, switching each time GameTimer.Time crosses a multiple of
            // 64.
            if (isGraphicChange == false)
            {
                GAnim.Initialize(6);
                isGraphicChange = true;

                chrTouchRect = new Rect(0, 1, 32, 63);

                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)   { chrBaseRect = new Rect(192, 0, 224, 64); }
                else                                                { chrBaseRect = new Rect(224, 0, 256, 64); }
            }
        }

        public override void Graphic_Damage()
        {
            if (isGraphicChange == false)
            {
                GAnim.Initialize(1);
                isGraphicChange = true;

                chrTouchRect = new Rect(0, 1, 32, 63);

                chrBaseRect = new Rect(128 - direction * 32, 0, 160 - direction * 32, 64);
            }
        }

        public override void Graphic_CreateBalloon()
        {
            if (isGraphicChange == false)
            {
                GAnim.Initialize(3);
                isGraphicChange = true;

                chrTouchRect = new Rect(0, 1, 32, 63);

                // Alternates between a cell in the second sheet row and the one directly below it.
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)   { chrBaseRect = new Rect(64, 64, 96, 128); }
                else                                                { chrBaseRect = new Rect(64, 128, 96, 192); }
        
            }
        }

        public override void Graphic_BalloonCrash()
        {
            if (isGraphicChange == false)
            {
                GAnim.Initialize(2);
                isGraphicChange = true;

                chrTouchRect = new Rect(0, 1, 32, 63);

                chrBaseRect = new Rect(128 - direction * 32, 0, 160 - direction * 32, 64);
            }

        }

        /// <summary>
        /// Idle animation on Counter[0]. For the first 150 frames it blinks slowly, with a period
        /// of 256 time units. After that it shows a second, faster-blinking pose. At frame 200 the
        /// counter is set back to 150 and then incremented, so from then on it loops over frames
        /// 151 to 200 and never returns to the first pose.
        /// </summary>
        public override void Graphic_Stand()
        {
            if (isGraphicChange == false)
            {
                GAnim.Initialize(0);
                isGraphicChange = true;

                chrTouchRect = new Rect(0, 1, 32, 63);

                int frame = GAnim.Counter[0];

                if(frame >= 0 & frame < 150)
                {
                    if (BDF.Game_System.GameTimer.Time / 256 % 2 == 0)   { chrBaseRect = new Rect(64, 0, 96, 64); }
                    else                                                 { chrBaseRect = new Rect(160, 0, 192, 64); }
                }

                if (frame >= 150)
                {
                    if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)   { chrBaseRect = new Rect(192, 64, 224, 128); }
                    else                                                { chrBaseRect = new Rect(224, 64, 256, 128); }
                }

                if (frame >= 200)
                {
                    GAnim.Counter[0] = 150;
                }

                GAnim.Counter[0]++;
            }

        }

        /// <summary>
        /// Left-facing walk cells are on sheet row 64–128; the right-facing ones in the next method
        /// are on row 0–64.
        /// </summary>
        public override void Graphic_MoveLeft()
        {
            if (isGraphicChange == false)
            {
                GAnim.Initialize(4);
                isGraphicChange = true;

                chrTouchRect = new Rect(0, 1, 32, 63);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)   { chrBaseRect = new Rect(0, 64, 32, 128); }
                else                                                { chrBaseRect = new Rect(32, 64, 64, 128); }
            }
        }

        public override void Graphic_MoveRight()
        {
            if (isGraphicChange == false)
            {
                GAnim.Initialize(4);
                isGraphicChange = true;

                chrTouchRect = new Rect(0, 1, 32, 63);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)   { chrBaseRect = new Rect(0, 0, 32, 64); }
                else                                                { chrBaseRect = new Rect(32, 0, 64, 64); }
            }
        }

        /// <summary>
        /// The flight methods do not set chrTouchRect, so it keeps whatever size was last assigned.
        /// The three westward directions share the 192–256 row.
        /// </summary>
        public override void Graphic_flightSouthWest()
        {
            if (isGraphicChange == false)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;

                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)   { chrBaseRect = new Rect(0, 192, 32, 256); }
                else                                                { chrBaseRect = new Rect(32, 192, 64, 256); }
            }
        }

        public override void Graphic_flightWest()
        {
            if (isGraphicChange == false)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;

                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)   { chrBaseRect = new Rect(0, 192, 32, 256); }
                else                                                { chrBaseRect = new Rect(32, 192, 64, 256); }

            }
        }

        public override void Graphic_flightNorthWest()
        {
            if (isGraphicChange == false)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;

                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0) { chrBaseRect = new Rect(0, 192, 32, 256); }
                else { chrBaseRect = new Rect(32, 192, 64, 256); }

            }
        }

        public override void Graphic_flightNorth()
        {
            if (isGraphicChange == false)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;

                // Straight-up flight is the only flight frame chosen by facing: direction 0 uses
                // row 128–192 and direction 1 uses row 192–256.
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)   { chrBaseRect = new Rect(0, 128 + direction * 64, 32, 192 + direction * 64); }
                else                                                { chrBaseRect = new Rect(32, 128 + direction * 64, 64, 192 + direction * 64); }

            }
        }

        public override void Graphic_flightNorthEast()
        {
            if (isGraphicChange == false)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;

                // The remaining flight directions (northeast, south, southeast and east) all use
                // the 128–192 row.
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0) { chrBaseRect = new Rect(0, 128, 32, 192); }
                else { chrBaseRect = new Rect(32, 128, 64, 192); }

            }
        }

        public override void Graphic_flightSouth()
        {
            if (isGraphicChange == false)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;

                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)   { chrBaseRect = new Rect(0, 128, 32, 192); }
                else                                                { chrBaseRect = new Rect(32, 128, 64, 192); }

            }
        }

        public override void Graphic_flightSouthEast()
        {
            if (isGraphicChange == false)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;

                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)   { chrBaseRect = new Rect(0, 128, 32, 192); }
                else                                                { chrBaseRect = new Rect(32, 128, 64, 192); }

            }
        }

        public override void Graphic_flightEast()
        {
            if (isGraphicChange == false)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;

                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)   { chrBaseRect = new Rect(0, 128, 32, 192); }
                else                                                { chrBaseRect = new Rect(32, 128, 64, 192); }

            }
        }
        #endregion



    }


}

/*
 * Defines one playable battler: the constructor sets its stats, sprite sheet, AI, balloon set and
 * lock-on helper, and the overrides handle hits, the special move and choosing sprite frames. Both
 * damage overloads branch on bBossFlag. In boss mode the balloon count is refilled, scaled damage
 * is added to the boss totals, and a death flight starts once the total passes BOSS_MAXHP.
 * Otherwise a hit may pop a balloon, damage is capped at 50 and the rest goes to SetDefaultDamage.
 * The special move advances one step per call on GAnim.Counter[8], and each Graphic_ method is
 * latched by isGraphicChange so it picks an animation index and a 32-pixel-square source frame
 * once.
 */
using Yanesdk.System;
using Yanesdk.Draw;

namespace BDF2007
{
    /// <summary>
    /// GBalloon is the state most of the class reads: its count gates specials, decides what a hit
    /// returns, and is popped by both damage and specials.
    /// </summary>
    class Battler_Bdfboy : Game_Battler , Interface_Battler , Interface_Graphic_Pattern
    {
        /// <summary>
        /// MAX_BalloonCount has to be assigned before the Game_Balloon is created, because that
        /// value is passed to its constructor; the AI, balloon set and lock-on helper are all
        /// handed this instance.
        /// </summary>
        public Battler_Bdfboy(int number)
        {
            //“®‚«‚Ì‹K’è‚ğİ’è
            GAnim.bInitialize[(int)Game_Animation.COUNTER.STAND] = false;

            //“G”Ô†‚ğİ’è
            Battler_Number = number;

            //ƒvƒŒƒCƒ„[‚âNPC‚ÌˆÚ“®‘¬“x‚ğİ’è
            MonzetuUpValue = 10.5f;
            MoveSpeed = 2;
            Toughness = 100;
            MAX_MoveSpeed = 5;

            //”ò—±—ÍA‚‚Šñ­“JŒv“x‚ğİ’è
            flight_power = 4;
            flight_chargeSpeed = 6;
            create_BalloonSpeed = 3.0f;

            //‘‚Ş”òD‚Ì‘g—§‚ÄŒÂÒ§ŒÀ
            MAX_BalloonCount = 4;

            //“–‚½‚è”»’è‚ğİ’è
            chrBaseRect = new Rect(0, 0, 32, 32);
            // The touch rectangle sits 2 pixels lower than the base rectangle, and most Graphic_
            // methods reassign this same value whenever they change frames.
            chrTouchRect = new Rect(0, 2, 32, 32);

            //‰æ‘œîñ‚ğİ’è
            pictuer_name = "./dat/chr/bdfboy.png";
            class_version = 1;
            class_name = "BDFBOY";
            cutin_pictuer_name = "";
            crisis_pictuer_name = "./dat/chr/bdfboy_crisis.png";

            //AI‚ğİ’è
            AI = new AI_WolfBlack(this);

            //”òD¶¬
            GBalloon = new Game_Balloon(MAX_BalloonCount, this);

            GRockon = new Game_Rockon(this);

            BATTLER_COST = 200;

            selectViewOffsetX = 40;
            selectViewOffsetY = 100;

            // Indices 1 to 4 match the special numbers that Specail handles with a balloon pop;
            // index 0 is not set here.
            SPECIAL_COST[1] = 0;
            SPECIAL_COST[2] = 0;
            SPECIAL_COST[3] = 0;
            SPECIAL_COST[4] = 0;

        }
        /// <summary>
        /// “Áê”\—Í‚ÌŒÄo‚µğŒ
        /// </summary>
        public override bool canSpecial(int special_number)
        {
            // special_number is ignored, so any special is allowed whenever at least one balloon
            // remains, including number 99, which pops none.
            if (GBalloon.BalloonCount > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Â´Ü·ÄÀ¸Ş—pÀ°Ì×°
        /// </summary>
        #region ¦Â´Ü·ÄÀ¸Ş—pÀ°Ì×°
        public override bool GetDamage(Game_Battler AttackBattler, int DamageValue, int PiyoriValue, int InvicibleValue, int x, int y, double VectorForceX, double VectorForceY)
        { 
            // The result is true only in the non-boss branch and only when the battler had no
            // balloons before this hit.
            bool flag = false;

            // In boss mode the balloon count is reset to 4 on every hit. Damage is scaled by 1.25
            // and truncated before it is added to both totals: DamageValue 10 adds 12 to each.
            if (bBossFlag)
            {
                //”òD‚à‚Í‚¶‚¯‚é
                GBalloon.BalloonCount = 4;

                //ƒ{[ƒiƒX‘ÎÛ‚¾‚Á‚½ê‡

                BOSS_TotalDamage += (int)(DamageValue * 1.25);
                USER.BossTotalDamage += (int)(DamageValue * 1.25);

                // Integer halving for the displayed value, so 10 becomes 5 and 7 becomes 3.
                Damage_Value = DamageValue / 2;

                // Hits from a battler give 20 invincibility, while the game-object overload gives
                // 50.
                InvincibleCount = 20;

                BDF.Game_Sound.PlaySE(Game_Sound.SE.BOSSHIT);

                BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(39, this);

                Status_Invisible = false;

                // The comparison is strict, so a total exactly equal to BOSS_MAXHP does not yet
                // start the death flight.
                if (BOSS_TotalDamage > BOSS_MAXHP)
                {
                    SetDeathFlight("", AttackBattler);

                    // The screenshot flag is set only when the finishing attacker is the local
                    // player, MY_ID.
                    if (AttackBattler.PLAYER_ID == BDF.Game_Battlers.MY_ID)
                    {
                        BDF.Game_Screen.bScreenShot = true;
                    }
                }
            }
            else
            {
                // The count is read before any balloon is popped. A battler hit while holding 1
                // balloon loses it but still returns false; only the next hit at 0 returns true.
                if (GBalloon.BalloonCount == 0)
                {
                    flag = true;
                }

                // ”òD—L‚è‚È‚ç‚Î”òD‚ğ”j‰ó
                if (GBalloon.BalloonCount > 0 & SPECIAL_CRASH_BALLOON)
                {
                    // This runs only when balloons remain and SPECIAL_CRASH_BALLOON is set. The
                    // attacker's USER is credited with one crashed balloon.
                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(5, this);
                    Status_Bomb = true;
                    GBalloon.CrashBalloon();
                    AttackBattler.USER.CrashBalloonCount++;
                }

                //‘¼‚ÌÚ°Ú²İ‚¾‚Á‚½ê‡
                BDF.Game_Sound.PlaySE(Game_Sound.SE.BOSSHIT);

                BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(39, this);

                //”ò”\—Í¸Ş—ªÊ‚ğŒÀŠE“_‚Ü‚Å‰º‚°‚é
                if (Damage_Value > 50)
                    Damage_Value = 50;

                // The damage passed on is capped, so 80 becomes 50 and 30 stays 30.
                if (DamageValue > 50)
                    DamageValue = 50;

                // SetDefaultDamage receives the capped damage together with the untouched stun,
                // invincibility, position and force arguments.
                SetDefaultDamage(DamageValue, PiyoriValue, InvicibleValue, x, y, VectorForceX, VectorForceY);
            }
            
            return flag;
        }

        /// <summary>
        /// Â´Ü·ÄÀ¸Ş—pÀ°Ì×°
        /// </summary>
        public override bool GetDamage(Game_Object gameObject, int DamageValue, int PiyoriValue, int InvicibleValue, int x, int y, double VectorForceX, double VectorForceY)
        {
            // Same return rule as the battler overload. Here the attacker is the object's
            // OwnerBattler.
            bool flag = false;

            if (bBossFlag)
            {
                //”òD‚à‚Í‚¶‚¯‚é
                GBalloon.BalloonCount = 4;

                //ƒ{[ƒiƒX‘ÎÛ‚¾‚Á‚½ê‡
                //“–‚½‚èŒW”-20.0%‚ÅŒvZ (‚»‚Ì•ª”òD‚ª‚Î‚ç‚Ü‚­

                BOSS_TotalDamage += (int)(DamageValue / 1.25);
                // This overload divides by 1.25 rather than multiplying: DamageValue 10 adds 8 to
                // each total.
                USER.BossTotalDamage += (int)(DamageValue / 1.25);

                //ƒ_ƒ[ƒW•\¦—p²İÀŞÚ²İP‚Å‚Í¸Ş—ªÊ‚ª‚©‚¯³‚µ‚½’l‚ª“ü‚Á‚Ä‚é‚½‚ßA‚»‚±‚ú‚«
                Damage_Value = DamageValue / 2;

                // Longer invincibility than in the battler overload, 50 against 20.
                InvincibleCount = 50;

                // When the boss total is exceeded, the method returns before the sound, the flash
                // and the Status_Invisible reset, which the battler overload performs first.
                if (BOSS_TotalDamage > BOSS_MAXHP)
                {
                    SetDeathFlight("", gameObject.OwnerBattler);

                    if (gameObject.OwnerBattler.PLAYER_ID == BDF.Game_Battlers.MY_ID)
                    {
                        BDF.Game_Screen.bScreenShot = true;
                    }
                    return false;
                }

                BDF.Game_Sound.PlaySE(Game_Sound.SE.BOSSHIT);

                BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(39, this);

                Status_Invisible = false;
            }
            else
            {
                if (GBalloon.BalloonCount == 0)
                {
                    flag = true;
                }

                // ”òD—L‚è‚È‚ç‚Î”òD‚ğ”j‰ó
                if (GBalloon.BalloonCount > 0 & SPECIAL_CRASH_BALLOON)
                {
                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(5, this);
                    Status_Bomb = true;
                    GBalloon.CrashBalloon();
                    // The crash is credited to the owner battler's USER, not to the object itself.
                    gameObject.OwnerBattler.USER.CrashBalloonCount++;
                }

                //‘¼‚ÌÚ°Ú²İ‚¾‚Á‚½ê‡
                BDF.Game_Sound.PlaySE(Game_Sound.SE.BOSSHIT);

                BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(39, this);

                //”ò”\—Í¸Ş—ªÊ‚ğŒÀŠE“_‚Ü‚Å‰º‚°‚é
                if (Damage_Value > 50)
                    Damage_Value = 50;

                if (DamageValue > 50)
                    DamageValue = 50;

                SetDefaultDamage(DamageValue, PiyoriValue, InvicibleValue, x, y, VectorForceX, VectorForceY);
            }

            return flag;
        }

        /// <summary>
        /// Â´Ü·ÄÀ¸Ş—pÀ°Ì×°
        /// </summary>
        public override void SpecailDamage(Game_Battler crash_gb, int specail_number)
        {
        }
        /// <summary>
        /// Â´Ü·ÄÀ¸Ş—pÀ°Ì×°
        /// </summary>
        public override void SpecailDamage(Game_Battler crash_gb, int specail_number, Game_Object gameObject)
        {
        }
        #endregion



        /// <summary>
        /// “Áê”\—Í
        /// </summary>
        public override void Specail(int number)
        {
            // GAnim.Counter[8] counts the frames of the current special; the method is called once
            // per step while the special runs.
            int Counter = GAnim.Counter[8];

            // Only the first step plays the flash, applies the impulse and grants 20
            // invincibility. Later steps only advance the counter.
            if (Counter == 0)
            {
                BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(16, this);
                // Cases 1 and 2 pop a balloon and set VectorX to -30 and +30. Cases 3 and 4 pop a
                // balloon and set VectorY to -30 and +30. Case 99 sets VectorY to -30 without
                // popping, and any other number gives no impulse at all.
                switch (number)
                {
                    case 1:
                        GBalloon.CrashBalloon();
                        VectorX = -30;
                        break;
                    case 2:
                        GBalloon.CrashBalloon();
                        VectorX = 30;
                        break;
                    case 3:
                        GBalloon.CrashBalloon();
                        VectorY = -30;
                        break;
                    case 4:
                        GBalloon.CrashBalloon();
                        VectorY = 30;
                        break;
                    case 99:
                        VectorY = -30;
                        break;
                }

                InvincibleCount = 20;
            }

            GAnim.Counter[8]++;

            // Calls at counter values 0 through 14 make 15 steps. On the 15th step
            // Status_UseSpecail is cleared and the counter returns to 0, so the next special
            // starts again at its first step.
            if (GAnim.Counter[8] >= 15)
            {

                Status_UseSpecail = false;
                GAnim.Counter[8] = 0;
            }
        }

        /// <summary>
        /// ƒOƒ‰ƒtƒBƒbƒN
        /// </summary>
        #region ¦ƒOƒ‰ƒtƒBƒbƒN

        // Graphic_PIYORI
        public override void Graphic_PIYORI()
        {
            // Unlike the other Graphic_ methods, this one does not check isGraphicChange, so it
            // reinitializes animation 7 and resets the frame on every call.
            GAnim.Initialize(7);
            isGraphicChange = true;

            chrTouchRect = new Rect(0, 2, 32, 32);

            // When facing DIRECTION_LEFT the frame is the row at y 32 to 64; any other direction
            // uses y 64 to 96. Both frames sit in the column at x 64 to 96.
            if (direction == DIRECTION_LEFT)
            {
                chrBaseRect = new Rect(64, 32, 96, 64);
            }

            else
            {
                chrBaseRect = new Rect(64, 64, 96, 96);
            }
        }
        // Graphic_DeathFlight
        public override void Graphic_DeathFlight()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(6);
                isGraphicChange = true;

                chrTouchRect = new Rect(0, 2, 32, 32);

                // Integer division by 64 makes the frame alternate: a Time of 0 to 63 gives the
                // first frame, 64 to 127 the second, 128 to 191 the first again.
                if ((BDF.Game_System.GameTimer.Time / 64) % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 128, 32, 160);
                }
                else
                {
                    chrBaseRect = new Rect(32, 128, 64, 160);
                }
            }
        }
        // Graphic_Damage
        public override void Graphic_Damage()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(1);
                isGraphicChange = true;

                chrTouchRect = new Rect(0, 2, 32, 32);
                // The row shifts by 32 per direction value: as int 0 the frame spans y 32 to 64,
                // and as 1 it spans y 64 to 96.
                chrBaseRect = new Rect(128, 32 + (int)direction * 32, 160, 64 + (int)direction*32);
            }
        }
        // Graphic_CreateBalloon
        public override void Graphic_CreateBalloon()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(3);
                isGraphicChange = true;

                chrTouchRect = new Rect(0, 2, 32, 32);

                // The balloon-building pose alternates vertically between two frames in the x 96
                // to 128 column, rather than sideways like the walking frames.
                if ((BDF.Game_System.GameTimer.Time / 64) % 2 == 0)
                {
                    chrBaseRect = new Rect(96, 32, 128, 64);
                }
                else
                {
                    chrBaseRect = new Rect(96, 64, 128, 96);
                }

            }
        }
        // Graphic_BalloonCrash
        public override void Graphic_BalloonCrash()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(2);
                isGraphicChange = true;

                chrTouchRect = new Rect(0, 2, 32, 32);
                // Same frame choice as Graphic_Damage, but with animation index 2 instead of 1.
                chrBaseRect = new Rect(128, 32 + (int)direction * 32, 160, 64 + (int)direction * 32);
            }
        }
        // Graphic_Stand
        public override void Graphic_Stand()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(0);
                isGraphicChange = true;

                chrTouchRect = new Rect(0, 2, 32, 32);
                // The standing pose is a single fixed frame with no timer alternation.
                chrBaseRect = new Rect(64, 0, 96, 32);
            }
        }
        // Graphic_MoveLeft
        public override void Graphic_MoveLeft()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(4);
                isGraphicChange = true;

                chrTouchRect = new Rect(0, 2, 32, 32);

                // The leftward walk alternates between x 0 and x 32 in the row at y 32 to 64.
                if ((BDF.Game_System.GameTimer.Time / 64) % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 32, 32, 64);
                }
                else
                {
                    chrBaseRect = new Rect(32, 32, 64, 64);
                }
            }
        }
        // Graphic_MoveRight
        public override void Graphic_MoveRight()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(4);
                isGraphicChange = true;

                chrTouchRect = new Rect(0, 2, 32, 32);

                // The rightward walk uses the top row, y 0 to 32, alternating between the same two
                // columns as the leftward walk.
                if ((BDF.Game_System.GameTimer.Time / 64) % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 0, 32, 32);
                }
                else
                {
                    chrBaseRect = new Rect(32, 0, 64, 32);
                }
            }
        }

        // Graphic_flightSouthWest
        public override void Graphic_flightSouthWest()
        {
            if (!isGraphicChange)
            {
                // The flight methods do not reassign chrTouchRect, so the touch rectangle keeps
                // whatever a previous Graphic_ call left in it.
                GAnim.Initialize(5);
                isGraphicChange = true;
                // South-west, west and north-west all share the two frames in the row at y 96 to
                // 128.
                if ((BDF.Game_System.GameTimer.Time / 64) % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 96, 32, 128);
                }
                else
                {
                    chrBaseRect = new Rect(32, 96, 64, 128);
                }
            }
        }
        // Graphic_flightWest
        public override void Graphic_flightWest()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;
                if ((BDF.Game_System.GameTimer.Time / 64) % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 96, 32, 128);
                }
                else
                {
                    chrBaseRect = new Rect(32, 96, 64, 128);
                }
            }
        }
        // Graphic_flightNorthWest
        public override void Graphic_flightNorthWest()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;
                if ((BDF.Game_System.GameTimer.Time / 64) % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 96, 32, 128);
                }
                else
                {
                    chrBaseRect = new Rect(32, 96, 64, 128);
                }
            }
        }
        // Graphic_flightNorth
        public override void Graphic_flightNorth()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;

                if ((BDF.Game_System.GameTimer.Time / 64) % 2 == 0)
                {
                    // Straight north picks its row from direction: as int 0 it matches the
                    // westward frames at y 96 to 128, and as 1 it matches the eastward frames at y
                    // 64 to 96.
                    chrBaseRect = new Rect(0, 96 - (int)direction*32, 32, 128 - (int)direction * 32);
                }
                else
                {
                    chrBaseRect = new Rect(32, 96 - (int)direction * 32, 64, 128 - (int)direction * 32);
                }
            }
        }
        // Graphic_flightNorthEast
        public override void Graphic_flightNorthEast()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;
                if ((BDF.Game_System.GameTimer.Time / 64) % 2 == 0)
                {
                    // North-east, south-east and east share the two frames in the row at y 64 to
                    // 96.
                    chrBaseRect = new Rect(0, 64, 32, 96);
                }
                else
                {
                    chrBaseRect = new Rect(32, 64, 64, 96);
                }
            }
        }
        // Graphic_flightSouth
        public override void Graphic_flightSouth()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;

                if ((BDF.Game_System.GameTimer.Time / 64) % 2 == 0)
                {
                    // Straight south uses the same direction-based row choice as straight north,
                    // so both use the same frames for the same facing.
                    chrBaseRect = new Rect(0, 96-(int)direction*32, 32, 128-(int)direction * 32);
                }
                else
                {
                    chrBaseRect = new Rect(32, 96 - (int)direction * 32, 64, 128 - (int)direction * 32);
                }
            }
        }
        // Graphic_flightSouthEast
        public override void Graphic_flightSouthEast()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;
                if ((BDF.Game_System.GameTimer.Time / 64) % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 64, 32, 96);
                }
                else
                {
                    chrBaseRect = new Rect(32, 64, 64, 96);
                }
            }
        }
        // Graphic_flightEast
        public override void Graphic_flightEast()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;
                if ((BDF.Game_System.GameTimer.Time / 64) % 2 == 0)
                {
                    // This frame pair is identical to the north-east and south-east ones, so
                    // eastward flight looks the same at any vertical angle.
                    chrBaseRect = new Rect(0, 64, 32, 96);
                }
                else
                {
                    chrBaseRect = new Rect(32, 64, 64, 96);
                }
            }
        }

        #endregion
    }
}

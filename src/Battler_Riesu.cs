/*
 * Defines a playable battler: its stats, sprite sheet regions, damage handling, four numbered
 * special moves and a move numbered 99. Each call to Specail advances the running move's own GAnim
 * counter by one step and sets the sprite, touch and attack rectangles for that step. The move
 * ends by clearing Status_UseSpecail. SpecailDamage, given the same number, applies that move's
 * effect to a target battler. The two share fields: specialType, picked on the first step of
 * special 4 in SEED state, selects the damage branch, and AbesinAttackCount, reset on that first
 * step, counts hits that rewind the move. GetDamage takes incoming hits either as a boss or
 * through balloons, and its return value tells attackers when to start a death flight.
 */
namespace BDF2007 {
    class Battler_Riesu : Game_Battler {
        /// <summary>
        /// Reset to 0 on the first step of non-SEED special 4 and of SEED special 4 type 1. Only
        /// the non-SEED branch of SpecailDamage case 4 raises it, and while it stays below 30 each
        /// of those hits rewinds the move's counter to 20.
        /// </summary>
        public int AbesinAttackCount = 0;
        /// <summary>
        /// Chosen on step 0 of special 4 in SEED state. It is 1 when flightGageCount is exactly 128
        /// at that moment, otherwise 0. SpecailDamage case 4 reads it to pick between the two SEED
        /// damage branches, so it must be set before any hit lands.
        /// </summary>
        int specialType = 0;
        /// <summary>
        /// Y from the previous step, recorded only in SEED state during specials 2 and 3. It is
        /// compared before it is overwritten, so each comparison is between the last step and the
        /// current one.
        /// </summary>
        int beforeY = 0;

        public Battler_Riesu(int number) {
            GAnim.bInitialize[0] = false;
            // Costs 1 to 4 line up with the special numbers passed to canSpecial and Specail.
            Battler_Number = number;
            MonzetuUpValue = 4.0f;
            MoveSpeed = 1;
            Toughness = 10;
            MAX_MoveSpeed = 5.0;
            flight_power = 4;
            flight_chargeSpeed = 5;
            create_BalloonSpeed = 3.0f;
            MAX_BalloonCount = 4;

            // The sprite cell is 32 by 64 pixels. The touch rect is one pixel shorter at the top
            // (rows 1 to 63). Most Graphic_ methods restore the same touch rect.
            chrBaseRect = new Rect(0, 0, 32, 64);
            chrTouchRect = new Rect(0, 1, 32, 63);

            pictuer_name = "./dat/chr/riesu.png";
            class_version = 1;
            class_name = "リエス";

            cutin_pictuer_name = "./dat/chr/riesu_cutin.png";
            crisis_pictuer_name = "./dat/chr/riesu_crisis.png";
            scutin_pictuer_name = "./dat/chr/riesu_cutin_s.png";
            seed_pictuer_name = "./dat/chr/special_cutin07.png";
            AI = new AI_Riesu(this);

            GBalloon = new Game_Balloon(MAX_BalloonCount, this);
            GRockon = new Game_Rockon(this);
            BATTLER_COST = 350;

            SPECIAL_COST[1] = 40;
            SPECIAL_COST[2] = 50;
            SPECIAL_COST[3] = 60;
            SPECIAL_COST[4] = 200;
        }

        public override bool canSpecial(int special_number) {
            // The gauge is spent only on success. With the costs set in the constructor, only
            // special 4 (200) is above 100 and starts the cut-in. Specials 1 to 3 (40, 50, 60)
            // start no cut-in.
            if (MonzetuGage >= SPECIAL_COST[special_number]) {
                MonzetuGageLevelDown(SPECIAL_COST[special_number]);

                if (SPECIAL_COST[special_number] > 100) BDF.Game_Screen.CutinStart(Game_Screen.CUTIN_TYPE.SPECIAL, PLAYER_ID);

                return true;
            }
            else {
                return false;
            }
        }

      
        /// <summary>
        /// Boss mode and normal mode differ completely. A boss never loses balloons and instead
        /// sums damage until BOSS_MAXHP. A normal battler loses balloons and reports true only when
        /// it is hit with none left.
        /// </summary>
        public override bool GetDamage(Game_Battler AttackBattler, int DamageValue, int PiyoriValue, int InvicibleValue, int x, int y, double VectorForceX, double VectorForceY) {
            //ダメージ
            bool CrashF = false;
            if (bBossFlag) {
                // Refilling to 4 on every hit keeps a boss from running out of balloons. Because
                // of this, CrashF stays false in boss mode, so a boss dies only through the
                // BOSS_TotalDamage check below.
                GBalloon.BalloonCount = 4;
                // The total is scaled up and then truncated. A 100 hit adds 125, and a 3 hit adds
                // 3 (3.75 truncated).
                BOSS_TotalDamage += (int)((double)DamageValue * 1.25);
                USER.BossTotalDamage += (int)((double)DamageValue * 1.25);

                // Integer halving: 5 becomes 2.
                Damage_Value = DamageValue / 2;
                InvincibleCount = 20;
                BDF.Game_Sound.PlaySE(Game_Sound.SE.BOSSHIT);
                BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(39, this);
                Status_Invisible = false;

                // The check runs after the flash and sound, so the killing hit still plays them.
                // The strict comparison means a total exactly equal to BOSS_MAXHP does not kill.
                if (BOSS_TotalDamage > BOSS_MAXHP) {
                    SetDeathFlight("", AttackBattler);
                    if (AttackBattler.PLAYER_ID == BDF.Game_Battlers.MY_ID) {
                        BDF.Game_Screen.bScreenShot = true;
                    }
                }
            }
            else {
                // The test reads the count before any balloon is popped. The hit that pops the
                // last balloon therefore returns false, and only the next hit, landing with zero
                // balloons, returns true.
                if (GBalloon.BalloonCount == 0) {
                    CrashF = true;
                }
                // The popped balloon is credited to the attacker's user record, not to this
                // battler's.
                if (GBalloon.BalloonCount > 0 && SPECIAL_CRASH_BALLOON) {
                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(5, this);
                    Status_Bomb = true;
                    GBalloon.CrashBalloon();
                    AttackBattler.USER.CrashBalloonCount++;
                }
                SetDefaultDamage(DamageValue, PiyoriValue, InvicibleValue, x, y, VectorForceX, VectorForceY);
            }
            return CrashF;
        }

        /// <summary>
        /// Hits from game objects credit the object's OwnerBattler. In boss mode the numbers differ
        /// from the battler overload: damage is divided by 1.25 (100 adds 80), invincibility is 50,
        /// and the killing hit returns at once before the hit sound, flash and Status_Invisible
        /// reset.
        /// </summary>
        public override bool GetDamage(Game_Object gameObject, int DamageValue, int PiyoriValue, int InvicibleValue, int x, int y, double VectorForceX, double VectorForceY) {
            //ダメージ
            bool CrashF = false;
            if (bBossFlag) {
                GBalloon.BalloonCount = 4;
                // The cast truncates: 3 gives 2 (2.4).
                BOSS_TotalDamage += (int)((double)DamageValue / 1.25);
                USER.BossTotalDamage += (int)((double)DamageValue / 1.25);
                Damage_Value = DamageValue / 2;
                InvincibleCount = 50;
                if (BOSS_TotalDamage > BOSS_MAXHP) {
                    SetDeathFlight("", gameObject.OwnerBattler);
                    if (gameObject.OwnerBattler.PLAYER_ID == BDF.Game_Battlers.MY_ID) {
                        BDF.Game_Screen.bScreenShot = true;
                    }
                    // Returning false here means the caller never starts a second death flight on
                    // top of the one just set.
                    return false;
                }
                BDF.Game_Sound.PlaySE(Game_Sound.SE.BOSSHIT);
                BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(39, this);
                Status_Invisible = false;

            }
            else {
                if (GBalloon.BalloonCount == 0) {
                    CrashF = true;
                }
                if (GBalloon.BalloonCount > 0 && SPECIAL_CRASH_BALLOON) {
                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(5, this);
                    Status_Bomb = true;
                    GBalloon.CrashBalloon();
                    gameObject.OwnerBattler.USER.CrashBalloonCount++;
                }
                SetDefaultDamage(DamageValue, PiyoriValue, InvicibleValue, x, y, VectorForceX, VectorForceY);
            }
            return CrashF;
        }

        /// <summary>
        /// Each numbered case applies one move's hit to crash_gb. Most cases do nothing while the
        /// target has invincibility frames. A true result from the target's GetDamage (hit with no
        /// balloons) starts its death flight with a kill message. When this battler is a boss, one
        /// of the target's balloons is also popped directly, because GetDamage alone may not pop
        /// one.
        /// </summary>
        public override void SpecailDamage(Game_Battler crash_gb, int specail_number) {

            switch (specail_number) {
                case 1:
                    break;
                case 2:
                    if (crash_gb.InvincibleCount == 0) {


                        // The target inherits this battler's horizontal speed and gets its
                        // vertical speed plus 10. For example, VectorY 4 gives the target 14. The
                        // same vectors are passed to GetDamage as the knockback force.
                        crash_gb.VectorX = this.VectorX;
                        crash_gb.VectorY = this.VectorY + 10.0;
                        if (crash_gb.GetDamage(this, 100, 3, 10, crash_gb.X, crash_gb.Y, crash_gb.VectorX, crash_gb.VectorY)) {
                            crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + this.PLAYER_NAME + " の流星蹴りで死亡", this);
                        }
                        if (bBossFlag) {
                            if (crash_gb.GBalloon.BalloonCount > 0) crash_gb.GBalloon.CrashBalloon();
                        }
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(16, crash_gb);
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.EXPLOSION);
                        MonzetuComboCountUp();
                        BDF.Game_Screen.SetScreenShake(crash_gb, 4);
                    }
                    break;
                case 3:
                    if (crash_gb.InvincibleCount == 0) {

                        // Only a stunned or death-flying target gets a new random horizontal
                        // speed. For example, a random value of 25 gives 10 - 5 = 5. Otherwise its
                        // own VectorX is kept.
                        if (crash_gb.Status_PIYORI || crash_gb.Status_DeadFlight) crash_gb.VectorX = 10 - BDF.Game_System.GetRandomize160() % 20;
                        // The target is launched from this battler's vertical speed minus 20.
                        // Right after special 3's launch at -15 this gives -35.
                        crash_gb.VectorY = this.VectorY - 20.0;
                        if (crash_gb.GetDamage(this, 100, 3, 10, crash_gb.X, crash_gb.Y, crash_gb.VectorX, crash_gb.VectorY)) {
                            crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + this.PLAYER_NAME + " の昇上拳で死亡", this);
                        }
                        if (bBossFlag) {
                            if (crash_gb.GBalloon.BalloonCount > 0) crash_gb.GBalloon.CrashBalloon();
                        }
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(16, crash_gb);
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.EXPLOSION);
                        MonzetuComboCountUp();
                        BDF.Game_Screen.SetScreenShake(crash_gb, 4);
                    }
                    break;
                case 4:
                    if (!Status_SEED) {
                        if (crash_gb.InvincibleCount == 0) {
                            // The knockback is zero here; the move instead holds the target
                            // through repeated hits.
                            if (crash_gb.GetDamage(this, 120, 6, 10, crash_gb.X, crash_gb.Y, 0.0, 0.0)) {
                                crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + this.PLAYER_NAME + " の奥義 阿部真之輔により死亡", this);
                            }
                            AbesinAttackCount++;
                            // Each hit below 30 sends special 4's counter back to 20, the start of
                            // its dash, so the dash lasts as long as hits keep landing. Hits 1 to
                            // 29 rewind it; from the 30th on, the counter runs out to 80 and the
                            // move ends.
                            if (AbesinAttackCount < 30) {
                                GAnim.Counter[11] = 20;
                            }
                            if (bBossFlag) {
                                if (crash_gb.GBalloon.BalloonCount > 0) crash_gb.GBalloon.CrashBalloon();
                            }
                            BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(24, crash_gb);
                            BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(23, crash_gb);
                            MonzetuComboCountUp();
                            BDF.Game_Sound.PlaySE(Game_Sound.SE.ATK_HIT);
                            BDF.Game_Screen.SetScreenShake(crash_gb, 4);
                        }
                    }
                    else {
                        if (specialType == 0) {//とめて
                            // The target's vertical speed is set before the invincibility check,
                            // so an invincible target is still pushed. The force passed on is
                            // VectorY - 20, which is 0.
                            crash_gb.VectorY = 20.0;

                            if (crash_gb.InvincibleCount == 0) {
                                if (crash_gb.GetDamage(this, 150, 5, 10, crash_gb.X, crash_gb.Y, 0.0, crash_gb.VectorY - 20.0)) {
                                    crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + this.PLAYER_NAME + " の青汁エクスプロージョンが直撃し戦死", this);
                                }
                                if (bBossFlag) {
                                    if (crash_gb.GBalloon.BalloonCount > 0) crash_gb.GBalloon.CrashBalloon();
                                }
                                BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(13, crash_gb);
                                BDF.Game_Screen.SetScreenShake(crash_gb, 4);
                                MonzetuComboCountUp();
                            }
                        }
                        else {//とざけ
                            // This branch has no invincibility check and always pops a target
                            // balloon if one exists, whether or not this battler is a boss.
                            crash_gb.VectorY = -20.0;
                            if (crash_gb.GetDamage(this, 150, 10, 10, crash_gb.X, crash_gb.Y, 0.0, 0.0)) {
                                crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + this.PLAYER_NAME + " のファイナルレジェンドで死亡", this);
                            }
                            if (crash_gb.GBalloon.BalloonCount > 0) crash_gb.GBalloon.CrashBalloon();
                            BDF.Game_Sound.PlaySE(Game_Sound.SE.EXPLOSION2);
                            BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(40, crash_gb);
                            BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(68, 0, 0, crash_gb);
                            BDF.Game_Screen.SetScreenShake(crash_gb, 10);
                            // This battler jumps to the target's X. The combo count is raised with
                            // false, unlike every other case.
                            this.X = crash_gb.X;
                            MonzetuComboCountUp(false);
                        }
                    }
                    break;

                case 99:
                    // Same hit as the type-0 SEED branch of case 4. It pairs with Specail case 99,
                    // which runs the same timeline as that branch.
                    crash_gb.VectorY = 20.0;

                    if (crash_gb.InvincibleCount == 0) {
                        if (crash_gb.GetDamage(this, 150, 5, 10, crash_gb.X, crash_gb.Y, 0.0, crash_gb.VectorY - 20.0)) {
                            crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + this.PLAYER_NAME + " の青汁エクスプロージョンが直撃し戦死", this);
                        }
                        if (bBossFlag) {
                            if (crash_gb.GBalloon.BalloonCount > 0) crash_gb.GBalloon.CrashBalloon();
                        }
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(13, crash_gb);
                        BDF.Game_Screen.SetScreenShake(crash_gb, 4);
                        MonzetuComboCountUp();
                    }
                    break;
            }
        }

        /// <summary>
        /// Every case is empty, so a special hit delivered through a game object applies no extra
        /// effect on this battler.
        /// </summary>
        public override void SpecailDamage(Game_Battler crash_gb, int specail_number, Game_Object gameObject) {

            switch (specail_number) {
                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    break;
            }
        }

        /// <summary>
        /// Each case works the same way. Every call resets the touch rect and clears the attack
        /// rect first, so a hit area exists only on the steps that set it again below. The sprite
        /// for the current counter value is then chosen, the counter is advanced, and once it
        /// passes the case's limit Status_UseSpecail is cleared and the counter returns to 0.
        /// </summary>
        public override void Specail(int number) {
            //必殺技実行
            int counter;
            switch (number) {
                case 1://必殺技１ リエスマンタ
                    GAnim.Initialize(8);
                    isGraphicChange = true;
                    chrTouchRect = new Rect(0, 1, 32, 64);
                    chrAttackRect = new Rect(0, 0, 0, 0);
                    counter = GAnim.Counter[8];

                    // Sprite steps: 0 to 19, 20 to 34, 35 to 69, then two alternating frames from
                    // 70 on. Time / 64 % 2 switches frame every 64 ticks: Time 0 to 63 gives the
                    // first frame, 64 to 127 the second.
                    if (counter >= 0 & counter < 20) chrBaseRect = new Rect(64, 64, 96, 128);
                    if (counter >= 20 & counter < 35) chrBaseRect = new Rect(96, 64, 128, 128);
                    if (counter >= 35 & counter < 70) chrBaseRect = new Rect(128, 64, 160, 128);
                    if (counter >= 70) {

                        if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0) {
                            chrBaseRect = new Rect(192, 64, 224, 128);
                        }
                        else {
                            chrBaseRect = new Rect(224, 64, 256, 128);
                        }
                    }
                    if (counter == 5) BDF.Game_Sound.PlaySE(Game_Sound.SE.APPEAR_MONSTER);
                    if (counter == 70) BDF.Game_Sound.PlaySE(Game_Sound.SE.ENERGY_UP);
                    if (counter == 70) BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(6, 0, -32, this);
                    // At 150 the move ends and gives bonus values through the Bonus fields and
                    // Status_Bonus. It never sets an attack rect, so it deals no damage.
                    if (GAnim.Counter[8] >= 150) {
                        Status_Bonus = true;
                        Bonusflight_power = 1;
                        Bonusflight_chargeSpeed = 1;
                        BonusMAX_MoveSpeed = 2.0;
                        Bonuscreate_BalloonSpeed = 2.0f;//バルーン生成速度
                        BonusMonzetuUpValue = 2.0f;
                        Status_UseSpecail = false;
                        GAnim.Counter[8] = 0;
                    }
                    GAnim.Counter[8]++;
                    break;
                case 2://必殺技２ リエスローリング

                    GAnim.Initialize(9);
                    isGraphicChange = true;
                    DirectionLock = true;
                    chrTouchRect = new Rect(0, 1, 32, 64);
                    chrAttackRect = new Rect(0, 0, 0, 0);
                    counter = GAnim.Counter[9];

                    // In SEED state, from step 6 on, a step with no change in Y jumps the counter
                    // to 41. The increment below makes it 42, which passes 40 and ends the move at
                    // once.
                    if (counter > 5) {
                        if (Status_SEED) {
                            if (beforeY == Y) {
                                GAnim.Counter[9] = 41;
                            }
                        }
                    }
                    if (Status_SEED) {
                        beforeY = Y;
                    }
                    // direction picks the row: direction 0 uses rows 192 to 256 and direction 1
                    // uses rows 128 to 192.
                    if (counter >= 0 & counter < 5) chrBaseRect = new Rect(160, 192 - direction * 64, 192, 256 - direction * 64);
                    if (counter == 5) {
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.ATK_BLOW);
                        // Upward speed is dropped before the push, so the dive always heads down
                        // by at least 10. For example, -3 becomes 0 and then 10, while 4 becomes
                        // 14.
                        if (VectorY < 0) VectorY = 0;
                        VectorY += 10;
                    }
                    // Steps 5 to 39 carry a full-body attack rect; SpecailDamage case 2 handles
                    // what it hits.
                    if (counter >= 5 & counter < 40) {
                        chrTouchRect = new Rect(0, 1, 32, 64);
                        chrBaseRect = new Rect(192, 192 - direction * 64, 224, 256 - direction * 64);
                        chrAttackRect = new Rect(0, 0, 32, 64);
                    }
                    GAnim.Counter[9]++;
                    if (GAnim.Counter[9] > 40) {
                        Status_UseSpecail = false;
                        GAnim.Counter[9] = 0;
                    }
                    break;
                case 3://必殺技３ リエスアッパーセイバー
                    GAnim.Initialize(10);
                    isGraphicChange = true;
                    DirectionLock = false;
                    chrTouchRect = new Rect(0, 1, 32, 64);
                    chrAttackRect = new Rect(0, 0, 0, 0);
                    counter = GAnim.Counter[10];
                    if (counter == 0) {
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(49, X, Y);
                    }
                    // In SEED state, from step 11 on, any step where Y grew since the last step
                    // stops vertical motion and jumps the counter to 61. After the increment it
                    // reaches 62, which passes 60 and ends the move.
                    if (counter > 10) {
                        if (Status_SEED) {
                            if (beforeY < Y) {
                                VectorY = 0;
                                GAnim.Counter[10] = 61;
                            }
                        }
                    }
                    if (Status_SEED) {
                        beforeY = Y;
                    }
                    if (counter >= 0 & counter < 10) chrBaseRect = new Rect(96, 192 - direction * 64, 128, 256 - direction * 64);
                    if (counter == 10) {
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.ATK_BLOW);
                        // Downward speed is cleared before the lift, so the rise always starts at
                        // -15 or faster. For example, 6 becomes -15, while -2 becomes -17.
                        if (VectorY > 0) VectorY = 0;
                        VectorY -= 15;
                    }
                    // Steps 10 to 59 carry the attack rect handled by SpecailDamage case 3.
                    if (counter >= 10 & counter < 60) {
                        chrTouchRect = new Rect(0, 0, 32, 64);
                        chrAttackRect = new Rect(0, 0, 32, 64);
                        chrBaseRect = new Rect(128, 192 - direction * 64, 160, 256 - direction * 64);
                    }
                    GAnim.Counter[10]++;
                    if (GAnim.Counter[10] > 60) {
                        Status_UseSpecail = false;
                        GAnim.Counter[10] = 0;
                    }
                    break;
                case 4://必殺技４ リエス阿部
                    GAnim.Initialize(11);
                    isGraphicChange = true;
                    DirectionLock = false;
                    chrTouchRect = new Rect(0, 1, 32, 64);
                    chrAttackRect = new Rect(0, 0, 0, 0);
                    counter = GAnim.Counter[11];
                    // Outside SEED state the move is a steered dash. Inside it, specialType chosen
                    // on step 0 selects a column blast (type 0) or a fast invisible charge (type
                    // 1).
                    if (Status_SEED == false) {
                        if (counter >= 0 & counter < 20) chrBaseRect = new Rect(256, 64 - direction * 64, 288, 128 - direction * 64);
                        if (counter == 0) {
                            BDF.Game_Sound.PlaySE(Game_Sound.SE.ENERGY_UP);
                            AbesinAttackCount = 0;
                            BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(6, 0, -32, this);
                        }
                        if (counter == 20) BDF.Game_Sound.PlaySE(Game_Sound.SE.THROWING);
                        // direction 0 moves left at -15 and direction 1 moves right at 15. The
                        // speed is reapplied on every step from 20 on.
                        if (counter >= 20) {
                            if (direction == 0) {
                                VectorX = -15;
                            }
                            if (direction == 1) {
                                VectorX = 15;
                            }
                        }
                        if (counter >= 20 & counter < 80) {
                            // Key 1 sets VectorY to -5 and key 2 sets it to +5. If both are held,
                            // key 2 is checked last and wins.
                            if (USER.PressKey[1]) {
                                VectorY = -5.0;
                            }
                            if (USER.PressKey[2]) {
                                VectorY = 5.0;
                            }
                            // During the dash the touch and attack rects widen to 64. The attack
                            // area covers only the lower half (rows 32 to 64).
                            chrTouchRect = new Rect(0, 1, 64, 64);
                            chrBaseRect = new Rect(288, 64 - direction * 64, 352, 128 - direction * 64);
                            chrAttackRect = new Rect(0, 32, 64, 64);
                        }
                        GAnim.Counter[11]++;
                        if (GAnim.Counter[11] > 80) {
                            Status_UseSpecail = false;
                            GAnim.Counter[11] = 0;
                        }
                    }
                    else {
                        if (counter == 0) {
                            specialType = 0;
                            // Only an exactly full value of 128 selects type 1; any other value,
                            // such as 127, selects type 0.
                            if (flightGageCount == 128) {
                                specialType = 1;
                            }
                        }
                        if (specialType == 0) {
                            if (counter >= 0 & counter < 10) {
                                chrBaseRect = new Rect(64, 256, 96, 320);
                            }
                            if (counter >= 10 & counter < 12) {
                                chrBaseRect = new Rect(96, 256, 128, 320);
                            }
                            if (counter >= 12) {
                                chrBaseRect = new Rect(128, 256, 160, 320);
                            }
                            // Steps 0 to 12 play one of three noise sounds in turn by counter % 3.
                            // For example, 0 plays the first, 4 the second and 11 the third. That
                            // is 13 sounds in all before the blast.
                            if (counter <= 12) {
                                if (counter % 3 == 0) {
                                    BDF.Game_Sound.PlaySE(Game_Sound.SE.NOIZE1);
                                }
                                else if (counter % 3 == 1) {
                                    BDF.Game_Sound.PlaySE(Game_Sound.SE.NOIZE2);
                                }
                                else if (counter % 3 == 2) {
                                    BDF.Game_Sound.PlaySE(Game_Sound.SE.NOIZE3);
                                }
                            }

                            // The attack rect is set only on step 13. Because every call starts by
                            // clearing it, the blast can hit on that one step only. It spans 256
                            // pixels across (-128 to 128), and its vertical bounds are taken from
                            // Y and the map height.
                            if (counter == 13) {
                                BDF.Game_Sound.PlaySE(Game_Sound.SE.EXPLOSION);
                                chrAttackRect = new Rect(-128, -Y, 128, BDF.Game_Map.Height);
                                BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(69, 0, BDF.Game_Map.Height - Y, this);
                            }
                            GAnim.Counter[11] += 1;
                            if (GAnim.Counter[11] > 40) {
                                Status_UseSpecail = false;
                                GAnim.Counter[11] = 0;
                            }
                        }
                        else {
                            if (counter >= 0 & counter < 20) chrBaseRect = new Rect(256, 64 - direction * 64, 288, 128 - direction * 64);
                            if (counter == 0) {
                                BDF.Game_Sound.PlaySE(Game_Sound.SE.ENERGY_UP);
                                AbesinAttackCount = 0;
                                BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(6, 0, -32, this);
                            }
                            if (counter == 20) {
                                BDF.Game_Sound.PlaySE(Game_Sound.SE.THROWING);
                            }
                            // From step 20 on, the attack rect stretches from this battler to the
                            // map edge it faces. The speed is ±30 and vertical speed is zeroed.
                            // Invincibility is refreshed to 30 on every step, so it holds for the
                            // whole charge.
                            if (counter >= 20) {
                                if (direction == 0) {
                                    chrAttackRect = new Rect(-X, 0, 0, 64);
                                    VectorX = -30;
                                }
                                else {
                                    chrAttackRect = new Rect(32, 0, BDF.Game_Map.Width, 64);
                                    VectorX = 30;
                                }
                                Status_Invisible = true;
                                InvincibleCount = 30;
                                VectorY = 0;
                            }

                            GAnim.Counter[11]++;
                            if (GAnim.Counter[11] > 50) {
                                // Invisibility is cleared only here, when the counter passes 50.
                                Status_Invisible = false;
                                Status_UseSpecail = false;
                                GAnim.Counter[11] = 0;
                            }
                        }
                    }
                    break;
                case 99:
                    // It runs the same blast timeline as the type-0 SEED branch of special 4 and
                    // shares counter 11 with it. It has no SEED check and no specialType choice.
                    GAnim.Initialize(11);
                    isGraphicChange = true;
                    DirectionLock = false;
                    chrTouchRect = new Rect(0, 1, 32, 64);
                    chrAttackRect = new Rect(0, 0, 0, 0);
                    counter = GAnim.Counter[11];
                    if (counter >= 0 & counter < 10) {
                        chrBaseRect = new Rect(64, 256, 96, 320);
                    }
                    if (counter >= 10 & counter < 12) {
                        chrBaseRect = new Rect(96, 256, 128, 320);
                    }
                    if (counter >= 12) {
                        chrBaseRect = new Rect(128, 256, 160, 320);
                    }
                    if (counter <= 12) {
                        if (counter % 3 == 0) {
                            BDF.Game_Sound.PlaySE(Game_Sound.SE.NOIZE1);
                        }
                        else if (counter % 3 == 1) {
                            BDF.Game_Sound.PlaySE(Game_Sound.SE.NOIZE2);
                        }
                        else if (counter % 3 == 2) {
                            BDF.Game_Sound.PlaySE(Game_Sound.SE.NOIZE3);
                        }
                    }

                    if (counter == 13) {
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.EXPLOSION);
                        chrAttackRect = new Rect(-128, -Y, 128, BDF.Game_Map.Height);
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(69, 0, BDF.Game_Map.Height - Y, this);
                    }
                    GAnim.Counter[11] += 1;
                    if (GAnim.Counter[11] > 40) {
                        Status_UseSpecail = false;
                        GAnim.Counter[11] = 0;
                    }
                    break;
            }
        }

      

        //***リエス***
        public override void Graphic_PIYORI() {
            //ピヨリ表示
            GAnim.Initialize(7);
            // Unlike the other Graphic_ methods, this one does not check isGraphicChange, so the
            // stun pose overrides any graphic already chosen for the step.
            isGraphicChange = true;
            chrTouchRect = new Rect(0, 1, 32, 63);
            chrBaseRect = new Rect(64, 192 - direction * 64, 96, 256 - direction * 64);
        }
        public override void Graphic_DeathFlight() {
            //吹っ飛び表示
            if (isGraphicChange == false) {
                GAnim.Initialize(6);
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 1, 32, 63);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0) {
                    chrBaseRect = new Rect(0, 256, 32, 320);
                }
                else {
                    chrBaseRect = new Rect(32, 256, 64, 320);
                }
            }
        }
        public override void Graphic_Damage() {
            //ダメージ表示
            if (isGraphicChange == false) {
                GAnim.Initialize(1);
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 1, 32, 63);
                chrBaseRect = new Rect(64, 192 - direction * 64, 96, 256 - direction * 64);
            }
        }
        public override void Graphic_CreateBalloon() {
            //バルーン生成表示
            if (isGraphicChange == false) {
                GAnim.Initialize(3);
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 1, 32, 63);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0) {
                    chrBaseRect = new Rect(96, 0, 128, 64);
                }
                else {
                    chrBaseRect = new Rect(128, 0, 160, 64);
                }
            }
        }
        public override void Graphic_BalloonCrash() {
            //バルーンが割れたとき表示
            if (isGraphicChange == false) {
                GAnim.Initialize(2);
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 1, 32, 63);
                chrBaseRect = new Rect(64, 192 - direction * 64, 96, 256 - direction * 64);
            }
        }
        public override void Graphic_Stand() {
            //待機
            if (isGraphicChange == false) {
                GAnim.Initialize(0);
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 1, 32, 63);
                // Sprite timing: standing frame for steps 0 to 149, a short frame for 150 to 159,
                // then two alternating frames.
                int counter = GAnim.Counter[0];
                if (counter >= 0 & counter < 150) chrBaseRect = new Rect(64, 0, 96, 64);
                if (counter >= 150 & counter < 160) chrBaseRect = new Rect(160, 64, 192, 128);
                if (counter >= 160) {

                    if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0) {
                        chrBaseRect = new Rect(192, 64, 224, 128);
                    }
                    else {
                        chrBaseRect = new Rect(224, 64, 256, 128);
                    }
                }
                // The clamp plus the increment leaves the counter at 201 on every later call. It
                // stays in the alternating branch and never grows without limit.
                if (counter >= 200) {
                    GAnim.Counter[0] = 200;
                }
                GAnim.Counter[0]++;
            }
        }
        public override void Graphic_MoveLeft() {
            //左移動表示
            if (isGraphicChange == false) {
                GAnim.Initialize(4);
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 1, 32, 63);
                // Left and right moves share animation slot 4 and differ only in sprite row: left
                // uses rows 64 to 128 and right uses rows 0 to 64.
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0) {
                    chrBaseRect = new Rect(0, 64, 32, 128);
                }
                else {
                    chrBaseRect = new Rect(32, 64, 64, 128);
                }
            }
        }
        public override void Graphic_MoveRight() {
            //右移動表示
            if (isGraphicChange == false) {
                GAnim.Initialize(4);
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 1, 32, 63);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0) {
                    chrBaseRect = new Rect(0, 0, 32, 64);
                }
                else {
                    chrBaseRect = new Rect(32, 0, 64, 64);
                }
            }
        }
        public override void Graphic_flightSouthWest() {
            //南西表示
            if (isGraphicChange == false) {
                GAnim.Initialize(5);
                isGraphicChange = true;
                // None of the flight poses resets chrTouchRect, so the touch rect from the
                // previous pose stays in use. All three westward poses use the same row, 192 to
                // 256.
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0) {
                    chrBaseRect = new Rect(0, 192, 32, 256);
                }
                else {
                    chrBaseRect = new Rect(32, 192, 64, 256);
                }
            }
        }
        public override void Graphic_flightWest() {
            //西
            if (isGraphicChange == false) {
                GAnim.Initialize(5);
                isGraphicChange = true;
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0) {
                    chrBaseRect = new Rect(0, 192, 32, 256);
                }
                else {
                    chrBaseRect = new Rect(32, 192, 64, 256);
                }
            }
        }
        public override void Graphic_flightNorthWest() {
            //北西
            if (isGraphicChange == false) {
                GAnim.Initialize(5);
                isGraphicChange = true;
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0) {
                    chrBaseRect = new Rect(0, 192, 32, 256);
                }
                else {
                    chrBaseRect = new Rect(32, 192, 64, 256);
                }
            }
        }
        public override void Graphic_flightNorth() {
            //北	
            if (isGraphicChange == false) {
                GAnim.Initialize(5);
                isGraphicChange = true;
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0) {
                    // direction chooses the row: direction 0 uses rows 128 to 192 and direction 1
                    // uses rows 192 to 256, matching the east and west flight rows.
                    chrBaseRect = new Rect(0, 128 + direction * 64, 32, 192 + direction * 64);
                }
                else {
                    chrBaseRect = new Rect(32, 128 + direction * 64, 64, 192 + direction * 64);
                }
            }
        }
        public override void Graphic_flightNorthEast() {
            //北東
            if (isGraphicChange == false) {
                GAnim.Initialize(5);
                isGraphicChange = true;
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0) {
                    // All eastward and southern flight poses use the same frames, in rows 128 to
                    // 192.
                    chrBaseRect = new Rect(0, 128, 32, 192);
                }
                else {
                    chrBaseRect = new Rect(32, 128, 64, 192);
                }
            }
        }
        public override void Graphic_flightSouth() {
            //南			//通常飛行中
            if (isGraphicChange == false) {
                GAnim.Initialize(5);
                isGraphicChange = true;
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0) {
                    chrBaseRect = new Rect(0, 128, 32, 192);
                }
                else {
                    chrBaseRect = new Rect(32, 128, 64, 192);
                }
            }
        }
        public override void Graphic_flightSouthEast() {
            //南東
            if (isGraphicChange == false) {
                GAnim.Initialize(5);
                isGraphicChange = true;
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0) {
                    chrBaseRect = new Rect(0, 128, 32, 192);
                }
                else {
                    chrBaseRect = new Rect(32, 128, 64, 192);
                }
            }
        }
        public override void Graphic_flightEast() {
            //東
            if (isGraphicChange == false) {
                GAnim.Initialize(5);
                isGraphicChange = true;
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0) {
                    chrBaseRect = new Rect(0, 128, 32, 192);
                }
                else {
                    chrBaseRect = new Rect(32, 128, 64, 192);
                }
            }
        }
    }
}

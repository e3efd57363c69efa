/*
 * Defines one playable battler type for a balloon-fight battle. The constructor sets its movement,
 * balloon and special-gauge stats, its sprite sheet paths and its helpers; the rest overrides
 * hooks of Game_Battler. canSpecial pays the gauge cost of a special, and Specail then runs that
 * special one tick per call: it advances an animation counter, picks a sprite frame, changes
 * velocity and clears Status_UseSpecail once the counter passes its limit. The SpecailDamage
 * overloads apply a special's hit to another battler, which in turn goes through GetDamage for
 * boss damage totals or the usual balloon crash. The field c carries the last special counter from
 * Specail into SpecailDamage, and every sprite row shifts by SEED_Y while Status_SEED is set.
 */
namespace BDF2007
{
    class Battler_Housei : Game_Battler, Interface_Battler, Interface_Graphic_Pattern
    {

        /// <summary>
        /// Counter value seen by the most recent Specail call. It is kept so that SpecailDamage
        /// case 4 can deal damage only on every third tick of that special.
        /// </summary>
        private int c = 0;
        /// <summary>
        /// Facing latched when special 1, 2 or 99 starts, so the sprite row stays fixed if
        /// direction changes during the move. Special 3 never assigns it and reuses whatever value
        /// was last latched.
        /// </summary>
        private int Specail2Direct = 0;
        /// <summary>
        /// Extra ticks added to special 1's duration, taken as a third of flightGageCount on its
        /// first tick. For example, 30 gives 10, so the non-SEED run lasts until the counter passes
        /// 50 instead of 40.
        /// </summary>
        private int power;

        /// <summary>
        /// Stats, sprite paths, helpers and costs are assigned in sequence. The only ordering
        /// dependency is that the balloon helper reads a value set earlier.
        /// </summary>
        public Battler_Housei(int number)
        {
            // Clears the flag of animation slot 0. The methods below use GAnim slots 0 to 11: slot
            // 4 is shared by both walk poses, slot 5 by every flight pose, and slot 11 by specials
            // 4 and 99.
            GAnim.bInitialize[0] = false;

            Battler_Number = number;

            /*-----------------------------------------------
			　基本ステータス初期化
			-----------------------------------------------*/
            MonzetuUpValue = 5f;

            MoveSpeed = 0.6;
            Toughness = 10;

            MAX_MoveSpeed = 4.0f;
            flight_power = 3;
            flight_chargeSpeed = 3;

            create_BalloonSpeed = 2.5f;
            // MAX_BalloonCount must be set before Game_Balloon is constructed below, because that
            // constructor receives it as the balloon capacity.
            MAX_BalloonCount = 4;

            /*-----------------------------------------------
			　グラフィック初期化
			-----------------------------------------------*/
            chrBaseRect = new Rect(0, 0, 32, 32);
            // Every ground and hit pose below resets the touch box to this one, while flight poses
            // leave it as they find it. Specials use a top offset of 1 or a box 64 pixels tall.
            chrTouchRect = new Rect(0, 2, 32, 32);
            pictuer_name = "./dat/chr/housei.png";
            
            class_version = 1;
            class_name = "DAN";

            cutin_pictuer_name = "./dat/chr/housei_cutin.png";
            crisis_pictuer_name = "./dat/chr/housei_crisis.png";
            scutin_pictuer_name = "./dat/chr/housei_cutin_s.png";
            seed_pictuer_name = "./dat/chr/special_cutin09.png";

            /*-----------------------------------------------
			　クラス初期化
			-----------------------------------------------*/
            AI = new AI_Dan(this);
            // The balloon helper is sized from MAX_BalloonCount (4), assigned above.
            GBalloon = new Game_Balloon(MAX_BalloonCount, this);
            GRockon = new Game_Rockon(this);

            /*-----------------------------------------------
            　コスト初期化
            -----------------------------------------------*/
            BATTLER_COST = 350;

            /*-----------------------------------------------
            　スペシャルゲージ消費量初期化
            -----------------------------------------------*/
            SPECIAL_COST[1] = 60;
            // Costs are indexed by the special numbers handled in Specail. canSpecial shows a
            // cut-in only for costs strictly above 100, so with these values special 2 (120) and
            // special 4 (200) get one, while special 1 (60) and special 3 (100) do not.
            SPECIAL_COST[2] = 120;
            SPECIAL_COST[3] = 100;
            SPECIAL_COST[4] = 200;
        }

        /*-----------------------------------------------
		　ステータス異常について
		-----------------------------------------------*/
        private int SEED_Y
        {
            // Row offset added to every sprite rectangle: 224 while Status_SEED is set, otherwise
            // 0. For example, the idle frame (64, 0, 96, 32) becomes (64, 224, 96, 256).
            get
            {
                if (Status_SEED)
                {
                    return 224;
                }
                else return 0;
            }
        }

        /// <summary>
        /// スペシャルを発動できるかどうか
        /// </summary>
        /// <param name="special_number"></param>
        public override bool canSpecial(int special_number)
        {
            // Checks and pays in one step. If the gauge covers the cost, the gauge is lowered by
            // that amount and true is returned; otherwise nothing changes and false is returned. A
            // gauge exactly equal to the cost succeeds, for example 60 of 60 for special 1.
            if (MonzetuGage >= SPECIAL_COST[special_number])
            {
                MonzetuGageLevelDown(SPECIAL_COST[special_number]);

                //スペシャル発動なら演出
                if (SPECIAL_COST[special_number] > 100)
                    BDF.Game_Screen.CutinStart(Game_Screen.CUTIN_TYPE.SPECIAL, PLAYER_ID);

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns true only in the non-boss branch, and only when the battler had no balloons at
        /// the moment of the hit; callers such as SpecailDamage then start the death flight
        /// themselves. In boss mode it always returns false and handles defeat inside.
        /// </summary>
        public override bool GetDamage(Game_Battler AttackBattler, int DamageValue, int PiyoriValue, int InvicibleValue, int x, int y, double VectorForceX, double VectorForceY)
        {
            bool deathFlag = false;

            // In boss mode, balloons are refilled to 4 on every hit so they never run out. Defeat
            // comes instead from accumulated damage.
            if (bBossFlag)
            {
                GBalloon.BalloonCount = 4;
                // Damage from a battler counts 1.25 times toward the boss total, truncated to int.
                // For example, 100 adds 125 and 30 adds 37.
                BOSS_TotalDamage += (int)(DamageValue * 1.25);
                USER.BossTotalDamage += (int)(DamageValue * 1.25);
                // Damage_Value becomes half the raw damage (100 gives 50). The invincibility
                // window is fixed at 20 ticks rather than taken from InvicibleValue.
                Damage_Value = DamageValue / 2;
                InvincibleCount = 20;
                BDF.Game_Sound.PlaySE(Game_Sound.SE.BOSSHIT);
                BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(39, this);
                Status_Invisible = false;

                //ボスの累計ダメージが最大HPを超えたら撃墜
                if (BOSS_TotalDamage > BOSS_MAXHP)
                {
                    // The comparison is strictly greater, so a total equal to BOSS_MAXHP does not
                    // yet defeat the boss. The death flight gets an empty message and is credited
                    // to the attacker.
                    SetDeathFlight("", AttackBattler);

                    //あなたが倒した時はスクリーンショット
                    if (AttackBattler.PLAYER_ID == BDF.Game_Battlers.MY_ID)
                    {
                        // Only the client whose own player landed the defeating hit takes a
                        // screenshot.
                        BDF.Game_Screen.bScreenShot = true;
                    }
                }

                /*-----------------------------------------------
				　ボスじゃない場合の通常時
				-----------------------------------------------*/
            }
            else
            {
                //バルーンが無いときはバルーン数０
                if (GBalloon.BalloonCount == 0)
                {
                    // The count is read before any crash below, so a hit that pops the last
                    // balloon does not kill. Only a hit taken with zero balloons is fatal.
                    deathFlag = true;
                }

                //特殊効果が有効ならバルーンをクラッシュさせる
                if (GBalloon.BalloonCount > 0 & SPECIAL_CRASH_BALLOON)
                {
                    // This override pops a balloon itself only while SPECIAL_CRASH_BALLOON is set,
                    // and credits the crash to the attacker's user.
                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(5, this);

                    Status_Bomb = true;

                    GBalloon.CrashBalloon();

                    AttackBattler.USER.CrashBalloonCount++;
                }

                // Knockback, stun and invincibility go through SetDefaultDamage with the caller's
                // values in every non-boss case, including the fatal one.
                SetDefaultDamage(DamageValue, PiyoriValue, InvicibleValue, x, y, VectorForceX, VectorForceY);
            }

            return deathFlag;
        }

        /// <summary>
        /// Works like the battler overload except for the source. Credit goes to the object's
        /// OwnerBattler, and in boss mode damage counts at 1/1.25 instead of 1.25 (100 adds 80, 99
        /// adds 79), with a 50-tick invincibility window.
        /// </summary>
        public override bool GetDamage(Game_Object gameObject, int DamageValue, int PiyoriValue, int InvicibleValue, int x, int y, double VectorForceX, double VectorForceY)
        {
            bool deathFlag = false;

            if (bBossFlag)
            {
                GBalloon.BalloonCount = 4;
                BOSS_TotalDamage += (int)(DamageValue / 1.25);
                USER.BossTotalDamage += (int)(DamageValue / 1.25);
                Damage_Value = DamageValue / 2;
                InvincibleCount = 50;

                //ボスのHPが最大なら「やったぜ！」
                if (BOSS_TotalDamage > BOSS_MAXHP)
                {
                    SetDeathFlight("", gameObject.OwnerBattler);

                    if (gameObject.OwnerBattler.PLAYER_ID == BDF.Game_Battlers.MY_ID)
                    {
                        BDF.Game_Screen.bScreenShot = true;
                    }

                    // When this hit defeats the boss the method returns at once, so the boss-hit
                    // sound, the flash and the Status_Invisible reset below are skipped.
                    return false;
                }

                BDF.Game_Sound.PlaySE(Game_Sound.SE.BOSSHIT);
                BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(39, this);
                Status_Invisible = false;

                /*-----------------------------------------------
				　ボスじゃない場合の通常時
				-----------------------------------------------*/
            }
            else
            {
                //バルーンが無いときはバルーン数０
                if (GBalloon.BalloonCount == 0)
                {
                    // As in the battler overload, having zero balloons before the hit is what
                    // makes it fatal.
                    deathFlag = true;
                }

                //特殊効果が有効ならバルーンをクラッシュさせる
                if (GBalloon.BalloonCount > 0 & SPECIAL_CRASH_BALLOON)
                {
                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(5, this);

                    Status_Bomb = true;

                    GBalloon.CrashBalloon();

                    // The crash is credited to the user of the object's owner rather than to the
                    // object.
                    gameObject.OwnerBattler.USER.CrashBalloonCount++;
                }

                SetDefaultDamage(DamageValue, PiyoriValue, InvicibleValue, x, y, VectorForceX, VectorForceY);
            }

            return deathFlag;
        }
        /// <summary>
        /// 必殺技を食らった時
        /// </summary>
        /// <param name="specail_number"></param>
        public override void SpecailDamage(Game_Battler crash_gb, int specail_number)
        {
            switch (specail_number)
            {
                case 1:
                    if (crash_gb.InvincibleCount == 0)
                    {
                        // Knockback follows the direction latched when special 1 started.
                        // Direction 0 throws the target 10 toward negative X relative to this
                        // battler's own VectorX, any other value 10 toward positive X. For
                        // example, with direction 0 and VectorX -20 the target gets -30.
                        if (Specail2Direct == 0)
                        {
                            crash_gb.VectorX = this.VectorX - 10;
                        }
                        else
                        {
                            crash_gb.VectorX = this.VectorX + 10;
                        }
                        crash_gb.VectorY = this.VectorY;
                        
                        // Deals damage 100 with PiyoriValue 5 and InvicibleValue 10.
                        if (crash_gb.GetDamage(this, 100, 5, 10, crash_gb.X, crash_gb.Y, crash_gb.VectorX, crash_gb.VectorY))
                        {
                            crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + this.PLAYER_NAME + " のコークスクリューブローで死亡", this);
                        }

                        // A boss attacker also pops one of the target's balloons directly, in
                        // addition to whatever GetDamage did.
                        if (bBossFlag)
                        {
                            if (crash_gb.GBalloon.BalloonCount > 0) crash_gb.GBalloon.CrashBalloon();
                        }

                        // Every landed hit is followed by two flashes on the target, an explosion
                        // sound, a combo count and a screen shake.
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(16, crash_gb);
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.EXPLOSION);
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(35, crash_gb);
                        MonzetuComboCountUp();
                        BDF.Game_Screen.SetScreenShake(crash_gb, 4);
                    }
                    break;

                case 2:
                    if (crash_gb.InvincibleCount == 0)
                    {
                        // Special 2 keeps the target level with this battler's horizontal speed
                        // and drives it 10 faster along positive Y. The PiyoriValue here is 3
                        // instead of 5.
                        crash_gb.VectorX = this.VectorX;
                        crash_gb.VectorY = this.VectorY + 10;
                       
                        if (crash_gb.GetDamage(this, 100, 3, 10, crash_gb.X, crash_gb.Y, crash_gb.VectorX, crash_gb.VectorY))
                        {
                            crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + this.PLAYER_NAME + " のグレートマッハキックで死亡", this);
                        }

                        if (bBossFlag)
                        {
                            if (crash_gb.GBalloon.BalloonCount > 0) crash_gb.GBalloon.CrashBalloon();
                        }

                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(16, crash_gb);
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.EXPLOSION);
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(37, crash_gb);
                        MonzetuComboCountUp();
                        BDF.Game_Screen.SetScreenShake(crash_gb, 4);
                    }
                    break;

                case 3:
                    if (crash_gb.InvincibleCount == 0)
                    {
                        // The horizontal throw is randomised only for a target already in PIYORI
                        // or death flight; otherwise its VectorX is left unchanged. For a
                        // non-negative random value the result lies between 10 and -9.
                        if(crash_gb.Status_PIYORI || crash_gb.Status_DeadFlight) crash_gb.VectorX = 10 - BDF.Game_System.GetRandomize160() % 20;
                        // The target is lifted 20 toward negative Y relative to this battler's own
                        // vertical speed.
                        crash_gb.VectorY = this.VectorY - 20;
                       
                        if (crash_gb.GetDamage(this, 100, 5, 10, crash_gb.X, crash_gb.Y, crash_gb.VectorX, crash_gb.VectorY))
                        {
                            crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + this.PLAYER_NAME + " のモンキーアッパーで死亡", this);
                        }

                        if (bBossFlag)
                        {
                            if (crash_gb.GBalloon.BalloonCount > 0) crash_gb.GBalloon.CrashBalloon();
                        }

                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(16, crash_gb);
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.EXPLOSION);
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(36, crash_gb);
                        MonzetuComboCountUp();
                        BDF.Game_Screen.SetScreenShake(crash_gb, 4);
                    }
                    break;

                case 4:
                    if (crash_gb.InvincibleCount == 0)
                    {
                        // Special 4 stops the target horizontally and carries it at this battler's
                        // vertical speed on every call, even on ticks that deal no damage.
                        crash_gb.VectorX = 0;
                        crash_gb.VectorY = this.VectorY;

                        // c holds this battler's special counter from the last Specail call.
                        // Damage, the boss balloon crash and the effects therefore happen only
                        // when that counter is a multiple of 3, that is, every third tick while
                        // contact lasts.
                        if (c % 3 == 0)
                        {
                            // A target already in PIYORI takes no damage from these hits, but the
                            // boss balloon crash and the effects below still run.
                            if (!crash_gb.Status_PIYORI)
                            {
                                // Each hit deals 20, with PiyoriValue and InvicibleValue both 1.
                                if (crash_gb.GetDamage(this, 20, 1, 1, crash_gb.X, crash_gb.Y, crash_gb.VectorX, crash_gb.VectorY))
                                {
                                    crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + this.PLAYER_NAME + " のグレート神風アタックで死亡", this);
                                }
                            }

                            if (bBossFlag)
                            {
                                if (crash_gb.GBalloon.BalloonCount > 0) crash_gb.GBalloon.CrashBalloon();
                            }

                            // Called with false here, unlike the other cases.
                            MonzetuComboCountUp(false);
                            BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(2, crash_gb);
                            BDF.Game_Sound.PlaySE(Game_Sound.SE.EXPLOSION);
                            BDF.Game_Screen.SetScreenShake(crash_gb, 4);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// 必殺技でオブジェクトを破壊した時
        /// </summary>
        /// <param name="specail_number"></param>
        public override void SpecailDamage(Game_Battler crash_gb, int specail_number, Game_Object gameObject)
        {
            // Reached with a map object; only number 99 is handled. Specail uses the same number
            // for the move that adds Game_Object instances owned by this battler. Other numbers do
            // nothing, and gameObject itself is never read.
            switch (specail_number)
            {
                case 99:
                    if (crash_gb.InvincibleCount == 0)
                    {
                        // Deals damage 200 with no PiyoriValue. The target is stopped horizontally
                        // and given a push of 1 toward negative Y.
                        crash_gb.VectorX = 0;
                        crash_gb.VectorY = -1;
                        
                        if (crash_gb.GetDamage(this, 200, 0, 10, crash_gb.X, crash_gb.Y, crash_gb.VectorX, crash_gb.VectorY))
                        {
                            crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + this.PLAYER_NAME + " のハートブレイクショットで死亡", this);
                        }

                        if (bBossFlag)
                        {
                            if (crash_gb.GBalloon.BalloonCount > 0) crash_gb.GBalloon.CrashBalloon();
                        }

                        // Uses a different sound from the battler-hit cases and adds no flash.
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.CANON1);
                        MonzetuComboCountUp();
                        BDF.Game_Screen.SetScreenShake(crash_gb, 4);
                    }
                    break;
            }
        }

        /// <summary>
        /// Battlerが出すスペシャル
        /// </summary>
        /// <param name="number"></param>
        public override void Specail(int number)
        {
            // Runs one tick of the given special per call. It marks the graphics as changed,
            // copies that special's GAnim counter into c, sets frames and boxes by counter value,
            // applies velocity on fixed ticks, then increments the counter. Once the counter
            // passes the case's limit, it is reset to 0 and Status_UseSpecail is cleared.
            // Status_SEED changes timing and strength in most cases.
            switch (number)
            {
                case 1:
                    GAnim.Initialize(8);
                    // While isGraphicChange stays set, the guarded Graphic_ methods below skip
                    // their own frame choice, so this special's frame is not replaced.
                    isGraphicChange = true;
                    DirectionLock = false;

                    // The attack box is empty during the wind-up and is enabled only once the dash
                    // begins.
                    chrTouchRect = new Rect(0, 1, 32, 32);
                    chrAttackRect = new Rect(0, 0, 0, 0);
                   
                    // c is copied before the increment below, so it reads 0, 1, 2 and so on across
                    // the move.
                    c = GAnim.Counter[8];
                    // Direction and power are fixed on the first tick only. Turning mid-move or a
                    // changing flightGageCount therefore has no effect until the next use.
                    if (c == 0)
                    {
                        Specail2Direct = direction;
                        power = flightGageCount / 3;
                    }

                    // With Status_SEED, the wind-up shows six frames for one tick each (ticks 0 to
                    // 5). Without it, each frame lasts three ticks (ticks 0 to 17).
                    if (Status_SEED)
                    {
                        // Read as left, top, right and bottom, each wind-up frame spans 32 pixels
                        // each way, and Specail2Direct times 64 moves to the other facing's rows.
                        if (c >= 0 & c < 1) chrBaseRect = new Rect(96, 96 + SEED_Y + Specail2Direct * 64, 128, 128 + Specail2Direct * 64 + SEED_Y);
                        if (c >= 1 & c < 2) chrBaseRect = new Rect(128, 96 + SEED_Y + Specail2Direct * 64, 160, 128 + Specail2Direct * 64 + SEED_Y);
                        if (c >= 2 & c < 3) chrBaseRect = new Rect(160, 96 + SEED_Y + Specail2Direct * 64, 192, 128 + Specail2Direct * 64 + SEED_Y);
                        if (c >= 3 & c < 4) chrBaseRect = new Rect(192, 96 + SEED_Y + Specail2Direct * 64, 224, 128 + Specail2Direct * 64 + SEED_Y);
                        if (c >= 4 & c < 5) chrBaseRect = new Rect(224, 96 + SEED_Y + Specail2Direct * 64, 256, 128 + Specail2Direct * 64 + SEED_Y);
                        if (c >= 5 & c < 6) chrBaseRect = new Rect(256, 96 + SEED_Y + Specail2Direct * 64, 288, 128 + Specail2Direct * 64 + SEED_Y);

                        // The dash starts on tick 6. Velocity against the dash direction is
                        // cleared first, then 20 is applied, so for direction 0 a VectorX of 5
                        // becomes -20 and -3 becomes -23.
                        if (c == 6)
                        {
                            BDF.Game_Sound.PlaySE(Game_Sound.SE.ATK_BLOW);

                            if (Specail2Direct == 0)
                            {
                                if (VectorX > 0) VectorX = 0;
                                VectorX -= 20;
                            }
                            else
                            {
                                if (VectorX < 0) VectorX = 0;
                                VectorX += 20;
                            }
                        }

                        // From the dash on, three frames 64 pixels wide cycle by c mod 3, and the
                        // attack box is enabled.
                        if (c >= 6)
                        {
                            if (c % 3 == 0) chrBaseRect = new Rect(384, 96 + SEED_Y + Specail2Direct * 64, 448, 128 + Specail2Direct * 64 + SEED_Y);
                            if (c % 3 == 1) chrBaseRect = new Rect(448, 96 + SEED_Y + Specail2Direct * 64, 512, 128 + Specail2Direct * 64 + SEED_Y);
                            if (c % 3 == 2) chrBaseRect = new Rect(512, 96 + SEED_Y + Specail2Direct * 64, 576, 128 + Specail2Direct * 64 + SEED_Y);

                            chrAttackRect = new Rect(0, 0, 32, 64);
                        }

                        GAnim.Counter[8]++;
                        // The SEED run lasts until the counter passes 20 + power; with power 0
                        // that covers ticks 0 to 20.
                        if (GAnim.Counter[8] > 20 + power)
                        {
                            Status_UseSpecail = false;
                            GAnim.Counter[8] = 0;
                        }
                    }
                    else
                    {
                        if (c >= 0 & c < 3) chrBaseRect = new Rect(96, 96 + SEED_Y + Specail2Direct * 64, 128, 128 + Specail2Direct * 64 + SEED_Y);
                        if (c >= 3 & c < 6) chrBaseRect = new Rect(128, 96 + SEED_Y + Specail2Direct * 64, 160, 128 + Specail2Direct * 64 + SEED_Y);
                        if (c >= 6 & c < 9) chrBaseRect = new Rect(160, 96 + SEED_Y + Specail2Direct * 64, 192, 128 + Specail2Direct * 64 + SEED_Y);
                        if (c >= 9 & c < 12) chrBaseRect = new Rect(192, 96 + SEED_Y + Specail2Direct * 64, 224, 128 + Specail2Direct * 64 + SEED_Y);
                        if (c >= 12 & c < 15) chrBaseRect = new Rect(224, 96 + SEED_Y + Specail2Direct * 64, 256, 128 + Specail2Direct * 64 + SEED_Y);
                        if (c >= 15 & c < 18) chrBaseRect = new Rect(256, 96 + SEED_Y + Specail2Direct * 64, 288, 128 + Specail2Direct * 64 + SEED_Y);

                        // Without SEED, the dash starts on tick 18 and applies 15 instead of 20,
                        // with the same clearing of opposing velocity.
                        if (c == 18)
                        {
                            BDF.Game_Sound.PlaySE(Game_Sound.SE.ATK_BLOW);

                            if (Specail2Direct == 0)
                            {
                                if (VectorX > 0) VectorX = 0;
                                VectorX -= 15;
                            }
                            else
                            {
                                if (VectorX < 0) VectorX = 0;
                                VectorX += 15;
                            }
                        }

                        if (c >= 18)
                        {
                            if (c % 3 == 0) chrBaseRect = new Rect(384, 96 + SEED_Y + Specail2Direct * 64, 448, 128 + Specail2Direct * 64 + SEED_Y);
                            if (c % 3 == 1) chrBaseRect = new Rect(448, 96 + SEED_Y + Specail2Direct * 64, 512, 128 + Specail2Direct * 64 + SEED_Y);
                            if (c % 3 == 2) chrBaseRect = new Rect(512, 96 + SEED_Y + Specail2Direct * 64, 576, 128 + Specail2Direct * 64 + SEED_Y);

                            chrAttackRect = new Rect(0, 0, 32, 64);
                        }

                        GAnim.Counter[8]++;
                        // Ends once the counter passes 40 + power, and halves the remaining
                        // horizontal speed on the way out.
                        if (GAnim.Counter[8] > 40 + power)
                        {
                            VectorX = VectorX / 2;
                            Status_UseSpecail = false;
                            GAnim.Counter[8] = 0;
                        }
                    }
                    break;

                case 2:
                    GAnim.Initialize(9);
                    isGraphicChange = true;
                    // Special 2 locks the facing while it runs.
                    DirectionLock = true;

                    chrTouchRect = new Rect(0, 1, 32, 32);
                    chrAttackRect = new Rect(0, 0, 0, 0);
                   
                    c = GAnim.Counter[9];
                    if (c == 0)
                    {
                        // Only the facing is latched here; power plays no part in this special.
                        Specail2Direct = direction;
                    }

                    if (Status_SEED)
                    {
                        // Sprite rows for this special step by 32 per facing instead of 64.
                        if (c >= 0 & c < 1) chrBaseRect = new Rect(160, 32 + SEED_Y + Specail2Direct * 32, 192, 64 + Specail2Direct * 32 + SEED_Y);
                        if (c >= 1 & c < 2) chrBaseRect = new Rect(192, 32 + SEED_Y + Specail2Direct * 32, 224, 64 + Specail2Direct * 32 + SEED_Y);
                        if (c >= 2 & c < 3) chrBaseRect = new Rect(224, 32 + SEED_Y + Specail2Direct * 32, 256, 64 + Specail2Direct * 32 + SEED_Y);
                        if (c >= 3 & c < 5) chrBaseRect = new Rect(256, 32 + SEED_Y + Specail2Direct * 32, 288, 64 + Specail2Direct * 32 + SEED_Y);

                        // On tick 5, upward velocity is cleared and 15 is added toward positive Y.
                        // For example, VectorY -8 becomes 15 and VectorY 3 becomes 18.
                        if (c == 5)
                        {
                            BDF.Game_Sound.PlaySE(Game_Sound.SE.ATK_BLOW);

                            if (VectorY < 0) VectorY = 0;
                            VectorY += 15;
                        }

                        if (c >= 5 & c < 80)
                        {
                            // Each tick spent standing on ground resets VectorX to 30 along the
                            // current direction (not the latched one) and VectorY to -4.
                            if (StandGroundList.Count > 0)
                            {
                                if (direction == 0)
                                {
                                    VectorX = -30;
                                }
                                else
                                {
                                    VectorX = 30;
                                }

                                VectorY = -4;
                            }

                            // Frames here are 64 pixels wide and alternate every tick.
                            if (c % 2 == 0) chrBaseRect = new Rect(288, 32 + SEED_Y + Specail2Direct * 32, 352, 64 + Specail2Direct * 32 + SEED_Y);
                            if (c % 2 == 1) chrBaseRect = new Rect(352, 32 + SEED_Y + Specail2Direct * 32, 416, 64 + Specail2Direct * 32 + SEED_Y);

                            chrAttackRect = new Rect(0, 0, 32, 64);
                        }

                        GAnim.Counter[9]++;
                        // The SEED run covers ticks 0 to 65.
                        if (GAnim.Counter[9] > 65)
                        {
                            Status_UseSpecail = false;
                            GAnim.Counter[9] = 0;
                        }
                    }
                    else
                    {
                        // Without SEED, the four wind-up frames last three ticks each, the kick
                        // comes on tick 12, the grounded speed is 20, and the run covers ticks 0
                        // to 85.
                        if (c >= 0 & c < 3) chrBaseRect = new Rect(160, 32 + SEED_Y + Specail2Direct * 32, 192, 64 + Specail2Direct * 32 + SEED_Y);
                        if (c >= 3 & c < 6) chrBaseRect = new Rect(192, 32 + SEED_Y + Specail2Direct * 32, 224, 64 + Specail2Direct * 32 + SEED_Y);
                        if (c >= 6 & c < 9) chrBaseRect = new Rect(224, 32 + SEED_Y + Specail2Direct * 32, 256, 64 + Specail2Direct * 32 + SEED_Y);
                        if (c >= 9 & c < 12) chrBaseRect = new Rect(256, 32 + SEED_Y + Specail2Direct * 32, 288, 64 + Specail2Direct * 32 + SEED_Y);

                        if (c == 12)
                        {
                            BDF.Game_Sound.PlaySE(Game_Sound.SE.ATK_BLOW);

                            if (VectorY < 0) VectorY = 0;
                            VectorY += 15;
                        }

                        if (c >= 12 & c < 100)
                        {
                            if (StandGroundList.Count > 0)
                            {
                                if (direction == 0)
                                {
                                    VectorX = -20;
                                }
                                else
                                {
                                    VectorX = 20;
                                }

                                VectorY = -4;
                            }

                            if (c % 2 == 0) chrBaseRect = new Rect(288, 32 + SEED_Y + Specail2Direct * 32, 352, 64 + Specail2Direct * 32 + SEED_Y);
                            if (c % 2 == 1) chrBaseRect = new Rect(352, 32 + SEED_Y + Specail2Direct * 32, 416, 64 + Specail2Direct * 32 + SEED_Y);

                            chrAttackRect = new Rect(0, 0, 32, 64);
                        }

                        GAnim.Counter[9]++;
                        if (GAnim.Counter[9] > 85)
                        {
                            Status_UseSpecail = false;
                            GAnim.Counter[9] = 0;
                        }
                    }
                    break;

                case 3:
                    GAnim.Initialize(10);
                    isGraphicChange = true;
                    DirectionLock = true;

                    // Special 3 uses a touch box 64 pixels tall from the first tick.
                    chrTouchRect = new Rect(0, 1, 32, 64);
                    chrAttackRect = new Rect(0, 0, 0, 0);

                    c = GAnim.Counter[10];

                    if (Status_SEED)
                    {
                        if (c >= 0 & c < 1) chrBaseRect = new Rect(96, 96 + SEED_Y + Specail2Direct * 64, 128, 128 + Specail2Direct * 64 + SEED_Y);
                        if (c >= 1 & c < 2) chrBaseRect = new Rect(128, 96 + SEED_Y + Specail2Direct * 64, 160, 128 + Specail2Direct * 64 + SEED_Y);
                        if (c >= 2 & c < 3) chrBaseRect = new Rect(160, 96 + SEED_Y + Specail2Direct * 64, 192, 128 + Specail2Direct * 64 + SEED_Y);
                        if (c >= 3 & c < 4) chrBaseRect = new Rect(192, 96 + SEED_Y + Specail2Direct * 64, 224, 128 + Specail2Direct * 64 + SEED_Y);
                        if (c >= 4 & c < 5) chrBaseRect = new Rect(224, 96 + SEED_Y + Specail2Direct * 64, 256, 128 + Specail2Direct * 64 + SEED_Y);

                        if (c >= 6 & c < 7) chrBaseRect = new Rect(256, 96 + SEED_Y + Specail2Direct * 64, 288, 128 + Specail2Direct * 64 + SEED_Y);
                        if (c >= 7 & c < 8) chrBaseRect = new Rect(288, 96 + SEED_Y + Specail2Direct * 64, 320, 128 + Specail2Direct * 64 + SEED_Y);

                        // A flash at the battler's position marks the first tick.
                        if (c == 0)
                        {
                            BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(49, X, Y);
                        }

                        // Launches on tick 8. Downward velocity is cleared, then 15 is applied
                        // toward negative Y, so for example VectorY 6 becomes -15.
                        if (c == 8)
                        {
                            BDF.Game_Sound.PlaySE(Game_Sound.SE.ATK_BLOW);

                            if (VectorY > 0) VectorY = 0;
                            VectorY -= 15;
                        }

                        // During the rise the frames are 32 by 64 and alternate every tick, with
                        // the touch and attack boxes covering the full height.
                        if (c >= 8 & c < 47)
                        {
                            chrTouchRect = new Rect(0, 0, 32, 64);
                            chrAttackRect = new Rect(0, 32, 32, 64);
                            if (c % 2 == 0) chrBaseRect = new Rect(320, 96 + SEED_Y + Specail2Direct * 64, 352, 160 + Specail2Direct * 64 + SEED_Y);
                            if (c % 2 == 1) chrBaseRect = new Rect(352, 96 + SEED_Y + Specail2Direct * 64, 384, 160 + Specail2Direct * 64 + SEED_Y);
                            chrAttackRect = new Rect(0, 0, 32, 64);
                        }

                        GAnim.Counter[10]++;
                        // The SEED run ends after ticks 0 to 47 and leaves velocity as it is.
                        if (GAnim.Counter[10] > 47)
                        {
                            Status_UseSpecail = false;
                            GAnim.Counter[10] = 0;
                        }
                    }
                    else
                    {
                        // Without SEED, the seven wind-up frames last three ticks each, covering
                        // ticks 0 to 20.
                        if (c >= 0 & c < 3) chrBaseRect = new Rect(96, 96 + SEED_Y + Specail2Direct * 64, 128, 128 + Specail2Direct * 64 + SEED_Y);
                        if (c >= 3 & c < 6) chrBaseRect = new Rect(128, 96 + SEED_Y + Specail2Direct * 64, 160, 128 + Specail2Direct * 64 + SEED_Y);
                        if (c >= 6 & c < 9) chrBaseRect = new Rect(160, 96 + SEED_Y + Specail2Direct * 64, 192, 128 + Specail2Direct * 64 + SEED_Y);
                        if (c >= 9 & c < 12) chrBaseRect = new Rect(192, 96 + SEED_Y + Specail2Direct * 64, 224, 128 + Specail2Direct * 64 + SEED_Y);
                        if (c >= 12 & c < 15) chrBaseRect = new Rect(224, 96 + SEED_Y + Specail2Direct * 64, 256, 128 + Specail2Direct * 64 + SEED_Y);

                        if (c >= 15 & c < 18) chrBaseRect = new Rect(256, 96 + SEED_Y + Specail2Direct * 64, 288, 128 + Specail2Direct * 64 + SEED_Y);
                        if (c >= 18 & c < 21) chrBaseRect = new Rect(288, 96 + SEED_Y + Specail2Direct * 64, 320, 128 + Specail2Direct * 64 + SEED_Y);

                        if (c == 0)
                        {
                            BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(49, X, Y);
                        }

                        // Without SEED, the launch comes on tick 21 and also sets VectorX to 20
                        // along the current direction.
                        if (c == 21)
                        {
                            BDF.Game_Sound.PlaySE(Game_Sound.SE.ATK_BLOW);

                            if (VectorY > 0) VectorY = 0;
                            VectorY -= 15;

                            if (direction == 0)
                            {
                                VectorX = -20;
                            }
                            else
                            {
                                VectorX = 20;
                            }
                        }

                        if (c >= 21 & c < 60)
                        {
                            chrTouchRect = new Rect(0, 0, 32, 64);
                            chrAttackRect = new Rect(0, 32, 32, 64);
                            if (c % 2 == 0) chrBaseRect = new Rect(320, 96 + SEED_Y + Specail2Direct * 64, 352, 160 + Specail2Direct * 64 + SEED_Y);
                            if (c % 2 == 1) chrBaseRect = new Rect(352, 96 + SEED_Y + Specail2Direct * 64, 384, 160 + Specail2Direct * 64 + SEED_Y);
                            chrAttackRect = new Rect(0, 0, 32, 64);
                        }

                        GAnim.Counter[10]++;
                        // Ends after ticks 0 to 60 and stops the battler on both axes.
                        if (GAnim.Counter[10] > 60)
                        {
                            VectorX = 0;
                            VectorY = 0;
                            Status_UseSpecail = false;
                            GAnim.Counter[10] = 0;
                        }
                    }
                    break;

                case 4:
                    GAnim.Initialize(11);
                    isGraphicChange = true;
                    // Special 4 has no wind-up, and its attack box is active from the first tick.
                    // Its counter reaches SpecailDamage case 4 through c.
                    DirectionLock = false;

                    chrTouchRect = new Rect(0, 1, 32, 64);
                    chrAttackRect = new Rect(0, 0, 32, 64);
                    c = GAnim.Counter[11];

                    if (Status_SEED)
                    {
                        // With SEED, the move launches 25 toward negative Y with no horizontal
                        // speed. The other form launches 20 toward positive Y.
                        if (c == 0)
                        {
                            BDF.Game_Sound.PlaySE(Game_Sound.SE.ATK_BLOW);
                            VectorX = 0;
                            VectorY = -25;
                        }

                        // Every even tick adds a flash 64 pixels to the left of the battler, and
                        // the two frames alternate every tick.
                        if (c % 2 == 0) BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(38, X - 64, Y);

                        if (c % 2 == 0) chrBaseRect = new Rect(416, 32 + SEED_Y, 448, 96 + SEED_Y);
                        if (c % 2 == 1) chrBaseRect = new Rect(448, 32 + SEED_Y, 480, 96 + SEED_Y);
                        GAnim.Counter[11]++;
                        // Both forms end after ticks 0 to 40 with a small reverse push. SEED
                        // leaves VectorY at 5; the other form leaves VectorY at -5 and adds 20
                        // ticks of invincibility.
                        if (GAnim.Counter[11] > 40)
                        {
                            VectorY = 5;

                            Status_UseSpecail = false;
                            GAnim.Counter[11] = 0;
                        }
                    }
                    else
                    {
                        if (c == 0)
                        {
                            BDF.Game_Sound.PlaySE(Game_Sound.SE.ATK_BLOW);
                            VectorX = 0;
                            VectorY = 20;
                        }

                        if (c % 2 == 0) BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(38, X - 64, Y);

                        if (c % 2 == 0) chrBaseRect = new Rect(416, 32 + SEED_Y, 448, 96 + SEED_Y);
                        if (c % 2 == 1) chrBaseRect = new Rect(448, 32 + SEED_Y, 480, 96 + SEED_Y);
                        GAnim.Counter[11]++;
                        if (GAnim.Counter[11] > 40)
                        {
                            VectorY = -5;
                            this.InvincibleCount = 20;

                            Status_UseSpecail = false;
                            GAnim.Counter[11] = 0;
                        }
                    }
                    break;

                case 99:
                    // Special 99 shares GAnim slot 11, and therefore its counter, with special 4.
                    GAnim.Initialize(11);
                    isGraphicChange = true;
                    DirectionLock = false;

                    chrTouchRect = new Rect(0, 1, 32, 32);
                    chrAttackRect = new Rect(0, 0, 0, 0);

                    c = GAnim.Counter[11];

                    // The first tick latches the direction and stops the battler. On later ticks
                    // VectorY is held at 0, so the move stays level.
                    if (c == 0)
                    {
                        Specail2Direct = direction;
                        VectorX = 0;
                        VectorY = 0;
                    }

                    if (c > 0)
                    {
                        VectorY = 0;
                    }

                    if (c >= 0 & c < 1) chrBaseRect = new Rect(96, 96 + SEED_Y + Specail2Direct * 64, 128, 128 + Specail2Direct * 64 + SEED_Y);
                    if (c >= 1 & c < 2) chrBaseRect = new Rect(128, 96 + SEED_Y + Specail2Direct * 64, 160, 128 + Specail2Direct * 64 + SEED_Y);
                    if (c >= 2 & c < 3) chrBaseRect = new Rect(160, 96 + SEED_Y + Specail2Direct * 64, 192, 128 + Specail2Direct * 64 + SEED_Y);
                    if (c >= 3 & c < 4) chrBaseRect = new Rect(192, 96 + SEED_Y + Specail2Direct * 64, 224, 128 + Specail2Direct * 64 + SEED_Y);
                    if (c >= 4 & c < 5) chrBaseRect = new Rect(224, 96 + SEED_Y + Specail2Direct * 64, 256, 128 + Specail2Direct * 64 + SEED_Y);
                    if (c >= 5 & c < 6) chrBaseRect = new Rect(256, 96 + SEED_Y + Specail2Direct * 64, 288, 128 + Specail2Direct * 64 + SEED_Y);

                    // The dash starts on tick 6. For direction 0, 20 is subtracted from the
                    // current speed; for the other facing, the speed is set to 20.
                    if (c == 6)
                    {
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.ATK_BLOW);

                        if (Specail2Direct == 0)
                        {
                            VectorX -= 20;
                        }
                        else
                        {
                            VectorX = 20;
                        }
                    }

                    if (c >= 6)
                    {
                        // From tick 6, every tick that is a multiple of 3 adds to the map a
                        // Game_Object at X2, Y2 with argument 53, owned by this battler. Since the
                        // move ends once the counter passes 20, that gives five objects, on ticks
                        // 6, 9, 12, 15 and 18.
                        if (c % 3 == 0)
                        {
                            BDF.Game_Map.map_objcts.Add(new Game_Object(X2, Y2, 53, this));
                            chrBaseRect = new Rect(384, 96 + SEED_Y + Specail2Direct * 64, 448, 128 + Specail2Direct * 64 + SEED_Y);
                        }
                        if (c % 3 == 1) chrBaseRect = new Rect(448, 96 + SEED_Y + Specail2Direct * 64, 512, 128 + Specail2Direct * 64 + SEED_Y);
                        if (c % 3 == 2) chrBaseRect = new Rect(512, 96 + SEED_Y + Specail2Direct * 64, 576, 128 + Specail2Direct * 64 + SEED_Y);

                        chrAttackRect = new Rect(0, 0, 32, 64);
                    }

                    GAnim.Counter[11]++;
                    if (GAnim.Counter[11] > 20)
                    {
                        Status_UseSpecail = false;
                        GAnim.Counter[11] = 0;
                    }
                    break;
            }
        }

        /*-----------------------------------------------
		　以下エフェクトの設定
		-----------------------------------------------*/
        /// <summary>
        /// ぴより
        /// </summary>
        public override void Graphic_PIYORI()
        {
            // Unlike the other Graphic_ methods, this one has no isGraphicChange guard, so it
            // replaces any frame already chosen this tick. Direction 0 picks row 32; any other
            // value picks row 64.
            GAnim.Initialize(7);
            isGraphicChange = true;

            chrTouchRect = new Rect(0, 2, 32, 32);
            if (direction == 0)
            {
                chrBaseRect = new Rect(64, 32 + SEED_Y, 96, 64 + SEED_Y);
            }
            else
            {
                chrBaseRect = new Rect(64, 64 + SEED_Y, 96, 96 + SEED_Y);
            }
        }

        /// <summary>
        /// きりきり舞い
        /// </summary>
        public override void Graphic_DeathFlight()
        {
            // This pose and the other timer-driven ones switch between two frames every 64 units
            // of GameTimer.Time. For example, 0 to 63 shows the first frame and 64 to 127 the
            // second.
            if (!isGraphicChange)
            {
                GAnim.Initialize(6);
                isGraphicChange = true;

                chrTouchRect = new Rect(0, 2, 32, 32);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 128 + SEED_Y, 32, 160 + SEED_Y);
                }
                else
                {
                    chrBaseRect = new Rect(32, 128 + SEED_Y, 64, 160 + SEED_Y);
                }
            }
        }

        /// <summary>
        /// ダメージを受けて点滅
        /// </summary>
        public override void Graphic_Damage()
        {
            if (!isGraphicChange)
            {
                // The row is chosen by direction: 0 gives rows 32 to 64 and 1 gives rows 64 to 96,
                // both in column 128.
                GAnim.Initialize(1);
                isGraphicChange = true;

                chrTouchRect = new Rect(0, 2, 32, 32);
                chrBaseRect = new Rect(128, 32 + SEED_Y + direction * 32, 160, 64 + direction * 32 + SEED_Y);
            }
        }

        /// <summary>
        /// バルーン作成
        /// </summary>
        public override void Graphic_CreateBalloon()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(3);
                isGraphicChange = true;

                chrTouchRect = new Rect(0, 2, 32, 32);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(96, 32 + SEED_Y, 128, 64 + SEED_Y);
                }
                else
                {
                    chrBaseRect = new Rect(96, 64 + SEED_Y, 128, 96 + SEED_Y);
                }
            }
        }

        /// <summary>
        /// バルーンクラッシュ
        /// </summary>
        public override void Graphic_BalloonCrash()
        {
            if (!isGraphicChange)
            {
                // Shows the same frame as Graphic_Damage but runs on GAnim slot 2.
                GAnim.Initialize(2);
                isGraphicChange = true;

                chrTouchRect = new Rect(0, 2, 32, 32);
                chrBaseRect = new Rect(128, 32 + SEED_Y + direction * 32, 160, 64 + direction * 32 + SEED_Y);
            }
        }

        /// <summary>
        /// 立ち
        /// </summary>
        public override void Graphic_Stand()
        {
            if (!isGraphicChange)
            {
                // Counter values 0 to 149 show the plain idle frame. Values 150 to 189 play six
                // frames, the last held for 15 ticks, and then the counter jumps back to 150 so
                // only that short sequence repeats.
                GAnim.Initialize(0);
                isGraphicChange = true;

                chrTouchRect = new Rect(0, 2, 32, 32);
                // This local c hides the field of the same name, so standing never changes what
                // SpecailDamage reads.
                int c = GAnim.Counter[0];
                if (c >= 0 & c < 150) chrBaseRect = new Rect(64, SEED_Y, 96, 32 + SEED_Y);
                if (c >= 150 & c < 155) chrBaseRect = new Rect(96, 160 + SEED_Y, 128, 192 + SEED_Y);
                if (c >= 155 & c < 160) chrBaseRect = new Rect(128, 160 + SEED_Y, 160, 192 + SEED_Y);
                if (c >= 160 & c < 165) chrBaseRect = new Rect(160, 160 + SEED_Y, 192, 192 + SEED_Y);
                if (c >= 165 & c < 170) chrBaseRect = new Rect(192, 160 + SEED_Y, 224, 192 + SEED_Y);
                if (c >= 170 & c < 175) chrBaseRect = new Rect(224, 160 + SEED_Y, 256, 192 + SEED_Y);
                if (c >= 175 & c < 190) chrBaseRect = new Rect(256, 160 + SEED_Y, 288, 192 + SEED_Y);
                // At 190 no frame range matches, so the previous frame stays for that tick, and
                // after the increment the counter is 151.
                if (c >= 190) GAnim.Counter[0] = 150;
                GAnim.Counter[0]++;
            }
        }

        /// <summary>
        /// 左にはしる
        /// </summary>
        public override void Graphic_MoveLeft()
        {
            if (!isGraphicChange)
            {
                // Both walk poses share slot 4; walking left uses row 32 and walking right uses
                // row 0.
                GAnim.Initialize(4);
                isGraphicChange = true;

                chrTouchRect = new Rect(0, 2, 32, 32);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 32 + SEED_Y, 32, 64 + SEED_Y);
                }
                else
                {
                    chrBaseRect = new Rect(32, 32 + SEED_Y, 64, 64 + SEED_Y);
                }
            }
        }

        /// <summary>
        /// 右にはしる
        /// </summary>
        public override void Graphic_MoveRight()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(4);
                isGraphicChange = true;

                chrTouchRect = new Rect(0, 2, 32, 32);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(0, SEED_Y, 32, 32 + SEED_Y);
                }
                else
                {
                    chrBaseRect = new Rect(32, SEED_Y, 64, 32 + SEED_Y);
                }
            }
        }

        /// <summary>
        /// 左下飛行
        /// </summary>
        public override void Graphic_flightSouthWest()
        {
            // Flight poses leave chrTouchRect unchanged. The three westward poses share row 96,
            // and the three eastward poses share row 64.
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;

                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 96 + SEED_Y, 32, 128 + SEED_Y);
                }
                else
                {
                    chrBaseRect = new Rect(32, 96 + SEED_Y, 64, 128 + SEED_Y);
                }
            }
        }

        /// <summary>
        /// 左飛行
        /// </summary>
        public override void Graphic_flightWest()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;

                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 96 + SEED_Y, 32, 128 + SEED_Y);
                }
                else
                {
                    chrBaseRect = new Rect(32, 96 + SEED_Y, 64, 128 + SEED_Y);
                }
            }
        }

        /// <summary>
        /// 左上飛行
        /// </summary>
        public override void Graphic_flightNorthWest()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;

                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 96 + SEED_Y, 32, 128 + SEED_Y);
                }
                else
                {
                    chrBaseRect = new Rect(32, 96 + SEED_Y, 64, 128 + SEED_Y);
                }
            }
        }

        /// <summary>
        /// 上飛行
        /// </summary>
        public override void Graphic_flightNorth()
        {
            // Flying north has its own row at 192.
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;

                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 192 + SEED_Y, 32, 224 + SEED_Y);
                }
                else
                {
                    chrBaseRect = new Rect(32, 192 + SEED_Y, 64, 224 + SEED_Y);
                }
            }
        }

        /// <summary>
        /// 右上飛行
        /// </summary>
        public override void Graphic_flightNorthEast()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;

                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 64 + SEED_Y, 32, 96 + SEED_Y);
                }
                else
                {
                    chrBaseRect = new Rect(32, 64 + SEED_Y, 64, 96 + SEED_Y);
                }
            }
        }

        /// <summary>
        /// 下飛行
        /// </summary>
        public override void Graphic_flightSouth()
        {
            // Flying south uses row 160.
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;

                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 160 + SEED_Y, 32, 192 + SEED_Y);
                }
                else
                {
                    chrBaseRect = new Rect(32, 160 + SEED_Y, 64, 192 + SEED_Y);
                }
            }
        }

        /// <summary>
        /// 右下飛行
        /// </summary>
        public override void Graphic_flightSouthEast()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;

                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 64 + SEED_Y, 32, 96 + SEED_Y);
                }
                else
                {
                    chrBaseRect = new Rect(32, 64 + SEED_Y, 64, 96 + SEED_Y);
                }
            }
        }

        /// <summary>
        /// 右飛行
        /// </summary>
        public override void Graphic_flightEast()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;

                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 64 + SEED_Y, 32, 96 + SEED_Y);
                }
                else
                {
                    chrBaseRect = new Rect(32, 64 + SEED_Y, 64, 96 + SEED_Y);
                }
            }
        }
    }
}

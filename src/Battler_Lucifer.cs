/*
 * Implements one character type on top of Game_Battler: the constructor sets its stats, sprite
 * sheet, special costs and helper objects, and the overrides decide how it attacks, takes hits and
 * is drawn. A special runs in two steps. canSpecial checks MonzetuGage and deducts the cost, then
 * Specail is called once per step and advances that special's GAnim.Counter slot (8 to 11) to
 * choose sheet rects, spawn Game_Objects and set chrAttackRect, clearing Status_UseSpecail when
 * the counter passes its end. SpecailDamage applies those hits to another battler through its
 * GetDamage, and calls SetDeathFlight when GetDamage returns true. The two GetDamage overloads
 * tally boss damage and trigger the SEED state, or pop a balloon in normal play. The Graphic_*
 * methods pick a frame from GameTimer.Time and set isGraphicChange.
 */
#region Using

using System.Collections.Generic;

#endregion

namespace BDF2007
{
    //キャラクター固有クラス＞ルシファー
    class Battler_Lucifer : Game_Battler, Interface_Battler, Interface_Graphic_Pattern
    {
        // Var
        private int burstcount = 0;

        /// <summary>
        /// Holds the current special's counter value, copied from its GAnim.Counter slot before
        /// that step's increment, so every frame window in one case reads the same number.
        /// Graphic_Stand declares its own local c that hides this field.
        /// </summary>
        private int c; // Counter

        /// <summary>
        /// Chosen at frame 0 of special 2 from flightGageCount == 128, the same test canSpecial
        /// uses to charge double. It then holds for every later step of that run, even if the
        /// flight gauge changes.
        /// </summary>
        private bool bFullburst; // 最大砲時

        /// <summary>
        /// Chosen at frame 0 of special 4. It is true when flightGageCount is below 64, which picks
        /// the dash branch. It is false at 64 or more, which picks the branch that spawns objects.
        /// </summary>
        private bool bSlash; // 必殺技発動

        /// <summary>
        /// Saves Status_Invisible when the dash branch of special 4 starts. The dash forces
        /// Status_Invisible to true, and this value is written back when the special ends.
        /// </summary>
        private bool bvisibleMemory;

        /// <summary>
        /// Counts repeats of special 99. It is reset at frame 0, and the counter is rewound while
        /// this is below 10, so the sequence plays 11 times in total.
        /// </summary>
        private int loopC;

        /// <summary> コンストラクタ </summary>
        /// <param name="number">プレイヤーナンバー</param>
        public Battler_Lucifer(int number)
        {
            // Only slot 0 of bInitialize is touched here. Slot 0 is also the GAnim slot that
            // Graphic_Stand initializes and whose counter it steps.
            GAnim.bInitialize[0] = false; // IDLEアニメーションを使う

            // The movement, gauge and balloon values below are plain fields of the base battler.
            // Nothing in this class reads them except MAX_BalloonCount, which the Game_Balloon
            // created below needs.
            Battler_Number = number;
            MonzetuUpValue = 6.0f;
            MoveSpeed = 1.00;
            Toughness = 7;
            MAX_MoveSpeed = 6.0;
            flight_power = 4;
            flight_chargeSpeed = 4;
            create_BalloonSpeed = 2.0f;
            MAX_BalloonCount = 4;
            // Starts on the standing frame that Graphic_Stand shows in its first phase (160,0 to
            // 240,64). The touch rect starts 80 wide (0 to 80), and every Graphic and special
            // routine here narrows it to 24 to 56.
            chrBaseRect = new Rect(160, 0, 240, 64);
            chrTouchRect = new Rect(0, 1, 80, 63);


            //画像ファイル名
            pictuer_name = "./dat/chr/lucifer.png";

            //固有データ
            class_version = 1;
            // The display name lives in class_name. The sheet file names set around it are
            // separate image paths for the cut-in, crisis and SEED screens.
            class_name = "ルシファー";

            // seed_pictuer_name points at a shared cut-in image rather than a file named after
            // this character.
            cutin_pictuer_name = "./dat/chr/lucifer_cutin.png";
            crisis_pictuer_name = "./dat/chr/lucifer_crisis.png";
            seed_pictuer_name = "./dat/chr/special_cutin02.png";

            // All three helpers take this battler in their constructors. GBalloon must come after
            // MAX_BalloonCount is set above, because its size is passed in.
            AI = new AI_Lucifer(this);
            GBalloon = new Game_Balloon(MAX_BalloonCount, this);
            GRockon = new Game_Rockon(this);

            // BATTLER_COST is only stored here and is not read anywhere in this class.
            BATTLER_COST = 590;

            // セレクト画像のオフセット

            selectViewOffsetX = -70;
            // The two offsets are used only for the select screen image and play no part in
            // battle.
            selectViewOffsetY = -60;

            // Indices 1 to 4 match the cases of Specail, and canSpecial reads them. Special 2
            // costs 80 instead of 40 when the flight gauge is full. Special 4 costs 200, which is
            // exactly the gauge the SEED switch in GetDamage grants, so SEED pays for one use.
            SPECIAL_COST[1] = 20;
            SPECIAL_COST[2] = 40;
            SPECIAL_COST[3] = 30;
            SPECIAL_COST[4] = 200;
        }

        /// <summary>必殺技が使用できるかチェック</summary>
        public override bool canSpecial(int special_number)
        {
            //	必殺技を使用できるかチェック
            if (MonzetuGage >= SPECIAL_COST[special_number])
            {
                //最大砲/フルバースト時は２倍消費
                if (special_number == 2)
                {
                    // A flight gauge of exactly 128 is the same test Specail case 2 uses to choose
                    // full burst, so this doubled charge pays for the full-burst version. For
                    // example, with a gauge of 60 and a cost of 40, the outer check passes but 60
                    // < 80, so false is returned and nothing is deducted.
                    if (flightGageCount == 128)
                    {
                        if (MonzetuGage >= SPECIAL_COST[special_number]*2)
                        {
                            MonzetuGageLevelDown(SPECIAL_COST[special_number]*2);
                            return true;
                        }
                        else return false;
                    }
                    else
                    {
                        // At any other flight value the normal cost is taken, and Specail later
                        // runs the plain version of case 2.
                        MonzetuGageLevelDown(SPECIAL_COST[special_number]);
                        return true;
                    }
                }
                // 必殺
                else if (special_number == 4)
                {
                    // Counter[11] is the slot that both special 4 and special 99 advance. A
                    // nonzero value means one of them is mid-run, so the request is refused
                    // without a cut-in and without spending the gauge again.
                    if (GAnim.Counter[11] == 0)
                    {
                        // The cut-in starts before the gauge is lowered. Both happen only when the
                        // request is accepted.
                        BDF.Game_Screen.CutinStart(Game_Screen.CUTIN_TYPE.SPECIAL, this.PLAYER_ID);
                        MonzetuGageLevelDown(SPECIAL_COST[special_number]);
                        return true;
                    }
                    else return false;
                }
                else
                {
                    //カットインチェック
                    if (SPECIAL_COST[special_number] >= 100)
                    {
                        // With the constructor's costs (20 for index 1 and 30 for index 3),
                        // neither reaches 100, so these two specials start without a cut-in.
                        BDF.Game_Screen.CutinStart(Game_Screen.CUTIN_TYPE.SPECIAL, this.PLAYER_ID);
                    }
                    MonzetuGageLevelDown(SPECIAL_COST[special_number]);
                    return true;
                }
            }

            // The gauge is below the base cost of the requested special. No cut-in runs and
            // nothing is deducted.
            return false;
        }

        /// <summary>ダメージ判定（通常版）</summary>
        public override bool GetDamage(Game_Battler AttackBattler,
                                        int DamageValue,
                                        int PiyoriValue,
                                        int InvicibleValue,
                                        int x, int y,
                                        double VectorForceX, double VectorForceY)
        {
            // death can only become true on the non-boss path. The boss path returns false on
            // every branch, so an attacker's SpecailDamage never calls SetDeathFlight on the boss;
            // the boss's defeat is marked by Status_DeadFlight instead.
            bool death = false;

            // 死亡中は受けつけない。

            //ボスの場合
            if (bBossFlag)
            {
                // ダメージ
                if (this.Status_DeadFlight) return false;
                else
                {
                    // A hit from the local user's own battler requests a screenshot on every boss
                    // hit, not only the final one.
                    if (AttackBattler == BDF.Game_Battlers.MyUser) BDF.Game_Screen.bScreenShot = true;

                    // 一発目で死なないように
                    GBalloon.BalloonCount = 4; // サンドバッグ用

                    // The hit is scaled before it is added to both totals and then truncated by
                    // the int cast. For example, 80 becomes 120 in easy mode and 100 otherwise,
                    // while 30 becomes 45 in easy mode and 37 (from 37.5) otherwise.
                    if (BDF.Game_System.bEasyMode)
                    {
                        // ロンスカは撃たれ弱い
                        BOSS_TotalDamage += (int)(DamageValue*1.5);
                        USER.BossTotalDamage += (int)(DamageValue*1.5);
                        // ダメージ更新
                        Damage_Value = 50;
                        // Easy mode gives a shorter invincibility of 10 against 25, so the boss
                        // can be hit again sooner.
                        InvincibleCount = 10;
                    }
                    else
                    {
                        // ロンスカは撃たれ強い
                        BOSS_TotalDamage += (int)(DamageValue*1.25);
                        USER.BossTotalDamage += (int)(DamageValue*1.25);
                        // ダメージ更新
                        Damage_Value = 50;
                        InvincibleCount = 25;
                    }

                    // The hit sound and flash 39 play on every accepted boss hit, including the
                    // one that defeats the boss.
                    BDF.Game_Sound.PlaySE(Game_Sound.SE.BOSSHIT);

                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(39, this);

                    // The first hit taken while Status_Invisible is set clears it. Unless
                    // bJAMProject is set, it also switches the map BGM to number 5.
                    if (Status_Invisible)
                    {
                        // 通常BGMに戻す
                        if (!BDF.Game_Sound.bJAMProject)
                        {
                            BDF.Game_Map.MapBGM_No = 5;
                            BDF.Game_Sound.PlayBGM_MAP();
                        }
                        Status_Invisible = false;
                    }

                    // The test is strictly greater, so a total equal to BOSS_MAXHP does not defeat
                    // the boss. Status_DeadFlight then makes every later call return at the top.
                    if (BOSS_TotalDamage > BOSS_MAXHP)
                    {
                        //ダメージが規定値を超えたは死ぬって事なんで、従ってツッコミメッセは出さず死んだはフラグを立てて終了する
                        BDF.Game_Screen.CutinStart(Game_Screen.CUTIN_TYPE.LUCIFER3_MSG, this.PLAYER_ID);
                        Status_DeadFlight = true;

                        // This time the test compares PLAYER_ID with MY_ID, while the check above
                        // compares the battler object with MyUser.
                        if (AttackBattler.PLAYER_ID == BDF.Game_Battlers.MY_ID)
                        {
                            BDF.Game_Screen.bScreenShot = true; // ボスを倒してスクリーンショットを撮る
                        }

                        // The defeating hit returns false like every other boss hit; death is
                        // carried by the flag set above.
                        return false;
                    }
                    else
                    {
                        // SEED happens at most once, only outside easy mode, and only when the
                        // total passes half of BOSS_MAXHP. For example, with BOSS_MAXHP 1000 the
                        // switch happens on the first hit that brings the total to 501 or more.
                        if (!BDF.Game_System.bEasyMode)
                        {
                            if (!Status_SEED)
                            {
                                // ボス体力半減でSEED化
                                if (BOSS_TotalDamage > BOSS_MAXHP/2)
                                {
                                    BDF.Game_Screen.CutinStart(Game_Screen.CUTIN_TYPE.SEED, this.PLAYER_ID); // SEED化カットイン
                                    Status_SEED = true; // SEED化

                                    // The SEED switch fills the special gauge to 200 and sets the
                                    // flight gauge to 128. This means the next special 2 runs as a
                                    // full burst at double cost, and special 4 takes its
                                    // object-spawning branch.
                                    MonzetuGage = 200;
                                    flightGageCount = 128;
                                    GAnim.Initialize();

                                    // Clearing Status_UseSpecail stops the special that was in
                                    // progress.
                                    Status_UseSpecail = false; // 必殺中強制解除

                                    if (!BDF.Game_Sound.bJAMProject)
                                    {
                                        // BGMをSEED化に
                                        BDF.Game_Map.MapBGM_No = 33; // SEED専用BGM
                                        BDF.Game_Sound.PlayBGM_MAP();
                                    }
                                }
                            }
                        }

                        // A boss hit that neither defeats the boss nor ends the run still returns
                        // false.
                        return false;
                    }
                }
            }
            else
            {
                // バルーンが残り０個
                if (GBalloon.BalloonCount == 0)
                {
                    // Death is reported only when the balloons were already at zero on arrival.
                    // The hit that pops the last balloon lowers the count and still returns false.
                    death = true;
                }
                // The non-short-circuit & evaluates both operands. A balloon is popped only while
                // SPECIAL_CRASH_BALLOON is set and at least one balloon remains, and the
                // attacker's user is credited with the pop.
                if (GBalloon.BalloonCount > 0 & SPECIAL_CRASH_BALLOON)
                {
                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(5, this); // ダメージフラッシュ追加

                    Status_Bomb = true;

                    GBalloon.CrashBalloon();

                    // 風船壊し数カウント
                    AttackBattler.USER.CrashBalloonCount++;
                }

                // The default damage reaction runs on every non-boss hit, whether or not a balloon
                // was popped or death is reported.
                SetDefaultDamage(DamageValue, PiyoriValue, InvicibleValue, x, y, VectorForceX, VectorForceY);

                return death;
            }
        }

        /// <summary>ダメージ判定（通常版）</summary>
        public override bool GetDamage(Game_Object gameObject, int DamageValue, int PiyoriValue, int InvicibleValue, int x, int y,double VectorForceX,double VectorForceY)
        {
            // This overload mirrors the battler one, but for hits delivered by a Game_Object. The
            // attacker is read from gameObject.OwnerBattler, and the boss scaling and timings
            // differ.
            bool death = false;

            //ボスの場合
            if (bBossFlag)
            {
                // ダメージ
                if (this.Status_DeadFlight) return false;
                else
                {
                    // The screenshot request compares the object's owner with MyUser, in place of
                    // the attacking battler.
                    if (gameObject.OwnerBattler == BDF.Game_Battlers.MyUser) BDF.Game_Screen.bScreenShot = true;

                    // 一発目で死なないように
                    GBalloon.BalloonCount = 4; // サンドバッグ用

                    // ドラグーンはダメージを切り替える
                    if (gameObject.objectNumber == 52 & Status_SEED)
                    {
                        // Once SEED is active, a hit from object number 52 counts as 30 whatever
                        // damage the caller passed. The easy-mode scaling below never sees a SEED
                        // case, because SEED is only entered outside easy mode.
                        DamageValue = 30;
                    }

                    if (BDF.Game_System.bEasyMode)
                    {
                        // In easy mode the hit is scaled by 1.5 and truncated, so 40 becomes 60.
                        // Otherwise it counts at face value, with longer invincibility (50 against
                        // 30).
                        BOSS_TotalDamage += (int)(DamageValue*1.5);
                        USER.BossTotalDamage += (int)(DamageValue*1.5);
                        Damage_Value = 40; // ダメージ更新
                        InvincibleCount = 30;
                    }
                    else
                    {
                        BOSS_TotalDamage += (int)(DamageValue*1);
                        USER.BossTotalDamage += (int)(DamageValue*1);
                        Damage_Value = 20; // ダメージ更新
                        InvincibleCount = 50; // 無敵時間50
                    }

                    // The sound, flash, invisibility reset and BGM switch match the battler
                    // overload step for step.
                    BDF.Game_Sound.PlaySE(Game_Sound.SE.BOSSHIT);

                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(39, this);

                    if (Status_Invisible)
                    {
                        // 通常BGMに戻す
                        if (!BDF.Game_Sound.bJAMProject)
                        {
                            BDF.Game_Map.MapBGM_No = 5;
                            BDF.Game_Sound.PlayBGM_MAP();
                        }
                        Status_Invisible = false;
                    }

                    // The defeat test is the same strict comparison as in the other overload, and
                    // Status_DeadFlight blocks all later hits.
                    if (BOSS_TotalDamage > BOSS_MAXHP)
                    {
                        //ダメージが規定値を超えたは死ぬっていう事なんで、従ってツッコミメッセは出さず死んだはフラグを立てて終了する
                        BDF.Game_Screen.CutinStart(Game_Screen.CUTIN_TYPE.LUCIFER3_MSG, this.PLAYER_ID);
                        Status_DeadFlight = true;

                        // The screenshot on defeat goes to the owner of the object when its
                        // PLAYER_ID is the local MY_ID.
                        if (gameObject.OwnerBattler.PLAYER_ID == BDF.Game_Battlers.MY_ID)
                        {
                            BDF.Game_Screen.bScreenShot = true; // ボスを倒してスクリーンショットを撮る
                        }

                        return false;
                    }
                    else
                    {
                        // The SEED switch matches the battler overload: once, outside easy mode,
                        // past half of BOSS_MAXHP, with the same gauge values and BGM number 33.
                        if (!BDF.Game_System.bEasyMode)
                        {
                            if (!Status_SEED)
                            {
                                //ボス体力半減でSEED化
                                if (BOSS_TotalDamage > BOSS_MAXHP/2)
                                {
                                    BDF.Game_Screen.CutinStart(Game_Screen.CUTIN_TYPE.SEED, this.PLAYER_ID); // SEED化カットイン

                                    Status_SEED = true;// SEED化

                                    MonzetuGage = 200;
                                    flightGageCount = 128;
                                    GAnim.Initialize();

                                    Status_UseSpecail = false; // 必殺中強制解除

                                    if (!BDF.Game_Sound.bJAMProject)
                                    {
                                        // BGMをSEED化に
                                        BDF.Game_Map.MapBGM_No = 33; // SEED専用BGM
                                        BDF.Game_Sound.PlayBGM_MAP();
                                    }
                                }
                            }
                        }

                        // Every boss branch of this overload also returns false.
                        return false;
                    }
                }
            }
            else
            {
                // The non-boss path is the same as the battler overload, except that the balloon
                // pop is credited to the object owner's user.
                if (GBalloon.BalloonCount == 0)
                {
                    death = true;
                }

                if (GBalloon.BalloonCount > 0 & SPECIAL_CRASH_BALLOON)
                {
                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(5, this); // ダメージフラッシュ追加

                    Status_Bomb = true;

                    GBalloon.CrashBalloon();

                    // 風船壊し数カウント
                    gameObject.OwnerBattler.USER.CrashBalloonCount++;
                }

                // The default reaction runs on every non-boss hit here too.
                SetDefaultDamage(DamageValue, PiyoriValue, InvicibleValue, x, y, VectorForceX, VectorForceY);

                return death;
            }
        }

        /// <summary>必殺攻撃(プレイヤー対プレイヤー判定)</summary>
        public override void SpecailDamage(Game_Battler crash_gb, int specail_number)
        {
            // Called when one of this battler's specials touches crash_gb directly. Cases 1 and 3
            // do nothing here, so their damage must come from the objects that Specail spawns for
            // them.
            switch (specail_number)
            {
                    // スクウェアブレード
                case 1:
                    break;
                    // バラエーナ
                case 2:
                    // Special 2 damages only a target whose InvincibleCount is 0. The short
                    // invincibility of 2 passed to GetDamage lets the beam land again a few frames
                    // later while it stays active.
                    if (crash_gb.InvincibleCount==0)
                    {
                        // GetDamage(this, ...) chooses the battler overload, so a boss target is
                        // charged its scaled battler damage. A true result, meaning balloons
                        // already gone, starts the death flight with the named message.
                        if (crash_gb.GetDamage(this,80,1,2,crash_gb.X,crash_gb.Y,0,0))
                        {
                            crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME +
                                                    " が " + this.PLAYER_NAME + " のバラエーナで死亡", this);
                        }

                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(2, crash_gb); // ダメージフラッシュ追加

                        // The extra flash, balloon sound and balloon pop happen only on steps
                        // where special 2's counter is a multiple of 3. For example, across
                        // counter values 21 to 26 this fires on 21 and 24.
                        if (GAnim.Counter[9]%3==0)
                        {
                            BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(1, crash_gb); // ダメージフラッシュ追加
                            BDF.Game_Sound.PlaySE(Game_Sound.SE.CRASH_BALLOON);

                            // ボスは風船壊れない
                            if (bBossFlag)
                            {
                                // The pop runs only while this battler's own bBossFlag is set and
                                // the target still has a balloon.
                                if (crash_gb.GBalloon.BalloonCount > 0) crash_gb.GBalloon.CrashBalloon();
                            }
                        }

                        // MonzetuComboCountUp gets false here, while the beam, full burst and
                        // railgun hits in the object overload pass true.
                        MonzetuComboCountUp(false);
                    }
                    break;
                    // バルザイの偃月刀
                case 3:
                    break;
                    // ラケルタ・ストラッシュ
                case 4:
                    // Zeroing the target's balloons before calling GetDamage makes the non-boss
                    // path report death on this single hit. A boss target's GetDamage refills its
                    // balloons to 4 and returns false instead.
                    crash_gb.GBalloon.BalloonCount = 0;
                    // The upward launch of -20 is set before GetDamage. The knockback that
                    // SetDefaultDamage applies with zero force vectors may then adjust it.
                    crash_gb.VectorY = -20;

                    // 危険地帯でチートが起こるのを対策
                    if (crash_gb.GetDamage(this, 150, 10, 10, crash_gb.X, crash_gb.Y, 0, 0))
                    {
                        crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + this.PLAYER_NAME + " のラケルタ・ストラッシュで死亡", this);
                    }

                    // The explosion, flashes and shake play whether or not the hit was fatal.
                    BDF.Game_Sound.PlaySE(Game_Sound.SE.EXPLOSION2);

                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(40, crash_gb); // ダメージフラッシュ追加
                    // direction selects flash 62 (direction 0) or 63 (direction 1). Flash 64
                    // follows in both cases.
                    if (direction == 0) BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(62, 0, 0, crash_gb); // ダメージフラッシュ追加
                    if (direction == 1) BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(63, 0, 0, crash_gb); // ダメージフラッシュ追加
                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(64, 0, 0, crash_gb); // ダメージフラッシュ追加

                    BDF.Game_Screen.SetScreenShake(crash_gb, 10); // 画面振動

                    // 攻撃側を移動
                    X = crash_gb.X;

                    // After the hit, the attacker's X is snapped to the target's X, and the combo
                    // count goes up.
                    MonzetuComboCountUp(false);

                    break;
            }
        }

        /// <summary>必殺攻撃(ロボットビュー用)</summary>
        public override void SpecailDamage(Game_Battler crash_gb, int specail_number, Game_Object gameObject)
        {
            // When both battlers are in AI_MODE with bBossFlag set, the hit is ignored. The
            // non-short-circuit & evaluates all four flags.
            if (this.AI.AI_MODE & this.bBossFlag & crash_gb.AI.AI_MODE & crash_gb.bBossFlag) // 自分も相手もボス
            {
            }
            else
            {
                // Hits in this overload come from a spawned Game_Object. Most cases pass that
                // object to GetDamage, so the object overload applies, including its rule for
                // object 52 during SEED. Case 2 passes this battler instead.
                switch (specail_number)
                {
                        //ビームライフル
                    case 1:
                        // The beam never hits the battler that owns the object, and it never hits
                        // a target whose InvincibleCount is above 0.
                        if (crash_gb.InvincibleCount==0 & !(crash_gb == gameObject.OwnerBattler))
                        {
                            BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(1, crash_gb); // ダメージフラッシュ追加
                            BDF.Game_Sound.PlaySE(Game_Sound.SE.CRASH_BALLOON);

                            // The sound and flash play before GetDamage. Damage 40 with
                            // invincibility 20 keeps the same beam from hitting again at once.
                            if (crash_gb.GetDamage(gameObject, 40, 1, 20, crash_gb.X, crash_gb.Y, 0, 0))
                            {
                                crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + this.PLAYER_NAME + " のビームライフルで死亡", this);
                            }

                            // ボスは風船壊れない
                            if (bBossFlag)
                            {
                                if (crash_gb.GBalloon.BalloonCount > 0) crash_gb.GBalloon.CrashBalloon();
                            }

                            MonzetuComboCountUp(true);
                        }
                        break;
                        //ハイマットフルバースト
                    case 2:
                        // The full-burst hit is charged through the battler overload with damage
                        // 100. On a boss target in normal mode this becomes 125 after the 1.25
                        // scaling.
                        if (crash_gb.InvincibleCount==0)
                        {
                            BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(17, crash_gb.X, crash_gb.Y); // 落雷
                            BDF.Game_Sound.PlaySE(Game_Sound.SE.THUNDER2); // SE

                            BDF.Game_Sound.PlaySE(Game_Sound.SE.EXPLOSION);

                            // 当たったら回転に切り替える
                            if (crash_gb.GetDamage(this, 100, 1, 20, crash_gb.X, crash_gb.Y, 0, 0))
                            {
                                crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + this.PLAYER_NAME + " のハイマット・フルバーストで死亡", this);
                            }


                            // ボスは風船壊れない
                            if (bBossFlag)
                            {
                                if (crash_gb.GBalloon.BalloonCount > 0) crash_gb.GBalloon.CrashBalloon();
                            }

                            MonzetuComboCountUp(true);
                        }
                        break;
                        
                        //クスィフィアスレールガン
                    case 3:
                    // Case 99, the feint special, spawns the same object 49 as case 3, so its hits
                    // share this branch: damage 120 through the object overload.
                    case 99:
                        if (crash_gb.InvincibleCount==0)
                        {
                            BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(17, crash_gb.X, crash_gb.Y); // 落雷
                            BDF.Game_Sound.PlaySE(Game_Sound.SE.THUNDER2); // SE

                            // 当たったら回転に切り替える
                            // 当たったら死ぬ
                            if (crash_gb.GetDamage(gameObject, 120, 1, 20, crash_gb.X, crash_gb.Y, 0, 0))
                            {
                                crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + this.PLAYER_NAME + " のクスィフィアスレールガンで死亡", this);
                            }

                            // ボスは風船壊れない
                            if (bBossFlag)
                            {
                                if (crash_gb.GBalloon.BalloonCount > 0) crash_gb.GBalloon.CrashBalloon();
                            }

                            MonzetuComboCountUp(true);
                        }
                        break;
                        //スーパードラグーン(S)
                    case 4:

                        // Special 4's objects are skipped for invincible targets, and for members
                        // of this battler's team unless Game_Style is 5. The return leaves the
                        // whole method, so no effects or knockback follow a friendly hit.
                        if (crash_gb.InvincibleCount==0)
                        {
                            // 味方チームには当たらない
                            if (USER.TeamID == crash_gb.USER.TeamID & BDF.BDFPacket.Game_Style != 5) return;

                            if (crash_gb.InvincibleCount==0)
                            {
                                // The target's own VectorY is passed for both force arguments.
                                if (crash_gb.GetDamage(gameObject, 30, 1, 10, crash_gb.X, crash_gb.Y, crash_gb.VectorY, crash_gb.VectorY))
                                {
                                    crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + this.PLAYER_NAME + " のスーパードラグーンで死亡", this);
                                }
                            }

                            // ボスは風船壊れない
                            if (bBossFlag)
                            {
                                if (crash_gb.GBalloon.BalloonCount > 0) crash_gb.GBalloon.CrashBalloon();
                            }

                            // The combo count goes up and the flashes, thunder and screen shake
                            // play on each accepted hit, whether or not GetDamage reported death.
                            MonzetuComboCountUp(false);

                            BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(2, crash_gb); // ダメージフラッシュ追加
                            BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(17, crash_gb.X, crash_gb.Y); // 落雷
                            BDF.Game_Sound.PlaySE(Game_Sound.SE.THUNDER3); // SE
                            BDF.Game_Screen.SetScreenShake(crash_gb, 10); // 画面振動

                            // Knockback set from the object's LaserDirection. Each listed case
                            // sets a fixed push of 10 on one or both axes, and the other axis
                            // keeps whatever GetDamage left it at. A LaserDirection without a case
                            // here leaves both vectors untouched.
                            switch (gameObject.LaserDirection)
                            {
                                    // 東
                                case 0:
                                    crash_gb.VectorX = 10;
                                    break;
                                    //東北東
                                case 1:
                                    crash_gb.VectorX = 10;
                                    crash_gb.VectorY = -10;
                                    break;
                                    // 北
                                case 2:
                                    crash_gb.VectorY = -10;
                                    break;
                                    // 北北西
                                case 3:
                                    crash_gb.VectorX = -10;
                                    crash_gb.VectorY = -10;
                                    break;
                                    //西
                                case 4:
                                    crash_gb.VectorX = -10;
                                    break;
                                    // 南南西
                                case 5:
                                    crash_gb.VectorX = -10;
                                    crash_gb.VectorY = -10;
                                    break;
                                    // 南
                                case 6:
                                    crash_gb.VectorY = -10;
                                    break;
                                    // 南南東
                                case 7:
                                    crash_gb.VectorX = 10;
                                    crash_gb.VectorY = -10;
                                    break;
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>必殺技発動</summary>
        public override void Specail(int number)
        {
            // Called with the running special's number on each step. Every case calls
            // GAnim.Initialize with its own slot and sets isGraphicChange. It then copies that
            // slot's counter into c, picks frames by ranges of c, and increments the slot. When
            // the slot passes its limit, it resets the slot to 0 and clears Status_UseSpecail.
            switch (number)
            {
                    //	スクウェアブレード発動
                case 1:
                    // Slot 8 runs 11 steps, with c from 0 to 10. At c == 10 neither rect range
                    // matches, so the frame from c == 9 stays on screen.
                    GAnim.Initialize(8);
                    isGraphicChange = true;
                    chrTouchRect = new Rect(24, 1, 56, 63);

                    c = GAnim.Counter[8];

                    if (c >= 0 & c < 3) chrBaseRect = new Rect(160, 0, 240, 64);
                    if (c >= 3 & c < 10) chrBaseRect = new Rect(480, 256 + direction*64, 560, 320 + direction*64);

                    if (c == 3)
                    {
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.ATK_SHOOT);
                        // Object 48 is spawned once, at c == 3. Its x is X2 - 32 for direction 0
                        // and X2 + 80 for direction 1, since 112 is added per direction.
                        BDF.Game_Map.map_objcts.Add(new Game_Object(X2 - 32 + direction*112, Y2 + 15, 48, this));
                    }

                    GAnim.Counter[8]++;
                    if (GAnim.Counter[8] > 10)
                    {
                        Status_UseSpecail = false;
                        GAnim.Counter[8] = 0;
                    }
                    break;

                    //	バラエーナ発動
                case 2:
                    // Slot 9 runs 41 steps unless the full-burst rewind at c == 30 sends it back
                    // to 20.
                    GAnim.Initialize(9);
                    isGraphicChange = true;
                    chrTouchRect = new Rect(24, 1, 56, 63);

                    c = GAnim.Counter[9];

                    // The full-burst decision is made only on the first step. burstcount is reset
                    // here so the repeat limit below counts from zero for each run.
                    if (c == 0)
                    {
                        bFullburst = false;
                        // Fullburst
                        if (flightGageCount == 128)
                        {
                            bFullburst = true;
                            burstcount = 0;
                        }
                    }

                    // Fullburstの場合
                    if (bFullburst)
                    {
                        // Both versions share the first three frames (c 0 to 8). From c == 9 on,
                        // the full burst uses the 240 and 320 columns of the 256 row, while the
                        // plain version uses the 480 and 560 columns of the 128 row.
                        if (c >= 0 & c < 3) chrBaseRect = new Rect(240, 128 + direction*64, 320, 192 + direction*64);
                        if (c >= 3 & c < 6) chrBaseRect = new Rect(320, 128 + direction*64, 400, 192 + direction*64);
                        if (c >= 6 & c < 9) chrBaseRect = new Rect(400, 128 + direction*64, 480, 192 + direction*64);

                        if (c >= 9 & c < 12) chrBaseRect = new Rect(240, 256 + direction*64, 320, 320 + direction*64);
                        if (c >= 12 & c < 40) chrBaseRect = new Rect(320, 256 + direction*64, 400, 320 + direction*64);

                        // The full burst pushes VectorX by 10 at c == 5, signed by direction,
                        // where the plain version pushes at c == 20.
                        if (c == 5)
                        {
                            BDF.Game_Sound.PlaySE(Game_Sound.SE.CANCEL2);

                            if (direction == 0)
                            {
                                VectorX += 10;
                            }
                            else
                            {
                                VectorX -= 10;
                            }
                        }

                        if (c == 20) BDF.Game_Sound.PlaySE(Game_Sound.SE.ATK_LASER);

                        // On each of c 20, 22, 24 and 26, four objects are spawned: 48 and 56 at
                        // one offset, and 49 and 50 at another. One pass therefore adds 16
                        // objects, and each rewind to 20 adds 16 more.
                        if (c == 20 || c == 22 || c == 24 || c == 26)
                        {
                            BDF.Game_Sound.PlaySE(Game_Sound.SE.ATK_SHOOT);
                            BDF.Game_Sound.PlaySE(Game_Sound.SE.THUNDER3);
                            BDF.Game_Map.map_objcts.Add(new Game_Object(X2 - 32 + direction*112, Y2 + 15, 48, this));
                            BDF.Game_Map.map_objcts.Add(new Game_Object(X2 - 32 + direction*112, Y2 + 15, 56, this));

                            BDF.Game_Map.map_objcts.Add(new Game_Object(X2 - 24 + direction*104, Y2 + 40, 49, this));
                            BDF.Game_Map.map_objcts.Add(new Game_Object(X2 - 24 + direction*104, Y2 + 40, 50, this));
                        }

                        // From c == 21 on, the attack rect runs from -X to 0 for direction 0, or
                        // from 32 to Game_Map.Width for direction 1, with flashes 31 and 33 or 32
                        // and 34. Before that, the rect is emptied so the wind-up frames do no
                        // damage.
                        if (c > 20)
                        {
                            if (direction == 0)
                            {
                                chrAttackRect = new Rect(-X, 0, 0, 16);
                                BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(31, 0, -10, this);
                                BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(33, -32, -10, this);
                            }
                            else
                            {
                                chrAttackRect = new Rect(32, 0, BDF.Game_Map.Width, 16);
                                BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(32, 16, -10, this);
                                BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(34, 32, -10, this);
                            }
                        }
                        else
                        {
                            chrAttackRect = new Rect(0, 0, 0, 0);
                        }
                    }
                        // 通常版の場合
                    else
                    {
                        if (c >= 0 & c < 3) chrBaseRect = new Rect(240, 128 + direction*64, 320, 192 + direction*64);
                        if (c >= 3 & c < 6) chrBaseRect = new Rect(320, 128 + direction*64, 400, 192 + direction*64);
                        if (c >= 6 & c < 9) chrBaseRect = new Rect(400, 128 + direction*64, 480, 192 + direction*64);
                        if (c >= 9 & c < 12) chrBaseRect = new Rect(480, 128 + direction*64, 560, 192 + direction*64);
                        if (c >= 12 & c < 40) chrBaseRect = new Rect(560, 128 + direction*64, 640, 192 + direction*64);

                        // The plain version plays the charge sound at c == 5, but its push and
                        // laser sound both come at c == 20, and it spawns no objects.
                        if (c == 5) BDF.Game_Sound.PlaySE(Game_Sound.SE.CANCEL2);
                        if (c == 20)
                        {
                            BDF.Game_Sound.PlaySE(Game_Sound.SE.ATK_LASER);

                            if (direction == 0)
                            {
                                VectorX += 10;
                            }
                            else
                            {
                                VectorX -= 10;
                            }
                        }

                        // The plain version uses the same attack rects and flashes as the full
                        // burst from c == 21 on.
                        if (c > 20)
                        {
                            if (direction == 0)
                            {
                                chrAttackRect = new Rect(-X, 0, 0, 16);
                                BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(31, 0, -10, this);
                                BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(33, -32, -10, this);
                            }
                            else
                            {
                                chrAttackRect = new Rect(32, 0, BDF.Game_Map.Width, 16);
                                BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(32, 16, -10, this);
                                BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(34, 32, -10, this);
                            }
                        }
                        else
                        {
                            chrAttackRect = new Rect(0, 0, 0, 0);
                        }
                    }

                    // フルバースト時のゲージ消費
                    if (c == 30 & bFullburst & burstcount < 10)
                    {
                        // 消費電力が足りていたら
                        if (MonzetuGage > SPECIAL_COST[2]*2)
                        {
                            // A repeat needs the gauge strictly above twice SPECIAL_COST[2] (80),
                            // and at most 10 repeats happen. For example, with a gauge of 280
                            // before canSpecial, 200 remains at the start. Two repeats then leave
                            // 120 and then 40; since 40 is not above 80, the run goes on to 40 and
                            // ends after three volleys.
                            burstcount++;
                            // 消費する
                            MonzetuGage = MonzetuGage - SPECIAL_COST[2]*2;

                            // 最大10回まで
                            GAnim.Counter[9] = 19;
                        }
                    }

                    GAnim.Counter[9]++;
                    if (GAnim.Counter[9] > 40)
                    {
                        Status_UseSpecail = false;
                        GAnim.Counter[9] = 0;
                    }

                    break;

                    //	ハイマットフルバーストモード
                case 3:
                    // Slot 10 runs 21 steps. Its rows use 64 - direction*64, so direction 0 reads
                    // the 64 row and direction 1 the 0 row, the opposite order from the other
                    // specials.
                    GAnim.Initialize(10);
                    isGraphicChange = true;
                    chrTouchRect = new Rect(24, 1, 56, 63);

                    c = GAnim.Counter[10];

                    if (c >= 0 & c < 3) chrBaseRect = new Rect(240, 64 - direction*64, 320, 128 - direction*64);
                    if (c >= 3 & c < 6) chrBaseRect = new Rect(560, 64 - direction*64, 640, 128 - direction*64);
                    if (c >= 6 & c < 20) chrBaseRect = new Rect(480, 64 - direction*64, 560, 128 - direction*64);

                    if (c == 3)
                    {
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.THUNDER3);

                        // Object 49 is spawned once, at c == 3. It is the same object the object
                        // overload of SpecailDamage handles as case 3 and case 99.
                        BDF.Game_Map.map_objcts.Add(new Game_Object(X2 - 24 + direction*104, Y2 + 40, 49, this));
                    }

                    GAnim.Counter[10]++;
                    if (GAnim.Counter[10] > 20)
                    {
                        Status_UseSpecail = false;
                        GAnim.Counter[10] = 0;
                    }
                    break;

                    //	スーパードライバーモード
                case 4:
                    // Slot 11 runs 81 steps on either branch. DirectionLock is set on every step
                    // and is not cleared anywhere in this method.
                    GAnim.Initialize(11);
                    isGraphicChange = true;
                    DirectionLock = true;
                    chrTouchRect = new Rect(24, 1, 56, 63);
                    // The attack rect is emptied on every step. Only the dash branch widens it
                    // again, from c == 52.
                    chrAttackRect = new Rect(0, 0, 0, 0);

                    c = GAnim.Counter[11];

                    // For example, a flight gauge of 128, as set by SEED, gives the
                    // object-spawning branch; a gauge of 40 gives the dash.
                    if (c == 0)
                    {
                        // ドラグーン消費ゲージが半分未満の場合、ドラグーンスルー
                        if (flightGageCount >= 64)
                        {
                            bSlash = false;
                        }
                        else
                        {
                            bvisibleMemory = Status_Invisible;
                            bSlash = true;
                        }
                    }

                    // ドラグーンスルーの時はスルー
                    if (bSlash == false)
                    {
                        // Objects are spawned on the even steps from 10 to 24, eight in all. Flash
                        // 3 plays on 12, 16, 20 and 24.
                        if (c >= 10 & c <= 24 & c%2==0)
                        {
                            if (c%4==0) BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(3, this);

                            //第一引数 自身のX/第二引数 Y/箱番47/*念のため送信者/*Monster*/
                            //第三引数 送信者が、ｸﾋﾟﾄｺに撃った人がダメージ受けないように*/
                            List<int> sender = new List<int>();
                            sender.Add(PLAYER_ID);
                            Game_Object go = new Game_Object(X2, Y2, 47, this, sender);

                            // Each DragoonType from 0 to 3, with its matching rect from
                            // _objBaseRect, is spawned twice, eight steps apart: on 10 and 18, 12
                            // and 20, 14 and 22, and 16 and 24.
                            if (c == 10 || c == 18)
                            {
                                go.objBaseRect = go._objBaseRect[7];
                                go.DragoonType = 0;
                            }
                            if (c == 12 || c == 20)
                            {
                                go.objBaseRect = go._objBaseRect[5];
                                go.DragoonType = 1;
                            }
                            if (c == 14 || c == 22)
                            {
                                go.DragoonType = 2;
                                go.objBaseRect = go._objBaseRect[4];
                            }
                            if (c == 16 || c == 24)
                            {
                                go.DragoonType = 3;
                                go.objBaseRect = go._objBaseRect[6];
                            }
                            // The object is added to the map only after its type and rect are set,
                            // so it enters the map already configured.
                            BDF.Game_Map.map_objcts.Add(go);
                        }

                        // The frames alternate on c from 10 to 23, then hold one frame from 24 to
                        // 79. At c == 80 no range matches, so that last frame stays.
                        if (c >= 0 & c < 10) chrBaseRect = new Rect(0, 320, 80, 384);
                        if (c >= 10 & c < 24)
                        {
                            if (c%2==0)
                            {
                                chrBaseRect = new Rect(80, 320, 160, 384);
                            }
                                // c%2==1
                            else
                            {
                                chrBaseRect = new Rect(160, 320, 240, 384);
                            }
                        }
                        if (c >= 24 & c < 80) chrBaseRect = new Rect(160, 320, 240, 384);

                        GAnim.Counter[11]++;
                        if (GAnim.Counter[11] > 80)
                        {
                            // MonzetuComboTimeout is set to 300 only at the end of this branch;
                            // the dash branch leaves it untouched.
                            MonzetuComboTimeout = 300;
                            Status_UseSpecail = false;
                            GAnim.Counter[11] = 0;
                        }
                    }
                    else // ドラグーンスルーの時
                    {
                        if (c >= 0 & c < 3) chrBaseRect = new Rect(720, 0, 800, 64);
                        if (c >= 3 & c < 10) chrBaseRect = new Rect(720, 64, 800, 128);

                        // チャージ開始
                        if (c >= 10 & c < 50)
                        {
                            BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(61, 0, 0, this);
                            chrBaseRect = new Rect(720, 128, 800, 192);
                        }

                        // ソニックブレイク法発動
                        if (c == 50)
                        {
                            // On c == 50 alone, flash 46 or 47 is placed at X, Y + 16 by
                            // direction.
                            if (direction == 0)
                            {
                                BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(46, X, Y + 16);
                            }
                            else
                            {
                                BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(47, X, Y + 16);
                            }
                        }

                        // On c 50 and 51, the line flash (60 or 59) and the strike frame are
                        // shown. The strike frame uses 256 - direction*64, so direction 1 reads
                        // the 192 row.
                        if (c >= 50 & c < 52)
                        {
                            // ラインだす
                            if (direction == 0) BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(60, 65, 0, this);
                            if (direction == 1) BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(59, 65, 0, this);

                            chrBaseRect = new Rect(720, 256 - direction*64, 800, 320 - direction*64);
                        }

                        // From c == 52 to 80, 29 steps, the attack rect reaches to the map edge on
                        // the facing side. VectorX is forced to -30 or 30 and VectorY to 0, and
                        // InvincibleCount is refilled to 30 on each step, so the dash stays
                        // invincible throughout and for a short time after.
                        if (c >= 52)
                        {
                            if (direction == 0)
                            {
                                chrAttackRect = new Rect(-X, 0, 0, 64);
                                VectorX = -30;
                            }
                            else
                            {
                                chrAttackRect = new Rect(32, 0, BDF.Game_Map.Width, 64);
                                VectorX = 30;
                            }

                            // ソードするときは透明になる
                            Status_Invisible = true;
                            InvincibleCount = 30; // スルー時無敵化
                            VectorY = 0;
                        }

                        GAnim.Counter[11]++;
                        if (GAnim.Counter[11] > 80)
                        {
                            // ビジブルメモリからロード
                            Status_Invisible = bvisibleMemory;
                            Status_UseSpecail = false;
                            GAnim.Counter[11] = 0;
                        }
                    }

                    break;

                    // やられたフリ
                case 99:
                    // Case 99 shares slot 11 with special 4, so while it runs, canSpecial refuses
                    // special 4.
                    GAnim.Initialize(11);
                    isGraphicChange = true;
                    chrTouchRect = new Rect(24, 1, 56, 63);

                    c = GAnim.Counter[11];

                    // loopC is reset only on c == 0. Each rewind below returns the counter to 1,
                    // not 0, so the repeat count survives.
                    if (c == 0)
                    {
                        loopC = 0;
                    }

                    if (c >= 0 & c < 3) chrBaseRect = new Rect(240, 64 - direction*64, 320, 128 - direction*64);
                    if (c >= 3 & c < 6) chrBaseRect = new Rect(560, 64 - direction*64, 640, 128 - direction*64);
                    if (c >= 6 & c < 10) chrBaseRect = new Rect(480, 64 - direction*64, 560, 128 - direction*64);

                    if (c == 3)
                    {
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.THUNDER3);
                        // Object 49 is spawned on every pass through c == 3, at X2 - 20 for
                        // direction 0 and X2 + 60 for direction 1. That makes 11 objects over the
                        // whole sequence.
                        BDF.Game_Map.map_objcts.Add(new Game_Object(X2 - 20 + direction*80, Y2 + 40, 49, this));
                    }

                    GAnim.Counter[11]++;
                    // After 11 steps (c 0 to 10) the counter is rewound to 1 up to 10 times. Each
                    // rewound pass takes 10 steps, so the special lasts 11 + 10 × 10 = 111 steps
                    // before it clears.
                    if (GAnim.Counter[11] > 10)
                    {
                        if (loopC < 10)
                        {
                            loopC++;
                            GAnim.Counter[11] = 1;
                        }
                        else
                        {
                            Status_UseSpecail = false;
                            GAnim.Counter[11] = 0;
                        }
                    }
                    break;
            }
        }

        /// <summary>ピヨリ中画面</summary>
        public override void Graphic_PIYORI()
        {
            // Unlike the other Graphic routines, this one has no isGraphicChange guard, so it
            // writes its rects on every call. For direction 0 its row is 128 to 192 and for
            // direction 1 it is 64 to 128, the same frame Graphic_Damage and Graphic_BalloonCrash
            // use.
            GAnim.Initialize(7);
            isGraphicChange = true;
            chrTouchRect = new Rect(24, 1, 56, 63);
            chrBaseRect = new Rect(160, 128 - direction * 64, 240, 192 - direction * 64);
        }

        /// <summary> やられキャラ(回転中)</summary>
        public override void Graphic_DeathFlight()
        {
            // The guard skips all work once another routine has set isGraphicChange in the same
            // update.
            if (isGraphicChange == false)
            {
                GAnim.Initialize(6);
                isGraphicChange = true;
                chrTouchRect = new Rect(24, 1, 56, 63);

                // Time / 64 % 2 swaps between two frames every 64 time units. For example, Time 0
                // to 63 shows the 0 to 80 frame and Time 64 to 127 the 80 to 160 frame.
                if (BDF.Game_System.GameTimer.Time/64%2==0)
                {
                    chrBaseRect = new Rect(0, 256, 80, 320);
                }
                else
                {
                    chrBaseRect = new Rect(80, 256, 160, 320);
                }
            }
        }

        /// <summary> やられキャラ </summary>
        public override void Graphic_Damage()
        {
            if (isGraphicChange == false)
            {
                // Uses slot 1 and shows a single frame chosen only by direction.
                GAnim.Initialize(1);
                isGraphicChange = true;
                chrTouchRect = new Rect(24, 1, 56, 63);
                chrBaseRect = new Rect(160, 128 - direction*64, 240, 192 - direction*64);
            }
        }

        /// <summary> 風船膨張待機中</summary>
        public override void Graphic_CreateBalloon()
        {
            if (isGraphicChange == false)
            {
                // Uses slot 3 and alternates between the 128 and 192 rows of the 640 column every
                // 64 time units, whatever the direction.
                GAnim.Initialize(3);
                isGraphicChange = true;
                chrTouchRect = new Rect(24, 1, 56, 63);

                if (BDF.Game_System.GameTimer.Time/64%2==0)
                {
                    chrBaseRect = new Rect(640, 128, 720, 192);
                }
                else
                {
                    chrBaseRect = new Rect(640, 192, 720, 256);
                }
            }
        }

        /// <summary> 風船かち割り中</summary>
        public override void Graphic_BalloonCrash()
        {
            if (isGraphicChange == false)
            {
                // Uses slot 2, with the same direction-based frame as Graphic_Damage.
                GAnim.Initialize(2);
                isGraphicChange = true;
                chrTouchRect = new Rect(24, 1, 56, 63);
                chrBaseRect = new Rect(160, 128 - direction*64, 240, 192 - direction*64);
            }
        }

        /// <summary> 通常キャラ画面</summary>
        public override void Graphic_Stand()
        {
            if (isGraphicChange == false)
            {
                // Slot 0 is the slot whose bInitialize flag the constructor clears.
                GAnim.Initialize(0);
                isGraphicChange = true;
                chrTouchRect = new Rect(24, 1, 56, 63);

                int c = GAnim.Counter[0];
                // Time / 128 % 4 steps through four phases of 128 units each. Phases 1 and 3 share
                // a frame, so the cycle runs 0 row, 192 row, 256 row, 192 row, then repeats every
                // 512 units.
                switch (BDF.Game_System.GameTimer.Time/128%4)
                {
                    case 0:
                        // I
                        chrBaseRect = new Rect(160, 0, 240, 64);
                        break;
                    case 1:
                    case 3:
                        // E
                        chrBaseRect = new Rect(160, 192, 240, 256);
                        break;
                    case 2:
                        // L
                        chrBaseRect = new Rect(160, 256, 240, 320);
                        break;
                }

                // Counter[0] goes up once per call that passes the guard. The local c above holds
                // its value from before this increment.
                GAnim.Counter[0]++;
            }
        }

        /// <summary>親機左走り</summary>
        public override void Graphic_MoveLeft()
        {
            // 走るアニメーション
            if (isGraphicChange == false)
            {
                // Running uses a slower toggle than flight: Time / 128 % 2 changes frame every 128
                // units. Left always reads the 64 row and right the 0 row, regardless of
                // direction.
                GAnim.Initialize(4);
                isGraphicChange = true;
                chrTouchRect = new Rect(24, 1, 56, 63);

                if (BDF.Game_System.GameTimer.Time/128%2==0)
                {
                    chrBaseRect = new Rect(0, 64, 80, 128);
                }
                else
                {
                    chrBaseRect = new Rect(80, 64, 160, 128);
                }
            }
        }

        /// <summary>親機右走り</summary>
        public override void Graphic_MoveRight()
        {
            // 走るアニメーション
            if (isGraphicChange == false)
            {
                // Same timing as Graphic_MoveLeft, on the 0 row of the sheet.
                GAnim.Initialize(4);
                isGraphicChange = true;
                chrTouchRect = new Rect(24, 1, 56, 63);

                if (BDF.Game_System.GameTimer.Time/128%2==0)
                {
                    chrBaseRect = new Rect(0, 0, 80, 64);
                }
                else
                {
                    chrBaseRect = new Rect(80, 0, 160, 64);
                }
            }
        }

        /// <summary>空中移動中南西移動</summary>
        public override void Graphic_flightSouthWest()
        {
            if (isGraphicChange == false)
            {
                // Flight uses slot 5 with a 64-unit toggle. SouthWest, West, NorthWest and North
                // all read the 192 row. NorthEast, South, SouthEast and East read the 128 row.
                GAnim.Initialize(5);
                isGraphicChange = true;
                chrTouchRect = new Rect(24, 1, 56, 63);

                if (BDF.Game_System.GameTimer.Time/64%2==0)
                {
                    chrBaseRect = new Rect(0, 192, 80, 256);
                }
                else
                {
                    chrBaseRect = new Rect(80, 192, 160, 256);
                }
            }
        }

        /// <summary>空中移動中西移動</summary>
        public override void Graphic_flightWest()
        {
            if (isGraphicChange == false)
            {
                // Identical to Graphic_flightSouthWest: same slot, timing and 192 row frames.
                GAnim.Initialize(5);
                isGraphicChange = true;
                chrTouchRect = new Rect(24, 1, 56, 63);

                if (BDF.Game_System.GameTimer.Time/64%2==0)
                {
                    chrBaseRect = new Rect(0, 192, 80, 256);
                }
                else
                {
                    chrBaseRect = new Rect(80, 192, 160, 256);
                }
            }
        }

        /// <summary>空中移動中北西移動</summary>
        public override void Graphic_flightNorthWest()
        {
            if (isGraphicChange == false)
            {
                // Identical to the other west-side flight routines.
                GAnim.Initialize(5);
                isGraphicChange = true;
                chrTouchRect = new Rect(24, 1, 56, 63);

                if (BDF.Game_System.GameTimer.Time/64%2==0)
                {
                    chrBaseRect = new Rect(0, 192, 80, 256);
                }
                else
                {
                    chrBaseRect = new Rect(80, 192, 160, 256);
                }
            }
        }

        /// <summary>空中移動中北移動</summary>
        public override void Graphic_flightNorth()
        {
            if (isGraphicChange == false)
            {
                // North shares the 192 row frames with the west-side flight routines.
                GAnim.Initialize(5);
                isGraphicChange = true;
                chrTouchRect = new Rect(24, 1, 56, 63);

                if (BDF.Game_System.GameTimer.Time/64%2==0)
                {
                    chrBaseRect = new Rect(0, 192, 80, 256);
                }
                else
                {
                    chrBaseRect = new Rect(80, 192, 160, 256);
                }
            }
        }

        /// <summary>空中移動中北東移動</summary>
        public override void Graphic_flightNorthEast()
        {
            if (isGraphicChange == false)
            {
                // NorthEast switches to the 128 row frames used by the east-side routines.
                GAnim.Initialize(5);
                isGraphicChange = true;
                chrTouchRect = new Rect(24, 1, 56, 63);

                if (BDF.Game_System.GameTimer.Time/64%2==0)
                {
                    chrBaseRect = new Rect(0, 128, 80, 192);
                }
                else
                {
                    chrBaseRect = new Rect(80, 128, 160, 192);
                }
            }
        }

        /// <summary>空中移動中南移動</summary>
        public override void Graphic_flightSouth()
        {
            if (isGraphicChange == false)
            {
                // South shares the 128 row frames with the east-side flight routines.
                GAnim.Initialize(5);
                isGraphicChange = true;
                chrTouchRect = new Rect(24, 1, 56, 63);

                if (BDF.Game_System.GameTimer.Time/64%2==0)
                {
                    chrBaseRect = new Rect(0, 128, 80, 192);
                }
                else
                {
                    chrBaseRect = new Rect(80, 128, 160, 192);
                }
            }
        }

        /// <summary>空中移動中南東移動</summary>
        public override void Graphic_flightSouthEast()
        {
            if (isGraphicChange == false)
            {
                // chrTouchRect is set after the base rect here. The two fields are independent, so
                // the result matches the other flight routines.
                GAnim.Initialize(5);
                isGraphicChange = true;

                if (BDF.Game_System.GameTimer.Time/64%2==0)
                {
                    chrBaseRect = new Rect(0, 128, 80, 192);
                }
                else
                {
                    chrBaseRect = new Rect(80, 128, 160, 192);
                }

                chrTouchRect = new Rect(24, 1, 56, 63);
            }
        }

        /// <summary>空中移動中東移動</summary>
        public override void Graphic_flightEast()
        {
            if (isGraphicChange == false)
            {
                // Same slot, timing and 128 row frames as the other east-side flight routines.
                GAnim.Initialize(5);
                isGraphicChange = true;
                chrTouchRect = new Rect(24, 1, 56, 63);

                if (BDF.Game_System.GameTimer.Time/64%2==0)
                {
                    chrBaseRect = new Rect(0, 128, 80, 192);
                }
                else
                {
                    chrBaseRect = new Rect(80, 128, 160, 192);
                }
            }
        }
    }
}

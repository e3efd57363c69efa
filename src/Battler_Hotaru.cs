/*
 * Defines one playable battler: its fixed stats and sprite paths, its four gauge-paid special
 * moves plus a move numbered 99, how it takes damage from battlers and from objects, and which
 * sprite cell each pose shows. Each call to Specail advances a per-move counter in GAnim and
 * stores the current value in the field c. It chooses sprite cells and hit boxes from that value,
 * spawns projectiles on set frames, and clears Status_UseSpecail once the counter passes the
 * move's end. SpecailDamage reads the same c, so the contact hits of special 4 follow its
 * animation stage. When a target's GetDamage returns true, SpecailDamage sends that target into a
 * death flight with a kill message.
 */
namespace BDF2007
{
    /// <summary>
    /// Field c holds the latest counter value of the running special and is shared with
    /// SpecailDamage. Field shotcount is the number of shots left for special 1. Field shootcount
    /// counts how many times specials 3 and 99 have looped back to repeat their throws.
    /// </summary>
    class Battler_Hotaru : Game_Battler, Interface_Battler, Interface_Graphic_Pattern
    {
        // アニメーションのカウンタ値
        private int c;
        // 残り発射数
        private int shotcount;
        // 追加投擲回数
        private int shootcount = 0;

        /// <summary>
        /// Sets this character's fixed parameters and builds its AI, balloon and lock-on helpers.
        /// MAX_BalloonCount is passed to Game_Balloon, so it must be assigned before that object is
        /// created.
        /// </summary>
        public Battler_Hotaru(int number)
        {
            // カウンタの初期化
            GAnim.bInitialize[0] = false;

            // バトラーの番号
            Battler_Number = number;

            // モンゼツに必要な値上げパワー
            MonzetuUpValue = 3f;

            // 移動速度
            MoveSpeed = 1;

            // 打たれ強さ
            Toughness = 7;

            // 最大移動速度
            MAX_MoveSpeed = 6;

            // 飛行パワー
            flight_power = 3;

            // 飛行パワーチャージスピード
            flight_chargeSpeed = 4;

            // 風船生産速度
            create_BalloonSpeed = 2.5f;

            // 風船の最大
            MAX_BalloonCount = 4;

            // キャラクターのグラフィック基本サイズ
            chrBaseRect = new Rect(0, 0, 32, 64);

            // キャラクターの当たり判定サイズ
            chrTouchRect = new Rect(0, 1, 32, 63);

            // キャラクター画像
            pictuer_name = "./dat/chr/hotaru.png";
            class_version = 1;
            class_name = "ほたる";
            // カットイン画像
            cutin_pictuer_name = "./dat/chr/hotaru_cutin.png";
            // カットイン画像
            crisis_pictuer_name = "./dat/chr/hotaru_crisis.png";
            // カットイン画像
            scutin_pictuer_name = "./dat/chr/hotaru_cutin_s.png";
            // スペシャルカットイン画像
            seed_pictuer_name = "./dat/chr/special_cutin08.png";

            // AIの指定
            AI = new AI_Hotaru(this);

            // 風船データの作成
            GBalloon = new Game_Balloon(MAX_BalloonCount, this);

            // ロックオンデータの作成
            GRockon = new Game_Rockon(this);

            // キャラクター価値
            BATTLER_COST = 300;

            // スペシャル価値
            SPECIAL_COST[1] = 50;
            // Costs are indexed by special number 1 to 4. canSpecial shows the cut-in for any cost
            // of 100 or more, which here means specials 2 and 4. Special 3's SEED repeats charge
            // half its cost, 25.
            SPECIAL_COST[2] = 100;
            SPECIAL_COST[3] = 50;
            SPECIAL_COST[4] = 200;

            // 選択背景グラフィックオフセットX
            selectViewOffsetX = -60;

            // 選択背景グラフィックオフセットY
            selectViewOffsetY = -80;
        }

        // 特殊技の最大使用可能、最低使用可能を指定
        public override bool canSpecial(int special_number)
        {
            // Succeeds only if the gauge covers the cost. For example, with a gauge of 120,
            // special 2 (cost 100) pays 100 and returns true, while special 4 (cost 200) returns
            // false and deducts nothing.
            if (MonzetuGage >= SPECIAL_COST[special_number])
            {
                // The cost is deducted here, so a true result means the gauge has already been
                // spent.
                MonzetuGageLevelDown(SPECIAL_COST[special_number]);
                // スペシャルならカットイン表示
                if (!(SPECIAL_COST[special_number] < 100))
                    BDF.Game_Screen.CutinStart(Game_Screen.CUTIN_TYPE.SPECIAL, PLAYER_ID);
                return true;
            }
            return false;
        }

        // 味方以外から受けるダメージ
        public override bool GetDamage(Game_Battler AttackBattler, int DamageValue, int PiyoriValue, int InvicibleValue,
                                       int x, int y, double VectorForceX, double VectorForceY)
        {
            // Only the non-boss branch can set this to true; the boss branch always returns false
            // and kills the boss through SetDeathFlight instead.
            bool crashflag = false;
            if (bBossFlag)
            {
                // A boss has its balloon count put back to 4 on every hit, so balloon loss does
                // not wear it down.
                GBalloon.BalloonCount = 4;
                // Damage from a battler is scaled up by 1.25 and truncated: a hit of 40 adds 50 to
                // both the boss total and the attacking player's boss tally.
                BOSS_TotalDamage += (int)(DamageValue * 1.25);
                // プレイヤーのボスへのダメージを加算
                USER.BossTotalDamage += (int)(DamageValue * 1.25);
                // Damage_Value records half the raw hit, so 40 gives 20; integer division drops
                // the remainder, so 41 also gives 20.
                Damage_Value = DamageValue / 2;
                // Invincibility after a battler's hit is 20, shorter than the 50 set after an
                // object's hit.
                InvincibleCount = 20;
                BDF.Game_Sound.PlaySE(Game_Sound.SE.BOSSHIT);
                BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(39, this);
                // A hit clears the invisible status.
                Status_Invisible = false;
                // プレイヤーのほうで 一応
                if (BOSS_TotalDamage > BOSS_MAXHP)
                {
                    // Once the accumulated total passes BOSS_MAXHP, the boss starts its death
                    // flight with an empty message, credited to the attacker.
                    SetDeathFlight("", AttackBattler);
                    // スクリーンショットを撮る、一応
                    if (AttackBattler.PLAYER_ID == BDF.Game_Battlers.MY_ID)
                    {
                        // A screenshot is requested only when the attacker's PLAYER_ID equals the
                        // local MY_ID.
                        BDF.Game_Screen.bScreenShot = true;
                    }
                }
            }
            else
            {
                // This check runs before any balloon is popped. A hit that pops the last balloon
                // therefore returns false; only a hit taken with zero balloons returns true.
                if (GBalloon.BalloonCount == 0)
                {
                    crashflag = true;
                }
                // A balloon is popped only when SPECIAL_CRASH_BALLOON is set, and the pop is
                // credited to the attacker's user.
                if (GBalloon.BalloonCount > 0 && SPECIAL_CRASH_BALLOON)
                {
                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(5, this);
                    // Status_Bomb is raised together with the pop and the flash.
                    Status_Bomb = true;
                    GBalloon.CrashBalloon();
                    AttackBattler.USER.CrashBalloonCount++;
                }
                // Regular damage, stun and knockback are applied whether or not a balloon was
                // popped.
                SetDefaultDamage(DamageValue, PiyoriValue, InvicibleValue, x,
                    y, VectorForceX, VectorForceY);
            }
            // SpecailDamage reacts to a true result from GetDamage by calling SetDeathFlight on
            // the target.
            return crashflag;
        }

        // 空中物体から受けるダメージ
        public override bool GetDamage(Game_Object gameObject, int DamageValue, int PiyoriValue, int InvicibleValue,
                                       int x, int y, double VectorForceX, double VectorForceY)
        {
            // Same structure as the battler overload; the boss scaling, the invincibility and the
            // credited owner differ.
            bool crashflag = false;
            if (bBossFlag)
            {
                GBalloon.BalloonCount = 4;
                // Object hits are scaled down instead of up: 40 divided by 1.25 adds 32.
                BOSS_TotalDamage += (int)(DamageValue / 1.25);
                // プレイヤーのボスへのダメージを加算
                USER.BossTotalDamage += (int)(DamageValue / 1.25);
                Damage_Value = DamageValue / 2;
                // Invincibility is 50 here, against 20 after a battler's hit.
                InvincibleCount = 50;
                // プレイヤーのほうで 一応
                if (BOSS_TotalDamage > BOSS_MAXHP)
                {
                    // The kill is credited to the battler that owns the object.
                    SetDeathFlight("", gameObject.OwnerBattler);
                    // スクリーンショットを撮る、一応
                    if (gameObject.OwnerBattler.PLAYER_ID == BDF.Game_Battlers.MY_ID)
                    {
                        BDF.Game_Screen.bScreenShot = true;
                    }
                    // Returns before the hit sound, flash and visibility reset, so a killing blow
                    // from an object plays none of them.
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
                    crashflag = true;
                }
                if (GBalloon.BalloonCount > 0 && SPECIAL_CRASH_BALLOON)
                {
                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(5, this);
                    Status_Bomb = true;
                    GBalloon.CrashBalloon();
                    // The balloon pop is credited to the object owner's user.
                    gameObject.OwnerBattler.USER.CrashBalloonCount++;
                }
                SetDefaultDamage(DamageValue, PiyoriValue, InvicibleValue, x,
                    y, VectorForceX, VectorForceY);
            }
            return crashflag;
        }

        // スペシャルで受けるダメージ
        public override void SpecailDamage(Game_Battler crash_gb, int specail_number)
        {
            // Only special 4 deals damage through this overload. Specials 1 to 3 hit through their
            // thrown objects in the overload below.
            switch (specail_number)
            {
                // Specials 1 to 3 do nothing here.
                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    break;
                case 4:
                    // The caught battler is pinned 64 pixels beside this one at the same height:
                    // to the left for direction 0, to the right otherwise.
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
                    // c is the frame value Specail stored for special 4. From 79 on, the finishing
                    // hit is dealt (40 damage, 6 stun, 6 invincibility); before that, only some
                    // frames deal a light hit.
                    if (c >= 79)
                    {
                        // クラッシュしたバトラーを死亡フライトに
                        if (crash_gb.GetDamage(this, 40 ,6, 6, crash_gb.X,
                                crash_gb.Y, crash_gb.VectorForceX, crash_gb.VectorY))
                        {
                            // SetDeathFlight runs only when the target's GetDamage reports that it
                            // had no balloons left.
                            crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME
                                + " が " + PLAYER_NAME + " の中村総合病院出前一丁で死亡", this);
                        }
                        // After the finisher this battler gets 40 invincibility frames, a stronger
                        // screen shake (4 against 2 elsewhere) and the full combo increment.
                        InvincibleCount = 40;
                        BDF.Game_Screen.SetScreenShake(crash_gb, 4);
                        MonzetuComboCountUp();
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(2, crash_gb);
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.EXPLOSION);
                        // ボス戦しか意味ないけど一応
                        if (bBossFlag)
                        {
                            // ダメージを受けたのが、風船を持っていればバルーンクラッシュ
                            if (crash_gb.GBalloon.BalloonCount > 0) crash_gb.GBalloon.CrashBalloon();
                        }
                    }
                    else
                    {
                        // Below 79, a light hit (40 damage, 1 stun, 1 invincibility) lands when c
                        // is a multiple of 5, at c 0, 5, 10 and so on up to 75.
                        if (c % 5 == 0)
                        {
                            // クラッシュしたバトラーを死亡フライトに
                            if (crash_gb.GetDamage(this, 40, 1, 1, crash_gb.X,
                                    crash_gb.Y, crash_gb.VectorForceX, crash_gb.VectorY))
                            {
                                crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME
                                    + " が " + PLAYER_NAME + " の中村総合病院出前一丁で死亡", this);
                            }
                            // ボス戦しか意味ないけど一応
                            if (bBossFlag)
                            {
                                // ダメージを受けたのが、風船を持っていればバルーンクラッシュ
                                if (crash_gb.GBalloon.BalloonCount > 0) crash_gb.GBalloon.CrashBalloon();
                            }
                        }
                    }
                    // Separately from the hits above, every even c sets this battler's
                    // Damage_Value to 2, raises the combo count with false, and plays the
                    // balloon-pop flash and sound on the target.
                    if (c % 2 == 0)
                    {
                        Damage_Value = 2;
                        MonzetuComboCountUp(false);
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(23, crash_gb);
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.CRASH_BALLOON);
                    }
                    break;
            }
        }

        // 敵の攻撃判定が触れたときの、クラッシュ判定バトラー、スペシャルナンバー、クラッシュした敵の攻撃判定
        public override void SpecailDamage(Game_Battler crash_gb, int specail_number, Game_Object gameObject)
        {
            // AIが操作しているボス同士は判定しない
            if (AI.AI_MODE && bBossFlag && crash_gb.AI.AI_MODE && crash_gb.bBossFlag)
                return;
            // Horizontal knockback handed to GetDamage. It stays 0 if the object's direction is
            // neither 0 nor 1.
            double left_right = 0;
            switch (specail_number)
            {
                case 1:
                    // A target that is still invincible is skipped entirely, so no effect plays
                    // and EffectObjectOut is not called.
                    if (crash_gb.InvincibleCount == 0)
                    {
                        // Direction 0 subtracts the projectile's speed from the target's own: a
                        // target VectorX of 2 and a projectile VectorX of 8 give -6. Direction 1
                        // adds them, giving 10.
                        if (gameObject.objectDirection == 0)
                            left_right = crash_gb.VectorX - gameObject.VectorX;
                        if (gameObject.objectDirection == 1)
                            left_right = crash_gb.VectorX + gameObject.VectorX;
                        // クラッシュしたバトラーを死亡フライトに
                        if (crash_gb.GetDamage(gameObject, 10, 1, 1,
                                crash_gb.X, crash_gb.Y, left_right, crash_gb.VectorY))
                        {
                            // The kill message is attached only when GetDamage returned true,
                            // meaning the target had no balloons.
                            crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME
                                + " が " + PLAYER_NAME + " の注射器シュパーンがブチ刺さって死亡", this);
                        }
                        // ボス戦しか意味ないけど一応
                        if (bBossFlag)
                        {
                            // ダメージを受けたのが、風船を持っていればバルーンクラッシュ
                            if (crash_gb.GBalloon.BalloonCount > 0) crash_gb.GBalloon.CrashBalloon();
                        }
                        // After each landed hit the combo count rises, EffectObjectOut is called
                        // on the projectile, and a flash and a screen shake of 2 follow.
                        MonzetuComboCountUp();
                        gameObject.EffectObjectOut();
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(1, crash_gb);
                        // 画面揺れ
                        BDF.Game_Screen.SetScreenShake(crash_gb, 2);
                    }
                    break;
                // Same steps as case 1 with heavier values: 50 damage, 3 stun and 60
                // invincibility, with the combo count raised using false.
                case 2:
                    if (crash_gb.InvincibleCount == 0)
                    {
                        if (gameObject.objectDirection == 0)
                            left_right = crash_gb.VectorX - gameObject.VectorX;
                        if (gameObject.objectDirection == 1)
                            left_right = crash_gb.VectorX + gameObject.VectorX;
                        // クラッシュしたバトラーを死亡フライトに
                        if (crash_gb.GetDamage(gameObject, 50, 3, 60, crash_gb.X, 
                            crash_gb.Y, left_right, crash_gb.VectorY))
                        {
                            crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME
                                + " が " + PLAYER_NAME + " の注射器バビューンがブチ刺さって死亡", this);
                        }
                        // ボス戦しか意味ないけど一応
                        if (bBossFlag)
                        {
                            // ダメージを受けたのが、風船を持っていればバルーンクラッシュ
                            if (crash_gb.GBalloon.BalloonCount > 0) crash_gb.GBalloon.CrashBalloon();
                        }
                        MonzetuComboCountUp(false);
                        gameObject.EffectObjectOut();
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(1, crash_gb);
                        // 画面揺れ
                        BDF.Game_Screen.SetScreenShake(crash_gb, 2);
                    }
                    break;
                // Same steps with 100 damage, 3 stun and 10 invincibility.
                case 3:
                    if (crash_gb.InvincibleCount == 0)
                    {
                        if (gameObject.objectDirection == 0)
                            left_right = crash_gb.VectorX - gameObject.VectorX;
                        if (gameObject.objectDirection == 1)
                            left_right = crash_gb.VectorX + gameObject.VectorX;
                        // クラッシュしたバトラーを死亡フライトに
                        if (crash_gb.GetDamage(gameObject, 100, 3, 10, crash_gb.X, 
                            crash_gb.Y, left_right, crash_gb.VectorY))
                        {
                            crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME
                                + " が " + PLAYER_NAME + " の注射器ズバーンがブチ刺さって死亡", this);
                        }
                        // ボス戦しか意味ないけど一応
                        if (bBossFlag)
                        {
                            // ダメージを受けたのが、風船を持っていればバルーンクラッシュ
                            if (crash_gb.GBalloon.BalloonCount > 0) crash_gb.GBalloon.CrashBalloon();
                        }
                        MonzetuComboCountUp();
                        gameObject.EffectObjectOut();
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(1, crash_gb);
                        // 画面揺れ
                        BDF.Game_Screen.SetScreenShake(crash_gb, 2);
                    }
                    break;
                // Same values and message as case 3, but the projectile skips its own owner and
                // any battler on the owner's team.
                case 99:
                    // The (object) casts compare references, so the first owner test excludes only
                    // that exact battler instance; the team test covers its allies.
                    if (crash_gb.InvincibleCount == 0 && (object)crash_gb != (object)gameObject.OwnerBattler && crash_gb.USER.TeamID != gameObject.OwnerBattler.USER.TeamID)
                    {
                        if (gameObject.objectDirection == 0)
                            left_right = crash_gb.VectorX - gameObject.VectorX;
                        if (gameObject.objectDirection == 1)
                            left_right = crash_gb.VectorX + gameObject.VectorX;
                        // クラッシュしたバトラーを死亡フライトに
                        if (crash_gb.GetDamage(gameObject, 100, 3, 10, crash_gb.X, 
                            crash_gb.Y, left_right, crash_gb.VectorY))
                        {
                            crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME
                                + " が " + PLAYER_NAME + " の注射器ズバーンがブチ刺さって死亡", this);
                        }
                        // ボス戦しか意味ないけど一応
                        if (bBossFlag)
                        {
                            // ダメージを受けたのが、風船を持っていればバルーンクラッシュ
                            if (crash_gb.GBalloon.BalloonCount > 0) crash_gb.GBalloon.CrashBalloon();
                        }
                        MonzetuComboCountUp();
                        gameObject.EffectObjectOut();
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(1, crash_gb);
                        // 画面揺れ
                        BDF.Game_Screen.SetScreenShake(crash_gb, 2);
                    }
                    break;
            }
        }

        // 特殊技発動
        public override void Specail(int number)
        {
            // Each case calls GAnim.Initialize with its own counter slot, reads that slot's
            // counter into c, and picks the sprite cell and hit boxes for c. It then runs any
            // timed action and increments the counter. Once the counter passes the case's limit,
            // it clears Status_UseSpecail and resets the counter to 0.
            switch (number)
            {
                // Shot volley on counter slot 8, which runs from c 0 to 20.
                case 1:
                    GAnim.Initialize(8);
                    isGraphicChange = true;
                    DirectionLock = false;
                    chrTouchRect = new Rect(0, 1, 32, 64);
                    chrAttackRect = new Rect(0, 0, 0, 0);
                    c = GAnim.Counter[8];       // カウンタ値
                    // Shots are loaded only on the first frame: 10 in the SEED state, otherwise 1,
                    // plus one for every 12 of flightGageCount. For example, a flightGageCount of
                    // 30 gives 1 + 2 = 3.
                    if (c == 0)
                    {
                        if (Status_SEED)
                        {
                            shotcount = 10;
                        }
                        else
                        {
                            shotcount = 1;
                        }
                        shotcount += flightGageCount / 12;
                    }
                    // Fires on even frames from 10 to 20 while shots remain, so at most six shots
                    // leave in one use; any count left over is replaced when c is next 0.
                    if ((c >= 9) && (c % 2 == 0) && shotcount > 0)
                    {
                        shotcount--;
                        // Each shot is a kind-28 object added to the map list 64 below Y2.
                        BDF.Game_Map.map_objcts.Add(new Game_Object(X2, Y2 + 64, 28, this));
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.ATK_SHOOT);
                    }
                    // The sprite cell moves 32 to the right every three frames along the top row.
                    // Frame 20 matches no range and keeps the last cell.
                    if (c >= 0 && c < 3) { chrBaseRect = new Rect(192, 0, 224, 64); }
                    if (c >= 3 && c < 6) { chrBaseRect = new Rect(224, 0, 256, 64); }
                    if (c >= 6 && c < 9) { chrBaseRect = new Rect(256, 0, 288, 64); }
                    if (c >= 9 && c < 12) { chrBaseRect = new Rect(288, 0, 320, 64); }
                    if (c >= 12 && c < 15) { chrBaseRect = new Rect(320, 0, 352, 64); }
                    if (c >= 15 && c < 20) { chrBaseRect = new Rect(352, 0, 384, 64); }
                    GAnim.Counter[8]++;
                    // The counter passes 20 after the increment at c 20, so the move ends there.
                    if (GAnim.Counter[8] > 20)
                    {
                        Status_UseSpecail = false;
                        GAnim.Counter[8] = 0;
                    }
                    break;
                // Throw on counter slot 9, running from c 0 to 30, with the facing locked.
                case 2:     // 左右投擲
                    GAnim.Initialize(9);
                    isGraphicChange = true;
                    DirectionLock = true;
                    // A wider touch box is used while winding up; it goes back to the standard box
                    // from c 25.
                    chrTouchRect = new Rect(8, 1, 58, 64);
                    chrAttackRect = new Rect(0, 0, 0, 0);
                    c = GAnim.Counter[9];       // カウンタ値
                    // Direction picks the sheet row: 0 uses y 128 to 192, 1 uses y 192 to 256. The
                    // x range advances 64 per step, so c 13 gives x 384 to 448.
                    if (c >= 0 && c < 3) chrBaseRect = new Rect(0, 128 + direction * 64, 64, 192 + direction * 64);
                    if (c >= 3 && c < 5) chrBaseRect = new Rect(64, 128 + direction * 64, 128, 192 + direction * 64);
                    if (c >= 5 && c < 7) chrBaseRect = new Rect(128, 128 + direction * 64, 192, 192 + direction * 64);
                    if (c >= 7 && c < 9) chrBaseRect = new Rect(192, 128 + direction * 64, 256, 192 + direction * 64);
                    if (c >= 9 && c < 11) chrBaseRect = new Rect(256, 128 + direction * 64, 320, 192 + direction * 64);
                    if (c >= 11 && c < 13) chrBaseRect = new Rect(320, 128 + direction * 64, 384, 192 + direction * 64);
                    if (c >= 13 && c < 15) chrBaseRect = new Rect(384, 128 + direction * 64, 448, 192 + direction * 64);
                    if (c >= 15 && c < 17) chrBaseRect = new Rect(448, 128 + direction * 64, 512, 192 + direction * 64);
                    if (c >= 17 && c < 19) chrBaseRect = new Rect(512, 128 + direction * 64, 576, 192 + direction * 64);
                    if (c >= 19 && c < 21) chrBaseRect = new Rect(576, 128 + direction * 64, 640, 192 + direction * 64);
                    if (c >= 21 && c < 23) chrBaseRect = new Rect(640, 128 + direction * 64, 704, 192 + direction * 64);
                    if (c >= 23 && c < 25) chrBaseRect = new Rect(704, 128 + direction * 64, 768, 192 + direction * 64);
                    // The hold cell at x 896 shows from c 25; only c 25 to 30 are reached, because
                    // the move ends at 30.
                    if (c >= 25 && c < 40)
                    {
                        chrTouchRect = new Rect(0, 1, 32, 63);
                        chrBaseRect = new Rect(896, 128 + direction * 64, 960, 192 + direction * 64);
                    }
                    // The thrown object spawns once, at c 25: kind 30 at X2 + 75 for direction 0,
                    // or kind 29 at X2 - 320 otherwise. Both velocity components are zeroed at the
                    // same moment.
                    if (c == 25)
                    {
                        if (direction == 0)
                        {
                            BDF.Game_Map.map_objcts.Add(new Game_Object(X2 + 75, Y2 + 32, 30, this));
                        }
                        else
                        {
                            BDF.Game_Map.map_objcts.Add(new Game_Object(X2 - 320, Y2 + 32, 29, this));
                        }
                        VectorY = 0;
                        VectorX = 0;
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.THROWING);
                    }
                    GAnim.Counter[9]++;
                    if (GAnim.Counter[9] > 30)
                    {
                        Status_UseSpecail = false;
                        GAnim.Counter[9] = 0;
                    }
                    break;
                // Double throw on counter slot 10, throwing at c 25 and 34, with a SEED extension
                // that loops back for more throws.
                case 3:
                    GAnim.Initialize(10);
                    isGraphicChange = true;
                    DirectionLock = false;
                    chrTouchRect = new Rect(8, 1, 58, 64);
                    chrAttackRect = new Rect(0, 0, 0, 0);
                    c = GAnim.Counter[10];       // カウンタ値
                    // shootcount is cleared only at c 0. A loop-back restarts the counter at 21,
                    // so the count carries across repeats.
                    if (c == 0)
                    {
                        shootcount = 0;
                    }
                    if (c >= 0 && c < 3) chrBaseRect = new Rect(0, 128 + direction * 64, 64, 192 + direction * 64);
                    if (c >= 3 && c < 5) chrBaseRect = new Rect(64, 128 + direction * 64, 128, 192 + direction * 64);
                    if (c >= 5 && c < 7) chrBaseRect = new Rect(128, 128 + direction * 64, 192, 192 + direction * 64);
                    if (c >= 7 && c < 9) chrBaseRect = new Rect(192, 128 + direction * 64, 256, 192 + direction * 64);
                    if (c >= 9 && c < 11) chrBaseRect = new Rect(256, 128 + direction * 64, 320, 192 + direction * 64);
                    if (c >= 11 && c < 13) chrBaseRect = new Rect(320, 128 + direction * 64, 384, 192 + direction * 64);
                    if (c >= 13 && c < 15) chrBaseRect = new Rect(384, 128 + direction * 64, 448, 192 + direction * 64);
                    if (c >= 15 && c < 17) chrBaseRect = new Rect(448, 128 + direction * 64, 512, 192 + direction * 64);
                    if (c >= 17 && c < 19) chrBaseRect = new Rect(512, 128 + direction * 64, 576, 192 + direction * 64);
                    if (c >= 19 && c < 21) chrBaseRect = new Rect(576, 128 + direction * 64, 640, 192 + direction * 64);
                    if (c >= 21 && c < 23) chrBaseRect = new Rect(640, 128 + direction * 64, 704, 192 + direction * 64);
                    if (c >= 23 && c < 25) chrBaseRect = new Rect(704, 128 + direction * 64, 768, 192 + direction * 64);
                    if (c >= 25 && c < 30)
                    {
                        chrTouchRect = new Rect(0, 1, 32, 63);
                        chrBaseRect = new Rect(896, 128 + direction * 64, 960, 192 + direction * 64);
                    }
                    // After the first throw, two wind-up cells play again before the second throw
                    // at c 34.
                    if (c >= 30 && c < 32) chrBaseRect = new Rect(640, 128 + direction * 64, 704, 192 + direction * 64);
                    if (c >= 32 && c < 34) chrBaseRect = new Rect(704, 128 + direction * 64, 768, 192 + direction * 64);
                    if (c >= 34 && c <= 50)
                    {
                        chrTouchRect = new Rect(0, 1, 32, 63);
                        chrBaseRect = new Rect(896, 128 + direction * 64, 960, 192 + direction * 64);
                    }
                    // Direction 0 spawns kind 32 64 pixels left of X2; otherwise kind 31 spawns 64
                    // pixels to the right.
                    if (c == 25 || c == 34)
                    {
                        if (direction == 0)
                        {
                            BDF.Game_Map.map_objcts.Add(new Game_Object(X2 - 64, Y2, 32, this));
                        }
                        else
                        {
                            BDF.Game_Map.map_objcts.Add(new Game_Object(X2 + 64, Y2, 31, this));
                        }
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.THROWING);
                    }
                    // In the SEED state, at c 40 with fewer than 7 repeats and at least 25 (half
                    // of special 3's cost of 50) in the gauge, the 25 is paid and the counter is
                    // set to 20. The increment below makes it 21, so both throws happen again, up
                    // to 16 throws in all.
                    if (Status_SEED)
                    {
                        if (shootcount < 7)
                        {
                            if (c == 40)
                            {
                                if (MonzetuGage >= SPECIAL_COST[3] / 2)
                                {
                                    MonzetuGageLevelDown(SPECIAL_COST[3] / 2);
                                    shootcount++;
                                    GAnim.Counter[10] = 20;
                                }
                            }
                        }
                    }
                    GAnim.Counter[10]++;
                    // Without a repeat, the move ends after c 50.
                    if (GAnim.Counter[10] > 50)
                    {
                        Status_UseSpecail = false;
                        GAnim.Counter[10] = 0;
                    }
                    break;
                // Charge on counter slot 11, running from c 0 to 87. The battler moves at a fixed
                // horizontal speed while SpecailDamage uses c to time its hits.
                case 4:
                    GAnim.Initialize(11);
                    isGraphicChange = true;
                    // In the SEED state the facing may still turn, and the speed below doubles
                    // from 10 to 20.
                    if (Status_SEED)
                    {
                        DirectionLock = false;
                    }
                    else
                    {
                        DirectionLock = true;
                    }
                    chrTouchRect = new Rect(8, 1, 58, 64);
                    chrAttackRect = new Rect(0, 0, 0, 0);
                    c = GAnim.Counter[11];       // カウンタ値
                    // The horizontal speed is set again on every frame: negative for direction 0,
                    // positive otherwise.
                    if (Status_SEED)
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
                    else
                    {
                        if (direction == 0)
                        {
                            VectorX = -10;
                        }
                        else
                        {
                            VectorX = 10;
                        }
                    }
                    // Sprite cells change every 2 frames. For c 0 to 31, four 64-wide cells
                    // starting at x 0 repeat four times; for c 32 to 63, four cells starting at x
                    // 256 repeat. Then 32-wide cells change every 3 frames, and a 64-wide cell at
                    // x 672 shows from 79. Rows run from 320 to 384 for direction 0 and from 256
                    // to 320 for direction 1.
                    if (c >= 0 && c < 2 || c >= 8 && c < 10 || c >= 16 && c < 18 || c >= 24 && c < 26) chrBaseRect = new Rect(0, 320 - direction * 64, 64, 384 - direction * 64);
                    if (c >= 2 && c < 4 || c >= 10 && c < 12 || c >= 18 && c < 20 || c >= 26 && c < 28) chrBaseRect = new Rect(64, 320 - direction * 64, 128, 384 - direction * 64);
                    if (c >= 4 && c < 6 || c >= 12 && c < 14 || c >= 20 && c < 22 || c >= 28 && c < 30) chrBaseRect = new Rect(128, 320 - direction * 64, 192, 384 - direction * 64);
                    if (c >= 6 && c < 8 || c >= 14 && c < 16 || c >= 22 && c < 24 || c >= 30 && c < 32) chrBaseRect = new Rect(192, 320 - direction * 64, 256, 384 - direction * 64);
                    if (c >= 32 && c < 34 || c >= 40 && c < 42 || c >= 48 && c < 50 || c >= 56 && c < 58) chrBaseRect = new Rect(256, 320 - direction * 64, 320, 384 - direction * 64);
                    if (c >= 34 && c < 36 || c >= 42 && c < 44 || c >= 50 && c < 52 || c >= 58 && c < 60) chrBaseRect = new Rect(320, 320 - direction * 64, 384, 384 - direction * 64);
                    if (c >= 36 && c < 38 || c >= 44 && c < 46 || c >= 52 && c < 54 || c >= 60 && c < 62) chrBaseRect = new Rect(384, 320 - direction * 64, 448, 384 - direction * 64);
                    if (c >= 38 && c < 40 || c >= 46 && c < 48 || c >= 54 && c < 56 || c >= 62 && c < 64) chrBaseRect = new Rect(448, 320 - direction * 64, 512, 384 - direction * 64);
                    if (c >= 64 && c < 67) chrBaseRect = new Rect(512, 320 - direction * 64, 544, 384 - direction * 64);
                    if (c >= 67 && c < 70) chrBaseRect = new Rect(544, 320 - direction * 64, 576, 384 - direction * 64);
                    if (c >= 70 && c < 73) chrBaseRect = new Rect(576, 320 - direction * 64, 608, 384 - direction * 64);
                    if (c >= 73 && c < 76) chrBaseRect = new Rect(608, 320 - direction * 64, 640, 384 - direction * 64);
                    if (c >= 76 && c < 79) chrBaseRect = new Rect(640, 320 - direction * 64, 672, 384 - direction * 64);
                    if (c >= 79 && c < 87) chrBaseRect = new Rect(672, 320 - direction * 64, 736, 384 - direction * 64);
                    // The throw sound plays on every frame up to 78. The 64 by 64 attack rect is
                    // set through c 79; after that it keeps the empty rect set at the top of this
                    // case.
                    if (c <= 78)
                    {
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.THROWING);
                        chrAttackRect = new Rect(0, 0, 64, 64);
                    }
                    if ( c== 79)
                    {
                        chrAttackRect = new Rect(0, 0, 64, 64);
                    }
                    GAnim.Counter[11]++;
                    if (GAnim.Counter[11] > 87)
                    {
                        // At the end the battler gets 30 invincibility frames.
                        InvincibleCount = 30;
                        Status_UseSpecail = false;
                        GAnim.Counter[11] = 0;
                    }
                    break;
                // Works like special 3 but with no gauge cost or SEED check, and adds an upward
                // push of 10 on the first frame. It uses counter slot 11, the same slot as special
                // 4.
                case 99:
                    GAnim.Initialize(11);
                    isGraphicChange = true;
                    DirectionLock = false;
                    chrTouchRect = new Rect(8, 1, 58, 64);
                    chrAttackRect = new Rect(0, 0, 0, 0);
                    c = GAnim.Counter[11];       // カウンタ値
                    if (c == 0)
                    {
                        shootcount = 0;
                        VectorY -= 10;
                    }
                    if (c >= 0 && c < 3) chrBaseRect = new Rect(0, 128 + direction * 64, 64, 192 + direction * 64);
                    if (c >= 3 && c < 5) chrBaseRect = new Rect(64, 128 + direction * 64, 128, 192 + direction * 64);
                    if (c >= 5 && c < 7) chrBaseRect = new Rect(128, 128 + direction * 64, 192, 192 + direction * 64);
                    if (c >= 7 && c < 9) chrBaseRect = new Rect(192, 128 + direction * 64, 256, 192 + direction * 64);
                    if (c >= 9 && c < 11) chrBaseRect = new Rect(256, 128 + direction * 64, 320, 192 + direction * 64);
                    if (c >= 11 && c < 13) chrBaseRect = new Rect(320, 128 + direction * 64, 384, 192 + direction * 64);
                    if (c >= 13 && c < 15) chrBaseRect = new Rect(384, 128 + direction * 64, 448, 192 + direction * 64);
                    if (c >= 15 && c < 17) chrBaseRect = new Rect(448, 128 + direction * 64, 512, 192 + direction * 64);
                    if (c >= 17 && c < 19) chrBaseRect = new Rect(512, 128 + direction * 64, 576, 192 + direction * 64);
                    if (c >= 19 && c < 21) chrBaseRect = new Rect(576, 128 + direction * 64, 640, 192 + direction * 64);
                    if (c >= 21 && c < 23) chrBaseRect = new Rect(640, 128 + direction * 64, 704, 192 + direction * 64);
                    if (c >= 23 && c < 25) chrBaseRect = new Rect(704, 128 + direction * 64, 768, 192 + direction * 64);
                    if (c >= 25 && c < 30)
                    {
                        chrTouchRect = new Rect(0, 1, 32, 63);
                        chrBaseRect = new Rect(896, 128 + direction * 64, 960, 192 + direction * 64);
                    }
                    if (c >= 30 && c < 32) chrBaseRect = new Rect(640, 128 + direction * 64, 704, 192 + direction * 64);
                    if (c >= 32 && c < 34) chrBaseRect = new Rect(704, 128 + direction * 64, 768, 192 + direction * 64);
                    if (c >= 34 && c <= 50)
                    {
                        chrTouchRect = new Rect(0, 1, 32, 63);
                        chrBaseRect = new Rect(896, 128 + direction * 64, 960, 192 + direction * 64);
                    }
                    if (c == 25 || c == 34)
                    {
                        if (direction == 0)
                        {
                            BDF.Game_Map.map_objcts.Add(new Game_Object(X2 - 64, Y2, 32, this));
                        }
                        else
                        {
                            BDF.Game_Map.map_objcts.Add(new Game_Object(X2 + 64, Y2, 31, this));
                        }
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.THROWING);
                    }
                    // At most two repeats: c 40 jumps back to 21 twice, for six throws in all.
                    if (shootcount < 2)
                    {
                        if (c == 40)
                        {
                            shootcount++;
                            GAnim.Counter[11] = 20;
                        }
                    }
                    GAnim.Counter[11]++;
                    if (GAnim.Counter[11] > 50)
                    {
                        Status_UseSpecail = false;
                        GAnim.Counter[11] = 0;
                    }
                    break;
            }
        }

        // ピヨリ状態のグラフィック
        public override void Graphic_PIYORI()
        {
            // Sets the stunned pose without checking isGraphicChange, so calling it after another
            // pose method replaces that pose.
            GAnim.Initialize(7);
            isGraphicChange = true;
            chrTouchRect = new Rect(0, 1, 32, 63);
            chrBaseRect = new Rect(192, 64, 224, 128);
        }

        // デスフライト時のグラフィック
        public override void Graphic_DeathFlight()
        {
            // Like the other pose methods except Graphic_PIYORI, this does nothing if
            // isGraphicChange is already set.
            if (!isGraphicChange)
            {
                GAnim.Initialize(6);
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 1, 32, 63);
                // GameTimer.Time / 64 % 2 switches between two cells every 64 ticks: times 0 to 63
                // show the first cell and 64 to 127 the second.
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(192, 64, 224, 128);
                }
                else
                {
                    chrBaseRect = new Rect(224, 64, 256, 128);
                }	
            }
        }

        // ダメージ食らったときのグラフィック
        public override void Graphic_Damage()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(1);
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 1, 32, 63);
                // The column follows direction: 0 uses x 128 to 160 and 1 uses x 160 to 192.
                chrBaseRect = new Rect(128 + direction * 32, 64, 160 + direction * 32, 128);
            }
        }

        // 風船生産中のグラフィック
        public override void Graphic_CreateBalloon()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(3);
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 1, 32, 63);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(64, 64, 96, 128);
                }
                else
                {
                    chrBaseRect = new Rect(96, 64, 128, 128);
                }
            }
        }

        // 風船割れのグラフィック
        public override void Graphic_BalloonCrash()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(2);
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 1, 32, 63);
                // Uses the same cell choice as the damage pose.
                chrBaseRect = new Rect(128 + direction * 32, 64, 160 + direction * 32, 128);
            }
        }

        // 立ち状態のグラフィック
        public override void Graphic_Stand()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(0);
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 1, 32, 63);
                // A local c, separate from the field, so the value stored by a special is left
                // unchanged.
                int c = GAnim.Counter[0];
                // The first 150 frames show the resting cell, then three more cells play. At 205
                // the counter is set to 170 and incremented to 171, so only the last two cells
                // keep looping.
                if (c >= 0 && c < 150) chrBaseRect = new Rect(64, 0, 96, 64);
                if (c >= 150 && c < 170) chrBaseRect = new Rect(96, 0, 128, 64);
                if (c >= 170 && c < 185) chrBaseRect = new Rect(128, 0, 160, 64);
                if (c >= 185 && c < 205) chrBaseRect = new Rect(160, 0, 192, 64);
                if (c >= 205)
                {
                    GAnim.Counter[0] = 170;
                }
                GAnim.Counter[0]++;

            }
        }

        // 歩行左のグラフィック
        public override void Graphic_MoveLeft()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(4);
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 1, 32, 63);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    // The left walk uses the top row, switching between x 0 and x 32.
                    chrBaseRect = new Rect(0, 0, 32, 64);
                }
                else
                {
                    chrBaseRect = new Rect(32, 0, 64, 64);
                }
            }
        }

        // 歩行右のグラフィック
        public override void Graphic_MoveRight()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(4);
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 1, 32, 63);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    // The right walk uses the row at y 64, with the same columns.
                    chrBaseRect = new Rect(0, 64, 32, 128);
                }
                else
                {
                    chrBaseRect = new Rect(32, 64, 64, 128);
                }
            }
        }

        // 飛行中左下のグラフィック
        public override void Graphic_flightSouthWest()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;
                // Flight poses leave chrTouchRect as it was. West-facing poses and north use the
                // cells at x 608 and 640.
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(608, 64, 640, 128);
                }
                else
                {
                    chrBaseRect = new Rect(640, 64, 672, 128);
                }
            }
        }

        // 飛行中左のグラフィック
        public override void Graphic_flightWest()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(608, 64, 640, 128);
                }
                else
                {
                    chrBaseRect = new Rect(640, 64, 672, 128);
                }
            }
        }

        // 飛行中左上のグラフィック
        public override void Graphic_flightNorthWest()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(608, 64, 640, 128);
                }
                else
                {
                    chrBaseRect = new Rect(640, 64, 672, 128);
                }
            }
        }

        // 飛行中上のグラフィック
        public override void Graphic_flightNorth()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(608, 64, 640, 128);
                }
                else
                {
                    chrBaseRect = new Rect(640, 64, 672, 128);
                }
            }
        }

        // 飛行中右上のグラフィック
        public override void Graphic_flightNorthEast()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;
                // East-facing poses and south use the cells at x 544 and 576.
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(544, 64, 576, 128);
                }
                else
                {
                    chrBaseRect = new Rect(576, 64, 608, 128);
                }
            }
        }

        // 飛行中下のグラフィック
        public override void Graphic_flightSouth()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(544, 64, 576, 128);
                }
                else
                {
                    chrBaseRect = new Rect(576, 64, 608, 128);
                }
            }
        }

        // 飛行中右下のグラフィック
        public override void Graphic_flightSouthEast()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(544, 64, 576, 128);
                }
                else
                {
                    chrBaseRect = new Rect(576, 64, 608, 128);
                }
            }
        }

        // 飛行中右のグラフィック
        public override void Graphic_flightEast()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(544, 64, 576, 128);
                }
                else
                {
                    chrBaseRect = new Rect(576, 64, 608, 128);
                }
            }
        }
    }
}

/*
 * Defines a battler whose constructor fixes its stats, special costs, sprite files and helper
 * objects, and whose overrides handle its four specials, the damage it takes and which sprite
 * frame it shows. Specail(number) is called repeatedly while a special runs: each call advances
 * that special's counter in GAnim.Counter, picks a frame rect, may spawn a Game_Object on the map
 * at set counts, and clears Status_UseSpecail once the counter passes its limit. Hits from those
 * frames or objects come back through the two SpecailDamage overloads. These push the target, call
 * its GetDamage and start a death flight when it reports death. The Graphic_ methods share the
 * isGraphicChange flag, so once one of them has set it, later ones (except Graphic_PIYORI) leave
 * chrBaseRect alone until it is cleared.
 */
using Yanesdk.Draw;

namespace BDF2007
{
    //=====================================================================
    //                  ・ パックンバズーカ ・
    //=====================================================================
    class Battler_Pakkun : Game_Battler , Interface_Battler , Interface_Graphic_Pattern
    {
        /// <summary>
        /// Horizontal push handed to the target's GetDamage by the object-hit SpecailDamage
        /// overload. It is a field, so when objectDirection is neither 0 nor 1 the value left by
        /// the previous hit is passed on unchanged.
        /// </summary>
        private double vx = 0d;

        //------------------------------------------
        //	・ 引数あり コンストラクタ ・
        //	public CONSTRUCTOR( 引数 )
        //------------------------------------------

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="number">プレイヤナンバー</param>
        public Battler_Pakkun(int number)
        {
            GAnim.bInitialize[0] = false;

            //==== 初期化
            Battler_Number = number;             //プレイヤナンバー

            MonzetuUpValue = 3.0f;           //注入値
            MoveSpeed = 0.5;                    //移動速度値
            Toughness = 6;	                //タフネス
            MAX_MoveSpeed = 5;                  //最高速度
            flight_power = 3;                   //必要飛行力
            flight_chargeSpeed = 4;             //飛行ゲージ上昇値
            create_BalloonSpeed = 1.5f;            //風船生成ゲージ上昇値
            MAX_BalloonCount = 4;               //最大風船保持数
            // Rects take left, top, right and bottom, so the base frame is a 32x32 cell while the
            // touch box starts 8 pixels lower and covers the bottom 32x24 of it.
            chrBaseRect = new Rect(0, 0, 32, 32);
            chrTouchRect = new Rect(0, 8, 32, 32);		   //キャラクター当り判定範囲
            pictuer_name = "./dat/chr/pakkun.png"; //読み込むキャラファイル名
            class_version = 1;                   //キャラクター性能バージョン
            class_name = "パックン";            //キャラクター名称
            cutin_pictuer_name = "./dat/chr/pakkun_cutin.png";        //カットインキャラクターファイル名
            crisis_pictuer_name = "./dat/chr/pakkun_crisis.png";      //瀕死状態キャラクターファイル名
            AI = new AI_Pakkun(this);                   //AI インスタンス
            // GBalloon is built from MAX_BalloonCount, so that field must already hold 4 when this
            // runs; moving this line above the stat block would size the balloon holder from
            // whatever value the base class left.
            GBalloon = new Game_Balloon(MAX_BalloonCount, this);  //風船インスタンス
            GRockon = new Game_Rockon(this);             //ロックオンインスタンス
            selectViewOffsetY = 40;            //セレクト画面でのオフセット値
            //---------------------
            //      Unique 処理
            //---------------------
            BATTLER_COST = 280;
            // Indexed by special number and read by canSpecial; index 0 is not set here, and only
            // the cost of special 4 (150) is above 100, so it alone triggers the cut-in.
            SPECIAL_COST[1] = 20;
            SPECIAL_COST[2] = 30;
            SPECIAL_COST[3] = 75;
            SPECIAL_COST[4] = 150;
        }

        //------------------------------------------
        //	・ 仮想オーバーライド処理 ・
        //	public bool canSpecial ( int number );
        //------------------------------------------
        /// <summary>
        /// スペシャル可否
        /// </summary>
        /// <param name="special_number"></param>
        /// <returns></returns>
        public override bool canSpecial(int special_number)
        {
            // Spends the cost only when the gauge can cover it. For example, a gauge of 80 asking
            // for special 3 (cost 75) passes, MonzetuGageLevelDown(75) runs and true is returned;
            // a gauge of 74 returns false and leaves the gauge untouched.
            if (MonzetuGage >= SPECIAL_COST[special_number])
            {
                MonzetuGageLevelDown(SPECIAL_COST[special_number]);
                // The cut-in starts after the cost is deducted and only for costs strictly above
                // 100.
                if (SPECIAL_COST[special_number] > 100)
                    BDF.Game_Screen.CutinStart(Game_Screen.CUTIN_TYPE.SPECIAL, PLAYER_ID);
                return true;
            }
            else
            {
                return false;
            }
        }

        //------------------------------------------
        //	・ 仮想オーバーライド処理 ・
        //	public bool GetDamage ( ... );
        //------------------------------------------
        public override bool GetDamage(Game_Battler AttackBattler,
            int DamageValue,
            int PiyoriValue,
            int InvicibleValue,
            int x,
            int y,
            double VectorForceX,
            double VectorForceY)
        {
            //風船情報
            bool b_return = false;
            // As a boss this battler never reports death through the return value: it keeps four
            // balloons, logs damage against BOSS_MAXHP and dies only through SetDeathFlight when
            // that total is exceeded.
            if (bBossFlag)
            {
                //風船保持数４個固定処理
                GBalloon.BalloonCount = 4;
                //総ダメージを加算
                BOSS_TotalDamage += (int)(DamageValue * 1.25);
                // The same scaled amount goes into this battler's BOSS_TotalDamage and its USER's
                // running total. For example, a DamageValue of 10 adds (int)12.5 = 12 to both,
                // while Damage_Value is set to 5.
                USER.BossTotalDamage += (int)(DamageValue * 1.25);
                //ダメージ値を通常ダメージの半分に軽減
                Damage_Value = DamageValue / 2;
                //無敵化
                InvincibleCount = 20;
                //SE
                BDF.Game_Sound.PlaySE(Game_Sound.SE.BOSSHIT);
                //SceneBattle.Sprite_Battle持ってる会
                BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(39, this);
                //ステータス非表示状態解除
                Status_Invisible = false;

                // Strictly greater, so a total exactly equal to BOSS_MAXHP still leaves the boss
                // alive.
                if (BOSS_TotalDamage > BOSS_MAXHP)
                {
                    SetDeathFlight("", AttackBattler);
                    // The screenshot flag is raised only when the finishing attacker is the local
                    // player identified by MY_ID.
                    if (AttackBattler.PLAYER_ID == BDF.Game_Battlers.MY_ID)
                    {
                        BDF.Game_Screen.bScreenShot = true;
                    }
                }
            }
            else
            {
                // The death flag is decided before any balloon is popped, so a hit that pops the
                // last balloon returns false; only a hit taken with no balloons left returns true,
                // and the caller then starts the death flight.
                if (GBalloon.BalloonCount == 0)
                {
                    b_return = true;
                }

                //風船残数情報があり衝撃で割れる空中戦闘割の場合
                if ((GBalloon.BalloonCount > 0) & SPECIAL_CRASH_BALLOON)
                {
                    //SceneBattle.Sprite_Battle持ってる会
                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(5, this);
                    Status_Bomb = true;
                    // A balloon pops only when SPECIAL_CRASH_BALLOON is set and one is held, and
                    // the pop is credited to the attacker's USER statistics.
                    GBalloon.CrashBalloon();
                    AttackBattler.USER.CrashBalloonCount++;
                }

                /// <summary>
                /// ( プレイヤーヒット情報 )
                /// </summary>
                SetDefaultDamage(DamageValue, PiyoriValue, InvicibleValue,
                    x, y, VectorForceX, VectorForceY);

            }

            //死亡情報を返す
            return b_return;
        }
        //------------------------------------------
        //オブジェクトからのダメージ
        public override bool GetDamage(Game_Object gameObject,
            int DamageValue,
            int PiyoriValue,
            int InvicibleValue,
            int x,
            int y,
            double VectorForceX,
            double VectorForceY)
        {
            //風船情報
            bool b_return = false;
            // Mirrors the battler-hit overload but scales boss damage down, sets a longer
            // invincibility and credits the object's OwnerBattler as the attacker.
            if (bBossFlag)
            {

                //風船保持数４個固定処理
                GBalloon.BalloonCount = 4;
                //総ダメージを加算
                BOSS_TotalDamage += (int)(DamageValue / 1.25);
                // Division here rather than multiplication. For example, an 80-point object hit
                // adds (int)(80 / 1.25) = 64 to both totals and sets Damage_Value to 40.
                USER.BossTotalDamage += (int)(DamageValue / 1.25);
                //ダメージ値を通常ダメージの半分に軽減
                Damage_Value = DamageValue / 2;
                //無敵化
                InvincibleCount = 50;

                // When this hit passes BOSS_MAXHP the method returns at once, so the hit sound,
                // flash and Status_Invisible reset below are skipped for the killing blow.
                if (BOSS_TotalDamage > BOSS_MAXHP)
                {
                    SetDeathFlight("", gameObject.OwnerBattler);
                    if (gameObject.OwnerBattler.PLAYER_ID == BDF.Game_Battlers.MY_ID)
                    {
                        BDF.Game_Screen.bScreenShot = true;
                    }
                    return false;
                }
                //SE
                BDF.Game_Sound.PlaySE(Game_Sound.SE.BOSSHIT);
                //SceneBattle.Sprite_Battle持ってる会
                BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(39, this);
                //ステータス非表示状態解除
                Status_Invisible = false;

            }
            else
            {
                // Same rule as the battler overload: only a hit taken with zero balloons reports
                // death.
                if (GBalloon.BalloonCount == 0)
                {
                    b_return = true;
                }

                //風船残数情報があり衝撃で割れる空中戦闘割の場合
                if ((GBalloon.BalloonCount > 0) & SPECIAL_CRASH_BALLOON)
                {
                    //SceneBattle.Sprite_Battle持ってる会
                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(5, this);
                    Status_Bomb = true;
                    GBalloon.CrashBalloon();
                    // Balloon pops from objects are credited to the USER of the battler that owns
                    // the object.
                    gameObject.OwnerBattler.USER.CrashBalloonCount++;
                }

                /// <summary>
                /// ( プレイヤーヒット情報 )
                /// </summary>
                SetDefaultDamage(DamageValue, PiyoriValue, InvicibleValue,
                    x, y, VectorForceX, VectorForceY);

            }

            //死亡情報を返す
            return b_return;
        }

        //------------------------------------------
        //------------------------------------------
        //------------------------------------------
        //	・ Specail ヒット時効果 ・
        //------------------------------------------
        // 1-99番がスペシャル番号 例 1空きフレームGAnimNo => 1
        // 100番以降はオブジェクトのセットスペシャルナンバー => 101 スターウインク
        //------------------------------------------
        //------------------------------------------
        //	・ Specail ダメージ ・
        //------------------------------------------
        public override void SpecailDamage(Game_Battler crash_gb, int specail_number)
        {
            // Handles melee hits from this battler's own frames. Object hits go to the overload
            // that also takes a Game_Object.
            switch (specail_number)
            {
                // Special 1 only affects a target whose InvincibleCount is 0, so the short
                // invincibility it grants keeps one slap from hitting twice.
                case 1: //パックンビンタ
                    //被ダメージキャラクター無敵化チェック処理 0 が通常状態 1 以上の数値で無敵状態
                    if (crash_gb.InvincibleCount == 0)
                    {
                        //吹っ飛び処理
                        //ビンタ情報
                        if (!crash_gb.Status_PIYORI)
                        {
                            // A target that is not stunned (Status_PIYORI false) keeps half its
                            // horizontal speed and takes on this battler's vertical speed.
                            crash_gb.VectorX = crash_gb.VectorX / 2;
                            crash_gb.VectorY = VectorY;
                        }
                        else
                        {
                            //ビンタ情報
                            if (direction == 0)
                            {
                                // A stunned target is knocked away from this battler and launched
                                // upward. For example, with direction 0 and this battler's VectorX
                                // at 3, the target gets VectorX -7 and VectorY -20.
                                crash_gb.VectorX = VectorX - 10;
                            }
                            else
                            {
                                crash_gb.VectorX = VectorX + 10;
                            }

                            //打上処理
                            crash_gb.VectorY = -20;
                        }
                        //ダメージ作成
                        //( 与ダメージ )
                        //( ビヨリ値 )
                        //( 無敵値 )
                        //( ヒット場所 X )
                        //( ヒット場所 Y )
                        //吹き飛ばし情報
                        if (crash_gb.GetDamage(this,
                            10, 1, 1, crash_gb.X, crash_gb.Y,
                            crash_gb.VectorX, crash_gb.VectorY))
                        {
                            // GetDamage returns true only for a non-boss target that had no
                            // balloons left, and this call turns that into a death flight credited
                            // to this battler.
                            crash_gb.SetDeathFlight(
                                crash_gb.PLAYER_NAME + " が " + PLAYER_NAME + " により死刑が執行された"
                                , this);
                        }

                        // When this battler is a boss, a hit also pops one of the target's
                        // balloons, on top of any pop done inside the target's GetDamage.
                        if (bBossFlag)
                        {
                            //ヒット時風船が存在する場合
                            if (crash_gb.GBalloon.BalloonCount > 0) crash_gb.GBalloon.CrashBalloon();
                        }
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(1, crash_gb);
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.ATK_HIT);
                        // Each landed hit raises this battler's combo count before the screen
                        // shake is queued on the target.
                        MonzetuComboCountUp();
                        BDF.Game_Screen.SetScreenShake(crash_gb, 4);

                    }
                    break;
                case 2:
                    break;
            }
        }
        #region ( SpecialDamageオーバーロード )
        //------------------------------------------
        //------------------------------------------
        //------------------------------------------
        //	・ Specail ヒット時効果 ・
        //------------------------------------------
        // 1-99番がスペシャル番号 例 1空きフレームGAnimNo => 1
        // 100番以降はオブジェクトのセットスペシャルナンバー => 101 スターウインク
        //------------------------------------------
        //------------------------------------------
        //	・ Specail ダメージ ・
        //------------------------------------------
        public override void SpecailDamage(Game_Battler crash_gb, int specail_number, Game_Object gameObject)
        {
            // The hit cases below run unless AI.AI_MODE and bBossFlag are set on both this battler
            // and crash_gb.
            if (AI.AI_MODE & bBossFlag & crash_gb.AI.AI_MODE & crash_gb.bBossFlag)
            {

            }
            else
            {
                // Special numbers here match the objects spawned in Specail. Special 3 returns
                // with no effect, while 2, 99 and 4 damage the target and then remove or expire
                // the object.
                switch (specail_number)
                {
                    case 3: //パックンバズーカ処理
                        return;
                    case 2://パックンナパーム処理

                        //被ダメージキャラクター無敵化チェック処理 0 が通常状態 1 以上の数値で無敵状態
                        if (crash_gb.InvincibleCount == 0)
                        {
                            // The push combines the target's own speed with the object's speed in
                            // its travel direction. For example, a target VectorX of 2 against an
                            // object with VectorX 6 and objectDirection 0 gives vx = -4.
                            if (gameObject.objectDirection == 0) vx = crash_gb.VectorX - gameObject.VectorX;
                            if (gameObject.objectDirection == 1) vx = crash_gb.VectorX + gameObject.VectorX;

                            // Arguments follow GetDamage's order: 80 damage, 3 stun (PiyoriValue)
                            // and 10 invincibility (InvicibleValue), at the target's own position.
                            if (crash_gb.GetDamage(gameObject,
                                80, 3, 10, crash_gb.X, crash_gb.Y,
                                vx, crash_gb.VectorY))
                            {
                                crash_gb.SetDeathFlight(
                                    crash_gb.PLAYER_NAME + " が " + PLAYER_NAME + " のパックンナパームが炸裂し死亡"
                                    , this);
                            }

                            if (bBossFlag)
                            {
                                //ヒット時風船が存在する場合
                                if (crash_gb.GBalloon.BalloonCount > 0) crash_gb.GBalloon.CrashBalloon();
                            }
                            MonzetuComboCountUp();
                            // The object is ended and flagged bDead after a single hit, so one
                            // napalm object damages at most one target.
                            gameObject.EffectObjectOut();
                            gameObject.bDead = true;
                            BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(1, crash_gb);
                            BDF.Game_Screen.SetScreenShake(crash_gb, 2);
                        }
                        return;
                    // Special 99 adds two checks to the invincibility test: the object's owner and
                    // any battler on the owner's team are not hit.
                    case 99://パックンナパーム自爆処理

                        //被ダメージキャラクター無敵化チェック処理 0 が通常状態 1 以上の数値で無敵状態
                        if (crash_gb.InvincibleCount == 0 &
                            (crash_gb != gameObject.OwnerBattler) &
                            (crash_gb.USER.TeamID != gameObject.OwnerBattler.USER.TeamID))
                        {
                            if (gameObject.objectDirection == 0) vx = crash_gb.VectorX - gameObject.VectorX;
                            if (gameObject.objectDirection == 1) vx = crash_gb.VectorX + gameObject.VectorX;

                            if (crash_gb.GetDamage(gameObject,
                                80, 3, 10, crash_gb.X, crash_gb.Y,
                                vx, crash_gb.VectorY))
                            {
                                crash_gb.SetDeathFlight(
                                    crash_gb.PLAYER_NAME + " が " + PLAYER_NAME + " のパックンナパームが炸裂し死亡"
                                    , this);
                            }

                            if (bBossFlag)
                            {
                                //ヒット時風船が存在する場合
                                if (crash_gb.GBalloon.BalloonCount > 0) crash_gb.GBalloon.CrashBalloon();
                            }
                            MonzetuComboCountUp();
                            gameObject.EffectObjectOut();
                            gameObject.bDead = true;
                            BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(1, crash_gb);
                            BDF.Game_Screen.SetScreenShake(crash_gb, 2);
                        }
                        return;

                    // The eraser shot hits harder than napalm (120 damage, 5 stun) and also drains
                    // the target's gauge into this battler's.
                    case 4://パックンイレイザーガン処理
                        //被ダメージキャラクター無敵化チェック処理 0 が通常状態 1 以上の数値で無敵状態
                        if (crash_gb.InvincibleCount == 0)
                        {

                            //吸い込み情報
                            if (gameObject.objectDirection == 0) vx = crash_gb.VectorX - gameObject.VectorX;
                            if (gameObject.objectDirection == 1) vx = crash_gb.VectorX + gameObject.VectorX;

                            //ダメージ作成
                            if (crash_gb.GetDamage(gameObject,  //ダメージ作成（オブジェクト)
                                120, 5, 10, crash_gb.X, crash_gb.Y,
                                vx, crash_gb.VectorY))
                            {
                                crash_gb.SetDeathFlight(
                                    crash_gb.PLAYER_NAME + " が " + PLAYER_NAME + " のパックンイレイザーガンが炸裂し死亡"
                                    , this);
                            }


                            if (bBossFlag)
                            {
                                //ヒット時風船が存在する場合
                                if (crash_gb.GBalloon.BalloonCount > 0) crash_gb.GBalloon.CrashBalloon();
                            }

                            MonzetuComboCountUp();
                            BDF.Game_Sound.PlaySE(Game_Sound.SE.ABSORB);
                            gameObject.EffectObjectOut();
                            // A fixed 50 moves from the target's MonzetuGage to this battler's on
                            // every landed shot, whatever the target held.
                            crash_gb.MonzetuGage -= 50; //被５０減 吸収５０
                            MonzetuGage += 50;
                            BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(1, crash_gb);
                            BDF.Game_Screen.SetScreenShake(crash_gb, 2);
                        }
                        break;
                }
            }


        }
        #endregion

        //------------------------------------------
        //	・ 仮想オーバーライド処理 ・
        //	public void special ( int number );
        //------------------------------------------
        /// <summary>
        /// スペシャル処理
        /// </summary>
        /// <param name="number"></param>
        public override void Specail(int number)
        {
            int count;
            // Every case uses the same pattern: claim an animation slot with GAnim.Initialize,
            // read that slot's counter, act on the count, then increment it and end the special
            // once the counter passes its limit.
            switch (number)
            {
                //カットインなし
                case 1: //パックンビンタ
                    // Special 1 uses counter slot 8 and keeps facing locked, so direction stays
                    // fixed for the whole swing.
                    GAnim.Initialize(8);
                    DirectionLock = true;
                    isGraphicChange = true;

                    chrTouchRect = new Rect(0, 8, 32, 32);
                    chrAttackRect = new Rect(0, 0, 0, 0);
                    count = GAnim.Counter[8];
                    // Frames are chosen by count and facing. For example, with direction 1 at
                    // counts 0 to 2 the frame spans x 160 to 192, one 32-pixel cell right of the
                    // direction 0 frame.
                    if (count >= 0 & count < 3) chrBaseRect = new Rect(128 + direction * 32, 32, 160 + direction * 32, 64);
                    if (count == 3) chrBaseRect = new Rect(128 + direction * 32, 64, 160 + direction * 32, 96);
                    if (count == 4) chrBaseRect = new Rect(128, 96 + direction * 32, 288, 128 + direction * 32);
                    if (count == 5) chrBaseRect = new Rect(128, 160 + direction * 32, 288, 192 + direction * 32);
                    // Only counts 6 and 7 carry a hitbox, and only then can SpecailDamage case 1
                    // fire; every other count resets chrAttackRect to empty above.
                    if (count >= 6 & count <= 7)
                    {
                        chrBaseRect = new Rect(128, 224 + direction * 32, 288, 256 + direction * 32);
                        if (direction == 0)
                        {
                            // Relative to the battler, the hitbox reaches 96 pixels left of it for
                            // direction 0 and from x 64 to 192 for direction 1.
                            chrAttackRect = new Rect(-96, 0, 0, 32);
                        }
                        else
                        {
                            chrAttackRect = new Rect(64, 0, 192, 32);
                        }
                    }
                    if (count == 8) chrBaseRect = new Rect(128, 160 + direction * 32, 288, 192 + direction * 32);
                    if (count == 9) chrBaseRect = new Rect(128, 96 + direction * 32, 288, 128 + direction * 32);
                    if (count == 10) chrBaseRect = new Rect(128 + direction * 32, 64, 160 + direction * 32, 96);
                    if (count == 11) chrBaseRect = new Rect(128 + direction * 32, 32, 160 + direction * 32, 64);
                    if (count == 6) BDF.Game_Sound.PlaySE(Game_Sound.SE.SWING);

                    GAnim.Counter[8]++;
                    // The counter runs 0 to 11, so the slap lasts 12 calls before
                    // Status_UseSpecail is cleared and the slot is reset for the next use.
                    if (GAnim.Counter[8] > 11)
                    {
                        Status_UseSpecail = false;
                        GAnim.Counter[8] = 0;
                    }
                    break;

                //カットインなし
                case 2: //パックンナパーム
                    // Special 2 leaves facing unlocked and uses counter slot 9.
                    GAnim.Initialize(9);
                    isGraphicChange = true;
                    DirectionLock = false;

                    chrTouchRect = new Rect(0, 0, 32, 32);
                    chrAttackRect = new Rect(0, 0, 0, 0);
                    count = GAnim.Counter[9];
                    // The two frames alternate with the game timer rather than the counter. For
                    // example, Time 130 gives 130 / 64 = 2, which is even, so the first frame
                    // shows until Time reaches 192.
                    if ((BDF.Game_System.GameTimer.Time / 64) % 2 == 0)
                    {
                        chrBaseRect = new Rect(128, 0, 160, 32);
                    }
                    else
                    {
                        chrBaseRect = new Rect(160, 0, 192, 32);
                    }
                    // One object is spawned only on the first call, 64 pixels below the battler's
                    // X2/Y2 point; its hits come back through SpecailDamage case 2.
                    if (count == 0)
                    {
                        BDF.Game_Map.map_objcts.Add(
                                new Game_Object(X2, Y2 + 64,
                            40, this));
                    }
                    GAnim.Counter[9]++;
                    // Counts 0 to 25, so the special lasts 26 calls.
                    if (GAnim.Counter[9] > 25)
                    {
                        Status_UseSpecail = false;
                        GAnim.Counter[9] = 0;
                    }
                    break;


                //カットインなし
                case 3: //パックンバズーカ
                    GAnim.Initialize(10);
                    isGraphicChange = true;
                    DirectionLock = true;

                    chrTouchRect = new Rect(0, 8, 32, 32);
                    chrAttackRect = new Rect(0, 0, 0, 0);
                    count = GAnim.Counter[10];
                    // Direction keys are read only on the first call, giving one push of 10 per
                    // axis. Key 1 pushes up, 2 down, 3 left and 4 right.
                    if (count == 0)
                    {
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.THROWING);
                        if (USER.PressKey[1])
                        {
                            // The bound is checked before the push, so the result can pass it. For
                            // example, VectorY -15 with key 1 held becomes -25, while -20 or below
                            // is left as is.
                            if (VectorY > -20) VectorY -= 10;
                        }
                        if (USER.PressKey[2])
                        {
                            if (VectorY < 20) VectorY += 10;
                        }
                        if (USER.PressKey[3])
                        {
                            if (VectorX > -20) VectorX -= 10;
                        }
                        if (USER.PressKey[4])
                        {
                            if (VectorX < 20) VectorX += 10;
                        }
                    }
                    if (count >= 0)
                    {
                        if ((BDF.Game_System.GameTimer.Time / 64) % 2 == 0)
                        {
                            chrBaseRect = new Rect(128, 0, 160, 32);
                        }
                        else
                        {
                            chrBaseRect = new Rect(160, 0, 192, 32);
                        }
                    }
                    GAnim.Counter[10]++;
                    // Counts 0 to 80, so this special holds the pose for 81 calls.
                    if (GAnim.Counter[10] > 80)
                    {
                        Status_UseSpecail = false;
                        GAnim.Counter[10] = 0;
                    }
                    break;

                //カットイン
                case 4: //パックンイレイザーガン
                    // Special 4 uses counter slot 11, the same slot as special 99 below.
                    GAnim.Initialize(11);
                    isGraphicChange = true;
                    DirectionLock = true;

                    chrTouchRect = new Rect(0, 0, 32, 32);
                    chrAttackRect = new Rect(0, 0, 0, 0);
                    count = GAnim.Counter[11];
                    // The first ten calls show the charge frame, and from count 10 on the firing
                    // frame is shown.
                    if (count < 10)
                    {
                        chrBaseRect = new Rect(64, 96 + direction * 32, 96, 128 + direction * 32);

                    }
                    if (count >= 10)
                    {
                        chrBaseRect = new Rect(96, 96 + direction * 32, 128, 128 + direction * 32);
                    }
                    if (count == 0)
                    {
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.POWERUP);
                    }
                    // The shot fires once, at count 10.
                    if (count == 10)
                    {
                        int gx = 0;
                        if (direction == 0)
                        {
                            // The battler is pushed 10 the other way from the side the shot spawns
                            // on.
                            VectorX = 10;
                            // The shot's x offset comes from the touch box width.
                            // chrTouchRect.Right is 32 as set above, so gx is -34 for direction 0
                            // and 32 for direction 1.
                            gx = -chrTouchRect.Right - 2;
                        }
                        else
                        {
                            VectorX = -10;
                            gx = chrTouchRect.Right;
                        }
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.ATK_LASER);
                        // The spawned object carries this battler as its owner, and its hits are
                        // handled by SpecailDamage case 4.
                        BDF.Game_Map.map_objcts.Add(
                            new Game_Object(
                                X2 + gx,
                                Y2 - 2,
                                41, this));
                    }
                    GAnim.Counter[11]++;
                    // Counts 0 to 50, so the special lasts 51 calls.
                    if (GAnim.Counter[11] > 50)
                    {
                        Status_UseSpecail = false;
                        GAnim.Counter[11] = 0;
                    }
                    break;

                case 99: //パックン自爆処理
                    // Shares counter slot 11 with special 4, and reads the direction keys on the
                    // first call in the same way as special 3.
                    GAnim.Initialize(11);
                    isGraphicChange = true;
                    DirectionLock = true;

                    chrTouchRect = new Rect(0, 8, 32, 32);
                    chrAttackRect = new Rect(0, 0, 0, 0);
                    count = GAnim.Counter[11];
                    if (count == 0)
                    {
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.THROWING);
                        if (USER.PressKey[1])
                        {
                            if (VectorY > -20) VectorY -= 10;
                        }
                        if (USER.PressKey[2])
                        {
                            if (VectorY < 20) VectorY += 10;
                        }
                        if (USER.PressKey[3])
                        {
                            if (VectorX > -20) VectorX -= 10;
                        }
                        if (USER.PressKey[4])
                        {
                            if (VectorX < 20) VectorX += 10;
                        }
                    }
                    if (count >= 0)
                    {
                        if ((BDF.Game_System.GameTimer.Time / 64) % 2 == 0)
                        {
                            chrBaseRect = new Rect(128, 0, 160, 32);
                        }
                        else
                        {
                            chrBaseRect = new Rect(160, 0, 192, 32);
                        }
                    }
                    // Drops an object every 15 counts, skipping count 0. Over counts 0 to 80 that
                    // is counts 15, 30, 45, 60 and 75, five objects, each handled by SpecailDamage
                    // case 99.
                    if ((count != 0) &
                        ((count % 15) == 0))
                        BDF.Game_Map.map_objcts.Add(
                            new Game_Object(X2, Y2 + 64,
                        40, this));
                    GAnim.Counter[11]++;
                    // Ends after 81 calls, the same length as special 3.
                    if (GAnim.Counter[11] > 80)
                    {
                        Status_UseSpecail = false;
                        GAnim.Counter[11] = 0;
                    }
                    break;

            }
        }
        //------------------------------------------
        //	・ 仮想オーバーライド処理 ・
        //	public void Graphic_ (); //1
        //------------------------------------------
        /// <summary>
        /// ピヨリグラフィックアンカーポイント
        /// </summary>
        public override void Graphic_PIYORI()//8
        {
            // Unlike the other Graphic_ methods this one does not check isGraphicChange, so the
            // stun frame replaces any frame already chosen.
            GAnim.Initialize(7);
            isGraphicChange = true;
            chrTouchRect = new Rect(0, 2, 32, 32);
            if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
            {
                chrBaseRect = new Rect(0, 128, 32, 160);
            }
            else
            {
                chrBaseRect = new Rect(32, 128, 64, 160);
            }
        }
        //------------------------------------------
        //	・ 仮想オーバーライド処理 ・
        //	public void Graphic_ (); //1
        //------------------------------------------
        /// <summary>
        /// 死亡飛行グラフィックアンカーポイント
        /// </summary>
        public override void Graphic_DeathFlight()//7
        {
            // Shares the two stun frames with Graphic_PIYORI but only applies them when no other
            // Graphic_ method has set the frame yet.
            if (!isGraphicChange)
            {
                GAnim.Initialize(6);
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 2, 32, 32);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 128, 32, 160);
                }
                else
                {
                    chrBaseRect = new Rect(32, 128, 64, 160);
                }
            }
        }
        //------------------------------------------
        //	・ 仮想オーバーライド処理 ・
        //	public void Graphic_ (); //2
        //------------------------------------------
        /// <summary>
        /// ダメージグラフィックアンカーポイント
        /// </summary>
        public override void Graphic_Damage()//6
        {
            // Damage and balloon-crash use the same facing-dependent frame. For example, direction
            // 1 selects x 96 to 128 on row 64.
            if (!isGraphicChange)
            {
                GAnim.Initialize(1);
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 2, 32, 32);
                chrBaseRect = new Rect(64 + direction * 32, 64, 96 + direction * 32, 96);
            }
        }

        //------------------------------------------
        //	・ 仮想オーバーライド処理 ・
        //	public void Graphic_ (); //3
        //------------------------------------------
        /// <summary>
        /// 風船生成グラフィックアンカーポイント
        /// </summary>
        public override void Graphic_CreateBalloon()//5
        {
            // Balloon creation alternates two frames every 64 timer units and, like the other
            // guarded methods, applies them only if no frame is set yet.
            if (!isGraphicChange)
            {
                GAnim.Initialize(3);
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 2, 32, 32);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(64, 32, 96, 64);
                }
                else
                {
                    chrBaseRect = new Rect(96, 32, 128, 64);
                }
            }
        }

        //------------------------------------------
        //	・ 仮想オーバーライド処理 ・
        //	public void Graphic_ (); //4
        //------------------------------------------
        /// <summary>
        /// 風船割れグラフィックアンカーポイント
        /// </summary>
        public override void Graphic_BalloonCrash()//4
        {
            // Claims slot 2, where Graphic_Damage claims slot 1, while drawing the same frame.
            if (!isGraphicChange)
            {
                GAnim.Initialize(2);
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 2, 32, 32);
                chrBaseRect = new Rect(64 + direction * 32, 64, 96 + direction * 32, 96);
            }
        }

        //------------------------------------------
        //	・ 仮想オーバーライド処理 ・
        //	public void Graphic_ (); //5
        //------------------------------------------
        /// <summary>
        /// 立ち状態グラフィックアンカーポイント
        /// </summary>
        public override void Graphic_Stand()//3
        {
            // Only the standing pose advances its own counter here, slot 0, to run an idle
            // sequence.
            if (!isGraphicChange)
            {
                GAnim.Initialize(0);
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 2, 32, 32);
                int count = GAnim.Counter[0];

                //アイドリングパターン持ち
                if (count < 80)
                {
                    // For the first 80 counts the frame swaps every 128 timer units, twice as
                    // slowly as the other poses.
                    if ((BDF.Game_System.GameTimer.Time / 128) % 2 == 0)
                    {
                        chrBaseRect = new Rect(64, 0, 96, 32);
                    }
                    else
                    {
                        chrBaseRect = new Rect(96, 0, 128, 32);
                    }
                }
                if (count >= 80)
                {
                    // From count 80 the frame steps every 4 counts through four cells. For
                    // example, count 84 gives 84 / 4 = 21 and 21 % 4 = 1, which selects the cell
                    // at (32, 160).
                    switch ((count / 4) % 4)
                    {
                        case 0: chrBaseRect = new Rect(64, 0, 96, 32); break;
                        case 1: chrBaseRect = new Rect(32, 160, 64, 192); break;
                        case 2: chrBaseRect = new Rect(96, 160, 128, 192); break;
                        case 3: chrBaseRect = new Rect(64, 160, 96, 192); break;
                    }
                }
                // From count 130 one fixed frame overrides the cycle above until the counter
                // wraps.
                if (count >= 130)
                {
                    chrBaseRect = new Rect(0, 160, 32, 192);
                }
                // The counter is reset before the increment, so count 200 still shows the fixed
                // frame and the next call starts again at 1, not 0.
                if (count >= 200) GAnim.Counter[0] = 0;
                GAnim.Counter[0]++;
            }
        }

        //------------------------------------------
        //	・ 仮想オーバーライド処理 ・
        //	public void Graphic_ (); //6
        //------------------------------------------
        /// <summary>
        /// 左最高速グラフィックアンカーポイント
        /// </summary>
        public override void Graphic_MoveLeft()//2
        {
            // Moving left draws the same two cells as Graphic_flightWest, but it also sets the
            // touch box and claims slot 4.
            if (!isGraphicChange)
            {
                GAnim.Initialize(4);
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 2, 32, 32);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 32, 32, 64);

                }
                else
                {
                    chrBaseRect = new Rect(32, 32, 64, 64);
                }
            }
        }

        //------------------------------------------
        //	・ 仮想オーバーライド処理 ・
        //	public void Graphic_ (); //7
        //------------------------------------------
        /// <summary>
        /// 右最高速グラフィックアンカーポイント
        /// </summary>
        public override void Graphic_MoveRight()//1
        {
            // Moving right draws the same two cells as Graphic_flightEast, sharing slot 4 with
            // moving left.
            if (!isGraphicChange)
            {
                GAnim.Initialize(4);
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 2, 32, 32);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 0, 32, 32);

                }
                else
                {
                    chrBaseRect = new Rect(32, 0, 64, 32);
                }
            }
        }

        //------------------------------------------
        //	・ 仮想オーバーライド処理 ・
        //	public void Graphic_flightSouthWest(); //7
        //------------------------------------------
        /// <summary>
        /// 南西グラフィックアンカーポイント
        /// </summary>
        public override void Graphic_flightSouthWest()
        {
            // None of the flight poses set chrTouchRect, so the touch box stays as the last pose
            // or special left it.
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 96, 32, 128);

                }
                else
                {
                    chrBaseRect = new Rect(32, 96, 64, 128);
                }
            }
        }

        //------------------------------------------
        //	・ 仮想オーバーライド処理 ・
        //	public void Graphic_flightWest(); //6
        //------------------------------------------
        /// <summary>
        /// 西グラフィックアンカーポイント
        /// </summary>
        public override void Graphic_flightWest()
        {
            // Uses row 32, the same two cells as Graphic_MoveLeft.
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 32, 32, 64);

                }
                else
                {
                    chrBaseRect = new Rect(32, 32, 64, 64);
                }
            }
        }

        //------------------------------------------
        //	・ 仮想オーバーライド処理 ・
        //	public void Graphic_flightNorthWest(); //5
        //------------------------------------------
        /// <summary>
        /// 北西グラフィックアンカーポイント
        /// </summary>
        public override void Graphic_flightNorthWest()
        {
            // North-west, north and north-east all draw the same pair of cells on row 64, so
            // facing up shows one pose whatever the horizontal heading.
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 64, 32, 96);
                }
                else
                {
                    chrBaseRect = new Rect(32, 64, 64, 96);
                }
            }
        }

        //------------------------------------------
        //	・ 仮想オーバーライド処理 ・
        //	public void Graphic_flightNorth(); //4
        //------------------------------------------
        /// <summary>
        /// 北グラフィックアンカーポイント
        /// </summary>
        public override void Graphic_flightNorth()
        {
            // Same frames as the other northward poses, alternating every 64 timer units.
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 64, 32, 96);

                }
                else
                {
                    chrBaseRect = new Rect(32, 64, 64, 96);
                }
            }
        }

        //------------------------------------------
        //	・ 仮想オーバーライド処理 ・
        //	public void Graphic_flightNorthEast(); //3
        //------------------------------------------
        /// <summary>
        /// 北東グラフィックアンカーポイント
        /// </summary>
        public override void Graphic_flightNorthEast()
        {
            // Same cells as north and north-west, chosen only when isGraphicChange is still false.
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 64, 32, 96);

                }
                else
                {
                    chrBaseRect = new Rect(32, 64, 64, 96);
                }
            }
        }

        //------------------------------------------
        //	・ 仮想オーバーライド処理 ・
        //	public void Graphic_flightSouth(); //2
        //------------------------------------------
        /// <summary>
        /// 南グラフィックアンカーポイント
        /// </summary>
        public override void Graphic_flightSouth()
        {
            // South, south-west and south-east all share the pair of cells on row 96.
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 96, 32, 128);

                }
                else
                {
                    chrBaseRect = new Rect(32, 96, 64, 128);
                }
            }
        }

        //------------------------------------------
        //	・ 仮想オーバーライド処理 ・
        //	public void Graphic_flightSouthEast(); //1
        //------------------------------------------
        /// <summary>
        /// 南東グラフィックアンカーポイント
        /// </summary>
        public override void Graphic_flightSouthEast()
        {
            // Same cells as south and south-west, so a downward heading shows one pose.
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 96, 32, 128);

                }
                else
                {
                    chrBaseRect = new Rect(32, 96, 64, 128);
                }
            }
        }

        //------------------------------------------
        //	・ 仮想オーバーライド処理 ・
        //	public void Graphic_flightEast(); //0
        //------------------------------------------
        /// <summary>
        /// 東グラフィックアンカーポイント
        /// </summary>
        public override void Graphic_flightEast()
        {
            // East uses row 0, the same cells as Graphic_MoveRight.
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 0, 32, 32);

                }
                else
                {
                    chrBaseRect = new Rect(32, 0, 64, 32);
                }
            }
        }
    }
}

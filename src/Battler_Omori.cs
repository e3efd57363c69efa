/*
 * Defines one playable battler for the balloon battle: its stats, special costs and sprite sheets,
 * how it takes hits, how its specials animate tick by tick and damage others, and which sprite
 * cell each ordinary state shows. Each call to Specail advances one move's counter in GAnim, picks
 * chrBaseRect and chrAttackRect from it, spawns map objects or sets velocity at fixed counts, and
 * clears Status_UseSpecail once the counter passes its end. SpecailDamage is the hit side: it
 * damages the struck battler through that battler's GetDamage and starts a death flight when that
 * call returns true. Special 4 ties the two together, since a hit sets bTendonHit and moves the
 * SPECIAL4 counter, which switches Specail into its after-hit branch. Every Graphic_ method except
 * Graphic_PIYORI does nothing while isGraphicChange is true, and each of them, like Specail, sets
 * that flag.
 */
namespace BDF2007
{
    /// <summary>
    /// The private fields hold per-move state between Specail calls: loopCount counts repeat passes
    /// for special 1 type 1 and for specials 3, 4 and 99, and each of these zeroes it when it
    /// starts; Specail2Direct freezes the facing for special 3; bSpecialType keeps the special 1
    /// variant chosen at counter 0; bTendonHit records whether special 4 has landed and picks which
    /// branch of case 4 runs.
    /// </summary>
    class Battler_Omori : Game_Battler,
                  Interface_Battler, Interface_Graphic_Pattern
    {
        /// <summary>何かの処理のための``Else名前空間''回数だよ
        /// (これで回数カウントを使いまわそう)</summary>
        private int loopCount;

        /// <summary>特殊技２の方向だよ</summary>
        private int Specail2Direct;

        /// <summary>天丼が当たったことを管理するフラグ(true:当たった false:当たっていない)</summary>
        private bool bTendonHit;

        /// <summary>必殺技１の種類だよ</summary>
        private int bSpecialType = 0;

        /// <summary>
        /// The constructor clears bInitialize for STAND only. As a result, every GAnim.Initialize
        /// call made for another animation zeroes the idle counter, while the SPECIAL counters are
        /// zeroed only by Specail itself when a move ends.
        /// </summary>
        public Battler_Omori(int number)
        {
            // クラスの自己初期化
            GAnim.bInitialize[(int)Game_Animation.COUNTER.STAND] = false;
            this.Battler_Number = number;

            // キャラの移動値
            this.MonzetuUpValue = 4.0f;
            this.MoveSpeed = 1.0;
            this.Toughness = 12; this.MAX_MoveSpeed = 8.0;
            this.flight_power = 4; this.flight_chargeSpeed = 3;
            this.create_BalloonSpeed = 4.5f;
            // MAX_BalloonCount has to be assigned before GBalloon is constructed below, because
            // the value is passed into Game_Balloon there.
            this.MAX_BalloonCount = 4;

            // キャラの初期座標
            this.chrBaseRect = new Rect(0, 0, 32, 64);
            // The touch rect starts one pixel lower than the 32x64 sprite cell. The state methods
            // below reset it to this same (0,1,32,63) shape, while the specials widen its bottom
            // to 64.
            this.chrTouchRect = new Rect(0, 1, 32, 63);

            // キャラの画像データを指定とキャラの情報
            this.pictuer_name = "./dat/chr/omori.png";
            this.class_version = 1;
            this.class_name = "大森喜一";
            this.cutin_pictuer_name = "./dat/chr/omori_cutin.png";
            this.crisis_pictuer_name = "./dat/chr/omori_crisis.png";
            this.seed_pictuer_name = "./dat/chr/special_cutin03.png";

            // キャラクターの行動パターンと風船クラスのキャラクターを
            // 生成( 引数:(最大風船叱る,自分) )
            AI = new Game_AIBase(this);
            // This uses the MAX_BalloonCount assigned above, so that assignment must stay ahead of
            // this line.
            GBalloon = new Game_Balloon(MAX_BalloonCount, this);
            GRockon = new Game_Rockon(this);

            // 必殺技のコスト
            BATTLER_COST = 450;
            // Costs are indexed by special number 1 to 4, the same index canSpecial checks and
            // pays from; slot 0 is not set here.
            SPECIAL_COST[1] = 100;
            SPECIAL_COST[2] = 100;
            SPECIAL_COST[3] = 80;
            // This is the only cost above 100, so among these four, special 4 alone triggers the
            // cut-in in canSpecial.
            SPECIAL_COST[4] = 200;
        }

        /// <summary>必殺技を使えるか？判定するぜ</summary>
        public override bool canSpecial(int special_number)
        {
            // canSpecial both tests and pays. With a gauge of 150, special 1 (cost 100) passes 100
            // to MonzetuGageLevelDown and returns true, while special 4 (cost 200) returns false
            // and nothing is deducted.
            if (MonzetuGage >= SPECIAL_COST[special_number])
            {
                MonzetuGageLevelDown(SPECIAL_COST[special_number]);

                // ゲージ速度が100より大きいカット入れる
                if (SPECIAL_COST[special_number] > 100)
                {
                    // A cost of exactly 100 does not qualify, so specials 1 and 2 never show the
                    // cut-in.
                    BDF.Game_Screen.CutinStart(Game_Screen.CUTIN_TYPE.SPECIAL, PLAYER_ID);
                }

                // A caller that gets true has already had the cost taken from the gauge.
                return true;
            }
            return false;
        }

        /// <summary>ダメージを受けたときの処理だよ</summary>
        public override bool GetDamage(Game_Battler AttackBattler, int DamageValue,
                        int PiyoriValue, int InvicibleValue, int x, int y, double VectorForceX, double VectorForceY)
        {         
            // The return value tells the caller whether this hit found the battler with zero
            // balloons. The SpecailDamage methods start a death flight when a target's GetDamage
            // returns true.
            bool Ret_DamageResult = false;

            // 風船が０の時に爆弾を受け取った時は、味方にも当たってもらうぜ
            if (GBalloon.BalloonCount == 0)
            {
                // The count is checked before any balloon is crashed. A battler entering with one
                // balloon therefore returns false for that hit even though CrashBalloon runs on
                // it; only a later hit that finds the count at 0 returns true.
                Ret_DamageResult = true;
            }

            // Both operands are bools, so & evaluates both sides and gives the same result as &&.
            // A balloon is crashed only when SPECIAL_CRASH_BALLOON is set; otherwise the hit
            // applies default damage only.
            if (GBalloon.BalloonCount > 0 & SPECIAL_CRASH_BALLOON)
            {
                BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(5, this);
                Status_Bomb = true;
                GBalloon.CrashBalloon();
                // The balloon crash is credited to the attacker's USER, not to this battler.
                AttackBattler.USER.CrashBalloonCount++;
            }

            // Default damage is applied on every hit, with or without balloons and whatever the
            // return value.
            SetDefaultDamage(DamageValue, PiyoriValue, InvicibleValue,
                x, y, VectorForceX, VectorForceY);

            return Ret_DamageResult;
        }

        /// <summary>ダメージを受けたときの処理だよ</summary>
        public override bool GetDamage(Game_Object gameObject, int DamageValue,
                        int PiyoriValue, int InvicibleValue, int x, int y, double VectorForceX, double VectorForceY)
        {
            // Same flow as the battler overload above; only the battler that receives the crash
            // credit differs.
            bool Ret_DamageResult = false;

            // 風船が０の時に爆弾を受け取った時は、味方にも当たってもらうぜ
            if (GBalloon.BalloonCount == 0)
            {
                Ret_DamageResult = true;
            }

            if (GBalloon.BalloonCount > 0 & SPECIAL_CRASH_BALLOON)
            {
                BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(5, this);
                Status_Bomb = true;
                GBalloon.CrashBalloon();
                // Credit goes to the USER of the battler that owns the object.
                gameObject.OwnerBattler.USER.CrashBalloonCount++;
            }

            SetDefaultDamage(DamageValue, PiyoriValue, InvicibleValue,
                x, y, VectorForceX, VectorForceY);

            return Ret_DamageResult;
        }

        /// <summary>
        /// 専用必殺技を受け取ったときのダメージ処理
        /// 普通の爆弾を受け取ったときのダメージ処理はGetDamageで処理してくれ
        /// </summary>
        public override void SpecailDamage(Game_Battler crash_gb, int specail_number)
        {
            // This overload handles targets struck directly by this battler during a special. Each
            // active case skips targets whose InvincibleCount is nonzero and passes this as the
            // attacker, so balloon crashes are credited to this battler's USER.
            switch (specail_number)
            {
                #region 必殺技１
                case 1:
                    if (crash_gb.InvincibleCount == 0)
                    {
                        // Damage 100, piyori 6, invincibility 2. The X force is 0 and the Y force
                        // is the target's current VectorY minus 20; for example, a VectorY of 3
                        // gives -17.
                        if (crash_gb.GetDamage(this, 100, 6, 2, crash_gb.X, crash_gb.Y,
                                                0, crash_gb.VectorY - 20))
                        {
                            // The message names both battlers and is handed to SetDeathFlight with
                            // this battler as the killer.
                            crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + this.PLAYER_NAME +
                                                    " の大森風林火山で戦死", this);
                        }

                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(
                                    2, crash_gb);
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.CRASH_BALLOON);
                        this.MonzetuComboCountUp();
                        BDF.Game_Screen.SetScreenShake(crash_gb, 4);
                    }
                    break;
                #endregion
                #region 必殺技２(小玉版)
                case 2:
                    // Special 2 has no effect in this overload; the Game_Object overload below has
                    // an active case 2.
                    break;
                #endregion
                #region 必殺技3
                case 3:
                    if (crash_gb.InvincibleCount == 0)
                    {
                        // The target takes on this battler's velocity before the damage call, and
                        // that copied VectorY is then passed as the Y force. The X force keeps the
                        // target's own VectorForceX.
                        crash_gb.VectorX = this.VectorX;
                        crash_gb.VectorY = this.VectorY;
                        if (crash_gb.GetDamage(this, 50, 2, 10, crash_gb.X, crash_gb.Y,
                                                crash_gb.VectorForceX, crash_gb.VectorY))
                        {
                            crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + this.PLAYER_NAME +
                                                    " の大森業火烈風迅雷脚で戦死", this);
                        }
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(
                                    2, crash_gb);
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.CRASH_BALLOON);
                        this.MonzetuComboCountUp();
                        BDF.Game_Screen.SetScreenShake(crash_gb, 4);
                    }
                    break;
                #endregion
                #region 必殺技4
                case 4:
                    if (crash_gb.InvincibleCount == 0)
                    {
                        // Balloons are zeroed before the damage call. For a target whose GetDamage
                        // follows the pattern above, this makes the call return true, so the hit
                        // is lethal whatever balloons it had.
                        crash_gb.GBalloon.BalloonCount = 0;
                        if (crash_gb.GetDamage(this, 200, 100, 0, crash_gb.X, crash_gb.Y, 0, 0))
                        {
                            crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME +
                                            " が " + this.PLAYER_NAME + " の天丼で戦死", this);
                        }
                        // Flash 22 plays only for the first hit of a use; bTendonHit is cleared
                        // when Specail case 4 starts and set just below.
                        if (!bTendonHit)
                            BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(
                                                22, crash_gb);
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.SUCCESS_BALLOON);

                        // The loop makes sixteen passes. The combo count rises 16 times (with
                        // false passed), ATK_HIT plays at i = 0, 4, 8 and 12, and each pass adds
                        // flash 23 at the target's position shifted by 300 minus
                        // GetRandomize600().
                        for (int i = 0; i < 16; i++)
                        {
                            this.MonzetuComboCountUp(false);
                            if (i % 4 == 0)
                            {
                                BDF.Game_Sound.PlaySE(Game_Sound.SE.ATK_HIT);
                            }
                            BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(
                                    23,
                                    crash_gb.X - BDF.Game_System.GetRandomize600() + 300,
                                    crash_gb.Y - BDF.Game_System.GetRandomize600() + 300);
                        }
                        // From here on, Specail case 4 takes its after-hit branch. That branch
                        // leaves chrAttackRect empty every tick, so one use of the special lands
                        // at most once.
                        bTendonHit = true;

                        // The move's counter jumps to 40. The after-hit branch ends once the
                        // counter passes 120, so it runs for about 80 more calls no matter when
                        // the hit landed.
                        GAnim.Counter[(int)Game_Animation.COUNTER.SPECIAL4] = 40;

                        BDF.Game_Screen.SetScreenShake(crash_gb, 4);
                    }
                    break;
                #endregion
            }
        }


        /// <summary>オブジェクトの必殺技を受け取ったときのダメージ処理
        /// 引数 : (ダメージを受け取ったキャラ,必殺技の番号,オブジェクトクラス)</summary>
        public override void SpecailDamage(Game_Battler crash_gb, int specail_number, Game_Object gameObject)
        {
            // This overload handles hits by map objects. Damage goes through GetDamage with the
            // object, so balloon credit goes to gameObject.OwnerBattler, while the death message
            // still names this battler.
            switch (specail_number)
            {
                #region 必殺技１
                case 1:
                    // The object's owner is excluded here, but its teammates are not, unlike case
                    // 99.
                    if (crash_gb.InvincibleCount == 0 & !(crash_gb == gameObject.OwnerBattler))
                    {
                        // Knock-back comes from objectDirection: 0 sets -10 and 1 sets +10. Any
                        // other value leaves the target's VectorX as it was, and it is still
                        // passed as the X force.
                        if (gameObject.objectDirection == 0) crash_gb.VectorX = -10.0;
                        if (gameObject.objectDirection == 1) crash_gb.VectorX = 10.0;
                        crash_gb.VectorY = 0.0;

                        if (crash_gb.GetDamage(gameObject, 100, 3, 10, crash_gb.X, crash_gb.Y,
                                                crash_gb.VectorX, crash_gb.VectorY))
                        {
                            crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + this.PLAYER_NAME +
                                                    " の大森腹筋大破斬が直撃し死亡", this);
                        }
                        this.MonzetuComboCountUp();
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.EXPLOSION);
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(
                                    2, crash_gb);
                        BDF.Game_Screen.SetScreenShake(crash_gb, 2);
                    }
                    break;
                #endregion
                #region 必殺技２
                case 2:
                    // This case checks only invincibility, not ownership or team.
                    if (crash_gb.InvincibleCount == 0)
                    {
                        if (gameObject.objectDirection == 0) crash_gb.VectorX = -10.0;
                        if (gameObject.objectDirection == 1) crash_gb.VectorX = 10.0;
                        // The target is also lifted with VectorY -10. Damage 50, piyori 3,
                        // invincibility 10, flash 1 and no sound effect.
                        crash_gb.VectorY = -10.0;

                        if (crash_gb.GetDamage(gameObject, 50, 3, 10, crash_gb.X, crash_gb.Y,
                                                crash_gb.VectorX, crash_gb.VectorY))
                        {
                            crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + this.PLAYER_NAME +
                                                    " の大森波動掌破拳が炸裂し死亡", this);
                        }
                        this.MonzetuComboCountUp();
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(
                                    1, crash_gb);
                        BDF.Game_Screen.SetScreenShake(crash_gb, 2);
                    }
                    break;
                #endregion
                #region 必殺技3
                case 3:
                    // Special 3 has no effect in this overload.
                    break;
                #endregion
                #region 必殺技99
                case 99:
                    // This skips invincible targets, the object's owner and every battler sharing
                    // the owner's TeamID. It deals 80 damage with piyori 2.
                    if (crash_gb.InvincibleCount == 0 & !(crash_gb == gameObject.OwnerBattler)
                        & !(crash_gb.USER.TeamID == gameObject.OwnerBattler.USER.TeamID))
                    {
                        if (gameObject.objectDirection == 0) crash_gb.VectorX = -10.0;
                        if (gameObject.objectDirection == 1) crash_gb.VectorX = 10.0;
                        crash_gb.VectorY = 0.0;

                        if (crash_gb.GetDamage(gameObject, 80, 2, 10, crash_gb.X, crash_gb.Y,
                                                crash_gb.VectorX, crash_gb.VectorY))
                        {
                            crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + this.PLAYER_NAME +
                                                    " の大森腹筋大破斬・友が直撃し死亡", this);
                        }
                        this.MonzetuComboCountUp();
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.EXPLOSION);
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(
                                    2, crash_gb);
                        BDF.Game_Screen.SetScreenShake(crash_gb, 2);
                    }
                    break;
                #endregion
            }
        }

        /// <summary>特殊技を使ったときのアニメーション</summary>
        public override void Specail(int number)
        {
            // Each call is one tick of the running special. It reads that move's GAnim counter
            // into Counter, sets isGraphicChange so the guarded Graphic_ methods skip, picks the
            // sprite and hit rects, fires events at fixed counts and advances the counter. When
            // the move passes its last count, Status_UseSpecail is cleared and the counter zeroed.
            int Counter;

            switch (number)
            {
                #region 必殺技１「大森風林火山」
                case 1:
                    // Initialize only zeroes counters whose bInitialize is false, which for this
                    // battler is STAND alone. SPECIAL1 therefore survives between calls and is
                    // reset only when the move ends.
                    GAnim.Initialize((int)Game_Animation.COUNTER.SPECIAL1);
                    this.isGraphicChange = true;
                    // Specials widen the touch rect's bottom from 63 to 64.
                    this.chrTouchRect = new Rect(0, 1, 32, 64);

                    Counter = GAnim.Counter[(int)Game_Animation.COUNTER.SPECIAL1];

                    // 着地
                    if (Counter == 0)
                    {
                        // The variant is fixed once, at counter 0. A flightGageCount of 30 or more
                        // selects type 1 and anything lower selects type 0; bSpecialType then
                        // holds for the rest of the move.
                        if (flightGageCount >= 30)
                        {
                            bSpecialType = 1;
                        }
                        else
                        {
                            bSpecialType = 0;
                        }
                    }

                    // 技の種類が0
                    if (bSpecialType == 0)
                    {

                        // Type 0 steps through 48-wide cells on the row at y 64. Counters 47 and
                        // 48 match no range, so the cell from 45 and 46 stays on screen.
                        if (Counter >= 0 & Counter < 39)
                            this.chrBaseRect = new Rect(128, 64, 128 + 48, 64 + 64);
                        if (Counter >= 39 & Counter < 41)
                            this.chrBaseRect = new Rect(128 + 48, 64, 128 + 48 + 48, 64 + 64);
                        if (Counter >= 41 & Counter < 43)
                            this.chrBaseRect = new Rect(128 + 48 * 2, 64, 128 + 48 * 2 + 48, 64 + 64);
                        if (Counter >= 43 & Counter < 45)
                            this.chrBaseRect = new Rect(128 + 48 * 3, 64, 128 + 48 * 3 + 48, 64 + 64);
                        if (Counter >= 45 & Counter < 47)
                            this.chrBaseRect = new Rect(128 + 48 * 4, 64, 128 + 48 * 4 + 48, 64 + 64);
                        if (Counter >= 49 & Counter < 51)
                            this.chrBaseRect = new Rect(128 + 48 * 5, 64, 128 + 48 * 5 + 48, 64 + 64);
                        if (Counter >= 51 & Counter < 53)
                            this.chrBaseRect = new Rect(128 + 48 * 6, 64, 128 + 48 * 6 + 48, 64 + 64);
                        if (Counter >= 53 & Counter < 55)
                            this.chrBaseRect = new Rect(128 + 48 * 7, 64, 128 + 48 * 7 + 48, 64 + 64);
                        if (Counter >= 55 & Counter < 100)
                            this.chrBaseRect = new Rect(128 + 48 * 8, 64, 128 + 48 * 8 + 48, 64 + 64);

                        if (Counter == 55 || Counter == 57)
                        {
                            BDF.Game_Sound.PlaySE(Game_Sound.SE.EXPLOSION);
                            BDF.Game_Screen.SetScreenShake(6);
                        }

                        if (Counter == 2) BDF.Game_Sound.PlaySE(Game_Sound.SE.ENERGY_UP);
                        if (Counter == 2) BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(
                                    6, 0, -32, this);

                        // The hit box is emptied every tick and set only at counters 55 and 57, so
                        // the strike can hit on exactly two ticks.
                        this.chrAttackRect = new Rect(0, 0, 0, 0);

                        if (Counter == 55)
                        {
                            // The left column spans from 263 px left to 7 px right. Its top edge
                            // is -this.Y, so the column's height grows with the battler's Y.
                            // Counter 57 uses the mirrored column from 128 to 256 px right.
                            this.chrAttackRect = new Rect(-128 * 2 - 7, -this.Y, 7, 64);
                            BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(
                                    11, -128, -96, this);
                            BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(
                                    12, -128, -128 * 4 + 22, this);
                        }
                        if (Counter == 57)
                        {
                            this.chrAttackRect = new Rect(128, -this.Y, 128 * 2, 64);
                            BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(
                                    11, 128, -96, this);
                            BDF.Scene_Battle_Object.Sprite_Battle.
                            FlashAdd(12, 128, -128 * 4 + 22, this);
                        }

                        GAnim.Counter[(int)Game_Animation.COUNTER.SPECIAL1]++;
                        // Type 0 runs counters 0 through 100. The call that raises the counter to
                        // 101 ends the move, so it lasts 101 calls.
                        if (GAnim.Counter[(int)Game_Animation.COUNTER.SPECIAL1] > 100)
                        {
                            this.Status_UseSpecail = false;
                            GAnim.Counter[(int)Game_Animation.COUNTER.SPECIAL1] = 0;
                        }
                    }
                    // 技の種類が1
                    else
                    {
                        // Type 1 sets DirectionLock, which cases 2 to 4 set back to false every
                        // tick.
                        this.DirectionLock = true;

                        this.chrTouchRect = new Rect(0, 1, 32, 64);
                        this.chrAttackRect = new Rect(0, 0, 0, 0);
                        if (Counter >= 0 & Counter < 1)
                            this.chrBaseRect = new Rect(96,
                                0, 128, 64);
                        if (Counter >= 1 & Counter < 2)
                            this.chrBaseRect = new Rect(96 + 32,
                                0, 128 + 32, 64);
                        if (Counter >= 2 & Counter < 3)
                            this.chrBaseRect = new Rect(96 + 64,
                                0, 128 + 64, 64);
                        if (Counter >= 3 & Counter < 4)
                            this.chrBaseRect = new Rect(96 + 32,
                                0, 128 + 32, 64);
                        if (Counter >= 4 & Counter < 5)
                            this.chrBaseRect = new Rect(96,
                                0, 128, 64);

                        if (Counter >= 5 & Counter < 6)
                            this.chrBaseRect = new Rect(96 + 96,
                                0, 128 + 96, 64);
                        if (Counter >= 6 & Counter < 7)
                            this.chrBaseRect = new Rect(96 + 128,
                                0, 128 + 128, 64);
                        if (Counter >= 7 & Counter < 8)
                            this.chrBaseRect = new Rect(96 + 96,
                                0, 128 + 96, 64);

                        if (Counter == 0)
                        {
                            // The speed boost is applied once per use. Counter reads 0 only on the
                            // first pass, because a loop restart sets 0 and the increment below
                            // makes the next call read 1. Each axis is scaled by 1.5 and clamped
                            // to plus or minus 20; for example, VectorX 16 becomes 24 and then 20,
                            // and VectorY -6 becomes -9.
                            VectorX *= 1.5;
                            VectorY *= 1.5;

                            if (VectorX > 20.0)
                                VectorX = 20.0;
                            if (VectorY > 20.0)
                                VectorY = 20.0;

                            if (VectorX < -20.0)
                                VectorX = -20.0;
                            if (VectorY < -20.0)
                                VectorY = -20.0;
                            loopCount = 0;
                        }

                        if (Counter == 1)
                        {
                            // Map object kind 53 is added at X2, Y2, owned by this battler. Every
                            // pass reaches counter 1, so one object is added per pass, seven in a
                            // full run.
                            BDF.Game_Map.map_objcts.Add(new Game_Object(X2, Y2, 53, this));
                            BDF.Game_Sound.PlaySE(Game_Sound.SE.WIND);
                        }

                        // ループ処理
                        if (Counter == 8)
                        {
                            // The post-increment compares the old value: loopCount 0 to 5 passes,
                            // so the cycle repeats six times. On the seventh check loopCount is
                            // zeroed, the counter goes on to 9 and the move ends. In total that is
                            // 9 calls for the first pass plus 6 times 8 for the repeats, 57 calls.
                            if (loopCount++ < 6)
                            {
                                GAnim.Counter[(int)Game_Animation.COUNTER.SPECIAL1] = 0;
                            }
                            else
                            {
                                loopCount = 0;
                            }
                        }

                        GAnim.Counter[(int)Game_Animation.COUNTER.SPECIAL1]++;

                        if (GAnim.Counter[(int)Game_Animation.COUNTER.SPECIAL1] > 8)
                        {
                            this.Status_UseSpecail = false;
                            GAnim.Counter[(int)Game_Animation.COUNTER.SPECIAL1] = 0;
                        }
                    }
                    break;
                #endregion
                #region 必殺技２「大森火炎旋風」
                case 2:
                    GAnim.Initialize((int)Game_Animation.COUNTER.SPECIAL2);
                    this.isGraphicChange = true;

                    // Specials 2 to 4 clear DirectionLock every tick.
                    this.DirectionLock = false;
                    this.chrTouchRect = new Rect(0, 1, 32, 64);
                    this.chrAttackRect = new Rect(0, 0, 0, 0);

                    // カウンター取得
                    Counter = GAnim.Counter[(int)Game_Animation.COUNTER.SPECIAL2];

                    // The sprite row depends on direction: 0 uses y 192 to 256 and 1 uses y 128 to
                    // 192. The three cells cover counters 0 to 39, 40 to 44 and 45 to 59, and
                    // counter 60 keeps the last one.
                    if (Counter >= 0 & Counter < 40)
                        this.chrBaseRect = new Rect(128, 192 - (direction * 64),
                                                    192, 256 - (direction * 64));
                    if (Counter >= 40 & Counter < 45)
                        this.chrBaseRect = new Rect(192, 192 - (direction * 64),
                                                    256, 256 - (direction * 64));
                    if (Counter >= 45 & Counter < 60)
                        this.chrBaseRect = new Rect(256, 192 - (direction * 64),
                                                    320, 256 - (direction * 64));

                    if (Counter == 0) BDF.Game_Sound.PlaySE(Game_Sound.SE.POWERUP);

                    // Flashes 50, 51 and 52 play at counters 0, 2 and 4 and again at 6, 8 and 10,
                    // placed at the battler's X, Y.
                    if (Counter == 0 | Counter == 6)
                    {
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(
                            50, X, Y);
                    }
                    if (Counter == 2 | Counter == 8) BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(
                        51, X, Y);
                    if (Counter == 4 | Counter == 10) BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(
                        52, X, Y);

                    // 必殺技２で破弾を生成
                    if (Counter == 45)
                    {
                        int SpecialX = 0;

                        // With the touch rect's Right at 32, direction 0 places the object 80 px
                        // to the left (-(32 + 48)) and pushes this battler +5 in X. Direction 1
                        // places it 32 px to the right and pushes -5. VectorY rises by 5 either
                        // way.
                        if (direction == 0)
                        {
                            this.VectorX = 5;
                            SpecialX = -(chrTouchRect.Right + 48);
                        }
                        else
                        {
                            this.VectorX = -5;
                            SpecialX = chrTouchRect.Right;
                        }
                        this.VectorY += 5.0;
                        // Object kind 27 is created 64 above Y2, owned by this battler.
                        BDF.Game_Map.map_objcts.Add(
                            new Game_Object(X2 + SpecialX, Y2 - 64, 27, this));
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.ATK_BAZOOKA2);
                    }

                    GAnim.Counter[(int)Game_Animation.COUNTER.SPECIAL2]++;
                    // The move ends on the call that raises the counter to 61, so it lasts 61
                    // calls.
                    if (GAnim.Counter[(int)Game_Animation.COUNTER.SPECIAL2] > 60)
                    {
                        this.Status_UseSpecail = false;
                        GAnim.Counter[(int)Game_Animation.COUNTER.SPECIAL2] = 0;
                    }
                    break;
                #endregion
                #region 必殺技３「大森業火烈風迅雷脚」
                case 3:
                    GAnim.Initialize((int)Game_Animation.COUNTER.SPECIAL3);
                    this.isGraphicChange = true;

                    this.DirectionLock = false;
                    this.chrTouchRect = new Rect(0, 1, 32, 64);
                    this.chrAttackRect = new Rect(0, 0, 0, 0);

                    // カウンター取得
                    Counter = GAnim.Counter[(int)Game_Animation.COUNTER.SPECIAL3];

                    // Setup happens at counter 1, not 0. loopCount is zeroed and the facing is
                    // copied into Specail2Direct, which picks the sprite row (y 320 for 0, y 256
                    // for 1) for the rest of the kick even if direction changes.
                    if (Counter == 1)
                    {
                        loopCount = 0;
                        Specail2Direct = direction;
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.WIND);
                    }

                    // From counter 16 on, VectorY falls by 0.5 per tick, on every repeat pass as
                    // well.
                    if (Counter > 15)
                    {
                        VectorY -= 0.5;
                    }

                    // WIND plays at counters 0, 15 and 30. Repeat passes start at 16, so only the
                    // one at 30 recurs.
                    if (Counter % 15 == 0)
                    {
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.WIND);
                    }

                    // 回し蹴り開始
                    if (Counter >= 0 & Counter < 3)
                        this.chrBaseRect = new Rect(0, 320 - (Specail2Direct * 64),
                                                    48, 384 - (Specail2Direct * 64));
                    if (Counter >= 3 & Counter < 6)
                        this.chrBaseRect = new Rect(48, 320 - (Specail2Direct * 64),
                                                    96, 384 - (Specail2Direct * 64));
                    if (Counter >= 6 & Counter < 9)
                        this.chrBaseRect = new Rect(96, 320 - (Specail2Direct * 64),
                                                    144, 384 - (Specail2Direct * 64));
                    if (Counter >= 9 & Counter < 12)
                        this.chrBaseRect = new Rect(144, 320 - (Specail2Direct * 64),
                                                    192, 384 - (Specail2Direct * 64));
                    if (Counter >= 12 & Counter < 15)
                        this.chrBaseRect = new Rect(192, 320 - (Specail2Direct * 64),
                                                    240, 384 - (Specail2Direct * 64));

                    // The hit box, the lower half of a 48-wide cell, is live from counter 15
                    // onward, which covers every repeat pass.
                    if (!(Counter < 15))
                        this.chrAttackRect = new Rect(0, 32, 0 + 48, 64);

                    if (Counter >= 15 & Counter < 18)
                        this.chrBaseRect = new Rect(240, 320 - (Specail2Direct * 64),
                                                    288, 384 - (Specail2Direct * 64));
                    if (Counter >= 18 & Counter < 21)
                        this.chrBaseRect = new Rect(288, 320 - (Specail2Direct * 64),
                                                    336, 384 - (Specail2Direct * 64));
                    if (Counter >= 21 & Counter < 24)
                        this.chrBaseRect = new Rect(336, 320 - (Specail2Direct * 64),
                                                    384, 384 - (Specail2Direct * 64));
                    if (Counter >= 24 & Counter < 27)
                        this.chrBaseRect = new Rect(384, 320 - (Specail2Direct * 64),
                                                    432, 384 - (Specail2Direct * 64));
                    if (Counter >= 27 & Counter < 30)
                        this.chrBaseRect = new Rect(432, 320 - (Specail2Direct * 64),
                                                    480, 384 - (Specail2Direct * 64));
                    // Each pass ends on the cell at x 144, the same cell shown for counters 9 to
                    // 11.
                    if (Counter >= 30 & Counter < 33)
                        this.chrBaseRect = new Rect(144, 320 - (Specail2Direct * 64),
                                                    192, 384 - (Specail2Direct * 64));

                    // loopCount 0 to 6 passes, so the counter is sent back to 15 seven times. The
                    // increment below then makes it 16, so each repeat runs counters 16 to 33. In
                    // total that is 34 calls for 0 to 33 plus 7 times 18, 160 calls.
                    if (Counter == 33)
                    {
                        if (loopCount++ < 7)
                        {
                            GAnim.Counter[(int)Game_Animation.COUNTER.SPECIAL3] = 15;
                        }
                        else
                        {
                            loopCount = 0;
                        }
                    }
                    // This end test runs before any increment. It is true only when counter 33 was
                    // not rewound, which happens after the seventh repeat.
                    if (GAnim.Counter[(int)Game_Animation.COUNTER.SPECIAL3] >= 33)
                    {
                        this.Status_UseSpecail = false;
                        GAnim.Counter[(int)Game_Animation.COUNTER.SPECIAL3] = 0;
                    }
                    else
                        GAnim.Counter[(int)Game_Animation.COUNTER.SPECIAL3]++;
                    break;
                #endregion
                #region 必殺技４「天つ丼」
                case 4:
                    GAnim.Initialize((int)Game_Animation.COUNTER.SPECIAL4);
                    this.isGraphicChange = true;

                    this.DirectionLock = false;
                    this.chrTouchRect = new Rect(0, 1, 32, 64);
                    this.chrAttackRect = new Rect(0, 0, 0, 0);

                    Counter = GAnim.Counter[(int)Game_Animation.COUNTER.SPECIAL4];

                    // Wind-up frames are eight 32-wide cells, two ticks each, for counters 0 to
                    // 15.
                    if (Counter >= 0 & Counter < 2)
                        this.chrBaseRect = new Rect(96, 0, 128, 64);
                    if (Counter >= 2 & Counter < 4)
                        this.chrBaseRect = new Rect(96 + 32, 0, 128 + 32, 64);
                    if (Counter >= 4 & Counter < 6)
                        this.chrBaseRect = new Rect(96 + 64, 0, 128 + 64, 64);
                    if (Counter >= 6 & Counter < 8)
                        this.chrBaseRect = new Rect(96 + 32, 0, 128 + 32, 64);
                    if (Counter >= 8 & Counter < 10)
                        this.chrBaseRect = new Rect(96, 0, 128, 64);

                    if (Counter >= 10 & Counter < 12)
                        this.chrBaseRect = new Rect(96 + 96, 0, 128 + 96, 64);
                    if (Counter >= 12 & Counter < 14)
                        this.chrBaseRect = new Rect(96 + 128, 0, 128 + 128, 64);
                    if (Counter >= 14 & Counter < 16)
                        this.chrBaseRect = new Rect(96 + 96, 0, 128 + 96, 64);

                    // Counter 0 is seen once per use: restarts set the counter to 0, and the
                    // increment at the end makes the next call read 1. So bTendonHit and loopCount
                    // are cleared only when the move starts.
                    if (Counter == 0)
                    {
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.ENERGY_UP);
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(
                            6, 0, -32, this);
                        this.loopCount = 0;

                        bTendonHit = false;
                    }

                    if (Counter == 16)
                    {
                        // loopCount 0 to 2 passes, giving three more wind-up passes over counters
                        // 1 to 16. After that the counter goes on to 17 and the rush begins.
                        if (loopCount++ < 3)
                        {
                            GAnim.Counter[(int)Game_Animation.COUNTER.SPECIAL4] = 0;
                        }
                        else
                        {
                            loopCount = 0;
                        }
                    }

                    if (!bTendonHit)
                    {
                        // In the rush phase the hit box is (0, 2, 32, 64), the sprite cell starts
                        // at x 32 for direction 0 or x 0 for direction 1, and VectorX is held at
                        // -3 or +3 each tick.
                        if (Counter > 16)
                        {
                            this.chrAttackRect = new Rect(0, 2, 32, 64);
                            chrBaseRect = new Rect(32 - (direction * 32), 192, 64 - (direction * 32), 256);
                            if (direction == 0)
                            {
                                VectorX = -3.0;
                            }
                            else
                            {
                                VectorX = 3.0;
                            }
                        }

                        // Without a hit, the move ends on the call that finds the counter above
                        // 80. The break skips the increment, and the hit box set above stays in
                        // place for that last call.
                        if (GAnim.Counter[(int)Game_Animation.COUNTER.SPECIAL4] > 80)
                        {
                            this.Status_UseSpecail = false;
                            GAnim.Counter[(int)Game_Animation.COUNTER.SPECIAL4] = 0;
                            break;
                        }
                    }
                    else
                    {
                        // In the after-hit branch there is one fixed 64-wide cell and no hit box,
                        // and the branch ends once the counter passes 120. SpecailDamage put the
                        // counter at 40 when the hit landed.
                        chrBaseRect = new Rect(64, 192, 128, 256);
                        if (GAnim.Counter[(int)Game_Animation.COUNTER.SPECIAL4] > 120)
                        {
                            this.Status_UseSpecail = false;
                            GAnim.Counter[(int)Game_Animation.COUNTER.SPECIAL4] = 0;
                            break;
                        }
                    }
                    // The counter only reaches this increment when neither end test broke out.
                    GAnim.Counter[(int)Game_Animation.COUNTER.SPECIAL4]++;
                    break;
                #endregion
                #region 必殺技99(ゲージを考慮するな専用の必殺技)
                case 99:
                    // Case 99 reads and resets the SPECIAL4 counter, the same slot special 4 uses.
                    GAnim.Initialize((int)Game_Animation.COUNTER.SPECIAL4);
                    this.isGraphicChange = true;

                    this.chrTouchRect = new Rect(0, 1, 32, 64);

                    Counter = GAnim.Counter[(int)Game_Animation.COUNTER.SPECIAL4];

                    this.chrTouchRect = new Rect(0, 1, 32, 64);
                    this.chrAttackRect = new Rect(0, 0, 0, 0);
                    if (Counter >= 0 & Counter < 1)
                        this.chrBaseRect = new Rect(96,
                            0, 128, 64);
                    if (Counter >= 1 & Counter < 2)
                        this.chrBaseRect = new Rect(96 + 32,
                            0, 128 + 32, 64);
                    if (Counter >= 2 & Counter < 3)
                        this.chrBaseRect = new Rect(96 + 64,
                            0, 128 + 64, 64);
                    if (Counter >= 3 & Counter < 4)
                        this.chrBaseRect = new Rect(96 + 32,
                            0, 128 + 32, 64);
                    if (Counter >= 4 & Counter < 5)
                        this.chrBaseRect = new Rect(96,
                            0, 128, 64);

                    if (Counter >= 5 & Counter < 6)
                        this.chrBaseRect = new Rect(96 + 96,
                            0, 128 + 96, 64);
                    if (Counter >= 6 & Counter < 7)
                        this.chrBaseRect = new Rect(96 + 128,
                            0, 128 + 128, 64);
                    if (Counter >= 7 & Counter < 8)
                        this.chrBaseRect = new Rect(96 + 96,
                            0, 128 + 96, 64);

                    // Instead of scaling the current velocity as special 1 type 1 does, this sets
                    // a fixed launch: X of -10 when direction is 0, +10 otherwise, and Y of -5.
                    if (Counter == 0)
                    {
                        if (direction == 0)
                        {
                            VectorX = -10.0;
                        }
                        else
                        {
                            VectorX = 10.0;
                        }
                        VectorY = -5.0;

                        if (VectorX > 20.0)
                            VectorX = 20.0;
                        if (VectorY > 20.0)
                            VectorY = 20.0;

                        if (VectorX < -20.0)
                            VectorX = -20.0;
                        if (VectorY < -20.0)
                            VectorY = -20.0;
                        loopCount = 0;
                    }

                    // This is the same loop as special 1 type 1: object 53 is added at counter 1
                    // of each pass, over seven passes and 57 calls in all.
                    if (Counter == 1)
                    {
                        BDF.Game_Map.map_objcts.Add(new Game_Object(X2, Y2, 53, this));
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.WIND);
                    }

                    // ループ処理
                    if (Counter == 8)
                    {
                        if (loopCount++ < 6)
                        {
                            GAnim.Counter[(int)Game_Animation.COUNTER.SPECIAL4] = 0;
                        }
                        else
                        {
                            loopCount = 0;
                        }
                    }

                    GAnim.Counter[(int)Game_Animation.COUNTER.SPECIAL4]++;

                    if (GAnim.Counter[(int)Game_Animation.COUNTER.SPECIAL4] > 8)
                    {
                        this.Status_UseSpecail = false;
                        GAnim.Counter[(int)Game_Animation.COUNTER.SPECIAL4] = 0;
                    }
                    break;
                #endregion
            }
        }

        /// <summary>キャラが吹っ飛んだときのアニメーションを開始する</summary>
        public override void Graphic_PIYORI()
        {
            // Unlike the other Graphic_ methods, this one has no isGraphicChange guard, so it sets
            // its cell even when a sprite was already chosen.
            GAnim.Initialize((int)Game_Animation.COUNTER.PIYORI);
            this.isGraphicChange = true;

            this.chrTouchRect = new Rect(0, 1, 32, 63);

            chrBaseRect = new Rect(96, 64, 128, 128);
        }

        /// <summary>キャラが戦死したときのアニメーションを開始する</summary>
        public override void Graphic_DeathFlight()
        {
            // This skips when a sprite is already chosen. The cell alternates between x 0 and x 32
            // on row y 128, switching every 32 units of GameTimer.Time (0 to 31 shows the first
            // cell, 32 to 63 the second).
            if (!isGraphicChange)
            {
                GAnim.Initialize((int)Game_Animation.COUNTER.DEATH_FLIGHT);
                this.isGraphicChange = true;
                this.chrTouchRect = new Rect(0, 1, 32, 63);
                
                if (BDF.Game_System.GameTimer.Time / 32 % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 128, 32, 192);
                }
                else
                {
                    chrBaseRect = new Rect(32, 128, 64, 192);
                }
            }
        }

        /// <summary>キャラがダメージを食らったときのアニメーションを開始する</summary>
        public override void Graphic_Damage()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize((int)Game_Animation.COUNTER.DAMAGE);
                this.isGraphicChange = true;

                this.chrTouchRect = new Rect(0, 1, 32, 63);
                
                // Direction 0 shows the cell at y 128 to 192 and direction 1 the one at y 64 to
                // 128; Graphic_BalloonCrash uses the same two cells.
                chrBaseRect = new Rect(96, 128 - (direction * 64), 128, 192 - (direction * 64));
            }
        }

        /// <summary>キャラが風船を作っているときのアニメーションを開始する</summary>
        public override void Graphic_CreateBalloon()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize((int)Game_Animation.COUNTER.BALLOON_CREATE);
                this.isGraphicChange = true;

                this.chrTouchRect = new Rect(0, 1, 32, 63);
                // The cell toggles every 64 units of GameTimer.Time between two cells at x 64: y
                // 64 to 128 and y 128 to 192.
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(0 + 64, 64, 32 + 64, 128);
                }
                else
                {
                    chrBaseRect = new Rect(0 + 64, 128, 32 + 64, 192);
                }
            }
        }

        /// <summary>キャラのサバイバルが風船をダメージを食らったときのアニメーションを開始する</summary>
        public override void Graphic_BalloonCrash()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize((int)Game_Animation.COUNTER.BALLOON_CRASH);
                this.isGraphicChange = true;

                this.chrTouchRect = new Rect(0, 1, 32, 63);

                chrBaseRect = new Rect(96, 128 - (direction * 64), 128, 192 - (direction * 64));
            }
        }

        /// <summary>立ち止まっているときのアニメーションを開始する</summary>
        public override void Graphic_Stand()
        {
            // This is the only Graphic_ method that reads a GAnim counter. It holds the first cell
            // for counters 0 to 149, then plays a short eight-step blink.
            if (!isGraphicChange)
            {
                // Passing STAND excludes this counter from the reset. Because STAND is the only
                // counter with bInitialize false, any special or any other Graphic_ method that
                // gets past its guard zeroes it, so the 150-tick hold restarts after each
                // interruption.
                GAnim.Initialize((int)Game_Animation.COUNTER.STAND);
                this.isGraphicChange = true;

                this.chrTouchRect = new Rect(0, 1, 32, 63);

                // カウンター取得
                int Counter = GAnim.Counter[(int)Game_Animation.COUNTER.STAND];

                if (Counter >= 0 & Counter < 150) this.chrBaseRect = new Rect(0 + 64, 0, 32 + 64, 0 + 64);// 1
                if (Counter >= 150 & Counter < 152) this.chrBaseRect = new Rect(0 + 96, 0, 32 + 96, 0 + 64);// 2
                if (Counter >= 152 & Counter < 154) this.chrBaseRect = new Rect(0 + 128, 0, 32 + 128, 0 + 64);// 3
                if (Counter >= 154 & Counter < 156) this.chrBaseRect = new Rect(0 + 128 + 32, 0, 32 + 128 + 32, 0 + 64);// 4
                if (Counter >= 156 & Counter < 158) this.chrBaseRect = new Rect(0 + 128, 0, 32 + 128, 0 + 64);// 3
                if (Counter >= 158 & Counter < 160) this.chrBaseRect = new Rect(0 + 96, 0, 32 + 96, 0 + 64);// 2
                if (Counter >= 160 & Counter < 162) this.chrBaseRect = new Rect(0 + 96 + 32 * 3, 0, 32 + 96 + 32 * 3, 0 + 64);// 5
                if (Counter >= 162 & Counter < 164) this.chrBaseRect = new Rect(0 + 96 + 32 * 4, 0, 32 + 96 + 32 * 4, 0 + 64);// 6
                if (Counter >= 164 & Counter < 166) this.chrBaseRect = new Rect(0 + 96 + 32 * 3, 0, 32 + 96 + 32 * 3, 0 + 64);// 5
                // At 166 no range matches, so the cell from 164 and 165 stays. The counter goes
                // back to 150 and the increment makes it 151, so repeats run 151 to 166, 16 ticks,
                // and the tick at 150 is skipped.
                if (Counter >= 166) GAnim.Counter[(int)Game_Animation.COUNTER.STAND] = 150;

                GAnim.Counter[(int)Game_Animation.COUNTER.STAND]++;

            }
        }

        /// <summary>キャラの走りのアニメーションを開始する(左移動)</summary>
        public override void Graphic_MoveLeft()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize((int)Game_Animation.COUNTER.WALKING);
                this.isGraphicChange = true;

                this.chrTouchRect = new Rect(0, 1, 32, 63);
                // MoveLeft uses the row at y 64 and MoveRight the row at y 0, each toggling
                // between x 0 and x 32 every 64 units of GameTimer.Time.
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 64, 32, 128);
                }
                else
                {
                    chrBaseRect = new Rect(32, 64, 64, 128);
                }
            }
        }

        /// <summary>キャラの走りのアニメーションを開始する(右移動)</summary>
        public override void Graphic_MoveRight()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize((int)Game_Animation.COUNTER.WALKING);
                this.isGraphicChange = true;

                this.chrTouchRect = new Rect(0, 1, 32, 63);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 0, 32, 64);
                }
                else
                {
                    chrBaseRect = new Rect(32, 0, 64, 64);
                }
            }
        }

        /// <summary>キャラの飛行のアニメーションを開始する(左下)</summary>
        public override void Graphic_flightSouthWest()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize((int)Game_Animation.COUNTER.FLIGHT);
                this.isGraphicChange = true;
                // The flight methods do not set chrTouchRect, so it keeps whatever shape the last
                // state or special gave it. West-side directions reuse the left-walk cells and
                // east-side ones the right-walk cells.
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 64, 32, 128);
                }
                else
                {
                    chrBaseRect = new Rect(32, 64, 64, 128);
                }
            }
        }

        /// <summary>キャラの飛行のアニメーションを開始する(左)</summary>
        public override void Graphic_flightWest()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize((int)Game_Animation.COUNTER.FLIGHT);
                this.isGraphicChange = true;
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 64, 32, 128);
                }
                else
                {
                    chrBaseRect = new Rect(32, 64, 64, 128);
                }
            }
        }

        /// <summary>キャラの飛行のアニメーションを開始する(左上)</summary>
        public override void Graphic_flightNorthWest()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize((int)Game_Animation.COUNTER.FLIGHT);
                this.isGraphicChange = true;
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 64, 32, 128);
                }
                else
                {
                    chrBaseRect = new Rect(32, 64, 64, 128);
                }
            }
        }

        /// <summary>キャラの飛行のアニメーションを開始する(上)</summary>
        public override void Graphic_flightNorth()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize((int)Game_Animation.COUNTER.FLIGHT);
                this.isGraphicChange = true;
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    // North and South instead toggle between x 96 and x 256 on row 0.
                    chrBaseRect = new Rect(3 * 32, 0, 4 * 32, 64);
                }
                else
                {
                    chrBaseRect = new Rect(8 * 32, 0, 9 * 32, 64);
                }
            }
        }

        /// <summary>キャラの飛行のアニメーションを開始する(右上)</summary>
        public override void Graphic_flightNorthEast()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize((int)Game_Animation.COUNTER.FLIGHT);
                this.isGraphicChange = true;
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 0, 32, 64);
                }
                else
                {
                    chrBaseRect = new Rect(32, 0, 64, 64);
                }
            }
        }

        /// <summary>キャラの飛行のアニメーションを開始する(下)</summary>
        public override void Graphic_flightSouth()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize((int)Game_Animation.COUNTER.FLIGHT);
                this.isGraphicChange = true;
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(3 * 32, 0, 4 * 32, 64);
                }
                else
                {
                    chrBaseRect = new Rect(8 * 32, 0, 9 * 32, 64);
                }
            }
        }

        /// <summary>キャラの飛行のアニメーションを開始する(右下)</summary>
        public override void Graphic_flightSouthEast()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize((int)Game_Animation.COUNTER.FLIGHT);
                this.isGraphicChange = true;
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 0, 32, 64);
                }
                else
                {
                    chrBaseRect = new Rect(32, 0, 64, 64);
                }
            }
        }

        /// <summary>キャラの飛行のアニメーションを開始する(右)</summary>
        public override void Graphic_flightEast()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize((int)Game_Animation.COUNTER.FLIGHT);
                this.isGraphicChange = true;
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 0, 32, 64);
                }
                else
                {
                    chrBaseRect = new Rect(32, 0, 64, 64);
                }
            }
        }

    }
}

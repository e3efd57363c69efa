/*
 * Defines one playable fighter: its fixed stats, costs and sprite sheets, its four special moves,
 * and how it takes and deals damage. canSpecial spends gauge before a move starts. Specail then
 * runs one step of the move per call, keyed by a GAnim.Counter slot (8 to 11), and clears
 * Status_UseSpecail when the slot reaches its limit. SpecailDamage applies a move's hit to another
 * battler through that battler's GetDamage. The bKokuhakuHit flag and counter slot 11 link special
 * 4's movement to its hit. The Graphic_ methods choose sprite and hit-box rectangles; those that
 * check isGraphicChange return early once it is set.
 */
using Yanesdk.Draw;

namespace BDF2007
{
    class Battler_Kana : Game_Battler, Interface_Battler, Interface_Graphic_Pattern
    {
        /// <summary>
        /// かな様の告白が下ろくらうち被弾したか
        /// </summary>
        bool bKokuhakuHit;
        /// <summary>
        /// 一時保存変数
        /// </summary>
        int c = 0;

        /// <summary>
        /// Stats are set before AI, GBalloon and GRockon are built and given this battler. GBalloon
        /// reads MAX_BalloonCount, so its capacity here is 4.
        /// </summary>
        public Battler_Kana(int number)
            : base()
        {
            GAnim.bInitialize[0] = false;

            this.Battler_Number = number;

            #region データベース
            this.MonzetuUpValue = 4;
            this.MoveSpeed = 2.5;
            this.Toughness = 20;

            this.MAX_MoveSpeed = 3;
            this.flight_power = 5;
            this.flight_chargeSpeed = 2;
            this.create_BalloonSpeed = 2;
            this.MAX_BalloonCount = 4;
            // Rects here read as left, top, right, bottom on the sprite sheet, as Specail shows
            // (288..352 is a 64-pixel frame). With a zero origin they also equal width and height.
            this.chrBaseRect = new Rect(0, 0, 32, 64);
            this.chrTouchRect = new Rect(0, 0, 32, 48);

            this.pictuer_name = "./dat/chr/kana.png";
            this.class_version = 1;
            this.class_name = "かな";
            this.cutin_pictuer_name = "./dat/chr/kana_cutin.png";
            this.crisis_pictuer_name = "./dat/chr/kana_crisis.png";

            #endregion

            this.AI = new AI_Kana(this);
            this.GBalloon = new Game_Balloon(MAX_BalloonCount, this);
            this.GRockon = new Game_Rockon(this);

            #region キャラ選択画面の表示設定
            selectViewOffsetX = -120;
            selectViewOffsetY = 80;
            #endregion

            #region コストの初期化
            // SPECIAL_COST is indexed by special number 1 to 4. Only special 4 costs more than
            // 100, which matters for the cut-in in canSpecial.
            this.BATTLER_COST = 450;
            SPECIAL_COST[1] = 100;
            SPECIAL_COST[2] = 100;
            SPECIAL_COST[3] = 100;
            SPECIAL_COST[4] = 200;

            #endregion
        }
        #region クラス専用スペシャル
        /// <summary>
        /// スペシャル技が使用可能か
        /// </summary>
        /// <param name="special_number">どのスペシャル技か</param>
        /// <returns>使用可能ならtrue</returns>
        public override bool canSpecial(int special_number)
        {
            //ゲージが足りている場合
            if (MonzetuGage >= SPECIAL_COST[special_number])
            {

                //ゲージを消費する
                MonzetuGageLevelDown(SPECIAL_COST[special_number]);
                // Only costs above 100 start the cut-in, so specials 1 to 3 (cost 100) run without
                // one and special 4 (cost 200) shows it. The gauge has already been reduced when
                // true is returned, so a caller must start the move on true. Example: with a gauge
                // of 150, specials 1 to 3 are allowed and special 4 is refused.
                if (SPECIAL_COST[special_number] > 100)
                    BDF.Game_Screen.CutinStart(Game_Screen.CUTIN_TYPE.SPECIAL, PLAYER_ID);
                return true;
            }
            else
            {
                // A refusal leaves the gauge untouched.
                return false;
            }
        }
        /// <summary>
        /// 攻撃を受ける時の特殊処理
        /// </summary>
        /// <param name="AttackBattler">攻撃してきたゲームバトラー</param>
        /// <param name="DamageValue">攻撃力</param>
        /// <param name="PiyoriValue">ピヨり値</param>
        /// <param name="InvicibleValue">無敵時間値</param>
        /// <param name="x">抜け出すときのX座標</param>
        /// <param name="y">抜け出すときのY座標</param>
        /// <param name="VectorForceX">飛んでいくX方向初速度</param>
        /// <param name="VectorForceY">飛んでいくY方向初速度</param>
        /// <returns>死亡ならば、true</returns>
        public override bool GetDamage(Game_Battler AttackBattler, int DamageValue, int PiyoriValue, int InvicibleValue,
                        int x, int y, double VectorForceX, double VectorForceY)
        {
            // The boss branch always returns false and handles defeat itself through
            // SetDeathFlight. The normal branch returns true only when the battler had no balloons
            // left at the moment of the hit.
            bool bDeath = false;
            if (this.bBossFlag)
            {
                // Refilling balloons to 4 on every hit means a boss is never defeated by losing
                // balloons, only by BOSS_TotalDamage.
                this.GBalloon.BalloonCount = 4;
                // Damage is scaled up by 1.25 and truncated, both on this boss and on its user's
                // tally. Example: 80 adds 100, and 3 adds 3 (3.75 truncated).
                this.BOSS_TotalDamage += (int)((double)DamageValue * 1.25);
                this.USER.BossTotalDamage += (int)((double)DamageValue * 1.25);
                // Half the raw damage (integer division) is what is stored as Damage_Value, e.g.
                // 80 becomes 40.
                this.Damage_Value = DamageValue / 2;
                this.InvincibleCount = 20;

                BDF.Game_Sound.PlaySE(Game_Sound.SE.BOSSHIT);
                BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(39, (Game_Battler)this);
                Status_Invisible = false;
                // Strictly greater: a total exactly equal to BOSS_MAXHP does not end the fight.
                if (BOSS_TotalDamage > BOSS_MAXHP)
                {
                    this.SetDeathFlight("", AttackBattler);

                    // A screenshot is requested only when the finishing blow came from the local
                    // player.
                    if (AttackBattler.PLAYER_ID == BDF.Game_Battlers.MY_ID)
                    {
                        BDF.Game_Screen.bScreenShot = true;
                    }
                }
            }
            else
            {
                // Death is judged before any balloon is popped. A hit that pops the last balloon
                // does not kill; the next hit with zero balloons does.
                if (GBalloon.BalloonCount == 0)
                {
                    bDeath = true;

                }
                // A balloon is popped only when SPECIAL_CRASH_BALLOON is set and one remains. The
                // crash is credited to the attacker's user.
                if (GBalloon.BalloonCount > 0 && this.SPECIAL_CRASH_BALLOON)
                {
                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(5, (Game_Battler)this);
                    Status_Bomb = true;
                    GBalloon.CrashBalloon();
                    AttackBattler.USER.CrashBalloonCount++;
                }
                // Knockback, stun and invincibility are applied through SetDefaultDamage in the
                // normal branch, whether or not the hit was fatal.
                this.SetDefaultDamage(DamageValue, PiyoriValue, InvicibleValue, x, y, VectorForceX, VectorForceY);

            }
            return bDeath;
        }
        /// <summary>
        /// Same as the battler overload, but for hits from a map object. Credit and death
        /// attribution go to gameObject.OwnerBattler, and the boss numbers differ (see below).
        /// </summary>
        public override bool GetDamage(Game_Object gameObject, int DamageValue, int PiyoriValue, int InvicibleValue,
                                       int x, int y, double VectorForceX, double VectorForceY)
        {
            bool bDeath = false;
            if (this.bBossFlag)
            {
                this.GBalloon.BalloonCount = 4;
                // Here boss damage is divided by 1.25 and truncated rather than multiplied, e.g.
                // 80 adds 64. Invincibility is 50 instead of 20.
                this.BOSS_TotalDamage += (int)((double)DamageValue / 1.25);
                this.USER.BossTotalDamage += (int)((double)DamageValue / 1.25);
                this.Damage_Value = DamageValue / 2;
                this.InvincibleCount = 50;
                if (BOSS_TotalDamage > BOSS_MAXHP)
                {
                    this.SetDeathFlight("", gameObject.OwnerBattler);

                    if (gameObject.OwnerBattler.PLAYER_ID == BDF.Game_Battlers.MY_ID)
                    {
                        BDF.Game_Screen.bScreenShot = true;
                    }
                    // On a boss defeat this returns before the hit sound and flash below, so those
                    // play only for hits that leave the boss alive.
                    return false;
                }
                BDF.Game_Sound.PlaySE(Game_Sound.SE.BOSSHIT);
                BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(39, (Game_Battler)this);
                Status_Invisible = false;
            }
            else
            {
                // Same balloon rules as the battler overload: zero balloons at hit time means
                // death, otherwise a balloon may be popped and credited to the object's owner.
                if (GBalloon.BalloonCount == 0)
                {
                    bDeath = true;

                }
                if (GBalloon.BalloonCount > 0 && this.SPECIAL_CRASH_BALLOON)
                {
                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(5, (Game_Battler)this);
                    Status_Bomb = true;
                    GBalloon.CrashBalloon();
                    gameObject.OwnerBattler.USER.CrashBalloonCount++;
                }
                this.SetDefaultDamage(DamageValue, PiyoriValue, InvicibleValue, x, y, VectorForceX, VectorForceY);
            }
            return bDeath;
        }
        /// <summary>
        /// 当たった時の特殊ダメージ
        /// </summary>
        /// <param name="crash_gb">当たったゲームバトラー</param>
        /// <param name="specail_number">どの特殊ダメージか</param>
        public override void SpecailDamage(Game_Battler crash_gb, int specail_number)
        {

            //その特殊ダメージ毎に
            switch (specail_number)
            {
                #region 必殺技１
                //かな秘技
                case 1:
                    //無敵じゃないとき
                    if (crash_gb.InvincibleCount == 0)
                    {


                        //飛んでいく方向
                        if (this.direction == 0)
                        {
                            // Knockback is this battler's own horizontal speed pushed 10 further
                            // in the facing direction. For example, VectorX 3 with direction 0
                            // gives the target -7, and with direction 1 gives 13.
                            crash_gb.VectorX = this.VectorX - 10;

                        }
                        else
                        {
                            crash_gb.VectorX = this.VectorX + 10;

                        }
                        crash_gb.VectorY = this.VectorY;
                        // Damage 80, stun 3, invincibility 10. If the target's GetDamage reports
                        // death, the death flight is started here with a message.
                        if (crash_gb.GetDamage((Game_Battler)this, 80, 3, 10, //死亡かどうか
                                                crash_gb.X, crash_gb.Y, crash_gb.VectorX, crash_gb.VectorY))
                        {
                            crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + PLAYER_NAME + " を受け止めきれずに死亡", (Game_Battler)this);
                        }
                        #region ボス戦闘時
                        // In a boss fight the hit also pops one of the target's balloons directly,
                        // since a boss target refills its own balloons inside GetDamage.
                        if (this.bBossFlag)
                        {
                            if (crash_gb.GBalloon.BalloonCount > 0)
                                crash_gb.GBalloon.CrashBalloon();
                        }
                        #endregion
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(16, crash_gb);
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.EXPLOSION);
                        // The combo count rises once per landed hit; false is passed here, while
                        // the object hits use the default argument.
                        this.MonzetuComboCountUp(false);
                        BDF.Game_Screen.SetScreenShake(crash_gb, 4);
                    }


                    break;
                #endregion
                #region 必殺技３
                //必殺３リフレクションハート
                case 3:
                    //無敵じゃないとき
                    if (crash_gb.InvincibleCount == 0)
                    {
                        if (this.direction == 0)
                        {
                            crash_gb.VectorX = this.VectorX - 10;

                        }
                        else
                        {
                            crash_gb.VectorX = this.VectorX + 10;

                        }
                        crash_gb.VectorY = this.VectorY;
                        // Same numbers as case 1: damage 80, stun 3, invincibility 10, with the
                        // knockback taken from this battler's motion.
                        if (crash_gb.GetDamage((Game_Battler)this, 80, 3, 10, //死亡かどうか
                                                crash_gb.X, crash_gb.Y, crash_gb.VectorX, crash_gb.VectorY))
                        {
                            crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + PLAYER_NAME + " の愛を受け止めきれずに死亡", (Game_Battler)this);
                        }
                        #region ボス戦闘時
                        if (this.bBossFlag)
                        {
                            if (crash_gb.GBalloon.BalloonCount > 0)
                                crash_gb.GBalloon.CrashBalloon();
                        }
                        #endregion
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(16, crash_gb);
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.EXPLOSION);
                        this.MonzetuComboCountUp(false);
                        BDF.Game_Screen.SetScreenShake(crash_gb, 4);

                    }
                    break;
                #endregion
                #region 必殺技４
                //かな様の告白
                case 4:
                    //無敵じゃないとき
                    if (crash_gb.InvincibleCount == 0 && !this.bKokuhakuHit)
                    {

                        //風船を0に
                        crash_gb.GBalloon.BalloonCount = 0;
                        // Because balloons were forced to 0 first, a non-boss target's GetDamage
                        // returns true and the death flight starts. A boss target refills its
                        // balloons to 4 and only takes boss damage instead.
                        if (crash_gb.GetDamage((Game_Battler)this, 150, 100, 0,
                                                crash_gb.X, crash_gb.Y,
                                                0, 0))
                        {
                            crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + PLAYER_NAME + " の告白で崩壊した", (Game_Battler)this);

                        }
                        // The flag stops further hits in this use. Setting counter slot 11 to 100
                        // moves Specail case 4 into its long branch, so the move lasts until the
                        // counter passes 200.
                        this.bKokuhakuHit = true;
                        this.GAnim.Counter[11] = 100;

                        BDF.Game_Sound.PlaySE(Game_Sound.SE.DOKUROWARAI);
                        //ハートのアニメーションを追加
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(28, crash_gb);
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.SUCCESS_BALLOON);
                        // The loop runs 16 times: 16 combo increments, a burst sound when i is 0,
                        // 4, 8 and 12 (four sounds), and 16 flashes. Each flash is offset from the
                        // target by 300 minus a GetRandomize600 value on each axis.
                        for (int i = 0; i < 16; i++)
                        {
                            this.MonzetuComboCountUp(false);

                            if (i % 4 == 0)
                            {
                                BDF.Game_Sound.PlaySE(Game_Sound.SE.BURST);
                            }
                            BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(23,
                                                crash_gb.X - BDF.Game_System.GetRandomize600() + 300,
                                                crash_gb.Y - BDF.Game_System.GetRandomize600() + 300);
                        }
                        BDF.Game_Screen.SetScreenShake(crash_gb, 4);

                    }
                    break;
                #endregion

            }
        }
        /// <summary>
        /// 当たった時の特殊ダメージ
        /// </summary>
        /// <param name="crash_gb">当たったゲームバトラー</param>
        /// <param name="specail_number">どの特殊ダメージか</param>
        /// <param name="gameObject">当たったオブジェクト</param>
        public override void SpecailDamage(Game_Battler crash_gb, int specail_number, Game_Object gameObject)
        {
            // When both sides are AI-controlled bosses, object hits do nothing at all.
            if (this.AI.AI_MODE && this.bBossFlag && crash_gb.AI.AI_MODE && crash_gb.bBossFlag)
            {

            }
            else
            {
                //その特殊ダメージ毎に
                switch (specail_number)
                {
                    #region オブジェDefault技
                    // Default object hit: it skips the owner and anyone on the owner's team, so it
                    // only damages opponents.
                    case 99:
                        //無敵じゃないとき
                        if (crash_gb.InvincibleCount == 0
                                                    && crash_gb != gameObject.OwnerBattler
                                                    && crash_gb.USER.TeamID != gameObject.OwnerBattler.USER.TeamID)
                        {

                            if (crash_gb == gameObject.OwnerBattler)
                            {
                                if (gameObject.ObjectCount < 150)
                                    return;
                            }

                            #region ピヨってる時の振っ飛び方
                            // A stunned target is first given a fixed speed of 10 against its
                            // facing, which the doubling below turns around. Direction 0 gives
                            // -10, then 20.
                            if (crash_gb.Status_PIYORI)
                            {
                                if (crash_gb.direction == 0)
                                {

                                    crash_gb.VectorX = -10;
                                }
                                else
                                {
                                    crash_gb.VectorX = 10;
                                }
                            }
                            #endregion

                            // Knockback reverses and doubles the target's current motion. Example:
                            // (3, -4) becomes (-6, 8).
                            crash_gb.VectorX *= -2;
                            crash_gb.VectorY *= -2;
                            if (crash_gb.GetDamage((Game_Battler)this, 10, 3, 10, //死亡かどうか
                                                    crash_gb.X, crash_gb.Y, crash_gb.VectorX, crash_gb.VectorY))
                            {

                                crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + PLAYER_NAME +
                                                        " のエンジェルハートで死亡", (Game_Battler)this);

                            }
                            #region ボス戦闘時
                            if (this.bBossFlag)
                            {
                                if (crash_gb.GBalloon.BalloonCount > 0)
                                    crash_gb.GBalloon.CrashBalloon();
                            }
                            #endregion
                            BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(13, crash_gb);
                            BDF.Game_Sound.PlaySE(Game_Sound.SE.BURST);
                            this.MonzetuComboCountUp();
                            BDF.Game_Screen.SetScreenShake(crash_gb, 4);
                            // Each landed hit uses one of the object's ten charges; the tenth hit
                            // marks it dead.
                            gameObject.tempCount++;
                            if (gameObject.tempCount == 10)
                                gameObject.bDead = true;
                        }
                        break;
                    #endregion
                    #region Aegis技
                    // Unlike case 99, this case has no team check, so allies and the owner can be
                    // hit too.
                    case 2:
                        //無敵じゃないとき
                        if (crash_gb.InvincibleCount == 0)
                        {

                            // The owner is immune until the object has existed for 150 counts.
                            // Example: contact at ObjectCount 100 returns with no effect.
                            if (crash_gb == gameObject.OwnerBattler)
                            {
                                if (gameObject.ObjectCount < 150)
                                    return;
                            }

                            #region ピヨってる時の振っ飛び方
                            if (crash_gb.Status_PIYORI)
                            {
                                if (crash_gb.direction == 0)
                                {

                                    crash_gb.VectorX = -10;
                                }
                                else
                                {
                                    crash_gb.VectorX = 10;
                                }
                            }
                            #endregion

                            // Same knockback and damage as case 99: motion reversed and doubled,
                            // damage 10, stun 3, invincibility 10. The object also uses up one of
                            // ten charges per hit.
                            crash_gb.VectorX *= -2;
                            crash_gb.VectorY *= -2;
                            if (crash_gb.GetDamage((Game_Battler)this, 10, 3, 10, //死亡かどうか
                                                    crash_gb.X, crash_gb.Y, crash_gb.VectorX, crash_gb.VectorY))
                            {

                                crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + PLAYER_NAME +
                                                        " のエンジェルハートで死亡", (Game_Battler)this);

                            }
                            #region ボス戦闘時
                            if (this.bBossFlag)
                            {
                                if (crash_gb.GBalloon.BalloonCount > 0)
                                    crash_gb.GBalloon.CrashBalloon();
                            }
                            #endregion
                            BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(13, crash_gb);
                            BDF.Game_Sound.PlaySE(Game_Sound.SE.BURST);
                            this.MonzetuComboCountUp();
                            BDF.Game_Screen.SetScreenShake(crash_gb, 4);
                            gameObject.tempCount++;
                            if (gameObject.tempCount == 10)
                                gameObject.bDead = true;
                        }
                        break;

                        #endregion
                }
            }
        }
        /// <summary>
        /// クラス専用スペシャル技を発動
        /// </summary>
        /// <param name="number">スペシャル技番号</param>
        public override void Specail(int number)
        {
            // Runs one step of the active special per call. Each case reads its own GAnim.Counter
            // slot, advances it, and resets it to 0 while clearing Status_UseSpecail when its time
            // is up. Cases 4 and 99 share slot 11.
            switch (number)
            {
                // 技1　かな秘剣　側面アンカー発射
                case 1:

                    // The body box widens to 64x64. The attack box stays empty unless the first 80
                    // counts re-enable it.
                    GAnim.Initialize(8);
                    isGraphicChange = true;
                    this.DirectionLock = false;
                    this.chrTouchRect = new Rect(0, 0, 64, 64);
                    this.chrAttackRect = new Rect(0, 0, 0, 0);


                    c = GAnim.Counter[8];

                    //この技を打っている間
                    c = GAnim.Counter[8];
                    // For counts 0 to 79 the attack box is active and four keys steer the charge.
                    // Index 1 sets VectorY -5, 2 sets +5, 3 sets VectorX -10 and 4 sets +10. A
                    // later key in this order overrides an earlier one on the same axis.
                    if (c < 80)
                    {

                        this.chrAttackRect = new Rect(0, 0, 64, 64);
                        if (USER.PressKey[1])
                        {
                            VectorY = -5;
                        }
                        if (USER.PressKey[2])
                        {
                            VectorY = 5;
                        }
                        if (USER.PressKey[3])
                        {
                            VectorX = -10;
                        }
                        if (USER.PressKey[4])
                        {
                            VectorX = 10;
                        }
                    }
                    //効果発生音
                    if (c == 0)
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.THROWING);
                    //攻撃後の姿勢制御停止
                    if (!(c > 80))
                    {

                        // Two frames alternate every 32 timer units (0..31 first, 32..63 second).
                        // The row depends on direction: direction 0 uses y 64..128 and direction 1
                        // uses y 0..64.
                        if (BDF.Game_System.GameTimer.Time / 32 % 2 == 0)
                        {
                            this.chrBaseRect = new Rect(288, 64 - direction * 64, 352, 128 - direction * 64);
                        }
                        else
                        {
                            this.chrBaseRect = new Rect(352, 64 - direction * 64, 416, 128 - direction * 64);
                        }

                    }
                    // From count 81 the battler stops dead and holds one pose until the move ends
                    // at 120.
                    if (c > 80)
                    {
                        VectorX = 0;
                        VectorY = 0;
                        this.chrBaseRect = new Rect(64, 192, 128, 256);
                    }

                    this.GAnim.Counter[8]++;

                    //この状態を続ける時間
                    if (this.GAnim.Counter[8] >= 120)
                    {

                        this.Status_UseSpecail = false;
                        this.GAnim.Counter[8] = 0;
                    }
                    break;
                // 技2　かな秘剣　アンカー発射　移動なし
                case 2:
                    isGraphicChange = true;
                    this.DirectionLock = true;
                    this.chrTouchRect = new Rect(0, 0, 32, 64);
                    this.chrAttackRect = new Rect(0, 0, 0, 0);

                    c = GAnim.Counter[9];

                    // Counts 0..19 hold a wind-up frame. Counts 20..59 step through four 64-wide
                    // frames every 10 counts, and 60..99 repeat them. Count 100 matches no frame,
                    // so the last one stays.
                    if (c >= 0 && c < 20) this.chrBaseRect = new Rect(96, 128, 128, 192);
                    if (c >= 20 && c < 30) this.chrBaseRect = new Rect(128, 128, 192, 192);
                    if (c >= 30 && c < 40) this.chrBaseRect = new Rect(192, 128, 256, 192);
                    if (c >= 40 && c < 50) this.chrBaseRect = new Rect(256, 128, 320, 192);
                    if (c >= 50 && c < 60) this.chrBaseRect = new Rect(320, 128, 384, 192);
                    if (c >= 60 && c < 70) this.chrBaseRect = new Rect(128, 128, 192, 192);
                    if (c >= 70 && c < 80) this.chrBaseRect = new Rect(192, 128, 256, 192);
                    if (c >= 80 && c < 90) this.chrBaseRect = new Rect(256, 128, 320, 192);
                    if (c >= 90 && c < 100) this.chrBaseRect = new Rect(320, 128, 384, 192);

                    // The swing sound plays at counts 20, 40, 60, 80 and 100.
                    if (c >= 20 && c % 20 == 0)
                    {
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.SWING);
                    }
                    // At count 100 a map object of kind 42 is spawned at an offset from X2 and Y2
                    // and owned by this battler. The battler gets 20 invincibility while it
                    // appears.
                    if (c == 100)
                    {
                        BDF.Game_Map.map_objcts.Add(
                                    new Game_Object(X2 - 132, Y2 - 128, 42, (Game_Battler)this)
                                    );
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.ABSORB);
                        InvincibleCount = 20;
                    }

                    GAnim.Initialize(9);
                    // The check comes before the increment, so the move ends on the call after the
                    // spawn, once the counter has passed 100.
                    if (GAnim.Counter[9] > 100)
                    {
                        this.Status_UseSpecail = false;
                        this.GAnim.Counter[9] = 0;
                    }
                    this.GAnim.Counter[9]++;

                    break;
                // 技3 ミルキーエンジェルハート　上昇して降ってくる技
                case 3:

                    GAnim.Initialize(10);
                    isGraphicChange = true;
                    this.DirectionLock = false;
                    this.chrTouchRect = new Rect(0, 0, 64, 64);
                    this.chrAttackRect = new Rect(0, 0, 0, 0);


                    c = GAnim.Counter[10];

                    //この技を打っている間
                    c = GAnim.Counter[10];
                    // From count 1 on, the attack box is 64x64 and horizontal keys steer. During
                    // the climb (0..40) the block below narrows the box back to 32x64.
                    if (c > 0)
                    {

                        this.chrAttackRect = new Rect(0, 0, 64, 64);

                        if (USER.PressKey[3])
                        {
                            VectorX = -10;
                        }
                        if (USER.PressKey[4])
                        {
                            VectorX = 10;
                        }
                    }
                    //効果発生音
                    if (c == 0)
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.EXPLOSION_CHARGE);
                    //上昇
                    if (c >= 0 && c <= 40)
                    {
                        VectorY = -15;
                        this.chrAttackRect = new Rect(0, 0, 32, 64);
                        this.chrBaseRect = new Rect(128, 64, 160, 128);
                    }
                    // The explosion sound is on the same 15-count beat as the bounce below: counts
                    // 45, 60, 75 and so on.
                    if (c > 40 && c % 15 == 0)
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.EXPLOSION);
                    //降下
                    if (c > 40)
                    {
                        this.chrAttackRect = new Rect(0, 0, 64, 64);
                        if (direction == 0)
                        {
                            this.chrBaseRect = new Rect(224, 64, 288, 128);
                        }
                        else
                        {
                            this.chrBaseRect = new Rect(160, 64, 224, 128);
                        }

                        // While falling, every 15th count kicks the battler up to -10, and each
                        // other count adds 2. Example: count 45 gives -10, 46 gives -8, and 59
                        // gives +18, before 60 resets to -10.
                        switch (c % 15)
                        {
                            case 0:
                                VectorY = -10;
                                break;
                            default:
                                VectorY += 2;
                                break;
                        }

                    }

                    this.GAnim.Counter[10]++;

                    //この状態を続ける時間
                    if (this.GAnim.Counter[10] >= 240)
                    {

                        this.Status_UseSpecail = false;
                        this.GAnim.Counter[10] = 0;
                    }
                    break;
                // 技四 かな様の告白
                case 4:
                    isGraphicChange = true;
                    this.DirectionLock = true;
                    this.chrTouchRect = new Rect(0, 0, 32, 64);
                    this.chrAttackRect = new Rect(0, 0, 0, 0);

                    c = GAnim.Counter[11];

                    // A new use starts with the hit flag clear. Counter 0 marks a fresh start
                    // because every exit resets the slot to 0.
                    if (c == 0)
                        this.bKokuhakuHit = false;

                    // After a hit the attack box stays empty, so the hit cannot land again, and a
                    // fixed pose is shown. Before a hit a 32x64 attack box is active, and the
                    // frame column follows direction: x 32..64 for 0, x 0..32 for 1.
                    if (this.bKokuhakuHit)
                    {
                        this.chrBaseRect = new Rect(64, 192, 128, 256);
                    }
                    else
                    {
                        this.chrAttackRect = new Rect(0, 0, 32, 64);

                        this.chrBaseRect = new Rect(32 - direction * 32, 192,
                                                    64 - direction * 32, 256);
                    }
                    this.GAnim.Counter[11]++;
                    // Below 100 the counter is still on its own schedule, so a miss ends once it
                    // passes 50. A hit has jumped it to 100, so the move runs until it passes 200.
                    // Example: a hit at count 30 leaves about 100 more calls.
                    if (GAnim.Counter[11] < 100)
                    {

                        if (GAnim.Counter[11] > 50)
                        {
                            this.Status_UseSpecail = false;
                            this.GAnim.Counter[11] = 0;
                        }
                    }

                    else
                    {

                        if (GAnim.Counter[11] > 200)
                        {
                            this.Status_UseSpecail = false;
                            this.GAnim.Counter[11] = 0;

                        }

                    }
                    break;
                // Same frame and sound timing as case 2, but it uses counter slot 11, the slot
                // special 4 also uses. At count 100 it spawns object kind 121 instead of 42.
                case 99:

                    this.isGraphicChange = true;
                    this.DirectionLock = true;
                    this.chrTouchRect = new Rect(0, 0, 32, 64);
                    this.chrAttackRect = new Rect(0, 0, 0, 0);

                    c = GAnim.Counter[11];

                    if (c >= 0 && c < 20) this.chrBaseRect = new Rect(96, 128, 128, 192);
                    if (c >= 20 && c < 30) this.chrBaseRect = new Rect(128, 128, 192, 192);
                    if (c >= 30 && c < 40) this.chrBaseRect = new Rect(192, 128, 256, 192);
                    if (c >= 40 && c < 50) this.chrBaseRect = new Rect(256, 128, 320, 192);
                    if (c >= 50 && c < 60) this.chrBaseRect = new Rect(320, 128, 384, 192);
                    if (c >= 60 && c < 70) this.chrBaseRect = new Rect(128, 128, 192, 192);
                    if (c >= 70 && c < 80) this.chrBaseRect = new Rect(192, 128, 256, 192);
                    if (c >= 80 && c < 90) this.chrBaseRect = new Rect(256, 128, 320, 192);
                    if (c >= 90 && c < 100) this.chrBaseRect = new Rect(320, 128, 384, 192);

                    if (c >= 20 && c % 20 == 0)
                    {
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.SWING);
                    }
                    if (c == 100)
                    {
                        BDF.Game_Map.map_objcts.Add(
                                    new Game_Object(X2 - 132, Y2 - 128, 121, (Game_Battler)this)
                                    );
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.ABSORB);
                        InvincibleCount = 20;
                    }

                    GAnim.Initialize(11);
                    // As in case 2, the move ends on the call after the spawn, when the counter
                    // has passed 100.
                    if (GAnim.Counter[11] > 100)
                    {
                        this.Status_UseSpecail = false;
                        this.GAnim.Counter[11] = 0;
                    }
                    this.GAnim.Counter[11]++;
                    break;

            }
        }
        #endregion
        #region グラフィックパターン・行動パターン
        /// <summary>
        /// ぴより時での画像処理
        /// </summary>
        public override void Graphic_PIYORI()
        {
            // Unlike most Graphic_ methods, this one does not check isGraphicChange, so a stun
            // always overrides any frame chosen earlier.
            GAnim.Initialize(7);

            isGraphicChange = true;
            this.chrTouchRect = new Rect(0, 0, 32, 64);
            this.chrBaseRect = new Rect(64, 128, 96, 192);


        }
        /// <summary>
        /// 吹っ飛び時の画像処理
        /// </summary>
        public override void Graphic_DeathFlight()
        {
            // The knocked-away pose uses a 64x64 body box. Its two frames alternate every 64 timer
            // units.
            if (!isGraphicChange)
            {
                GAnim.Initialize(6);

                isGraphicChange = true;
                this.chrTouchRect = new Rect(0, 0, 64, 64);


                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    this.chrBaseRect = new Rect(0, 64, 32, 128);
                }
                else
                {
                    this.chrBaseRect = new Rect(32, 64, 64, 128);
                }
            }
        }
        /// <summary>
        /// 受け身時の画像処理
        /// </summary>
        public override void Graphic_Damage()
        {
            // Same two frames as the knocked-away pose, but with the standard 32x64 body box.
            if (!isGraphicChange)
            {
                GAnim.Initialize(1);

                isGraphicChange = true;
                this.chrTouchRect = new Rect(0, 0, 32, 64);


                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    this.chrBaseRect = new Rect(0, 64, 32, 128);
                }
                else
                {
                    this.chrBaseRect = new Rect(32, 64, 64, 128);
                }
            }
        }
        /// <summary>
        /// 風船生成時処理
        /// </summary>
        public override void Graphic_CreateBalloon()
        {
            // While making a balloon, two frames on row 64..128 alternate every 64 timer units.
            if (!isGraphicChange)
            {
                GAnim.Initialize(3);

                isGraphicChange = true;
                this.chrTouchRect = new Rect(0, 0, 32, 64);

                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    this.chrBaseRect = new Rect(64, 64, 96, 128);
                }
                else
                {
                    this.chrBaseRect = new Rect(96, 64, 128, 128);
                }
            }
        }
        /// <summary>
        /// 風船爆発時処理
        /// </summary>
        public override void Graphic_BalloonCrash()
        {
            // A single fixed frame, the same one the stun pose uses.
            if (!isGraphicChange)
            {
                GAnim.Initialize(2);

                isGraphicChange = true;
                this.chrTouchRect = new Rect(0, 0, 32, 64);

                this.chrBaseRect = new Rect(64, 128, 96, 192);

            }
        }
        /// <summary>
        /// 立っている時画像処理
        /// </summary>
        public override void Graphic_Stand()
        {
            // Idle animation on counter slot 0. The local c here hides the field of the same name.
            if (!isGraphicChange)
            {
                GAnim.Initialize(0);

                isGraphicChange = true;
                this.chrTouchRect = new Rect(0, 0, 32, 64);

                int c = GAnim.Counter[0];

                // Counts 0..149 hold a still frame. 150..174 step through five frames, 5 counts
                // each, and 175..199 hold the last one. At 200 the counter jumps back to 150, so
                // after the first long hold only the 50-count loop repeats.
                if (c >= 0 && c < 150) this.chrBaseRect = new Rect(64, 0, 96, 64);
                if (c >= 150 && c < 155) this.chrBaseRect = new Rect(96, 0, 128, 64);
                if (c >= 155 && c < 160) this.chrBaseRect = new Rect(128, 0, 160, 64);
                if (c >= 160 && c < 165) this.chrBaseRect = new Rect(160, 0, 192, 64);
                if (c >= 165 && c < 170) this.chrBaseRect = new Rect(192, 0, 224, 64);
                if (c >= 170 && c < 175) this.chrBaseRect = new Rect(224, 0, 256, 64);
                if (c >= 175 && c < 200) this.chrBaseRect = new Rect(256, 0, 288, 64);
                if (c >= 200) GAnim.Counter[0] = 150;
                GAnim.Counter[0]++;

            }
        }
        /// <summary>
        /// 移動画像 左
        /// </summary>
        public override void Graphic_MoveLeft()
        {

            // Left and right movement pick the same two frames and the same counter slot; nothing
            // here depends on facing.
            if (!isGraphicChange)
            {
                GAnim.Initialize(4);

                isGraphicChange = true;
                this.chrTouchRect = new Rect(0, 0, 32, 64);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    this.chrBaseRect = new Rect(0, 0, 32, 64);
                }
                else
                {
                    this.chrBaseRect = new Rect(32, 0, 64, 64);
                }
            }
        }
        /// <summary>
        /// 移動画像 右
        /// </summary>
        public override void Graphic_MoveRight()
        {
            // Same frames as Graphic_MoveLeft: x 0..32 and 32..64 on row 0, alternating every 64
            // timer units.
            if (!isGraphicChange)
            {
                GAnim.Initialize(4);

                isGraphicChange = true;
                this.chrTouchRect = new Rect(0, 0, 32, 64);


                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    this.chrBaseRect = new Rect(0, 0, 32, 64);
                }
                else
                {
                    this.chrBaseRect = new Rect(32, 0, 64, 64);
                }
            }

        }
        /// <summary>
        /// 画像変更行動（移動に使用）
        /// </summary>
        public override void Graphic_flightSouthWest()
        {
            // All eight flight directions share counter slot 5 and the same two frames on row
            // 128..192, alternating every 64 timer units.
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);

                isGraphicChange = true;
                this.chrTouchRect = new Rect(0, 0, 32, 64);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    this.chrBaseRect = new Rect(0, 128, 32, 192);
                }
                else
                {
                    this.chrBaseRect = new Rect(32, 128, 64, 192);
                }
            }
        }
        /// <summary>
        /// 画像変更行動（移動に使用）
        /// </summary>
        public override void Graphic_flightWest()
        {
            // Same two flight frames and 32x64 body box as the other flight directions.
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);

                isGraphicChange = true;
                this.chrTouchRect = new Rect(0, 0, 32, 64);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    this.chrBaseRect = new Rect(0, 128, 32, 192);
                }
                else
                {
                    this.chrBaseRect = new Rect(32, 128, 64, 192);
                }
            }
        }
        /// <summary>
        /// 画像変更行動（移動に使用）
        /// </summary>
        public override void Graphic_flightNorthWest()
        {
            // Identical to the other flight methods; only the direction the caller is in differs.
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);

                isGraphicChange = true;
                this.chrTouchRect = new Rect(0, 0, 32, 64);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    this.chrBaseRect = new Rect(0, 128, 32, 192);
                }
                else
                {
                    this.chrBaseRect = new Rect(32, 128, 64, 192);
                }
            }
        }
        /// <summary>
        /// 画像変更行動（移動に使用）
        /// </summary>
        public override void Graphic_flightNorth()
        {
            // Upward flight uses the same frames as every other flight direction.
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);

                isGraphicChange = true;
                this.chrTouchRect = new Rect(0, 0, 32, 64);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    this.chrBaseRect = new Rect(0, 128, 32, 192);
                }
                else
                {
                    this.chrBaseRect = new Rect(32, 128, 64, 192);
                }
            }
        }
        /// <summary>
        /// 画像変更行動（移動に使用）
        /// </summary>
        public override void Graphic_flightNorthEast()
        {
            // Same shared flight frames, chosen by GameTimer.Time / 64 parity.
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);

                isGraphicChange = true;
                this.chrTouchRect = new Rect(0, 0, 32, 64);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    this.chrBaseRect = new Rect(0, 128, 32, 192);
                }
                else
                {
                    this.chrBaseRect = new Rect(32, 128, 64, 192);
                }
            }
        }
        /// <summary>
        /// 画像変更行動（移動に使用）
        /// </summary>
        public override void Graphic_flightSouth()
        {
            // Downward flight also shows the row 128..192 frames.
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);

                isGraphicChange = true;
                this.chrTouchRect = new Rect(0, 0, 32, 64);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    this.chrBaseRect = new Rect(0, 128, 32, 192);
                }
                else
                {
                    this.chrBaseRect = new Rect(32, 128, 64, 192);
                }
            }
        }
        /// <summary>
        /// 画像変更行動（移動に使用）
        /// </summary>
        public override void Graphic_flightSouthEast()
        {
            // Same frames and body box as the rest of the flight set.
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);

                isGraphicChange = true;
                this.chrTouchRect = new Rect(0, 0, 32, 64);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    this.chrBaseRect = new Rect(0, 128, 32, 192);
                }
                else
                {
                    this.chrBaseRect = new Rect(32, 128, 64, 192);
                }
            }
        }
        /// <summary>
        /// 画像変更行動（移動に使用）
        /// </summary>
        public override void Graphic_flightEast()
        {
            // Last of the eight flight methods. It matches the others exactly, so changing one
            // flight frame means changing all eight.
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);

                isGraphicChange = true;
                this.chrTouchRect = new Rect(0, 0, 32, 64);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    this.chrBaseRect = new Rect(0, 128, 32, 192);
                }
                else
                {
                    this.chrBaseRect = new Rect(32, 128, 64, 192);
                }
            }
        }
        #endregion
    }
}

/*
 * Defines one playable battler: its stats and costs, how it takes damage, what its four specials
 * and one extra move (number 99) do to a struck target, and which sprite frame it shows in each
 * state. Specail runs one step of a move per call, advancing a GAnim counter, swapping chrBaseRect
 * and chrAttackRect, and spawning objects or effects at set counter values. SpecailDamage applies
 * that move's hit to a target, and the Game_Object overload handles hits from spawned objects. The
 * field loopCount holds the repeat count of the looping moves and is also read by the titan hit.
 */
using Yanesdk.Draw;
using System.Windows.Forms;

namespace BDF2007
{
    /// <summary>
    /// Battler subclass that fills in the per-character overrides: it sets stats in the constructor
    /// and draws frames from one sprite sheet.
    /// </summary>
    class Battler_SOmori : Game_Battler, Interface_Battler, Interface_Graphic_Pattern
    {
        /// <summary>
        /// Special numbers used by canSpecial, Specail and SpecailDamage. The extra move uses the
        /// literal 99, and the object overload also has a bare case 3.
        /// </summary>
        private const int SPECIAL_BULLET_DAMAGE = 1, SPECIAL_SHIELD = 2, SPECIAL_TITAN = 3, SPECIAL_REDUCE_MONZETU = 4;
        /// <summary>
        /// Repeat counter shared by the SPECIAL_TITAN, SPECIAL_REDUCE_MONZETU and 99 moves. Each
        /// move zeroes it on its first counter value, and SpecailDamage reads it to time the titan
        /// finishing hit.
        /// </summary>
        private int loopCount;

        /// <summary>
        /// Only sets fields. The balloon and lock-on helpers get this instance, so they need
        /// MAX_BalloonCount set above them.
        /// </summary>
        public Battler_SOmori(int number)
        {
            GAnim.bInitialize[0] = false;

            this.Battler_Number = number;

            //キャラクターデータぢゃ
            MonzetuUpValue = 4;
            MoveSpeed = 1;	//移動速度
            Toughness = 15;		//我慢値
            MAX_MoveSpeed = 8;	//最大時速

            //固有スキルぢゃ
            flight_power = 4;	//通常フライトの加速度
            flight_chargeSpeed = 3;	//通常フライトのチャージする速さ
            create_BalloonSpeed = 4.5f;		//風船作成にかかる時間
            MAX_BalloonCount = 4;

            chrBaseRect = new Rect(0, 0, 32, 64);
            chrTouchRect = new Rect(0, 1, 32, 63);

            //キャラクター画像の指定ぢゃ
            pictuer_name = "./dat/chr/somori.png";
            class_version = 1;
            class_name = "殺意の波動に目覚めた大森喜一";
            cutin_pictuer_name = "./dat/chr/somori_cutin.png";
            crisis_pictuer_name = "./dat/chr/somori_crisis.png";

            //AIのロード
            AI = new AI_SOmori(this);

            //風船の初期化
            GBalloon = new Game_Balloon(MAX_BalloonCount, this);
            // MAX_BalloonCount is 4, so the balloon helper starts sized for four.
            GRockon = new Game_Rockon(this);

            // The costs are indexed by special number 1 to 4 and are checked and deducted in
            // canSpecial.
            BATTLER_COST = 550;
            SPECIAL_COST[1] = 100;
            SPECIAL_COST[2] = 100;
            SPECIAL_COST[3] = 100;
            SPECIAL_COST[4] = 300;
        }

        /// <summary>
        /// Returns true and pays the cost only when the gauge covers it. For example, a gauge of
        /// 250 against special 4 (cost 300) returns false and deducts nothing.
        /// </summary>
        public override bool canSpecial(int special_number)
        {

            if (MonzetuGage >= SPECIAL_COST[special_number])
            {

                MonzetuGageLevelDown(SPECIAL_COST[special_number]);

                // The cut-in shows only when a cost is strictly above 100, which with these costs
                // means special 4 only.
                if (SPECIAL_COST[special_number] > 100)
                    BDF.Game_Screen.CutinStart(Game_Screen.CUTIN_TYPE.SPECIAL, PLAYER_ID);

                return true;
            }
            else
            {
                return false;
            }
        }

        //キャラクター固有のすぺしゃるくらっしゅ・めっそど
        public override bool GetDamage(Game_Battler AttackBattler, int DamageValue, int PiyoriValue, int InvicibleValue, int x, int y, double VectorForceX, double VectorForceY)
        {
            bool bGetDamageFlag = false;

            if (bBossFlag == true)
            {
                // The refill to 4 runs on every boss hit, so balloons never run out while
                // bBossFlag is set.
                GBalloon.BalloonCount = 4;

                if (BDF.Game_System.bEasyMode == true)
                {
                    // Easy mode doubles the boss-total credit: 40 damage adds 80 here and to the
                    // attacker's USER total. Damage_Value uses integer halving, so 41 gives 20.
                    BOSS_TotalDamage += (int)(DamageValue * 2.0);
                    USER.BossTotalDamage += (int)(DamageValue * 2.0);
                    Damage_Value = DamageValue / 2;
                    InvincibleCount = 15;
                }
                else
                {
                    // Normal mode scales the credit by 1.25 and truncates: 40 gives 50, and 7
                    // gives 8 (8.75 truncated). The invincibility is 25 rather than 15.
                    BOSS_TotalDamage += (int)(DamageValue * 1.25);
                    USER.BossTotalDamage += (int)(DamageValue * 1.25);
                    Damage_Value = DamageValue / 2;
                    InvincibleCount = 25;
                }

                BDF.Game_Sound.PlaySE(Game_Sound.SE.BOSSHIT);
                BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(39, this);
                Status_Invisible = false;

                // The comparison is strict, so a total exactly equal to BOSS_MAXHP does not start
                // the death flight.
                if (BOSS_TotalDamage > BOSS_MAXHP)
                {
                    this.SetDeathFlight("", AttackBattler);

                    // The screenshot flag is raised only when the killing attacker's PLAYER_ID
                    // equals MY_ID.
                    if (AttackBattler.PLAYER_ID == BDF.Game_Battlers.MY_ID)
                    {
                        BDF.Game_Screen.bScreenShot = true;
                    }
                }
            }
            else
            {
                // Tested before CrashBalloon below, so a hit that pops the last balloon still
                // returns false. Only the next hit, with zero balloons, returns true.
                if (GBalloon.BalloonCount == 0)
                    bGetDamageFlag = true;

                // A balloon pops only while SPECIAL_CRASH_BALLOON is true. SetDefaultDamage below
                // still runs either way.
                if (GBalloon.BalloonCount > 0 & SPECIAL_CRASH_BALLOON == true)
                {
                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(5, this);
                    Status_Bomb = true;

                    // The pop is also credited to the attacker's USER crash counter.
                    GBalloon.CrashBalloon();

                    //強攻のみの処理ぢゃ
                    AttackBattler.USER.CrashBalloonCount++;
                }

                //ダメージ値の処理
                SetDefaultDamage(DamageValue, PiyoriValue, InvicibleValue, x, y, VectorForceX, VectorForceY);

            }

            return bGetDamageFlag;
        }

        //プロパティちゃんバージョン
        public override bool GetDamage(Game_Object gameObject, int DamageValue, int PiyoriValue, int InvicibleValue, int x, int y, double VectorForceX, double VectorForceY)
        {

            // Object overload. It matches the attacker overload, except that kill and pop credit
            // go to gameObject.OwnerBattler and the boss-credit scaling differs.
            bool bGetDamageFlag = false;

            if (bBossFlag == true)
            {
                GBalloon.BalloonCount = 4;

                if (BDF.Game_System.bEasyMode == true)
                {
                    // Easy mode credits the raw DamageValue: the cast through double leaves 100 as
                    // 100.
                    BOSS_TotalDamage += (int)(double)DamageValue;
                    USER.BossTotalDamage += (int)(double)DamageValue;
                    Damage_Value = DamageValue / 2;
                    InvincibleCount = 15;
                }
                else
                {
                    // Normal mode divides by 1.25 and truncates (100 gives 80, 7 gives 5), and
                    // sets 50 frames of invincibility.
                    BOSS_TotalDamage += (int)(DamageValue / 1.25);
                    USER.BossTotalDamage += (int)(DamageValue / 1.25);
                    Damage_Value = DamageValue / 2;
                    InvincibleCount = 50;
                }

                BDF.Game_Sound.PlaySE(Game_Sound.SE.BOSSHIT);
                BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(39, this);
                Status_Invisible = false;


                // The same strict test as the attacker overload. The killer passed on is the
                // object's owner.
                if (BOSS_TotalDamage > BOSS_MAXHP)
                {
                    this.SetDeathFlight("", gameObject.OwnerBattler);

                    if (gameObject.OwnerBattler.PLAYER_ID == BDF.Game_Battlers.MY_ID)
                    {
                        BDF.Game_Screen.bScreenShot = true;
                    }

                }
            }
            else
            {
                // Counted before the pop, exactly as in the attacker overload.
                if (GBalloon.BalloonCount == 0)
                    bGetDamageFlag = true;

                if (GBalloon.BalloonCount > 0 & SPECIAL_CRASH_BALLOON == true)
                {
                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(5, this);
                    Status_Bomb = true;
                    GBalloon.CrashBalloon();

                    gameObject.OwnerBattler.USER.CrashBalloonCount++;
                }

                //ダメージ値の処理
                SetDefaultDamage(DamageValue, PiyoriValue, InvicibleValue, x, y, VectorForceX, VectorForceY);
            }

            return bGetDamageFlag;
        }

        /// <summary>
        /// Applies the hit of a special that is running in Specail to one target. Each branch calls
        /// the target's own GetDamage, and a true result sets the target's death flight with a
        /// move-specific message.
        /// </summary>
        public override void SpecailDamage(Game_Battler crash_gb, int specail_number)
        {
            int k;

            //キャラクター固有のすぺしゃるくらっしゅ・めっそど
            switch (specail_number)
            {
                // Ignored while the target is invincible. It deals 100 damage and sets the
                // vertical force to the target's current VectorY minus 20, with no horizontal
                // force.
                case SPECIAL_BULLET_DAMAGE:
                    if (crash_gb.InvincibleCount == 0)
                    {
                        // Only a true return, meaning the target had no balloons left before the
                        // hit, leads to the death message.
                        if (crash_gb.GetDamage(this, 100, 6, 2, crash_gb.X, crash_gb.Y, 0, crash_gb.VectorY - 20))
                        {
                            crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + this.PLAYER_NAME + " の大森風林火山で戦死", this);
                        }

                        // 汎用ボスマーカーぢゃ
                        if (bBossFlag == true)
                        {
                            //風船の全割り
                            if (crash_gb.GBalloon.BalloonCount > 0)
                                crash_gb.GBalloon.CrashBalloon();
                        }

                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(2, crash_gb);
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.CRASH_BALLOON);
                        MonzetuComboCountUp();

                        //画面をぶれぶれ
                        BDF.Game_Screen.SetScreenShake(crash_gb, 4);
                    }
                    break;

                // Does nothing on direct contact. This special's hit is handled in the Game_Object
                // overload.
                case SPECIAL_SHIELD:
                    //殺意の波動に目覚めた大森はシールド攻撃しないぜ
                    break;

                // Each call pins the target beside this battler and copies its VectorY, so the
                // target moves along with the dash.
                case SPECIAL_TITAN:
                    if (direction == 0)
                    {
                        // Facing direction 0 puts the target 64 to the left. Otherwise the offset
                        // is 64 plus chrTouchRect's left and width: with left 0 and width 32 that
                        // is 96.
                        crash_gb.X = X - 64;	//みっけ
                        crash_gb.Y = Y;
                        crash_gb.VectorY = VectorY;
                    }
                    else
                    {
                        crash_gb.X = X + (64 + chrTouchRect.Left + chrTouchRect.Width);	//みっけ
                        crash_gb.Y = Y;
                        crash_gb.VectorY = VectorY;
                    }

                    //ダメージ値の処理
                    if (loopCount == 7 & GAnim.Counter[10] == 33)
                    {
                        crash_gb.VectorY = 20;
                        if (crash_gb.GetDamage(this, 40, 6, 6, crash_gb.X, crash_gb.Y, crash_gb.VectorForceX, crash_gb.VectorY))
                        {
                            crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + this.PLAYER_NAME + " の真・大森業火烈風迅雷脚で死亡", this);
                        }

                        // The battler's own InvincibleCount is set to 20, so the boss balloon
                        // check below does not run on the finisher's call.
                        InvincibleCount = 20;
                        BDF.Game_Screen.SetScreenShake(crash_gb, 4);
                        MonzetuComboCountUp();

                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(16, crash_gb);
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.EXPLOSION);
                    }
                    else
                    {
                        // Chip hit: 40 damage with a stun value and invincibility of 1, keeping
                        // the target's existing forces.
                        if (crash_gb.GetDamage(this, 40, 1, 1, crash_gb.X, crash_gb.Y, crash_gb.VectorForceX, crash_gb.VectorY))
                        {
                            crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + this.PLAYER_NAME + " の真・大森業火烈風迅雷脚で死亡", this);
                        }
                    }

                    // This checks this battler's own invincibility, not the target's.
                    if (InvincibleCount == 0)
                    {
                        // 汎用ボスマーカーぢゃ
                        if (bBossFlag == true)
                        {
                            //風船の全割り
                            if (crash_gb.GBalloon.BalloonCount > 0)
                                crash_gb.GBalloon.CrashBalloon();
                        }
                    }

                    // On even counter values only, as in 16, 18 and so on, it adds a combo step
                    // without the default argument, plus a flash and a sound.
                    if (GAnim.Counter[10] % 2 == 0)
                    {
                        MonzetuComboCountUp(false);
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(1, crash_gb);
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.EXPLOSION);
                    }
                    break;

                // Skipped for invincible targets and for targets already in death flight. Setting
                // the target's balloons to 0 first means a non-boss GetDamage shaped like this
                // class's returns true and kills.
                case SPECIAL_REDUCE_MONZETU:
                    if (crash_gb.InvincibleCount == 0 & crash_gb.Status_DeadFlight == false)
                    {
                        crash_gb.GBalloon.BalloonCount = 0;

                        if (crash_gb.GetDamage(this, 200, 100, 0, crash_gb.X, crash_gb.Y, 0, 0))
                        {
                            crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + this.PLAYER_NAME + " の天丼(大森)で戦死", this);
                        }

                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(22, crash_gb);
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.SUCCESS_BALLOON);

                        // Sixteen rounds give 32 combo steps and 16 flashes, with a hit sound on k
                        // = 0, 4, 8 and 12.
                        for (k = 0; k < 16; k++)
                        {
                            MonzetuComboCountUp(false);
                            MonzetuComboCountUp(false);

                            if (k % 4 == 0)
                            {
                                BDF.Game_Sound.PlaySE(Game_Sound.SE.ATK_HIT);
                            }

                            // The flash position is the target's X and Y plus 300 minus a value
                            // from GetRandomize600, drawn separately for each axis.
                            BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(23, crash_gb.X - BDF.Game_System.GetRandomize600() + 300, crash_gb.Y - BDF.Game_System.GetRandomize600() + 300);
                        }

                        //画面をぶれぶれ
                        BDF.Game_Screen.SetScreenShake(crash_gb, 4);
                    }
                    break;

            }
        }

        /// <summary>
        /// Applies hits from this battler's spawned objects. The owner of the object is never hit,
        /// and knockback direction comes from the object's objectDirection rather than from the
        /// battler.
        /// </summary>
        public override void SpecailDamage(Game_Battler crash_gb, int specail_number, Game_Object gameObject)
        {
            //相手がボスで自分がAIモードだったときは判定を作成しないぽ
            if (this.AI.AI_MODE == true & this.bBossFlag == true & crash_gb.AI.AI_MODE == true & crash_gb.bBossFlag == true)
                return;

            switch (specail_number)
            {
                case SPECIAL_SHIELD:
                    // Skipped for an invincible target or for the object's own owner.
                    if (crash_gb.InvincibleCount == 0 & crash_gb != gameObject.OwnerBattler)
                    {
                        // A boss whose class_name equals the listed string keeps its current
                        // vectors. Any other target is knocked back.
                        if (!(crash_gb.class_name == "ベルナール" & crash_gb.bBossFlag == true))
                        {
                            // objectDirection 0 pushes left with -20 and 1 pushes right with 20.
                            // Any other value leaves VectorX unchanged, though VectorY is still
                            // set to -10.
                            if (gameObject.objectDirection == 0)
                                crash_gb.VectorX = -20;

                            if (gameObject.objectDirection == 1)
                                crash_gb.VectorX = 20;

                            crash_gb.VectorY = -10;
                        }

                        BDF.Game_Sound.PlaySE(Game_Sound.SE.CRASH_BALLOON);
                        // The knockback just set is passed as the force, with 60 damage and an
                        // invincibility of 50.
                        if (crash_gb.GetDamage(gameObject, 60, 5, 50, crash_gb.X, crash_gb.Y, crash_gb.VectorX, crash_gb.VectorY))
                        {
                            crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + this.PLAYER_NAME + " の大森波動掌破拳・真が炸裂し死亡", this);
                        }

                        // 汎用ボスマーカーぢゃ
                        if (bBossFlag == true)
                        {
                            //風船の全割り
                            if (crash_gb.GBalloon.BalloonCount > 0)
                                crash_gb.GBalloon.CrashBalloon();
                        }

                        MonzetuComboCountUp();
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(1, crash_gb);

                        //画面をぶれぶれ
                        BDF.Game_Screen.SetScreenShake(crash_gb, 2);
                    }
                    break;

                //殺意の波動に目覚めた大森は爆弾とやり合えないぜ。どうするんだろ。
                case 3:
                    break;

                case 99:
                    // The casts to object make this a reference comparison, so the owner is
                    // excluded even if Game_Battler defines its own equality.
                    if (crash_gb.InvincibleCount == 0 & ((object)crash_gb != (object)gameObject.OwnerBattler))
                    {
                        // Same shape as the shield branch, but the push is 10 horizontally with no
                        // vertical push, and the damage is 100.
                        if (gameObject.objectDirection == 0)
                            crash_gb.VectorX = -10;

                        if (gameObject.objectDirection == 1)
                            crash_gb.VectorX = 10;

                        crash_gb.VectorY = 0;

                        if (crash_gb.GetDamage(gameObject, 100, 3, 10, crash_gb.X, crash_gb.Y, crash_gb.VectorX, crash_gb.VectorY))
                        {
                            crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + this.PLAYER_NAME + " の大森腹筋大破斬が直撃し死亡", this);
                        }

                        MonzetuComboCountUp();
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.EXPLOSION);
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(2, crash_gb);

                        //画面をぶれぶれ
                        BDF.Game_Screen.SetScreenShake(crash_gb, 2);

                    }
                    break;
            }
        }

        //*******キャラクター固有スペシャルのアクションマン*****************
        /// <summary>
        /// 固有スペシェル発動..( ﾟ∀。)）））へっ！？頭大丈夫？(∴)(ﾟ∀。)）））
        /// </summary>
        /// <param name="number">１〜４：必殺技</param>
        public override void Specail(int number)
        {
            int c, off, r;

            switch (number)
            {
                // One step of special 1 on counter 8. The sprite is 48 wide instead of 32, and the
                // attack box exists only on the calls where the counter is 20 or 22.
                case SPECIAL_BULLET_DAMAGE:
                    GAnim.Initialize(8);
                    isGraphicChange = true;
                    chrTouchRect = new Rect(0, 1, 32, 64);
                    c = GAnim.Counter[8];

                    // Frames change every 5 and then every 2 counter values. At 50, no range
                    // matches, so the 22 to 49 frame stays.
                    if (c >= 0 & c < 5) chrBaseRect = new Rect(128, 64, 176, 128);
                    if (c >= 5 & c < 10) chrBaseRect = new Rect(176, 64, 224, 128);
                    if (c >= 10 & c < 12) chrBaseRect = new Rect(224, 64, 272, 128);
                    if (c >= 12 & c < 14) chrBaseRect = new Rect(272, 64, 320, 128);
                    if (c >= 14 & c < 16) chrBaseRect = new Rect(320, 64, 368, 128);
                    if (c >= 16 & c < 18) chrBaseRect = new Rect(368, 64, 416, 128);
                    if (c >= 18 & c < 20) chrBaseRect = new Rect(416, 64, 464, 128);
                    if (c >= 20 & c < 22) chrBaseRect = new Rect(464, 64, 512, 128);
                    if (c >= 22 & c < 50) chrBaseRect = new Rect(512, 64, 560, 128);

                    if (c == 20 || c == 22)
                    {
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.EXPLOSION);
                        BDF.Game_Screen.SetScreenShake(6);
                    }

                    if (c == 2)
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.ENERGY_UP);

                    if (c == 2)
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(6, 0, -32, this);

                    // Cleared on every call, so the boxes set at 20 and 22 last for a single call
                    // each.
                    chrAttackRect = new Rect(0, 0, 0, 0);
                    if (c == 20)
                    {
                        // The first strike covers -263 to 7 horizontally. Its top sits at -Y, the
                        // negative of this battler's Y.
                        chrAttackRect = new Rect(-263, -Y, 7, 64);
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(11, -128, -96, this);
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(12, -128, -490, this);
                    }
                    if (c == 22)
                    {
                        // The second strike covers 128 to 256 on the other side, with the same
                        // top.
                        chrAttackRect = new Rect(128, -Y, 256, 64);
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(11, 128, -96, this);
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(12, 128, -490, this);
                    }

                    // The end check runs before the increment. The call that sees 51 ends the
                    // move, zeroes the counter and then raises it to 1, so the move lasts 52
                    // calls.
                    if (GAnim.Counter[8] > 50)
                    {
                        Status_UseSpecail = false;
                        GAnim.Counter[8] = 0;
                    }
                    GAnim.Counter[8]++;
                    break;

                //固有スペシェル2 大森波動掌破拳・真
                case SPECIAL_SHIELD:
                    // One step of special 2 on counter 9. DirectionLock holds the facing, and
                    // flashes 50, 51 and 52 each play twice in the first 11 counter values.
                    GAnim.Initialize(9);
                    isGraphicChange = true;
                    DirectionLock = true;
                    chrTouchRect = new Rect(0, 1, 32, 64);
                    chrAttackRect = new Rect(0, 0, 0, 0);
                    c = GAnim.Counter[9];

                    if (c == 0)
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.POWERUP);

                    if (c == 0 || c == 6)
                    {
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(50, X, Y);
                    }
                    if (c == 2 || c == 8)
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(51, X, Y);
                    if (c == 4 || c == 10)
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(52, X, Y);

                    // The row shifts with direction: direction 0 uses rows 192 to 256 and
                    // direction 1 uses rows 128 to 192.
                    if (c >= 0 & c < 40) chrBaseRect = new Rect(128, 192 - (direction * 64), 192, 256 - (direction * 64));
                    if (c >= 40 & c < 45) chrBaseRect = new Rect(192, 192 - (direction * 64), 256, 256 - (direction * 64));
                    if (c >= 45 & c < 60) chrBaseRect = new Rect(256, 192 - (direction * 64), 320, 256 - (direction * 64));

                    // At 45 the battler recoils away from its facing and spawns object type 52.
                    // The object is placed 64 beyond the touch box on the facing side and 64 above
                    // Y2.
                    if (c == 45)
                    {


                        if (direction == 0)
                        {
                            VectorX = 5;
                            // With a touch box right edge of 32, off is -96 for direction 0 and
                            // +96 otherwise.
                            off = -chrTouchRect.Right - 64;
                        }
                        else
                        {
                            VectorX = -5;
                            off = chrTouchRect.Right + 64;
                        }

                        VectorY += 5;

                        BDF.Game_Map.map_objcts.Add(new Game_Object(X2 + off, Y2 - 64, 52, this));
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.ATK_BAZOOKA2);
                    }

                    // The same end pattern as special 1: the call that sees 61 ends the move.
                    if (GAnim.Counter[9] > 60)
                    {
                        Status_UseSpecail = false;
                        GAnim.Counter[9] = 0;
                    }
                    GAnim.Counter[9]++;
                    break;

                //大森より愛を込めて
                case SPECIAL_TITAN:
                    // One step of special 3 on counter 10. After the first pass from 0 to 33, it
                    // repeats from 16 to 33 until loopCount has been raised seven times. That
                    // gives 34 + 7 × 18 = 160 calls in total.
                    GAnim.Initialize(10);
                    isGraphicChange = true;
                    DirectionLock = true;
                    chrTouchRect = new Rect(0, 1, 32, 64);
                    chrAttackRect = new Rect(0, 0, 0, 0);
                    c = GAnim.Counter[10];

                    // loopCount is zeroed only at counter 1. Repeats restart at 16, so this never
                    // runs mid-move.
                    if (c == 1)
                    {
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.ENERGY_UP);
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(6, 0, -32, this);

                        loopCount = 0;
                    }

                    // The first four passes dash at 10 with VectorY held at 0. The later passes
                    // move at 5 and lower VectorY by 1 on each call.
                    if (loopCount < 4)
                    {
                        if (c >= 15)
                        {
                            // Y is lowered by one just once, at counter 15 of the first pass.
                            if (c == 15 & loopCount == 0) Y--;

                            VectorY = 0;
                            if (direction == 0)
                            {
                                VectorX = -10;
                            }

                            if (direction == 1)
                            {
                                VectorX = 10;
                            }
                        }
                    }
                    else
                    {
                        if (direction == 0)
                        {
                            VectorX = -5;
                        }
                        if (direction == 1)
                        {
                            VectorX = 5;
                        }
                        VectorY--;
                    }

                    // The wind sound plays at 0, 15 and 30 on the first pass. Later passes start
                    // at 16, so only 30 plays.
                    if (c % 15 == 0)
                    {
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.WIND);
                    }

                    if (c >= 0 & c < 3) chrBaseRect = new Rect(0, 320 - (direction * 64), 48, 384 - (direction * 64));
                    if (c >= 3 & c < 6) chrBaseRect = new Rect(48, 320 - (direction * 64), 96, 384 - (direction * 64));
                    if (c >= 6 & c < 9) chrBaseRect = new Rect(96, 320 - (direction * 64), 144, 384 - (direction * 64));
                    if (c >= 9 & c < 12) chrBaseRect = new Rect(144, 320 - (direction * 64), 192, 384 - (direction * 64));
                    if (c >= 12 & c < 15) chrBaseRect = new Rect(192, 320 - (direction * 64), 240, 384 - (direction * 64));

                    // The attack box is live from counter 15 onward, including every repeat pass.
                    if (c >= 15) chrAttackRect = new Rect(0, 32, 48, 64);

                    if (c >= 15 & c < 18) chrBaseRect = new Rect(240, 320 - (direction * 64), 288, 384 - (direction * 64));
                    if (c >= 18 & c < 21) chrBaseRect = new Rect(288, 320 - (direction * 64), 336, 384 - (direction * 64));
                    if (c >= 21 & c < 24) chrBaseRect = new Rect(336, 320 - (direction * 64), 384, 384 - (direction * 64));
                    if (c >= 24 & c < 27) chrBaseRect = new Rect(384, 320 - (direction * 64), 432, 384 - (direction * 64));
                    if (c >= 27 & c < 30) chrBaseRect = new Rect(432, 320 - (direction * 64), 480, 384 - (direction * 64));

                    if (c >= 30 & c < 33) chrBaseRect = new Rect(144, 320 - (direction * 64), 192, 384 - (direction * 64));

                    if (c == 33)
                    {
                        // With loopCount at 0 to 6, the counter goes back to 15 and the increment
                        // below makes it 16. With loopCount at 7, loopCount is zeroed and the
                        // check below ends the move.
                        if ((r = loopCount++) < 7)
                        {
                            GAnim.Counter[10] = 15;
                        }
                        else
                        {
                            this.loopCount = 0;
                        }
                    }

                    // The counter is only 33 or more here on the final arrival. Every other call
                    // increments it instead.
                    if (GAnim.Counter[10] >= 33)
                    {
                        Status_UseSpecail = false;
                        GAnim.Counter[10] = 0;
                    }
                    else GAnim.Counter[10]++;
                    break;

                //時間と空間を越える次元歩き
                case SPECIAL_REDUCE_MONZETU:
                    // One step of special 4 on counter 11. It shows a blink cycle from 0 to 15
                    // four times, then gives an attack phase from 17 to 79 steered by keys, then a
                    // closing pose until the counter passes 150.
                    GAnim.Initialize(11);
                    isGraphicChange = true;
                    DirectionLock = false;
                    chrTouchRect = new Rect(0, 1, 32, 64);
                    chrAttackRect = new Rect(0, 0, 0, 0);
                    c = GAnim.Counter[11];

                    if (c >= 0 & c < 2) chrBaseRect = new Rect(96, 0, 128, 64);
                    if (c >= 2 & c < 4) chrBaseRect = new Rect(128, 0, 160, 64);
                    if (c >= 4 & c < 6) chrBaseRect = new Rect(160, 0, 192, 64);
                    if (c >= 6 & c < 8) chrBaseRect = new Rect(128, 0, 160, 64);
                    if (c >= 8 & c < 10) chrBaseRect = new Rect(96, 0, 128, 64);

                    if (c >= 10 & c < 12) chrBaseRect = new Rect(192, 0, 224, 64);
                    if (c >= 12 & c < 14) chrBaseRect = new Rect(224, 0, 256, 64);
                    if (c >= 14 & c < 16) chrBaseRect = new Rect(192, 0, 224, 64);

                    if (c == 0)
                    {
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.ENERGY_UP);
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(6, 0, -32, this);

                        this.loopCount = 0;
                    }

                    // With loopCount at 0, 1 or 2, the counter resets to 0 and the increment makes
                    // it 1. This skips counter 0, so loopCount is not zeroed again. On the fourth
                    // arrival, loopCount is cleared and the counter continues to 17.
                    if (c == 16)
                    {
                        if ((r = loopCount++) < 3)
                        {
                            GAnim.Counter[11] = 0;
                        }
                        else
                        {
                            this.loopCount = 0;
                        }
                    }

                    // The counter is compared strictly, so 16 and 80 fall outside. At 80 neither
                    // frame branch runs, so the previous sprite stays and there is no attack box.
                    if (c > 16 & c < 80)
                    {
                        chrAttackRect = new Rect(0, 2, 32, 64);
                        // The column moves 32 left for direction 1: direction 0 uses 32 to 64 and
                        // direction 1 uses 0 to 32.
                        chrBaseRect = new Rect(32 - (direction * 32), 192, 64 - (direction * 32), 256);
                        // PressKey[3] sets -10 and PressKey[4] sets 10. If both are held, 10 wins
                        // because it is written last.
                        if (USER.PressKey[3])
                        {
                            VectorX = -10;
                        }
                        if (USER.PressKey[4])
                        {
                            VectorX = 10;
                        }
                    }

                    if (c > 80)
                    {
                        chrBaseRect = new Rect(64, 192, 128, 256);
                    }

                    if (GAnim.Counter[11] > 150)
                    {
                        Status_UseSpecail = false;
                        GAnim.Counter[11] = 0;
                    }
                    else GAnim.Counter[11]++;
                    break;

                // Extra move 99 shares counter 11 with special 4. It sets velocity once, then runs
                // seven passes that each spawn object type 53, for 9 + 6 × 8 = 57 calls.
                case 99:
                    GAnim.Initialize(11);
                    isGraphicChange = true;
                    chrTouchRect = new Rect(0, 1, 32, 64);
                    c = GAnim.Counter[11];
                    chrTouchRect = new Rect(0, 1, 32, 64);
                    chrAttackRect = new Rect(0, 0, 0, 0);
                    if (c >= 0 & c < 1) chrBaseRect = new Rect(96, 0, 128, 64);
                    if (c >= 1 & c < 2) chrBaseRect = new Rect(128, 0, 160, 64);
                    if (c >= 2 & c < 3) chrBaseRect = new Rect(160, 0, 192, 64);
                    if (c >= 3 & c < 4) chrBaseRect = new Rect(128, 0, 160, 64);
                    if (c >= 4 & c < 5) chrBaseRect = new Rect(96, 0, 128, 64);

                    if (c >= 5 & c < 6) chrBaseRect = new Rect(192, 0, 224, 64);
                    if (c >= 6 & c < 7) chrBaseRect = new Rect(224, 0, 256, 64);
                    if (c >= 7 & c < 8) chrBaseRect = new Rect(192, 0, 224, 64);

                    if (c == 0)
                    {
                        if (direction == 0)
                        {
                            VectorX = -10;
                        }
                        else
                        {
                            VectorX = 10;
                        }
                        VectorY = -5;

                        // The clamps keep both velocity parts within -20 to 20. With the ±10 and
                        // -5 just set, neither clamp changes anything.
                        if (VectorX > 20)
                            VectorX = 20;
                        if (VectorY > 20)
                            VectorY = 20;
                        if (VectorX < -20)
                            VectorX = -20;
                        if (VectorY < -20)
                            VectorY = -20;

                        loopCount = 0;
                    }

                    // Repeats start at 1, so this runs on every pass, giving seven spawns of
                    // object 53 at X2 and Y2.
                    if (c == 1)
                    {
                        BDF.Game_Map.map_objcts.Add(new Game_Object(X2, Y2, 53, this));
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.WIND);
                    }

                    if (c == 8)
                    {
                        // With loopCount below 6, the counter goes back to 0 and is raised to 1
                        // below. On the seventh arrival, loopCount is cleared.
                        if ((r = loopCount++) < 6)
                        {
                            GAnim.Counter[11] = 0;
                        }
                        else
                        {
                            this.loopCount = 0;
                        }
                    }

                    // Unlike the other moves, the increment comes before the end check. The call
                    // at 8 on the last pass raises the counter to 9 and ends the move.
                    GAnim.Counter[11]++;

                    if (GAnim.Counter[11] > 8)
                    {
                        Status_UseSpecail = false;
                        GAnim.Counter[11] = 0;
                    }


                    break;
            }
        }

        // *********************再設定をする部分
        public override void Graphic_PIYORI()
        {
            GAnim.Initialize(7);
            isGraphicChange = true;
            chrTouchRect = new Rect(0, 1, 32, 63);
            chrBaseRect = new Rect(96, 64, 128, 128);
        }

        public override void Graphic_DeathFlight()
        {

            // Each guarded Graphic_ method acts only while isGraphicChange is false and then sets
            // it true. The first one to run in a cycle claims the sprite until the flag is cleared
            // elsewhere.
            if (isGraphicChange == false)
            {
                GAnim.Initialize(6);
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 1, 32, 63);

                // Time / 32 % 2 flips the frame every 32 time units. Times 0 to 31 show column 0
                // and times 32 to 63 show column 32.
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

        public override void Graphic_Damage()
        {
            if (isGraphicChange == false)
            {
                GAnim.Initialize(1);
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 1, 32, 63);
                // Direction picks the row: direction 0 uses 128 to 192 and direction 1 uses 64 to
                // 128. Graphic_BalloonCrash uses the same frame.
                chrBaseRect = new Rect(96, 128 - (direction * 64), 128, 192 - (direction * 64));
            }
        }

        public override void Graphic_CreateBalloon()
        {
            if (isGraphicChange == false)
            {
                GAnim.Initialize(3);
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 1, 32, 63);
                // Flips every 64 time units between rows 64 to 128 and 128 to 192 of column 64.
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(64, (1 * 64), 96, (2 * 64));
                }
                else
                {
                    chrBaseRect = new Rect(64, (2 * 64), 96, (3 * 64));
                }
            }
        }

        public override void Graphic_BalloonCrash()
        {
            if (isGraphicChange == false)
            {
                GAnim.Initialize(2);
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 1, 32, 63);
                chrBaseRect = new Rect(96, 128 - (direction * 64), 128, 192 - (direction * 64));
            }
        }

        /// <summary>
        /// The idle frame shows for counter values 0 to 149, then a blink cycle runs from 150 to
        /// 165.
        /// </summary>
        public override void Graphic_Stand()
        {
            if (isGraphicChange == false)
            {
                GAnim.Initialize(0);
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 1, 32, 63);

                int c = GAnim.Counter[0];

                if (c >= 0 & c < 150) chrBaseRect = new Rect(64, 0, 96, 64);

                if (c >= 150 & c < 152) chrBaseRect = new Rect(96, 0, 128, 64);
                if (c >= 152 & c < 154) chrBaseRect = new Rect(128, 0, 160, 64);
                if (c >= 154 & c < 156) chrBaseRect = new Rect(160, 0, 192, 64);
                if (c >= 156 & c < 158) chrBaseRect = new Rect(128, 0, 160, 64);
                if (c >= 158 & c < 160) chrBaseRect = new Rect(96, 0, 128, 64);

                if (c >= 160 & c < 162) chrBaseRect = new Rect(192, 0, 224, 64);
                if (c >= 162 & c < 164) chrBaseRect = new Rect(224, 0, 256, 64);
                if (c >= 164 & c < 166) chrBaseRect = new Rect(192, 0, 224, 64);

                // At 166 no range matches, so the previous frame stays. The counter is set to 150
                // and then raised to 151, so later cycles blink every 16 calls and never return to
                // the idle range.
                if (c >= 166) GAnim.Counter[0] = 150;

                GAnim.Counter[0]++;
            }
        }

        public override void Graphic_MoveLeft()
        {
            if (isGraphicChange == false)
            {
                GAnim.Initialize(4);
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 1, 32, 63);
                // Left movement uses row 64 to 128 and right movement uses row 0 to 64, each
                // flipping between two columns every 64 time units.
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

        public override void Graphic_MoveRight()
        {
            if (isGraphicChange == false)
            {
                GAnim.Initialize(4);
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 1, 32, 63);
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

        /// <summary>
        /// The flight methods leave chrTouchRect untouched. West-facing ones reuse the left-walk
        /// frames and east-facing ones the right-walk frames.
        /// </summary>
        public override void Graphic_flightSouthWest()
        {
            if (isGraphicChange == false)
            {

                //画像生成よ。
                GAnim.Initialize(5);
                isGraphicChange = true;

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

        public override void Graphic_flightWest()
        {
            if (isGraphicChange == false)
            {

                //画像生成よ。
                GAnim.Initialize(5);
                isGraphicChange = true;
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

        public override void Graphic_flightNorthWest()
        {
            if (isGraphicChange == false)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;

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

        public override void Graphic_flightNorth()
        {
            if (isGraphicChange == false)
            {

                //画像生成よ。
                GAnim.Initialize(5);
                isGraphicChange = true;

                // Straight north and south both alternate between the frames at columns 96 and 256
                // of row 0, without regard to direction.
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(96, 0, 128, 64);
                }
                else
                {
                    chrBaseRect = new Rect(256, 0, 288, 64);
                }
            }
        }

        public override void Graphic_flightNorthEast()
        {
            if (isGraphicChange == false)
            {
                //画像生成よ。
                GAnim.Initialize(5);
                isGraphicChange = true;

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

        public override void Graphic_flightSouth()
        {
            if (isGraphicChange == false)
            {

                //画像生成よ。
                GAnim.Initialize(5);
                isGraphicChange = true;

                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(96, 0, 128, 64);
                }
                else
                {
                    chrBaseRect = new Rect(256, 0, 288, 64);
                }
            }
        }

        public override void Graphic_flightSouthEast()
        {
            if (isGraphicChange == false)
            {

                //画像生成よ。
                GAnim.Initialize(5);
                isGraphicChange = true;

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

        /// <summary>
        /// Same frames and timing as Graphic_MoveRight, but using GAnim slot 5 and keeping the
        /// current touch box.
        /// </summary>
        public override void Graphic_flightEast()
        {
            if (isGraphicChange == false)
            {
                //画像生成よ。
                GAnim.Initialize(5);
                isGraphicChange = true;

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

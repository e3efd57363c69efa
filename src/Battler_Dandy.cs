/*
 * Defines one playable battler: its stats and special costs, how it takes hits, four numbered
 * special moves plus a hidden number 99, and the sprite frames for every state. canSpecial gates a
 * special on the gauge and deducts its cost. While Status_UseSpecail stays true, Specail runs once
 * per call to advance an animation counter, choose sprite, touch and attack rects, and finally
 * clear the flag. SpecailDamage applies each special's effect to a battler it touches, and both
 * GetDamage overloads decide whether a hit costs a balloon or reports a kill. Most Graphic_
 * methods only act while isGraphicChange is false, so the first one that sets it wins until it is
 * cleared.
 */
using System;
using Yanesdk.Draw;

//------------------------------------------------------------------------------
// BDF2007.Battler_Dandy
// ダンディちゃんのソースファイル
//------------------------------------------------------------------------------
namespace BDF2007
{
    /// <summary>
    /// Every override below fills a hook of Game_Battler or one of the two interfaces; shared state
    /// such as GAnim, GBalloon, the Vector and rect fields lives in the base class.
    /// </summary>
    internal class Battler_Dandy : Game_Battler, Interface_Battler, Interface_Graphic_Pattern
    {
        /// <summary>
        /// Animation counter slots for each state. Specail uses the SPECIAL2 and SPECIAL3 slots for
        /// Justice and Throw, but the balloon-alter, max-combo and 99 branches index GAnim.Counter
        /// with the literal slots 8 and 11.
        /// </summary>
        private const int ANM_INIT_STAND = (int)Game_Animation.COUNTER.STAND;
        private const int ANM_INIT_DAMAGE = (int)Game_Animation.COUNTER.DAMAGE;
        private const int ANM_INIT_BALLOONCRASH = (int)Game_Animation.COUNTER.BALLOON_CRASH;
        private const int ANM_INIT_CREATEBALLOON = (int)Game_Animation.COUNTER.BALLOON_CREATE;
        private const int ANM_INIT_MOVE = (int)Game_Animation.COUNTER.WALKING;
        private const int ANM_INIT_FLIGHT = (int)Game_Animation.COUNTER.FLIGHT;
        private const int ANM_INIT_DEADFLIGHT = (int)Game_Animation.COUNTER.DEATH_FLIGHT;
        private const int ANM_INIT_PIYORI = (int)Game_Animation.COUNTER.PIYORI;
        private const int ANM_INIT_JUSTICE = (int)Game_Animation.COUNTER.SPECIAL2;
        private const int ANM_INIT_THROW = (int)Game_Animation.COUNTER.SPECIAL3;
        // Specials are numbered 1 to 4, as SPECIAL_COST is indexed in every battler.
        private const int SPECIAL_BALLOONALTER = 1, SPECIAL_JUSTICE = 2, SPECIAL_THROW = 3, SPECIAL_MAXCOMBO = 4;
        /// <summary>
        /// Repeat counter for the max-combo and 99 specials, reset when their shared counter slot
        /// 11 is at 0. Max combo stops looping once it reaches 7; special 99 ends after it reaches
        /// 5.
        /// </summary>
        private int loopCount;
        /// <summary>
        /// Counts object hits bounced during the bonus state; the sixth one (count 6 &gt; 5) calls
        /// InitializeBonus, and finishing the balloon-alter special resets it to 0.
        /// </summary>
        public int RefrectCount = 0;

        /// <summary>
        /// Sets the per-character tuning values; the base class presumably reads them during
        /// battle.
        /// </summary>
        public Battler_Dandy(int number)
        {
            GAnim.bInitialize[ANM_INIT_STAND] = false;

            Battler_Number = number;
            MonzetuUpValue = 4;
            MoveSpeed = 1.0;
            Toughness = 10;
            MAX_MoveSpeed = 5.0;
            flight_power = 5;
            flight_chargeSpeed = 5;
            create_BalloonSpeed = 3.5f; 
            MAX_BalloonCount = 4;

            // Sprite rects here are given as two corners on the sheet, so (0, 0, 32, 64) is a 32
            // by 64 frame; the touch rect starts one pixel lower, as in most Graphic_ methods.
            chrBaseRect = new Rect(0, 0, 32, 64);
            chrTouchRect = new Rect(0, 1, 32, 63);
            pictuer_name = "./dat/chr/dandy.png";
            class_version = 1;
            class_name = "ダンディ";
            cutin_pictuer_name = "./dat/chr/dandy_cutin.png";
            crisis_pictuer_name = "./dat/chr/dandy_crisis.png";
            
            AI = new AI_Dandy(this);
            // MAX_BalloonCount must be assigned before this line, because Game_Balloon receives it
            // at construction.
            GBalloon = new Game_Balloon(MAX_BalloonCount, this);
            GRockon = new Game_Rockon(this);

            // canSpecial compares MonzetuGage against these costs, indexed by the special numbers
            // 1 to 4. Only costs of 100 or more start a cut-in, so Justice at 30 never does.
            BATTLER_COST = 400;
            SPECIAL_COST[SPECIAL_BALLOONALTER] = 100;
            SPECIAL_COST[SPECIAL_JUSTICE]		 = 30;
            SPECIAL_COST[SPECIAL_THROW]				    = 100;
            SPECIAL_COST[SPECIAL_MAXCOMBO]				    = 200;

        }

        //------------------------------------------------------------------------------
        // public void canSpecial()
        // Specialが可能かどうかを判定する
        //------------------------------------------------------------------------------
        public override bool canSpecial(int special_number)
        {
            // A special is allowed only if the gauge covers its cost, which is deducted at once.
            // For example, a gauge of 150 and Throw (100) leave 50, start a cut-in and return
            // true; a gauge of 20 with Justice (30) returns false and nothing changes.
            if (MonzetuGage >= SPECIAL_COST[special_number])
            {
                MonzetuGageLevelDown(SPECIAL_COST[special_number]);
                if (SPECIAL_COST[special_number] >= 100) BDF.Game_Screen.CutinStart(Game_Screen.CUTIN_TYPE.SPECIAL, PLAYER_ID);
                return true;
            }
            else
            {
                return false;
            }

        }


        //------------------------------------------------------------------------------
        // public void GetDamage()
        // Game_Bonus::Crash
        //------------------------------------------------------------------------------
        public override bool GetDamage(Game_Battler AttackBattler,
            int DamageValue, int PiyoriValue, int InvicibleValue, int x, int y,
            double VectorForceX, double VectorForceY)
        {
            // The result is true only when this battler had no balloons at the moment of the hit;
            // callers such as SpecailDamage then call SetDeathFlight on it.
            bool bDamage = false;

            // As boss, the battler never loses balloons (the count is forced back to 4) and always
            // returns false. Damage is tallied at 1.25 times, truncated, both on the boss and on
            // its USER: a 120 hit adds 150, a 30 hit adds 37. Damage_Value gets half by integer
            // division, so 25 becomes 12.
            if (bBossFlag)
            {
                //ボスは落ちないことにする
                GBalloon.BalloonCount = 4;

                //ボス専用へっぽこあるごりずむ
                BOSS_TotalDamage += (int)(DamageValue * 1.25);
                USER.BossTotalDamage += (int)(DamageValue * 1.25);
                Damage_Value = DamageValue / 2;
                InvincibleCount = 20;
                
                BDF.Game_Sound.PlaySE(Game_Sound.SE.BOSSHIT);
                BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(39,this);
                Status_Invisible = false;

                // The boss goes down only when the running total strictly exceeds BOSS_MAXHP, and
                // SetDeathFlight is called here directly with the attacker, because the false
                // return will not trigger it in the caller.
                if (BOSS_TotalDamage > BOSS_MAXHP)
                {
                    SetDeathFlight("", AttackBattler);
                    // The screenshot flag is raised only when the finishing attacker is the local
                    // player's battler.
                    if (AttackBattler.PLAYER_ID == BDF.Game_Battlers.MY_ID)
                    {
                        BDF.Game_Screen.bScreenShot = true;
                    }
                }
            }
            else
            {
                // The check runs before CrashBalloon below, so a hit that pops the last balloon
                // still returns false; only a hit taken while already balloonless reports a kill.
                if (GBalloon.BalloonCount == 0) {
                    bDamage = true;
                }
                //ダメージを受けた場合被害なし。破裂状態で受けたらバルーン破裂
                if (GBalloon.BalloonCount > 0 & SPECIAL_CRASH_BALLOON)
                {
                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(5,this);
                    Status_Bomb = true;
                    GBalloon.CrashBalloon();
                    AttackBattler.USER.CrashBalloonCount++;
                }

                // Default damage, knockback and invincibility apply on every non-boss hit, whether
                // or not a balloon popped.
                SetDefaultDamage(DamageValue, PiyoriValue, InvicibleValue, x,y,VectorForceX, VectorForceY);
            }

            return bDamage;
        }

        public override bool GetDamage(Game_Object gameObject,
            int DamageValue, int PiyoriValue, int InvicibleValue, int x, int y,
            double VectorForceX, double VectorForceY)
        {

            // Hits from objects follow the same rules as hits from battlers, except in the bonus
            // state and in how boss damage is weighted; the pop and the kill are credited to the
            // object's OwnerBattler.
            bool bDamage = false;

            // In the bonus state, set by the balloon-alter special, no object hit does damage and
            // the result is always false; objects with objectPower 99 are ignored entirely.
            if (Status_Bonus)
            {
                if (gameObject.objectPower != 99)
                {
                    // Each bounce counts toward the limit of five; the sixth still bounces this
                    // object after InitializeBonus runs.
                    RefrectCount++;

                    if (RefrectCount > 5)
                    {
                        //反射５回したらボーナスステージの効果がなくなる
                        InitializeBonus();
                    }

                    BDF.Game_Sound.PlaySE(Game_Sound.SE.BOSSHIT);
                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(39,this);
                    //あたり判定
                    VectorX = 0;
                    // Flipping both direction flags turns the object back the way it came,
                    // diagonally.
                    gameObject.bMoveToTop = !gameObject.bMoveToTop;
                    gameObject.bMoveToLeft = !gameObject.bMoveToLeft;
                    // Twenty frames of invincibility keep the same object from bouncing again on
                    // the following frames.
                    InvincibleCount = 20;
                    BDF.Game_Sound.PlaySE(Game_Sound.SE.ENERGY_UP);
                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(6, 0, -32,this);
                }
            } else
            {
                // Boss hits from objects count half, truncated: an object dealing 25 adds 12 to
                // both totals, and InvincibleCount is 50 here against 20 for battler hits.
                if (bBossFlag)
                {
                    //ボスは落ちないことにする
                    GBalloon.BalloonCount = 4;

                    //ボス専用へっぽこあるごりずむ
                    if (gameObject.objectNumber == 36 | gameObject.objectNumber == 37)
                    {
                        Damage_Value = 5;
                    }

                    if (gameObject.objectNumber == 36 | gameObject.objectNumber == 37)
                    {
                        Damage_Value = 5;
                    }

                    BOSS_TotalDamage += (int)(DamageValue / 2.0);
                    USER.BossTotalDamage += (int)(DamageValue / 2.0);
                    Damage_Value = DamageValue / 2;
                    InvincibleCount = 50;

                    // When the total strictly exceeds BOSS_MAXHP, the kill is credited to the
                    // object's owner, and the early return skips the hit sound and flash below.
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
                   
                }else
                {
                    // Same balloon rules as the battler overload: report a kill only if no balloon
                    // was left before this hit.
                    if (GBalloon.BalloonCount == 0)
                    {
                        bDamage = true;
                    }
                    //ダメージを受けた場合被害なし。破裂状態で受けたらバルーン破裂
                    if (GBalloon.BalloonCount > 0 & SPECIAL_CRASH_BALLOON)
                    {
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(5, this);
                        Status_Bomb = true;
                        GBalloon.CrashBalloon();
                        gameObject.OwnerBattler.USER.CrashBalloonCount++;
                    }

                    SetDefaultDamage(DamageValue, PiyoriValue, InvicibleValue, x, y, VectorForceX, VectorForceY);
                }
            }
            return bDamage;
        }

        /// <summary>
        /// Applied to a battler touched during one of this battler's specials, with the special's
        /// number; number 99 shares the Throw effect.
        /// </summary>
        public override void SpecailDamage(Game_Battler crash_gb, int specail_number)
        {
            switch (specail_number)
            {
                case SPECIAL_BALLOONALTER:
                    break;
                case SPECIAL_JUSTICE:
                    // Justice only affects a target that is not invincible and is not this
                    // battler. The InvincibleCount set below belongs to this battler, not to the
                    // target.
                    if (crash_gb.InvincibleCount == 0 & crash_gb != this)
                    {

                        if (this.direction == 0)
                        {
                            crash_gb.VectorX = 0;
                        }
                        else
                        {
                            crash_gb.VectorX = 0;
                        }
                        crash_gb.VectorY = 5;
                        InvincibleCount = 20;
                        // The target's own GetDamage decides the outcome (120 damage, 5 stun, 10
                        // invincibility); a true return means it had no balloons, so it is sent
                        // into death flight with a message naming both players.
                        if (crash_gb.GetDamage(this, 120, 5, 10, crash_gb.X, crash_gb.Y, crash_gb.VectorX, crash_gb.VectorY))
                        {
                            crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + this.PLAYER_NAME + " のジャスティスで死亡", this);
                        }
                        // A boss attacker also pops one of the target's balloons directly, on top
                        // of whatever the target's GetDamage did.
                        if (bBossFlag)
                        {
                            //ボスはバルーンを割る事が出来る
                            if(crash_gb.GBalloon.BalloonCount > 0)crash_gb.GBalloon.CrashBalloon();
                        }
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(16, crash_gb); //Fire
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.EXPLOSION);
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(35, crash_gb); //Bomb
                        MonzetuComboCountUp();
                        BDF.Game_Screen.SetScreenShake(crash_gb, 4);
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(48, crash_gb); //Justice
                        // The line effect takes its x from this battler when direction is 0 and
                        // from the target otherwise; both use this battler's Y.
                        if (this.direction == 0)
                        {
                            BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(46, X + 128, Y + 16); //Justice Line
                        }
                        else
                        {
                            BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(47, crash_gb.X - 224, Y + 16); //Justice Line
                        }
                    }
                    break;
                case SPECIAL_THROW:
                case 99:
                    // Only a stunned or death-flying target gets a random sideways push: if the
                    // random value is non-negative, r % 20 lies between 0 and 19, so VectorX runs
                    // from 10 down to -9.
                    if (crash_gb.Status_PIYORI | crash_gb.Status_DeadFlight) crash_gb.VectorX = 10 - BDF.Game_System.GetRandomize160() % 20;
                    // The target is launched 20 upward relative to this battler's own vertical
                    // speed; elsewhere a smaller VectorY means moving up.
                    crash_gb.VectorY = this.VectorY - 20;
                    if (crash_gb.GetDamage(this, 100, 8, 10, crash_gb.X, crash_gb.Y, crash_gb.VectorX, crash_gb.VectorY))
                    {
                        crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + this.PLAYER_NAME + " の田中一郎・改で死亡", this);
                    }
                    if (bBossFlag)
                    {
                        //ボスはバルーンを割る事が出来る
                        if(crash_gb.GBalloon.BalloonCount > 0)crash_gb.GBalloon.CrashBalloon();
                    }
                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(24, crash_gb); //Typhoon
                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(23, crash_gb); //Fire
                    BDF.Game_Sound.PlaySE(Game_Sound.SE.EXPLOSION);
                    MonzetuComboCountUp();
                    BDF.Game_Screen.SetScreenShake(crash_gb, 4);
                    break;
                case SPECIAL_MAXCOMBO:
                    // Each touch pins the target 64 to the side this battler faces, so it stays in
                    // reach for the whole rush.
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
                    // This reads counter slot 11, which Specail's max-combo branch advances. At 15
                    // or more the hit is the heavy one (100 damage, VectorY 20, invincibility for
                    // this battler and a screen shake); below 15 it is a light 40-damage hit.
                    if (GAnim.Counter[11] >= 15)
                    {
                        crash_gb.VectorY = 20;
                        if (crash_gb.GetDamage(this, 100, 10, 10, crash_gb.X, crash_gb.Y, crash_gb.VectorForceX, crash_gb.VectorY))
                        {
                            crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + this.PLAYER_NAME + " のマキシマムコンボで死亡", this);
                        }
                        InvincibleCount = 20;
                        BDF.Game_Screen.SetScreenShake(crash_gb, 4);
                        MonzetuComboCountUp();
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(16, crash_gb); //Fire
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.EXPLOSION);
                    }
                    else
                    {
                        if (crash_gb.GetDamage(this, 40, 1, 1, crash_gb.X, crash_gb.Y, crash_gb.VectorForceX, crash_gb.VectorY))
                        {
                            crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + this.PLAYER_NAME + " のマキシマムコンボで死亡", this);
                        }

                    }
                    if (bBossFlag)
                    {
                        //ボスはバルーンを割る事が出来る
                        if(crash_gb.GBalloon.BalloonCount > 0)crash_gb.GBalloon.CrashBalloon();
                    }
                    // On even values of counter slot 10, an extra small combo count, effect and
                    // sound are added, so they fire on alternate frames rather than every frame.
                    if (GAnim.Counter[10] % 2 == 0)
                    {
                        MonzetuComboCountUp(false);
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(1, crash_gb); //Mini Bomb
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.EXPLOSION);
                    }
                    break;
            }
        }

        //------------------------------------------------------------------------------
        // public void SpecailDamage()
        // ダメージ計算用のスペシャル
        //------------------------------------------------------------------------------
        public override void SpecailDamage(Game_Battler crash_gb, int specail_number, Game_Object gameObject)
        {
            switch (specail_number)
            {
                case SPECIAL_BALLOONALTER:
                    break;
                case SPECIAL_JUSTICE:
                    break;
                case SPECIAL_THROW:
                    break;
            }
        }



        //------------------------------------------------------------------------------
        // public void SetSpecail()
        // 必殺技
        //------------------------------------------------------------------------------
        public override void Specail(int number)
        {
            int c;
            switch (number)
            {
                case SPECIAL_BALLOONALTER:
                    GAnim.Initialize(8);            			//	アニメーションいらない
                    isGraphicChange = true;
                    chrTouchRect = new Rect(0, 1, 32, 64);
                    chrAttackRect = new Rect(0, 0, 0, 0);
                            
                    // The balloon-alter frames change at c = 20, 35, 60 and 70; from 70 on, two
                    // frames alternate every 64 timer units.
                    c = GAnim.Counter[8];
                    if (c >= 0 & c < 20) chrBaseRect = new Rect(96, 64, 128, 128);
                    if (c >= 20 & c < 35) chrBaseRect = new Rect(128, 64, 160, 128);
                    if (c >= 35 & c < 60) chrBaseRect = new Rect(160, 64, 192, 128);
                    if (c >= 60 & c < 70) chrBaseRect = new Rect(224, 0, 256, 64);
                    if (c >= 70) {
                        if (BDF.Game_System.GameTimer.Time/ 64 % 2 == 0) {
                            chrBaseRect = new Rect(192, 64, 224, 128);
                        } else {
                            chrBaseRect = new Rect(224, 64, 256, 128);
                        }
                    }
                    if (c == 5) BDF.Game_Sound.PlaySE(Game_Sound.SE.APPEAR_MONSTER);
                    if (c == 70) BDF.Game_Sound.PlaySE(Game_Sound.SE.ENERGY_UP);
                    if (c == 70) BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(6, 0, -32,this); //Silent
                    
                    // The move runs for c = 0 through 150, about 151 frames. It then turns on the
                    // bonus state with all bonus stats at 1 and a fresh deflection count.
                    if (c >= 150) {
                        RefrectCount = 0;
                        Status_Bonus = true;							//	ビジュアルボーナス設定;
                        Bonusflight_power = 1;		//	飛行力は１
                        Bonusflight_chargeSpeed = 1;	//	飛行力チャージも１
                        BonusMAX_MoveSpeed = 1;		//	最高速度は１
                        Bonuscreate_BalloonSpeed = 1;	//	バルーンの膨張速度も１
                        BonusMonzetuUpValue = 1;		//	モンスターパワーの増加量は１
                        Status_UseSpecail = false;					//	スペシャル使用終了
                        GAnim.Counter[8] = 0;							//	アニメーションカウント初期化
                    }
                    GAnim.Counter[8]++;
                    break;
                case SPECIAL_JUSTICE:			//	ジャスティス！
                    // Justice lasts 11 frames (c = 0 to 10). Frames 0–3 are the windup; frames 4–9
                    // use a 64-wide frame with the touch rect shifted 16 right. The direction term
                    // picks the sheet row, 64 pixels per direction value.
                    GAnim.Initialize(ANM_INIT_JUSTICE);				//	アニメーションいらない
                    isGraphicChange = true;
                    DirectionLock = true;							//	左右の方向転換不能
                    chrTouchRect = new Rect(0, 1, 32, 64);
                    chrAttackRect = new Rect(0, 0, 0, 0);
                    c = GAnim.Counter[ANM_INIT_JUSTICE];
                    if (c >= 0 & c < 2) chrBaseRect = new Rect(96, 128 + direction * 64, 128, 192 + direction * 64);
                    if (c >= 2 & c < 4) chrBaseRect = new Rect(128, 128 + direction * 64, 160, 192 + direction * 64);
                    if (c >= 4 & c < 10) {
                        chrBaseRect = new Rect(160, 128 + direction * 64, 224, 192 + direction * 64);
                        chrTouchRect = new Rect(16, 1, 48, 64);
                    }
                    // Only at c == 4 does the attack rect exist: a 96-wide box beside the body on
                    // the facing side. A push of 5 is added only when horizontal speed is below 20
                    // either way, so a fast-moving battler keeps its speed.
                    if (c == 4) {
                        if (direction == 0) {
                            if (System.Math.Abs(VectorX) < 20) VectorX -= 5;		//	左にスピードがついてなかったらジャンプする
                            chrAttackRect = new Rect(-96, -32 , 0, 96);
                        } else {
                            chrAttackRect = new Rect(96 , -32 , 192, 96);
                            if (System.Math.Abs(VectorX) < 20) VectorX += 5;		//	右にスピードがついてなかったらジャンプする
                        }
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.ATK_BLOW);					//	効果音再生
                    }
                    GAnim.Counter[ANM_INIT_JUSTICE]++;
                    if (GAnim.Counter[ANM_INIT_JUSTICE] > 10) {
                        Status_UseSpecail = false;							//	スペシャル使用終了
                        GAnim.Counter[ANM_INIT_JUSTICE] = 0;
                    }
                    break;
                case SPECIAL_THROW:
                    // Throw winds up on c = 0–14. At 15 it jumps, and from then on attack rect
                    // equals the body rect, so the body itself is the hitbox.
                    GAnim.Initialize(ANM_INIT_THROW);					//　アニメーションいらない
                    isGraphicChange = true;
                    DirectionLock = true;						    	//　左右の方向転換不能
                    chrTouchRect = new Rect(0, 1, 32, 64);
                    chrAttackRect = new Rect(0, 0, 0, 0);
                    c = GAnim.Counter[ANM_INIT_THROW];
                    if (c >= 0 & c < 10) chrBaseRect = new Rect(96, 128 + direction * 64, 128, 192 + direction * 64);
                    if (c >= 10 & c < 15) chrBaseRect = new Rect(128, 128 + direction * 64, 160, 192 + direction * 64);
                    if (c == 15) {
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.ATK_BLOW);
                        // Any downward speed is cancelled first, so the jump always starts from at
                        // most 0. With flightGageCount 100, VectorY drops by 15 + 5.
                        if (VectorY > 0) VectorY = 0;						//　ジャンプ力を初期化
                        VectorY = VectorY - (15 + flightGageCount / 20);			//　上にジャンプ
                        if (direction == 0) {
                            VectorX = -15;									//　ダメージを与えた後に少し左に（後ろに）下がる
                        } else {
                            VectorX = 15;									//　ダメージを与えた後に少し右に（後ろに）下がる
                        }
                    }
                    if (c >= 15) {
                        chrTouchRect = new Rect(0, 0, 32, 64);
                        chrAttackRect = new Rect(0, 0, 32, 64);
                        chrBaseRect = new Rect(0, 192+direction*64, 64, 256+direction * 64); //　足を上げる
                    }
                    GAnim.Counter[ANM_INIT_THROW]++;
                    // The duration also grows with flightGageCount: at 100 the move ends once the
                    // counter passes 30 + 20 = 50. All motion is then stopped.
                    if (GAnim.Counter[ANM_INIT_THROW] > 30 + flightGageCount/5) {
                        VectorX = 0;
                        VectorY = 0;
                        Status_UseSpecail = false;							//	アニメーション終了
                        GAnim.Counter[ANM_INIT_THROW] = 0;
                    }
                    break;
                case SPECIAL_MAXCOMBO:				//４倍ラッシュ Ｆ１４
                    // Max combo dashes 10 toward the facing side at c = 0, then loops frames 8–15
                    // seven times, adding loopCount by one per loop, before the finishing jump.
                    GAnim.Initialize(11);			//	アニメーションいらない
                    isGraphicChange = true;
                    DirectionLock = true;						//	左右の方向転換不能
                    chrTouchRect = new Rect(8, 1, 58, 64);
                    chrAttackRect = new Rect(0, 0, 0, 0);
                    c = GAnim.Counter[11];
                    if (c == 0) {
                        loopCount = 0;
                        if (direction == 0) {
                            VectorX = -10;
                        } else {
                            VectorX = 10;
                        }
                    }
                    if (c >= 0 & c < 5) chrBaseRect = new Rect(96, 128 + direction * 64, 128, 192 + direction * 64);
                    if (c >= 5 & c < 8) chrBaseRect = new Rect(128, 128 + direction * 64, 160, 192 + direction * 64);
                    // While c is below 8 this test fails and the else branch runs; its frame
                    // ranges don't match yet, but its increment still advances the counter. In the
                    // loop phase VectorY is zeroed every frame so the battler hangs in the air,
                    // and a 64 by 64 attack rect is active.
                    if (loopCount < 7 & c >= 8) {
                        VectorY = 0;								//	落下スピードを変更しないため
                        chrAttackRect = new Rect(0, 0, 64, 64);
                        if (c % 2 == 0)BDF.Game_Sound.PlaySE(Game_Sound.SE.THROWING);
                        if (c >= 8 & c < 10) chrBaseRect = new Rect(160, 128 + direction * 64, 224, 192 + direction * 64);
                        if (c >= 10 & c < 12) chrBaseRect = new Rect(224, 128 + direction * 64, 288, 192 + direction * 64);
                        if (c >= 12 & c < 14) chrBaseRect = new Rect(288, 128 + direction * 64, 352, 192 + direction * 64);
                        if (c >= 14 & c < 16) chrBaseRect = new Rect(352, 128 + direction * 64, 416, 192 + direction * 64);
                        // At c = 15 the counter is set back to 8 instead of being incremented,
                        // which gives each loop 8 frames (c = 8 to 15). After the seventh loop,
                        // loopCount is 7 and the else branch takes over from c = 8.
                        if (c >= 15) {
                            GAnim.Counter[11] = 8;
                            loopCount ++;							//	ダメージをあたえる
                        } else {
                            GAnim.Counter[11] ++;
                        }
                    } else {
                        if (c >= 8 & c < 13) chrBaseRect = new Rect(96, 128 + direction * 64, 128, 192 + direction * 64);	//	待機
                        if (c >= 13 & c < 15) chrBaseRect = new Rect(128, 128 + direction * 64, 160, 192 + direction * 64);
                        // The finishing jump happens only once the loops are done, because c
                        // reaches 15 in this branch only after loopCount is 7. The move ends when
                        // the counter passes 30.
                        if (c == 15) {
                            BDF.Game_Sound.PlaySE(Game_Sound.SE.ATK_BLOW);
                            if (VectorY > 0) VectorY = 0;		//	ジャンプ力を初期化
                            VectorY = VectorY - 15;				//	上にジャンプ
                            if (direction == 0) {
                                VectorX = -15;					//	ダメージを与えた後に少し左に（後ろに）下がる
                            } else {
                                VectorX = 15;					//	ダメージを与えた後に少し右に（後ろに）下がる
                            }
                        }
                        if (c >= 15 & c < 30) {
                            chrTouchRect = new Rect(0, 0, 32, 64);
                            chrAttackRect = new Rect(0, 0, 32, 64);
                            chrBaseRect = new Rect(0, 192 + direction * 64, 64, 256 + direction * 64); //　足を上げる
                        }
                        GAnim.Counter[11]++;
                        if (GAnim.Counter[11] > 30) {
                            Status_UseSpecail = false;						//	アニメーション終了
                            GAnim.Counter[11] = 0;
                        }
                    }
                    break;
                case 99:
                    // Special 99 uses slot 11 like max combo, but loopCount % 2 replaces
                    // direction, so each repeat alternates both the sprite row and the side it
                    // pushes toward.
                    GAnim.Initialize(11);							//	アニメーションいらない
                    isGraphicChange = true;
                    DirectionLock = true;								//	左右の方向転換不能
                    chrTouchRect = new Rect(0, 1, 32, 64);
                    chrAttackRect = new Rect(0, 0, 0, 0);
                    c = GAnim.Counter[11];
                    if (c == 0) loopCount = 0;
                    if (c >= 0 & c < 10) chrBaseRect = new Rect(96, 128 + loopCount%2*64, 128, 192 + loopCount%2*64);
                    if (c >= 10 & c < 15) chrBaseRect = new Rect(128, 128 + loopCount%2*64, 160, 192 + loopCount%2*64);
                    if (c == 15) {
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.ATK_BLOW);               			//	上に吹き飛ぶ
                            VectorY = -15;                              //	上にジャンプ
                            if (loopCount%2 == 0) {
                                VectorX = -15;							//	ダメージを与えた後に少し左に（後ろに）下がる
                            } else {
                                VectorX = 15;							//	ダメージを与えた後に少し右に（後ろに）下がる
                            }
                    }
                    if (c >= 15) {
                        chrTouchRect = new Rect(0, 0, 32, 64);
                        chrAttackRect = new Rect(0, 0, 32, 64);
                        chrBaseRect = new Rect(0, 192 + loopCount % 2 * 64, 64, 256 + loopCount % 2 * 64); //　足を上げる
                    }
                    GAnim.Counter[11]++;
                    // After the counter passes 20, the move restarts at 10 while loopCount is
                    // below 5. With loopCount running from 0 to 5, that gives six kicks in all
                    // before motion is zeroed and the special ends.
                    if (GAnim.Counter[11] > 20) {
                        if (loopCount < 5) {
                            loopCount++;
                            GAnim.Counter[11] = 10;
                        } else {
                            VectorX = 0;
                            VectorY = 0;

                            Status_UseSpecail = false;							//	アニメーション終了
                            GAnim.Counter[11] = 0;
                        }
                    }
                    break;
            }
        }



        //
        // public void Graphic_PIYORI()
        // 見た目
        //
        public override void Graphic_PIYORI()
        {
            // Unlike the other Graphic_ methods, this one does not check isGraphicChange, so it
            // sets its frame even after another of them has already run.
            GAnim.Initialize(ANM_INIT_PIYORI);                    //アニメーションは必要ないです。
            isGraphicChange = true;
            chrTouchRect = new Rect(0, 1, 32, 63);
            chrBaseRect = new Rect(0, 128, 32, 192);
        }

        //
        // public void Graphic_DeathFlight()
        // 墜落状態の見た目
        //
        public override void Graphic_DeathFlight()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(ANM_INIT_DEADFLIGHT);               //アニメーションは必要ないです。
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 1, 32, 63);
                // Time / 64 % 2 switches between two frames every 64 timer units: a Time of 130
                // gives 2, which is even, so the first frame is shown.
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 128, 32, 192);
                }
                else
                {
                    chrBaseRect = new Rect(32, 128, 64, 192);
                }
            }
        }

        //
        // public void Graphic_Damage()
        // ダメージを受けた状態の見た目
        //
        public override void Graphic_Damage()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(ANM_INIT_DAMAGE);
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 1, 32, 63);
                // The frame's x shifts left by 32 per direction value: direction 0 gives 128–160,
                // direction 1 gives 96–128. The balloon-crash state below uses the same frame.
                chrBaseRect = new Rect(128 - direction * 32, 0, 160 - direction * 32, 64);
            }
        }

        //
        // public void Graphic_CreateBalloon()
        // 膨張している状態の見た目
        //
        public override void Graphic_CreateBalloon()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(ANM_INIT_CREATEBALLOON);//アニメーションは必要ないです。
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 1, 32, 63);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    // The two inflating frames come from different rows, 64 and 128, of the same
                    // column.
                    chrBaseRect = new Rect(64, 64, 96, 128);
                }
                else
                {
                    chrBaseRect = new Rect(64, 128, 96, 192);
                }
            }
        }

        //
        // public void Graphic_BalloonCrash()
        // バルーンが破裂した状態
        //
        public override void Graphic_BalloonCrash()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(ANM_INIT_BALLOONCRASH);                    //アニメーションは必要ないです。
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 1, 32, 63);

                chrBaseRect = new Rect(128 - direction * 32, 0, 160 - direction * 32, 64);
            }
        }

        //
        // public void Graphic_Stand
        // 待機状態の見た目
        //
        public override void Graphic_Stand()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(ANM_INIT_STAND);	                    //アニメーションいらない
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 1, 32, 63);
                // The stand counter advances only here. Frames 0–149 show the idle pair, 150–159 a
                // single frame, and 160 onward a second pair.
                int c = GAnim.Counter[ANM_INIT_STAND];
                if (c >= 0 & c < 150) {
                    if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0) {
                        chrBaseRect = new Rect(64, 0, 96, 64);
                    } else {
                        chrBaseRect = new Rect(192, 0, 224, 64);
                    }
                }
                if (c >= 150 & c < 160) chrBaseRect = new Rect(224, 0, 256, 64);
                if (c >= 160) {
                    if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0) {
                        chrBaseRect = new Rect(192, 64, 224, 128);
                    } else {
                        chrBaseRect = new Rect(224, 64, 256, 128);
                    }
                }
                // Once the counter reaches 200 it goes back to 160, so after the first 160 frames
                // the stand animation loops over the second pair.
                if (c >= 200) {
                    GAnim.Counter[ANM_INIT_STAND] = 160;
                }
                GAnim.Counter[ANM_INIT_STAND] ++;
            }
        }

        //
        // public void Graphic_MoveLeft
        // 左方向への移動の見た目
        //
        public override void Graphic_MoveLeft()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(ANM_INIT_MOVE);                    //アニメーションは必要ないです。
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 1, 32, 63);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    // Moving left uses the row-64 frame pair, the same pair as the westward flight
                    // methods.
                    chrBaseRect = new Rect(0, 64, 32, 128);
                }
                else
                {
                    chrBaseRect = new Rect(32, 64, 64, 128);
                }
            }
        }

        //
        // public void Graphic_MoveRight
        // 右方向への移動の見た目
        //
        public override void Graphic_MoveRight()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(ANM_INIT_MOVE);                    //アニメーションは必要ないです。
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 1, 32, 63);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    // Moving right uses the row-0 frame pair, which the eastward flight methods
                    // reuse.
                    chrBaseRect = new Rect(0, 0, 32, 64);
                }
                else
                {
                    chrBaseRect = new Rect(32, 0, 64, 64);
                }
            }
        }

        //
        // public void Graphic_flightSouthWest()
        //
        public override void Graphic_flightSouthWest()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(ANM_INIT_FLIGHT);                    //アニメーションは必要ないです。
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 1, 32, 63);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    // The westward flight methods show the walking-left frames, switched every 64
                    // timer units.
                    chrBaseRect = new Rect(0, 64, 32, 128);
                }
                else
                {
                    chrBaseRect = new Rect(32, 64, 64, 128);
                }
            }
        }

        //
        // public void Graphic_flightWest()
        //
        public override void Graphic_flightWest()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(ANM_INIT_FLIGHT);                    //アニメーションは必要ないです。
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 1, 32, 63);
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

        //
        // public void Graphic_flightNorthWest()
        //
        public override void Graphic_flightNorthWest()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(ANM_INIT_FLIGHT);                    //アニメーションは必要ないです。
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 1, 32, 63);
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

        //
        // public void Graphic_flightNorth()
        //
        public override void Graphic_flightNorth()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(ANM_INIT_FLIGHT);                    //アニメーションは必要ないです。
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 1, 32, 63);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    // The north and south flight methods share the row-128 pair that the stun and
                    // death-flight states also use.
                    chrBaseRect = new Rect(0, 128, 32, 192);
                }
                else
                {
                    chrBaseRect = new Rect(32, 128, 64, 192);
                }
            }
        }

        //
        // public void Graphic_flightNorthEast()
        //
        public override void Graphic_flightNorthEast()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(ANM_INIT_FLIGHT);                    //アニメーションは必要ないです。
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 1, 32, 63);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    // The eastward flight methods reuse the walking-right frames.
                    chrBaseRect = new Rect(0, 0, 32, 64);
                }
                else
                {
                    chrBaseRect = new Rect(32, 0, 64, 64);
                }
            }
        }

        //
        // public void Graphic_flightSouth()
        //
        public override void Graphic_flightSouth()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(ANM_INIT_FLIGHT);                    //アニメーションは必要ないです。
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 1, 32, 63);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 128, 32, 192);
                }
                else
                {
                    chrBaseRect = new Rect(32, 128, 64, 192);
                }
            }
        }

        //
        // public void Graphic_flightSouthEast()
        //
        public override void Graphic_flightSouthEast()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(ANM_INIT_FLIGHT);                    //アニメーションは必要ないです。
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 1, 32, 63);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    // South-east, like north-east and east, shows the row-0 pair.
                    chrBaseRect = new Rect(0, 0, 32, 64);
                }
                else
                {
                    chrBaseRect = new Rect(32, 0, 64, 64);
                }
            }
        }

        //
        // public void Graphic_flightEast()
        //
        public override void Graphic_flightEast()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(ANM_INIT_FLIGHT);                    //アニメーションは必要ないです。
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 1, 32, 63);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    // Same frames as MoveRight; only the animation slot passed to Initialize
                    // differs.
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

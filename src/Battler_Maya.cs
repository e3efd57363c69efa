/*
 * Defines one playable battler. The constructor sets its stats, sprite sheet paths, hit boxes and
 * special costs. canSpecial pays a special's cost from the gauge, Specail advances the running
 * special by one frame, and SpecailDamage applies a special's effect to a battler it touches.
 * Specials and the Graphic_ methods all write the shared chrBaseRect, chrTouchRect, chrAttackRect
 * and isGraphicChange fields. Each special keeps its frame in its own GAnim.Counter slot: 8 for
 * specials 1 and 99, and 9, 10 and 11 for specials 2, 3 and 4. A special ends by clearing
 * Status_UseSpecail and zeroing that slot.
 */
using Yanesdk.Draw;

namespace BDF2007
{
	class Battler_Maya : Game_Battler, Interface_Battler, Interface_Graphic_Pattern
	{

		/// <summary>
		/// Fills the inherited fields that tune this battler and stores number as Battler_Number.
		/// Rectangles in this class are written as left, top, right, bottom, so (0, 0, 32, 64) is a
		/// 32 by 64 cell.
		/// </summary>
		public Battler_Maya(int number)
		{
            GAnim.bInitialize[0] = false;
			Battler_Number = number;
			MonzetuUpValue = 4;
			MoveSpeed = 1;
			Toughness = 10;
			MAX_MoveSpeed = 5;
            flight_power = 4;
			flight_chargeSpeed = 5;
            create_BalloonSpeed = 2.5f;
            MAX_BalloonCount = 4;
			chrBaseRect = new Rect(0, 0, 32, 64);
			// The touch box drops the top 6 pixels of the 32 by 64 base cell.
			chrTouchRect = new Rect(0, 6, 32, 63);
			pictuer_name = "./dat/chr/maya.png";
			class_version = 1;
			class_name = "マヤ";
			cutin_pictuer_name = "./dat/chr/maya_cutin.png";
			crisis_pictuer_name = "./dat/chr/maya_crisis.png";
			AI = new AI_Maya(this);
            // The balloon holder is built from MAX_BalloonCount, so that field must be set before
            // this call.
            GBalloon = new Game_Balloon(MAX_BalloonCount, this);
			selectViewOffsetX = 50;
			selectViewOffsetY = 50;
            GRockon = new Game_Rockon(this);
			
			BATTLER_COST = 510;

            // Only indexes 1 to 4 are set here, and canSpecial reads SPECIAL_COST by the same
            // number. With these values special 1 (cost 40) plays no cut-in, while specials 2, 3
            // and 4 do.
            SPECIAL_COST[1] = 40;
            SPECIAL_COST[2] = 150;
            SPECIAL_COST[3] = 100;
            SPECIAL_COST[4] = 300;

		}

        /// <summary>
        /// スペシャル発動可能かどうかの判定
        /// </summary>
        public override bool canSpecial(int special_number)
        {
 
            // A gauge exactly equal to the cost is enough. For example, with a gauge of 120 and
            // special 3 (cost 100), the gauge is lowered by 100, a cut-in starts because the cost
            // is at least 100, and true is returned. With a gauge of 90 nothing changes and false
            // is returned.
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

        private double vx;
        /// <summary>
        /// bIcecle and IcecleType are chosen only on frame 0 of special 1 and must survive the
        /// frames after it, which is why they are fields rather than locals.
        /// </summary>
        private bool bIcecle;
        private int IcecleType;

        /// <summary>
        /// Returns true only for a non-boss battler that has no balloons when the hit arrives. The
        /// check runs before any balloon is crashed, so a hit that pops the last balloon still
        /// returns false. A boss always returns false; it dies through SetDeathFlight instead, once
        /// its accumulated damage passes BOSS_MAXHP.
        /// </summary>
        public override bool GetDamage(Game_Battler AttackBattler, int DamageValue, int PiyoriValue, int InvicibleValue, int x, int y, double VectorForceX, double VectorForceY)
        {
            bool b = false;

            if (bBossFlag)
            {
                // A boss is refilled to four balloons on every hit, so the balloon-crash path
                // below never applies to it.
                GBalloon.BalloonCount = 4;
                if (BDF.Game_System.bEasyMode)
                {
                    // Easy mode doubles what counts toward boss damage: a hit of 100 adds 200 to
                    // both totals, against 125 in normal mode. Damage_Value gets half the raw
                    // value by integer division, so 101 gives 50.
                    BOSS_TotalDamage += (int)(DamageValue * 2d);
                    USER.BossTotalDamage += (int)(DamageValue * 2d);
                    Damage_Value = DamageValue / 2;
                    InvincibleCount = 10;
                }
                else
                {
                    BOSS_TotalDamage += (int)(DamageValue * 1.25);
                    USER.BossTotalDamage += (int)(DamageValue * 1.25);
                    Damage_Value = DamageValue / 2;
                    InvincibleCount = 20;
                }
                BDF.Game_Sound.PlaySE(Game_Sound.SE.BOSSHIT);
                BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(39, this);
                Status_Invisible = false;
                // The comparison is strictly greater: with BOSS_MAXHP 1000, a total of exactly
                // 1000 does not end the boss. The death message is empty, and a screenshot is
                // flagged only when the attacker's PLAYER_ID is MY_ID.
                if( BOSS_TotalDamage > BOSS_MAXHP )
                {
                    this.SetDeathFlight("", AttackBattler);
                    if (AttackBattler.PLAYER_ID == BDF.Game_Battlers.MY_ID)
                    {
                        BDF.Game_Screen.bScreenShot = true;
                    }
                }
            }
            else
            {
                // b is taken before CrashBalloon runs, so it reflects the balloon count the hit
                // arrived with.
                if (GBalloon.BalloonCount == 0)
                {
                    b = true;
                }

                // A balloon is crashed only when SPECIAL_CRASH_BALLOON is set and at least one
                // balloon remains; the attacker's user gets the crash counted.
                if (GBalloon.BalloonCount > 0 & SPECIAL_CRASH_BALLOON)
                {
                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(5, this);
                    Status_Bomb = true;
                    GBalloon.CrashBalloon();
                    AttackBattler.USER.CrashBalloonCount++;

                }

                //プレイヤー共通のダメージ処理を行う。。
                this.SetDefaultDamage(DamageValue, PiyoriValue, InvicibleValue, x, y, VectorForceX, VectorForceY);

            }
            return b;

        }
        /// <summary>
        /// Same flow as the battler overload, except that credit and death go to the object's
        /// OwnerBattler and the scaling differs. In easy mode a hit of 100 adds 100 and sets 20
        /// invincible counts; in normal mode it adds 100 / 1.25 = 80 and sets 50.
        /// </summary>
        public override bool GetDamage(Game_Object gameObject, int DamageValue, int PiyoriValue, int InvicibleValue, int x, int y, double VectorForceX, double VectorForceY)
        {
            bool b = false;

            if (bBossFlag)
            {
                GBalloon.BalloonCount = 4;
                if (BDF.Game_System.bEasyMode)
                {
                    BOSS_TotalDamage += (int)DamageValue;
                    USER.BossTotalDamage += (int)DamageValue;
                    Damage_Value = DamageValue / 2;
                    InvincibleCount = 20;
                }
                else
                {
                    // The cast truncates, so a hit of 101 gives 80.8 and adds 80.
                    BOSS_TotalDamage += (int)(DamageValue / 1.25);
                    USER.BossTotalDamage += (int)(DamageValue / 1.25);
                    Damage_Value = DamageValue / 2;
                    InvincibleCount = 50;
                }
                BDF.Game_Sound.PlaySE(Game_Sound.SE.BOSSHIT);
                BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(39, this);
                Status_Invisible = false;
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

                if (GBalloon.BalloonCount == 0)
                {
                    b = true;
                }

                if (GBalloon.BalloonCount > 0 & SPECIAL_CRASH_BALLOON)
                {
                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(5, this);
                    Status_Bomb = true;
                    GBalloon.CrashBalloon();
                    gameObject.OwnerBattler.USER.CrashBalloonCount++;
                }

                //プレイヤー共通のダメージ処理を行う。。
                this.SetDefaultDamage(DamageValue, PiyoriValue, InvicibleValue, x, y, VectorForceX, VectorForceY);
            }
            return b;
        }

        /// <summary>
        /// Applies the contact effect of special specail_number to crash_gb; cases 2 and 4 have no
        /// effect here. Every active case skips a target whose InvincibleCount is not 0.
        /// </summary>
        public override void SpecailDamage(Game_Battler crash_gb, int specail_number)
        {

            switch (specail_number)
            {

                case 1:
                    if (crash_gb.InvincibleCount == 0)
                    {
                        // Velocity is zeroed first, so the knock vector handed to GetDamage is (0,
                        // 0).
                        crash_gb.VectorX = 0;
                        crash_gb.VectorY = 0;

                        // A true result means the target had no balloons left, so it is sent
                        // flying with a death message naming both players.
                        if (crash_gb.GetDamage(this, 100, 3, 10, crash_gb.X, crash_gb.Y, crash_gb.VectorX, crash_gb.VectorY))
                        {
                            crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + this.PLAYER_NAME + " の氷雅烈風剣で死亡", this);
                        }
                        // When this battler is a boss, the target also loses one balloon on top of
                        // the normal damage handling.
                        if (this.bBossFlag)
                        {
                            if (crash_gb.GBalloon.BalloonCount > 0) crash_gb.GBalloon.CrashBalloon();
                        }
                        // Rewinds this battler's special-1 frame counter to 8. Specail(1) then
                        // replays frames 8 to 14 and reaches frame 15 again, applying the 10-speed
                        // dash once more.
                        this.GAnim.Counter[8] = 8;
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(42, crash_gb);
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.ATK_ICE);
                        this.MonzetuComboCountUp();
                        BDF.Game_Screen.SetScreenShake(crash_gb, 4);

                    }
                    break;

                case 2:

                    break;

                case 3:
                    if (crash_gb.InvincibleCount == 0)
                    {

                        // The target loses its horizontal push and gets its vertical speed minus
                        // 20. For example, with VectorY 5 the vector passed is (0, -15).
                        if (crash_gb.GetDamage(this, 100, 4, 10, crash_gb.X, crash_gb.Y, 0, crash_gb.VectorY - 20))
                        {
                            crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + this.PLAYER_NAME + " のエクストリームが直撃し戦死", this);
                        }
                        if (this.bBossFlag)
                        {
                            if (crash_gb.GBalloon.BalloonCount > 0) crash_gb.GBalloon.CrashBalloon();
                        }
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(13, crash_gb);
                        BDF.Game_Screen.SetScreenShake(crash_gb, 4);
                        this.MonzetuComboCountUp();
                    }
                    break;

                case 4:

                    break;

                case 99:
                    // Zeroing velocity before the call makes the vector passed exactly (0, -20).
                    crash_gb.VectorY = 0;
                    crash_gb.VectorX = 0;
                    if (crash_gb.InvincibleCount == 0)
                    {
                        if (crash_gb.GetDamage(this, 100, 4, 10, crash_gb.X, crash_gb.Y, 0, crash_gb.VectorY - 20))
                        {
                            crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + this.PLAYER_NAME + " の氷風烈火斬が炸裂し戦死", this);
                        }
                        if (bBossFlag)
                        {
                            if (crash_gb.GBalloon.BalloonCount > 0) crash_gb.GBalloon.CrashBalloon();
                        }
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(42, crash_gb);
                        // This battler moves to the target's X position.
                        this.X = crash_gb.X;
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.ATK_ICE);
                        this.MonzetuComboCountUp();
                        BDF.Game_Screen.SetScreenShake(crash_gb, 4);


                    }
                    break;
            }
        }
        /// <summary>
        /// Variant for hits delivered through a Game_Object; only case 1 has an effect. The
        /// object's owner is never hit by it. Any other battler is hit when Game_Style is 5, or
        /// when its team differs from the owner's.
        /// </summary>
        public override void SpecailDamage(Game_Battler crash_gb, int specail_number, Game_Object gameObject)
        {

            switch (specail_number)
            {

                case 1:
                    if ((crash_gb.InvincibleCount == 0) & crash_gb != gameObject.OwnerBattler)
                    {
                        if(BDF.BDFPacket.Game_Style == 5 || crash_gb.USER.TeamID != gameObject.OwnerBattler.USER.TeamID)
                        {
                            if (gameObject.objectDirection == 0) vx = crash_gb.VectorX - gameObject.VectorX ;
                            if (gameObject.objectDirection == 1) vx = crash_gb.VectorX + gameObject.VectorX ;
                            // Deals 80 damage instead of the 100 of the body-contact version, and
                            // the death message credits this battler.
                            if (crash_gb.GetDamage(this, 80, 3, 10, crash_gb.X, crash_gb.Y, crash_gb.VectorX, crash_gb.VectorY))
                            {
                                crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + this.PLAYER_NAME + " のアイシクルインパクトで死亡", this);
                            }
                            if (this.bBossFlag)
                            {
                                if (crash_gb.GBalloon.BalloonCount > 0) crash_gb.GBalloon.CrashBalloon();
                            }

                            BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(42, crash_gb);
                            BDF.Game_Sound.PlaySE(Game_Sound.SE.ATK_ICE);
                            BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(01, crash_gb);
                            this.MonzetuComboCountUp();
                            BDF.Game_Screen.SetScreenShake(crash_gb, 4);

                        }
                    }
                    break;

                case 2:

                    break;

                case 3:

                    break;

                case 4:

                    break;
            }
        }

        /// <summary>
        /// Advances special number by one frame per call, using a per-special GAnim counter as the
        /// frame number c. Frame ranges select the sprite, touch and attack boxes, and sounds fire
        /// on single frames. The last frame clears Status_UseSpecail and zeroes the counter, so the
        /// next use starts at frame 0.
        /// </summary>
        public override void Specail(int number)
        {
            int c;
            switch (number)
            {
                case 1:
                    GAnim.Initialize(8);
                    // c is read before the counter is increased, so every check in one call sees
                    // the same frame.
                    c = GAnim.Counter[8];
					// The form of special 1 is chosen once, on frame 0. With flightGageCount 0 it
					// is the sword dash, with 50 the type 0 icicle, and with 80 or more the type 1
					// icicle.
					if(c==0)
                    {
                        bIcecle = false;
                        if (this.flightGageCount > 0)
                        {
                            bIcecle = true;
                            if (this.flightGageCount >= 80)
                            {
                                IcecleType = 1;
                            }
                            else
                            {
                                IcecleType = 0;
                            }
                        }
                    }
                    if( !bIcecle )
                    {
                        isGraphicChange = true; 
                        DirectionLock = true;
                        chrTouchRect = new Rect(0, 6, 48, 64);
                        chrAttackRect = new Rect(0, 0, 0, 0);
                        // Frames 0 to 7 and 8 to 14 show two wind-up cells on row 256 + direction
                        // * 64, which is 256 for direction 0 and 320 for direction 1.
                        if (c >= 0 & c < 8) chrBaseRect = new Rect(0, 256 + direction * 64, 48, 320 + direction * 64);
                        // Frame 15 launches the dash: direction 0 sets VectorX to -10, any other
                        // direction sets it to +10.
                        if (c == 15)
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
                        if (c >= 8 & c < 15) chrBaseRect = new Rect(48, 256 + direction * 64, 96, 320 + direction * 64);
                        // From frame 15 on, the attack box covers 64 pixels on the facing side and
                        // the touch box shifts to x 64 to 96. The 128-wide cell flips every 64
                        // timer units; Time 130 gives 130 / 64 = 2, which is even, so the first
                        // cell is shown.
                        if (c >= 15)
                        {
                            chrTouchRect = new Rect(64, 6, 96, 64);
                            if (direction == 0)
                            {
                                chrAttackRect = new Rect(0, 0, 64, 64);
                            }
                            else
                            {
                                chrAttackRect = new Rect(64, 0, 128, 64);
                            }
                            if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                            {
                                chrBaseRect = new Rect(96, 256 + direction * 64, 224, 320 + direction * 64);
                            }
                            else
                            {
                                chrBaseRect = new Rect(224, 256 + direction * 64, 352, 320 + direction * 64);
                            }
                            
                        }
                        // The sword sound plays on frame 13, two frames before the dash starts.
                        if (c == 13)
                        {
                            BDF.Game_Sound.PlaySE(Game_Sound.SE.ATK_SWORD);
                        }
                        GAnim.Counter[8] += 1;
                        // Reaching 30 ends the special, so the sword form lasts 30 calls unless
                        // SpecailDamage rewinds the counter.
                        if (GAnim.Counter[8] >= 30)
                        {
                            Status_UseSpecail = false;
                            GAnim.Counter[8] = 0;
                        }
                    }
                    else
                    {
                        isGraphicChange = true;
                        DirectionLock = true;
                        chrTouchRect = new Rect(0, 6, 48, 64);
                        // The attack box stays empty in this form, so this battler's own body
                        // deals no damage during the icicle variant.
                        chrAttackRect = new Rect(0, 0, 0, 0);
                        if (c >= 0 & c < 8) chrBaseRect = new Rect(0, 256 + direction * 64, 48, 320 + direction * 64);
                        if (c == 15)
                        {
                            // On frame 15 one map object is added. Type 0 adds kind 69 at X2, Y2 -
                            // 2. Type 1 adds kind 68 at X2 - 64 when direction is 0 and at X2 when
                            // direction is 1.
                            if (IcecleType == 0)
                            {
                                BDF.Game_Map.map_objcts.Add(new Game_Object(this.X2, this.Y2 - 2, 69, this));
                            }
                            if (IcecleType == 1)
                            {
                                BDF.Game_Map.map_objcts.Add(new Game_Object(this.X2 - 64 + direction * 64, this.Y2 - 16, 68, this));
                            }
                           
                        }

                        if (c >= 8 & c < 15) chrBaseRect = new Rect(48, 256 + direction * 64, 96, 320 + direction * 64);
                        if (c >= 15)
                        {
                            // The row uses 512 - direction * 64, the reverse of the wind-up rows:
                            // direction 0 reads 512 to 576, and direction 1 reads 448 to 512.
                            chrBaseRect = new Rect(0, 512 - direction*64, 128, 576 - direction*64);
                            chrTouchRect = new Rect(96, 0, 128, 64);
                            
                        }
                        if (c == 13)
                        {
                            BDF.Game_Sound.PlaySE(Game_Sound.SE.ATK_SWORD);
                        }
                        GAnim.Counter[8] += 1;
                        if (GAnim.Counter[8] >= 30)
                        {
                            Status_UseSpecail = false;
                            GAnim.Counter[8] = 0;
                        }
                    }
                    break;

                // Charge pose that cycles over three 48-wide cells with x = (Time / 64 % 3) * 48,
                // so Time 150 gives 2 and x 96. From frame 80 on, a fixed cell at x 144 is shown.
                case 2:
                    GAnim.Initialize(9);
                    isGraphicChange = true;
                    DirectionLock = true;
                    chrTouchRect = new Rect(0, 6, 48, 64);
                    chrAttackRect = new Rect(0, 0, 0, 0);
                    c = GAnim.Counter[9];
                    if (c >= 0 & c < 80) chrBaseRect = new Rect(BDF.Game_System.GameTimer.Time / 64 % 3 * 48, 384, 48 + BDF.Game_System.GameTimer.Time / 64 % 3 * 48, 384 + 64);
                    if (c == 0)
                    {
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.ENERGY_UP);
                    }
                    if (c >= 80) chrBaseRect = new Rect(144, 384, 192, 384 + 64);

                    GAnim.Counter[9]++;
                    // The test follows the increment, so the counter runs 0 to 85 and the special
                    // ends on the 86th call. That call turns on Status_Shadow with ShadowUseCount
                    // reset to 0; special 3 reads Status_Shadow.
                    if (GAnim.Counter[9] > 85)
                    {
						this.ShadowUseCount = 0;
                        Status_Shadow = true;
                        Status_UseSpecail = false;
                        GAnim.Counter[9] = 0;
                    }
                    break;

                case 3:
                    GAnim.Initialize(10);
                    isGraphicChange = true;
                    // DirectionLock is false here, unlike in the other specials, so direction can
                    // change mid-animation and the rows that depend on it follow the change.
                    DirectionLock = false;
                    chrTouchRect = new Rect(0, 1, 32, 64);
                    // The attack box is cleared at the start of every call and set only on frame
                    // 22, so the burst can hit during that single frame.
                    chrAttackRect = new Rect(0, 0, 0, 0);
                    c = GAnim.Counter[10];
                    if (c >= 0 & c < 8) chrBaseRect = new Rect(0, 256 + direction * 64, 48, 320 + direction * 64);
                    if (c >= 8 & c < 15) chrBaseRect = new Rect(48, 256 + direction * 64, 96, 320 + direction * 64);
                    if (c >= 15 & c < 18)
                    {
                        chrTouchRect = new Rect(16 + 48, 6, 48 + 48, 64);
                        // Cells from frame 15 on grow to 128 wide, and from frame 18 on they are
                        // 128 tall, using row direction * 128.
                        chrBaseRect = new Rect(48 + 48, 128 + direction * 64, 96 + 128, 128 + 64 + direction * 64);
                    }
                    if (c >= 18 & c < 21)
                    {
                        chrTouchRect = new Rect(48, 40, 80, 96);
                        chrBaseRect = new Rect(0 + 224, direction * 128, 1 * 128 + 224, 128 + direction * 128);
                    }
                    if (c >= 22)
                    {
                        chrTouchRect = new Rect(48, 40, 80, 96);
                        chrBaseRect = new Rect(32 + 352 - 32, direction * 128, 1 * 128 + 32 + 352 - 32, 128 + direction * 128);
                    }
                    if (c == 22)
                    {
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.BURST);
                        // The box spans x from -128 to 128, and its top edge is -Y, the negated
                        // vertical position.
                        chrAttackRect = new Rect(-128, -Y, 128, 64);
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(43, 0, -96, this);
                        // If special 2 has left Status_Shadow on, the same flash is also added at
                        // every stored shadow position.
                        if (Status_Shadow)
                        {
                            for (System.Collections.Generic.LinkedListNode<Game_Shadow> node = ShadowXY.First; node != null; node = node.Next)
                            {
                                BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(43, node.Value.X, node.Value.Y);
                            }
                        }
                    }
                    GAnim.Counter[10]++;
                    // Ends after 61 calls, with the counter running 0 to 60.
                    if (GAnim.Counter[10] > 60)
                    {
                        Status_UseSpecail = false;
                        GAnim.Counter[10] = 0;
                    }
                    break;

                // Same charge pose as special 2, but 91 calls long. At the end Status_Clockup is
                // turned on, ClockupValue is reset to 0 and the clock-up sound plays.
                case 4:
                    GAnim.Initialize(11);
                    c = GAnim.Counter[11];
                    isGraphicChange = true;
                    DirectionLock = true;
                    chrTouchRect = new Rect(0, 6, 48, 64);
                    chrAttackRect = new Rect(0, 0, 0, 0);
                    if (c >= 0 & c < 80) chrBaseRect = new Rect(BDF.Game_System.GameTimer.Time / 64 % 3 * 48, 384, 48 + BDF.Game_System.GameTimer.Time / 64 % 3 * 48, 384 + 64);
                    if (c >= 80) chrBaseRect = new Rect(144, 384, 192, 384 + 64);
                    if (c == 0)
                    {
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.ENERGY_UP);
                    }
                    GAnim.Counter[11]++;
                    if (GAnim.Counter[11] > 90)
                    {
                        Status_Clockup = true;
                        ClockupValue = 0;
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.CLOCK_UP);
                        Status_UseSpecail = false;
                        GAnim.Counter[11] = 0;
                    }
                    break;

                // Dash on counter 8 that shares the wind-up of the sword form of special 1. Frame
                // 15 first sets VectorX to ±10 and then, in the block below, overwrites it with
                // ±30, so the dash starts at 30.
                case 99:
                    GAnim.Initialize(8);
                    c = GAnim.Counter[8];
                    isGraphicChange = true;
                    DirectionLock = true;
                    chrTouchRect = new Rect(0, 6, 48, 64);
                    chrAttackRect = new Rect(0, 0, 0, 0);
                    if (c >= 0 & c < 8) chrBaseRect = new Rect(0, 256 + direction * 64, 48, 320 + direction * 64);
                    if (c == 15)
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

                    if (c >= 8 & c < 15) chrBaseRect = new Rect(48, 256 + direction * 64, 96, 320 + direction * 64);
                    if (c >= 15)
                    {
                        chrTouchRect = new Rect(64, 6, 96, 64);
                        
                        // An attack box is set only on frame 15. Facing direction 0 it spans from
                        // -X to 0; otherwise it spans from 32 to the map width. The clearing at
                        // the start of this case empties it on the next call, so the strike can
                        // land on one frame only.
                        if (c == 15)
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
                        }
                        
                        if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                        {
                            chrBaseRect = new Rect(96, 256 + direction * 64, 224, 320 + direction * 64);
                        }
                        else
                        {
                            chrBaseRect = new Rect(224, 256 + direction * 64, 352, 320 + direction * 64);
                        }
                    }
                    if (c == 13)
                    {
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.ATK_SWORD);
                    }
                    GAnim.Counter[8] += 1;
                    if (GAnim.Counter[8] >= 30)
                    {
                        Status_UseSpecail = false;
                        GAnim.Counter[8] = 0;
                    }
                    break;

            }
        }

        /// <summary>
        /// Unlike the other Graphic_ methods, this one skips the isGraphicChange test, so it
        /// overwrites any cell chosen before it. The row is 192 - direction * 64: 192 to 256 for
        /// direction 0, and 128 to 192 for direction 1.
        /// </summary>
        public override void Graphic_PIYORI()
        {
            GAnim.Initialize(7);
            isGraphicChange = true;
            chrTouchRect = new Rect(0, 6, 32, 64);
            chrBaseRect = new Rect(32 * 2, 192 - direction * 64, 32 * 3, 64 * 4 - direction * 64);
        }

        public override void Graphic_DeathFlight()
        {
            // Each Graphic_ method from here on writes only while isGraphicChange is still false
            // and then sets it, so the first one called keeps its cell and later ones do nothing.
            if (!isGraphicChange)
            {
                GAnim.Initialize(6);
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 6, 32, 64);
                // Two cells alternate every 64 timer units, chosen by whether Time / 64 is even.
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(32 * 4, 0, 32 * 5, 64);
                }
                else
                {
                    chrBaseRect = new Rect(32 * 5, 0, 32 * 6, 64);
                }
            }
        }

        public override void Graphic_Damage()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(1);
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 6, 32, 64);
                // Uses the same cell as Graphic_PIYORI and Graphic_BalloonCrash.
                chrBaseRect = new Rect(32 * 2, 192 - direction * 64, 32 * 3, 64 * 4 - direction * 64);
            }
        }

        public override void Graphic_CreateBalloon() {
            if (!isGraphicChange)
            {
                GAnim.Initialize(3);
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 6, 32, 64);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(32 * 2, 64, 32 * 3, 64 * 2);
                }
                else
                {
                    chrBaseRect = new Rect(32 * 3, 64, 32 * 4, 64 * 2);
                }
            }
        }

        public override void Graphic_BalloonCrash() {
            if (!isGraphicChange)
            {
                GAnim.Initialize(2);
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 6, 32, 64);
                chrBaseRect = new Rect(32 * 2, 192 - direction * 64, 32 * 3, 64 * 4 - direction * 64);
            }
        }

        /// <summary>
        /// Idle loop driven by GAnim.Counter[0]. Frames 0 to 149 hold one pose, 150 to 319 switch
        /// between two cells every 512 timer units, and 320 to 329 show one more cell. At 330 the
        /// counter is set to 150 and then increased to 151, so the loop goes on from 151 rather
        /// than 0.
        /// </summary>
        public override void Graphic_Stand() {
            if (!isGraphicChange)
            {
                GAnim.Initialize(0);
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 6, 32, 64);
                int c = GAnim.Counter[0];
                if (c >= 0 & c < 150) chrBaseRect = new Rect(2 * 32, 0, 3 * 32, 64);
                if (c >= 150 & c < 320)
                {
                    if (BDF.Game_System.GameTimer.Time / 512 % 2 == 0)
                    {
                        chrBaseRect = new Rect(3 * 32, 0, 4 * 32, 64);
                    }
                    else
                    {
                        chrBaseRect = new Rect(4 * 32, 64, 5 * 32, 64 * 2);
                    }

                }
                if (c >= 320 & c < 330)
                {
                    chrBaseRect = new Rect(5 * 32, 64, 6 * 32, 64 * 2);
                    
                }
                if (c >= 330)
                {
                    GAnim.Counter[0] = 150;
                }
                GAnim.Counter[0]++;
            }
        }

        /// <summary>
        /// Moving left uses row 64 and moving right uses row 0; each alternates two 32-wide cells
        /// every 64 timer units.
        /// </summary>
        public override void Graphic_MoveLeft() {
            if (!isGraphicChange)
            {
                GAnim.Initialize(4);
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 6, 32, 64);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 64, 32, 64 * 2);
                }
                else
                {
                    chrBaseRect = new Rect(32, 64, 64, 64 * 2);
                }
            }
        }

        public override void Graphic_MoveRight() {
            if (!isGraphicChange)
            {
                GAnim.Initialize(4);
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 6, 32, 64);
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
        /// The three westward flight poses use row 192, North follows direction (row 128 for 0, 192
        /// for 1), and NorthEast, South, SouthEast and East use row 128.
        /// </summary>
        public override void Graphic_flightSouthWest() {
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 6, 32, 64);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 64 * 3, 32, 64 * 4);
                }
                else
                {
                    chrBaseRect = new Rect(32, 64 * 3, 64, 64 * 4);
                }
            }
        }

        public override void Graphic_flightWest() {
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 6, 32, 64);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 64 * 3, 32, 64 * 4);
                }
                else
                {
                    chrBaseRect = new Rect(32, 64 * 3, 64, 64 * 4);
                }
            }
        }

        public override void Graphic_flightNorthWest() {
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 6, 32, 64);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 64 * 3, 32, 64 * 4);
                }
                else
                {
                    chrBaseRect = new Rect(32, 64 * 3, 64, 64 * 4);
                }
            }
        }

        public override void Graphic_flightNorth() {
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 6, 32, 64);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    // Adding direction * 64 makes upward flight reuse the west row when direction
                    // is 1 and the east row when direction is 0.
                    chrBaseRect = new Rect(0, 64 * 2 + direction * 64, 32, 64 * 3 + direction * 64);
                }
                else
                {
                    chrBaseRect = new Rect(32, 64 * 2 + direction * 64, 64, 64 * 3 + direction * 64);
                }
            }
        }

        public override void Graphic_flightNorthEast() {
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 6, 32, 64);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 64 * 2, 32, 64 * 3);
                }
                else
                {
                    chrBaseRect = new Rect(32, 64 * 2, 64, 64 * 3);
                }
            }
        }

        public override void Graphic_flightSouth() {
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 6, 32, 64);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 64 * 2, 32, 64 * 3);
                }
                else
                {
                    chrBaseRect = new Rect(32, 64 * 2, 64, 64 * 3);
                }
            }
        }

        public override void Graphic_flightSouthEast() {
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 6, 32, 64);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 64 * 2, 32, 64 * 3);
                }
                else
                {
                    chrBaseRect = new Rect(32, 64 * 2, 64, 64 * 3);
                }
            }
        }

        public override void Graphic_flightEast() {
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 6, 32, 64);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 64 * 2, 32, 64 * 3);
                }
                else
                {
                    chrBaseRect = new Rect(32, 64 * 2, 64, 64 * 3);
                }
            }
        }


	}
}

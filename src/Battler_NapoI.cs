/*
 * Defines one playable battler: the constructor sets its stats, sprite-sheet cells, special costs
 * and helper objects. canSpecial spends gauge before a special starts. Specail then advances that
 * special by one step per call, using GAnim.Counter slots 8 to 11, and ends it by clearing
 * Status_UseSpecail. The two SpecailDamage overloads apply those specials' hits to other battlers
 * through their GetDamage. The two GetDamage overloads take hits, with a separate boss branch. The
 * Graphic_ methods pick the sprite cell from GameTimer.Time, and most of them act only while
 * isGraphicChange is still false.
 */
namespace BDF2007 {
	class Battler_NapoI : Game_Battler, Interface_Battler, Interface_Graphic_Pattern {
		/// <summary>
		/// Horizontal force passed to a target in the object overload of SpecailDamage. It is never
		/// reset, so when objectDirection is neither 0 nor 1 the value from the previous hit is
		/// reused.
		/// </summary>
		double vx;
		//--------------------------------------------------------------------------
		// ● オブジェクトの初期化
		//--------------------------------------------------------------------------
		public Battler_NapoI(int number){
			// Cleared first, before any other setup in this constructor.
			this.GAnim.bInitialize[0] = false;

			// The stat values below are plain numbers that the shared Game_Battler logic reads.
			this.Battler_Number = number;
			this.MonzetuUpValue = 3;

			this.MoveSpeed = 2;				//動く速さ

			this.Toughness = 20;				//打たれ強さ 重いと飛ばされに強い

			this.MAX_MoveSpeed = 3;								//動く速さ

			this.flight_power = 1;						//ふっ飛ばし力

			this.flight_chargeSpeed = 2;				//加速値;

			this.create_BalloonSpeed = 2;				//風船膨張せまり値

			this.MAX_BalloonCount = 4;						//MAX風船 何回死ぬか

			// Rects in this file are written as left, top, right, bottom, and each sprite cell is
			// 64 by 48. So Rect(0,0,64,48) is the top-left cell of the sheet.
			this.chrBaseRect = new Rect(0,0,64, 48);			//chrの画像小切取り位置
			// The touch rect uses the same cell size as chrBaseRect. The special and graphic
			// methods reset it to this value every time they run.
			this.chrTouchRect = new Rect(0,1,64, 48);			//chrの接触判定用。切り取り位置比。

			this.pictuer_name = "./dat/chr/napoi.png";

			this.class_version = 1;//種族
			this.class_name = "メカナポレオン";

			this.cutin_pictuer_name = "./dat/chr/napoi_cutin.png";
			this.crisis_pictuer_name = "./dat/chr/napoi_crisis.png";

	 		// These helpers receive this instance as their owner.
	 		this.AI = new Game_AIBase(this);
	 		// MAX_BalloonCount must already be set, as it is above, because its value is passed
	 		// here as the starting balloon limit.
	 		this.GBalloon = new Game_Balloon(MAX_BalloonCount,this);
	 		this.GRockon = new Game_Rockon(this);

			this.selectViewOffsetX = -150;
			this.selectViewOffsetY = 0;


			// SPECIAL_COST is indexed by special number 1 to 4, matching the cases of Specail. The
			// two cheap specials cost 50 and the two heavy ones cost 200.
			this.BATTLER_COST = 400;
			this.SPECIAL_COST[1] = 50;
			this.SPECIAL_COST[2] = 50;
			this.SPECIAL_COST[3] = 200;
			this.SPECIAL_COST[4] = 200;

		}
		//--------------------------------------------------------------------------
		// ● ゲージ残量によってスペシャルボタンを使えるか返す
		// special_number = スペシャル何番目か
		//--------------------------------------------------------------------------
		public override bool canSpecial(int special_number){
			//スペシャルゲージがあるなら
			if(this.MonzetuGage >= this.SPECIAL_COST[special_number])
			{
				//ゲージを減らす
				this.MonzetuGageLevelDown(this.SPECIAL_COST[special_number]);
				// Gauge is spent here, so each successful call lowers MonzetuGage and this is not
				// a pure query. Only costs of 100 or more start the special cut-in, which here
				// means specials 3 and 4. Example: with gauge 120, special 3 (cost 200) returns
				// false and nothing is spent, while special 1 spends 50.
				if(this.SPECIAL_COST[special_number] >= 100)
					BDF.Game_Screen.CutinStart(Game_Screen.CUTIN_TYPE.SPECIAL,this.PLAYER_ID);
				// Returning true lets the special begin; false leaves the gauge untouched.
				return true;
			}else{
				return false;
			}
		}
		//--------------------------------------------------------------------------
		// ● ダメージ受け
		// GetDamage("攻撃の発射力",相手のBalloonが0の場合は硬直,x,y)
		//--------------------------------------------------------------------------
		public override bool GetDamage(Game_Battler AttackBattler,int DamageValue,int PiyoriValue,int InvicibleValue,int x,int y,double VectorForceX,double VectorForceY){
			// f records whether this battler had no balloons left at the moment of the hit.
			// Callers use a true result to start a death flight.
			bool f = false;

			//Boss戦なら
			if(this.bBossFlag){
				// Once a boss has started its fake death, further hits are ignored.
				if(Status_DeadFlight)return false;
				if(AttackBattler == BDF.Game_Battlers.MyUser)BDF.Game_Screen.bScreenShot = true;

				// Balloons stay pinned at 4 on every boss hit, so a boss never runs out of
				// balloons. The two totals below add DamageValue/1.25, truncated; for example, 50
				// adds 40.
				GBalloon.BalloonCount = 4;

				//ボスのトータル体力を減らす
				this.BOSS_TotalDamage += (int)(DamageValue/1.25);
				//ボス退治点数稼ぎ
				this.USER.BossTotalDamage += (int)(DamageValue/1.25);

				// Damage and invincibility from a battler's hit are fixed at 50 and 12, whatever
				// the arguments say.
				Damage_Value = 50;
				InvincibleCount = 12;
				BDF.Game_Sound.PlaySE(Game_Sound.SE.BOSSHIT);
				BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(39,this);

				//死ぬ？
				if(this.BOSS_TotalDamage > this.BOSS_MAXHP)
				{
					//演出
					BDF.Game_Screen.CutinStart(Game_Screen.CUTIN_TYPE.BERU2_MSG, -1);
					//一回死んだふり
					Status_DeadFlight = true;
					// The kill screenshot is taken only when the attacker has the local player's
					// ID.
					if(AttackBattler.PLAYER_ID == BDF.Game_Battlers.MY_ID)
					{
						BDF.Game_Screen.bScreenShot = true;
					}
				}
				// The boss branch always returns false. Boss defeat is signalled only through
				// Status_DeadFlight once BOSS_TotalDamage exceeds BOSS_MAXHP.
				return false;
			}else{
				//浮力が０の場合
				if(GBalloon.BalloonCount == 0)f = true;

				//爆発風船
				if(GBalloon.BalloonCount > 0 && SPECIAL_CRASH_BALLOON == true){
					//アニメ
					BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(5,this);
					//死ぬふり
					this.Status_Bomb = true;
					//風船破壊
					GBalloon.CrashBalloon();
					// The crashed balloon is credited to the attacker's user.
					AttackBattler.USER.CrashBalloonCount += 1;
				}
				// f was taken before CrashBalloon, so it reflects the count at the time of the
				// hit. A battler with 1 balloon still returns false even if this hit takes that
				// last balloon.
				this.SetDefaultDamage(DamageValue,PiyoriValue,InvicibleValue,x,y,VectorForceX,VectorForceY);
				return f;
			}
		}
		/// <summary>
		/// Same flow as the battler overload, but the hit comes from a map object and credit goes
		/// to its OwnerBattler. Boss damage is scaled up by 1.25, truncated, so 50 becomes 62. The
		/// fixed Damage_Value is 20 and the invincibility is 25.
		/// </summary>
		public  override bool GetDamage(Game_Object gameObject,int DamageValue,int PiyoriValue,int InvicibleValue,int x,int y,double VectorForceX,double VectorForceY){
			bool f = false;

			//Boss戦なら
			if(this.bBossFlag){
				if(Status_DeadFlight)return false;
				// Requires gameObject.OwnerBattler to be set; it is dereferenced here and at every
				// credit below.
				if(gameObject.OwnerBattler == BDF.Game_Battlers.MyUser)BDF.Game_Screen.bScreenShot = true;

				GBalloon.BalloonCount = 4;

				//ボスのトータル体力を減らす
				this.BOSS_TotalDamage += (int)(DamageValue*1.25);
				//ボス退治点数稼ぎ
				this.USER.BossTotalDamage += (int)(DamageValue*1.25);

				// Object hits on a boss use a smaller fixed damage and a longer invincibility than
				// battler hits.
				Damage_Value = 20;
				InvincibleCount = 25;
                BDF.Game_Sound.PlaySE(Game_Sound.SE.BOSSHIT);
                BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(39, this);

				//死ぬ？
				if(this.BOSS_TotalDamage > this.BOSS_MAXHP)
				{
					//演出
					BDF.Game_Screen.CutinStart(Game_Screen.CUTIN_TYPE.BERU2_MSG, -1);
					//一回死んだふり
					Status_DeadFlight = true;
					// The screenshot check uses the owner's PLAYER_ID, not the object's.
					if(gameObject.OwnerBattler.PLAYER_ID == BDF.Game_Battlers.MY_ID)
					{
						BDF.Game_Screen.bScreenShot = true;
					}
				}
				return false;
			}else{
				//浮力が０の場合
				if(GBalloon.BalloonCount == 0)f = true;

				//爆発風船
				if(GBalloon.BalloonCount > 0 && SPECIAL_CRASH_BALLOON == true){
					//アニメ
					BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(5, this);
					//死ぬふり
					this.Status_Bomb = true;
					//風船破壊
					GBalloon.CrashBalloon();
					// The crashed balloon is credited to the user of the battler that owns the
					// object.
					gameObject.OwnerBattler.USER.CrashBalloonCount += 1;
				}

				// Normal damage handling is left to SetDefaultDamage, using the caller's values.
				this.SetDefaultDamage(DamageValue,PiyoriValue,InvicibleValue,x,y,VectorForceX,VectorForceY);
				return f;
			}
		}
		//--------------------------------------------------------------------------
		//● 敵ダメージ
		//--------------------------------------------------------------------------
		public override void SpecailDamage(Game_Battler crash_gb,int specail_number){
            // Handles body contact. Cases 2 and 99 are the only Specail steps that give this
            // battler a non-empty chrAttackRect.
            switch(specail_number)
            {
                case 2:
                case 99:
                    // Invincible targets are skipped entirely, including the sound and effects.
                    if(crash_gb.InvincibleCount == 0)
                    {
                        // The target's velocity is reversed and doubled before the hit. For
                        // example, VectorX 3 becomes -6, and these new values are also passed as
                        // the knock-back force.
                        crash_gb.VectorX *= -2;
                        crash_gb.VectorY *= -2;
                        // When the target's GetDamage returns true, the target starts its death
                        // flight with a kill message crediting this battler.
                        if(crash_gb.GetDamage(this,50,3,10,crash_gb.X,crash_gb.Y,crash_gb.VectorX,crash_gb.VectorY))
                            crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + this.PLAYER_NAME + " のブタトロン・ニードで串刺しになった",this);

                        // Effects play on every landed hit, whether or not it kills.
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(16,crash_gb);
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.EXPLOSION);
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(37,crash_gb);
                    }
                    break;
            }
		}
        public override void SpecailDamage(Game_Battler crash_gb, int specail_number, Game_Object gameObject)
        {
            // Handles hits from objects spawned by specials: case 1 and 99 objects come from the
            // dash specials, and case 4 objects from the volley. Cases 2 and 3 do nothing.
            switch(specail_number)
            {
                case 1:
                case 99:
                    // An object never hits the battler that owns it.
                    if(crash_gb.InvincibleCount == 0 && crash_gb != gameObject.OwnerBattler)
                    {
                        //自分より早い速度のものは方向を変える。例GAMEOVERの炎の方向とか
                        if(gameObject.objectDirection == 0)vx = crash_gb.VectorX - gameObject.VectorX;
                        // Direction 0 subtracts the object's speed from the target's speed and
                        // direction 1 adds it. Example: target VectorX 2 and object VectorX 5 give
                        // -3 for direction 0 and 7 for direction 1.
                        if(gameObject.objectDirection == 1)vx = crash_gb.VectorX + gameObject.VectorX;

                        // Deals 50 damage, with the extra values 1 and 10. A true result from the
                        // target starts its death flight.
                        if(crash_gb.GetDamage(gameObject,50,1,10,crash_gb.X,crash_gb.Y, vx,crash_gb.VectorY))
                            crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + this.PLAYER_NAME + " のピッグ・ボンバーが炸裂し死亡",this);

                        // Every landed object hit raises this battler's combo count.
                        this.MonzetuComboCountUp();

                        // The object is removed and marked dead after its first hit, so one object
                        // lands at most one hit.
                        gameObject.EffectObjectOut();
                        gameObject.bDead = true;

                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(1,crash_gb);
                        // Shakes the screen with strength 2 at the target.
                        BDF.Game_Screen.SetScreenShake(crash_gb,2);
                    }
                    break;
                case 2:
                    break;
                case 3:
                    break;
                case 4:
                    // Volley objects also skip targets that are already stunned (Status_PIYORI),
                    // and they hit more lightly: 20 damage, with the extra values 1 and 1.
                    if (crash_gb.InvincibleCount == 0 && !crash_gb.Status_PIYORI && crash_gb != gameObject.OwnerBattler)
                    {
                        //自分より早い速度のものは方向を変える。例GAMEOVERの炎の方向とか
                        if (gameObject.objectDirection == 0) vx = crash_gb.VectorX - gameObject.VectorX;
                        // vx follows the same direction rule as case 1.
                        if (gameObject.objectDirection == 1) vx = crash_gb.VectorX + gameObject.VectorX;

                        if (crash_gb.GetDamage(gameObject,20,1,1,crash_gb.X,crash_gb.Y, vx,crash_gb.VectorY))
                            crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + this.PLAYER_NAME + " のナポレオン一族に逆襲された",this);

                        // Each volley hit also raises the combo count.
                        this.MonzetuComboCountUp();

                        gameObject.EffectObjectOut();
                        // Each volley object is used up by its first hit, just as in case 1.
                        gameObject.bDead = true;

                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(1,crash_gb);
                        BDF.Game_Screen.SetScreenShake(crash_gb,2);
                    }
                    break;
            }
        }
		//--------------------------------------------------------------------------
		// ●スペシャル
		// Specail(Num)
		//--------------------------------------------------------------------------
		public override void Specail(int number){
			// Each call advances the chosen special by one step. Actions tied to counter 0 run
			// only on the first call, because the counter is incremented after they run. When the
			// counter reaches its limit, it resets to 0 and Status_UseSpecail is cleared.
			int anim_counter;
			switch(number)
			{
				//玉に乗る
				case 1:
					// Special 1 uses counter slot 8 and lasts 15 calls (counter 0 to 14).
					GAnim.Initialize(8);
					this.isGraphicChange = true;
					this.DirectionLock = true;
                    this.chrTouchRect = new Rect(0, 1, 64, 48);
                    this.chrAttackRect = new Rect(0, 0, 0, 0);

					anim_counter = GAnim.Counter[8];

					// The cell is picked by direction: direction 0 gives x 128 to 192 and
					// direction 1 gives x 192 to 256, on row 144 to 192.
					if(anim_counter >=0)this.chrBaseRect = new Rect(128+(direction*64),144,192+(direction*64),192);

					if(anim_counter == 0)
					{
						// On the first step it spawns one object just above this battler, owned by
						// this battler, and dashes at speed 15. Direction 0 goes left (-15) and
						// direction 1 goes right (+15).
						BDF.Game_Map.map_objcts.Add(new Game_Object(this.X2,this.Y2-32,64,this));
						BDF.Game_Sound.PlaySE(Game_Sound.SE.BROWN_BOM);
						BDF.Game_Sound.PlaySE(Game_Sound.SE.THROWING);
                        if(direction == 0){
                            this.VectorX = -15;
                        }else{
                            this.VectorX = 15;
                        }
                    }

					// The increment comes after the counter-0 check, so the spawn runs once per
					// use.
					GAnim.Counter[8]+=1;

					if(GAnim.Counter[8] >=15)
					{
						this.Status_UseSpecail = false;
						GAnim.Counter[8] = 0;
					}
					break;
				// Special 2 uses slot 9 and lasts 100 calls. Its full-body attack rect is what the
				// battler overload of SpecailDamage handles as case 2.
				case 2:
					GAnim.Initialize(9);
					this.isGraphicChange = true;
					this.DirectionLock = true;
                    this.chrTouchRect = new Rect(0, 1, 64, 48);
                    this.chrAttackRect = new Rect(0, 1, 64, 48);

					anim_counter = GAnim.Counter[9];

					if(anim_counter >=0)
					{
						if(direction == 0)
						{
							this.chrBaseRect = new Rect(128,96,192,144);
						}else{
							this.chrBaseRect = new Rect(192,96,256,144);
						}
					}

					if(anim_counter == 0)
					{
						BDF.Game_Sound.PlaySE(Game_Sound.SE.CANON1);
						// On the first step it sets VectorY to 10 and 100 frames of invincibility,
						// so the charge itself cannot be hit.
						this.VectorY = 10;
						this.InvincibleCount = 100;
					}

					GAnim.Counter[9]+=1;

					if(GAnim.Counter[9]>=100)
					{
						this.Status_UseSpecail = false;
						GAnim.Counter[9] = 0;
					}
					break;
				//豚の貯金箱。
				case 3:
					// Special 3 uses slot 10 and ends once the counter passes 85, which takes 86
					// calls.
					GAnim.Initialize(10);
					this.isGraphicChange = true;
					this.DirectionLock = true;

					anim_counter = GAnim.Counter[10];

                    this.chrTouchRect = new Rect(0, 1, 64, 48);
                    this.chrAttackRect = new Rect(0, 0, 0, 0);
					// For counter 0 to 79, the frame cycles through three cells every 64 timer
					// units. Example: Time 200 gives 200/64 = 3, and 3 % 3 = 0, so x 0 to 64. Time
					// 130 gives 2, so x 128 to 192. From counter 80 on, the last frame is kept.
					if(anim_counter >= 0 && anim_counter < 80 )this.chrBaseRect = new Rect((BDF.Game_System.GameTimer.Time/64)%3*64,192,64+(BDF.Game_System.GameTimer.Time/64)%3*64,240);

					if(anim_counter == 0)
					{
						BDF.Game_Sound.PlaySE(Game_Sound.SE.ENERGY_UP);
					}

					GAnim.Counter[10]+=1;

					if(GAnim.Counter[10] > 85)
					{
						// Copies balloon count, position, crash-balloon state, gauge limit and
						// crisis-field use into the ChangeClass fields, then raises bChangeClass
						// so the class change can keep them.
						this.ChangeClassBalloonCount = this.GBalloon.BalloonCount;
						this.bChangeClassX = this.X;
						this.bChangeClassY = this.Y;
						this.bChangeClass = true;
						this.bChangeClassSpecialCrash = this.SPECIAL_CRASH_BALLOON;
						this.ChangeClassMonzetuLimit = this.MonzetuLimitGage;
						this.bChangeClassCrisis = this.CrisisFieldUsed;
						//ユーザーのクラスを保存。
						//現在位置保存。
						this.Status_UseSpecail = false;
						GAnim.Counter[10]=0;
					}
					break;
				// Special 4 uses slot 11 and ends once the counter passes 100, which takes 101
				// calls.
				case 4:
					GAnim.Initialize(11);
					this.isGraphicChange = true;
					this.DirectionLock = true;
                    this.chrTouchRect = new Rect(0, 1, 64, 48);
                    this.chrAttackRect = new Rect(0, 0, 0, 0);
					anim_counter = GAnim.Counter[11];

					// The pose steps down one row every 5 steps: rows 48, 96 and 144. From counter
					// 10 on it stays on the last row.
					if(anim_counter >=0 && anim_counter < 5)
					{
						if(direction == 0)
						{
							this.chrBaseRect = new Rect(256,48,320,96);
						}else{
							this.chrBaseRect = new Rect(320,48,384,96);
						}
					}
					if(anim_counter >=5 && anim_counter < 10)
					{
						if(direction == 0)
						{
							this.chrBaseRect = new Rect(256,96,320,144);
						}else{
							this.chrBaseRect = new Rect(320,96,384,144);
						}
					}
					if(anim_counter >= 10)
					{
						if(direction == 0)
						{
							this.chrBaseRect = new Rect(256,144,320,192);
						}else{
							this.chrBaseRect = new Rect(320,144,384,192);
						}
					}
					if(anim_counter == 0)
						BDF.Game_Sound.PlaySE(Game_Sound.SE.FUE);

					if(anim_counter == 0){
						BDF.Game_Sound.PlaySE(Game_Sound.SE.OYAJI_IMPACT);
					}
					// From counter 10, every fifth step fires one object: counters 10, 15, ...
					// 100, which is 19 shots in all.
					if(anim_counter >= 10 && anim_counter % 5 == 0){
						BDF.Game_Sound.PlaySE(Game_Sound.SE.CANON1);
						int add_x;
						if(direction ==0) {
							// The spawn offset is +20 for direction 0 and -20 for direction 1,
							// measured from X.
							add_x = 20;
						}else{
							add_x = -20;
						}

						// An even random value spawns object kind 65 at Y2+26. An odd value spawns
						// kind 66 at Y2-6.
						if(BDF.Game_System.GetRandomize160()%2==0){
							BDF.Game_Map.map_objcts.Add(new Game_Object(X+add_x,Y2+96 -70,65,this));
						}else{
							BDF.Game_Map.map_objcts.Add(new Game_Object(X+add_x,Y2+64 -70,66,this));
						}
					}

					GAnim.Counter[11]+=1;

					if(GAnim.Counter[11]> 100)
					{
						this.Status_UseSpecail = false;
						GAnim.Counter[11] = 0;
					}
					break;
				// Special 99 shares slot 11 with special 4, so a step of either one continues the
				// same count. It combines special 2's pose, attack rect and invincibility with
				// special 1's spawn and dash, and it lasts 100 calls.
				case 99:
					GAnim.Initialize(11);
					this.isGraphicChange = true;
					this.DirectionLock = true;
                    this.chrTouchRect = new Rect(0, 1, 64, 48);
                    this.chrAttackRect = new Rect(0, 1, 64, 48);

					anim_counter = GAnim.Counter[11];

					if(anim_counter >=0)
					{
						if(direction == 0)
						{
							this.chrBaseRect = new Rect(128,96,192,144);
						}else{
							this.chrBaseRect = new Rect(192,96,256,144);
						}
					}

					if(anim_counter == 0)
					{
						BDF.Game_Sound.PlaySE(Game_Sound.SE.CANON1);
						// Nudges Y up by 1 instead of setting VectorY as special 2 does.
						Y -=1;
						this.InvincibleCount = 100;
					}

					if(anim_counter == 0)
					{
						BDF.Game_Map.map_objcts.Add(new Game_Object(this.X2,this.Y2-32,64,this));
						BDF.Game_Sound.PlaySE(Game_Sound.SE.BROWN_BOM);
						BDF.Game_Sound.PlaySE(Game_Sound.SE.THROWING);
						if(direction == 0){
							this.VectorX = -15;
						}else{
							this.VectorX = 15;
						}
					}

					GAnim.Counter[11]+=1;

					if(GAnim.Counter[11]>=100)
					{
						this.Status_UseSpecail = false;
						GAnim.Counter[11] = 0;
					}
					break;

			}
}
		//--------------------------------------------------------------------------
		//● PIYORI画像
		//--------------------------------------------------------------------------
		public override void Graphic_PIYORI(){
			// Unlike the other Graphic_ methods, this one does not check isGraphicChange, so it
			// overwrites any frame already chosen. It switches between two cells every 128 timer
			// units.
			GAnim.Initialize(7);
			this.isGraphicChange = true;
            this.chrTouchRect = new Rect(0, 1, 64, 48);
            if (BDF.Game_System.GameTimer.Time / 128 % 2 == 0)
            {
                this.chrBaseRect = new Rect(256, 0, 320, 48);
            }
            else
            {
                this.chrBaseRect = new Rect(320, 0, 384, 48);
            }
		}
		//--------------------------------------------------------------------------
		//● Deathflight画像
		//--------------------------------------------------------------------------
		public override void Graphic_DeathFlight(){
			// Uses the same two cells as the stun pose, but only if no frame has been chosen yet.
			if(this.isGraphicChange == false)
			{
				GAnim.Initialize(6);
				this.isGraphicChange = true;
                this.chrTouchRect = new Rect(0, 1, 64, 48);
                if (BDF.Game_System.GameTimer.Time / 128 % 2 == 0)
                {
                    this.chrBaseRect = new Rect(256, 0, 320, 48);
                }
                else
                {
                    this.chrBaseRect = new Rect(320, 0, 384, 48);
                }
			}
		}
		//--------------------------------------------------------------------------
		//● DAMAGE画像
		//--------------------------------------------------------------------------
		public override void Graphic_Damage(){
			if(this.isGraphicChange == false)
			{
				GAnim.Initialize(1);
				this.isGraphicChange = true;
                this.chrTouchRect = new Rect(0, 1, 64, 48);
				// Both the damage and balloon-crash poses pick column 128 or 192 by direction, on
				// row 48.
				this.chrBaseRect = new Rect(128+(direction*64),48,192+(direction*64),96);
			}
		}
		//--------------------------------------------------------------------------
		//● 風船作成画像
		//--------------------------------------------------------------------------
		public override void Graphic_CreateBalloon(){
			if(this.isGraphicChange == false)
			{
				GAnim.Initialize(3);
				this.isGraphicChange = true;
                this.chrTouchRect = new Rect(0, 1, 64, 48);
                // Switches between two cells every 64 timer units.
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    this.chrBaseRect = new Rect(128, 0, 192, 48);
                }
                else
                {
                    this.chrBaseRect = new Rect(192, 0, 256, 48);
                }
			}
		}
		//--------------------------------------------------------------------------
		//● 風船クラッシュ画像
		//--------------------------------------------------------------------------
		public override void Graphic_BalloonCrash(){
			if(this.isGraphicChange == false)
			{
				GAnim.Initialize(2);
				this.isGraphicChange = true;
                this.chrTouchRect = new Rect(0, 1, 64, 48);
				this.chrBaseRect = new Rect(128+(direction*64),48,192+(direction*64),96);
			}
		}
		//--------------------------------------------------------------------------
		//● 立ち画像
		//--------------------------------------------------------------------------
		public override void Graphic_Stand(){
			if(this.isGraphicChange == false)
			{
				GAnim.Initialize(0);
				this.isGraphicChange = true;
                this.chrTouchRect = new Rect(0, 1, 64, 48);
				// Only the timer chooses the frame here; anim_counter does not affect it.
				int anim_counter = GAnim.Counter[0];

				// The standing frame switches every 256 timer units, so it animates slower than
				// the moving frames.
				if(BDF.Game_System.GameTimer.Time/256%2 == 0)
				{
					this.chrBaseRect = new Rect(0,0,64,48);
				}else{
					this.chrBaseRect = new Rect(64,0,128,48);
				}
			}
		}
		//--------------------------------------------------------------------------
		//● 左方向動き画像
		//--------------------------------------------------------------------------
		public override void Graphic_MoveLeft(){
			if(this.isGraphicChange == false)
			{
				GAnim.Initialize(4);
				this.isGraphicChange = true;
                this.chrTouchRect = new Rect(0, 1, 64, 48);
                // Left movement uses row 48; right movement uses row 96.
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
				{
					this.chrBaseRect = new Rect(0,48,64,96);
				}else{
					this.chrBaseRect = new Rect(64,48,128,96);
				}
			}
		}
		//--------------------------------------------------------------------------
		//● 右方向動き画像
		//--------------------------------------------------------------------------
		public override void Graphic_MoveRight(){
			if(this.isGraphicChange == false)
			{
				GAnim.Initialize(4);
				this.isGraphicChange = true;
                this.chrTouchRect = new Rect(0, 1, 64, 48);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
				{
					this.chrBaseRect = new Rect(0,96,64,144);
				}else{
					this.chrBaseRect = new Rect(64,96,128,144);
				}
			}
		}
		//--------------------------------------------------------------------------
		//● 南西方向飛行
		//--------------------------------------------------------------------------
		public override void Graphic_flightSouthWest(){
			// All eight flight directions use animation slot 5 and the same two cells on row 144,
			// switching every 64 timer units.
			if(this.isGraphicChange == false)
			{
				GAnim.Initialize(5);
				this.isGraphicChange = true;
                this.chrTouchRect = new Rect(0, 1, 64, 48);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
				{
					this.chrBaseRect = new Rect(0,144,64,192);
				}else{
					this.chrBaseRect = new Rect(64,144,128,192);
				}
			}
		}
		//--------------------------------------------------------------------------
		//● 西方向飛行
		//--------------------------------------------------------------------------
		public override void Graphic_flightWest(){
			if(this.isGraphicChange == false)
			{
				GAnim.Initialize(5);
				this.isGraphicChange = true;
                this.chrTouchRect = new Rect(0, 1, 64, 48);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
				{
					this.chrBaseRect = new Rect(0,144,64,192);
				}else{
					this.chrBaseRect = new Rect(64,144,128,192);
				}
			}
		}
		//--------------------------------------------------------------------------
		//● 北西方向飛行
		//--------------------------------------------------------------------------
		public override void Graphic_flightNorthWest(){
			if(this.isGraphicChange == false)
			{
				GAnim.Initialize(5);
				this.isGraphicChange = true;
                this.chrTouchRect = new Rect(0, 1, 64, 48);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
				{
					this.chrBaseRect = new Rect(0,144,64,192);
				}else{
					this.chrBaseRect = new Rect(64,144,128,192);
				}
			}
		}
		//--------------------------------------------------------------------------
		//● 北方向飛行
		//--------------------------------------------------------------------------
		public override void Graphic_flightNorth(){
			if(this.isGraphicChange == false)
			{
				GAnim.Initialize(5);
				this.isGraphicChange = true;
                this.chrTouchRect = new Rect(0, 1, 64, 48);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
				{
					this.chrBaseRect = new Rect(0,144,64,192);
				}else{
					this.chrBaseRect = new Rect(64,144,128,192);
				}
			}
		}
		//--------------------------------------------------------------------------
		//● 北東方向飛行
		//--------------------------------------------------------------------------
		public override void Graphic_flightNorthEast(){
			if(this.isGraphicChange == false)
			{
				GAnim.Initialize(5);
				this.isGraphicChange = true;
                this.chrTouchRect = new Rect(0, 1, 64, 48);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
				{
					this.chrBaseRect = new Rect(0,144,64,192);
				}else{
					this.chrBaseRect = new Rect(64,144,128,192);
				}
			}
		}
		//--------------------------------------------------------------------------
		//● 南方向飛行
		//--------------------------------------------------------------------------
		public override void Graphic_flightSouth(){
			if(this.isGraphicChange == false)
			{
				GAnim.Initialize(5);
				this.isGraphicChange = true;
                this.chrTouchRect = new Rect(0, 1, 64, 48);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
				{
					this.chrBaseRect = new Rect(0,144,64,192);
				}else{
					this.chrBaseRect = new Rect(64,144,128,192);
				}
			}
		}
		//--------------------------------------------------------------------------
		//● 南東方向飛行
		//--------------------------------------------------------------------------
		public override void Graphic_flightSouthEast(){
			if(this.isGraphicChange == false)
			{
				GAnim.Initialize(5);
				this.isGraphicChange = true;
                this.chrTouchRect = new Rect(0, 1, 64, 48);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
				{
					this.chrBaseRect = new Rect(0,144,64,192);
				}else{
					this.chrBaseRect = new Rect(64,144,128,192);
				}
			}
		}
		//--------------------------------------------------------------------------
		//● 東方向飛行
		//--------------------------------------------------------------------------
		public override void Graphic_flightEast(){
			if(this.isGraphicChange == false)
			{
				GAnim.Initialize(5);
				this.isGraphicChange = true;
                this.chrTouchRect = new Rect(0, 1, 64, 48);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
				{
					this.chrBaseRect = new Rect(0,144,64,192);
				}else{
					this.chrBaseRect = new Rect(64,144,128,192);
				}
			}
		}
	}
}

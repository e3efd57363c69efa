/*
 * Defines one battler type, which can also act as a boss when bBossFlag is set. The constructor
 * fixes its stats, sprite files, AI, balloon and lock-on helpers and its special-move costs.
 * canSpecial spends gauge before a move starts. Specail then runs that move frame by frame on
 * counter slots 8 to 11 of GAnim and spawns map objects 57 to 60, whose hits come back through
 * SpecailDamage. The two GetDamage overloads take incoming hits, and the Graphic_ methods choose
 * the sprite-sheet rectangle for each state.
 */
using System.Windows.Forms;

namespace BDF2007
{
	//==============================================================================
	// ■ Battler_Berunaru
	//------------------------------------------------------------------------------
	// バトラーベルナールクラスです。
	//==============================================================================
	class Battler_Berunaru : Game_Battler,Interface_Battler,Interface_Graphic_Pattern
	{
		/// <summary>
		/// Horizontal knockback handed to GetDamage by the missile hits in SpecailDamage cases 3
		/// and 99. It is a field, so when objectDirection is neither 0 nor 1 the value from the
		/// previous hit is reused.
		/// </summary>
		private double vx;
		/// <summary>
		/// Set at time 0 of specials 1 to 4 when flightGageCount is exactly 128, and kept for the
		/// rest of that move. It unlocks the extra or faster shots in cases 1 to 3.
		/// </summary>
		public bool bFullBurstFlag = false;
		//--------------------------------------------------------------------------
		// □ コンストラクタ
		//--------------------------------------------------------------------------
		public Battler_Berunaru(int number) 
        {
			GAnim.bInitialize[0] = false;
			Battler_Number = number;
			MonzetuUpValue = 5.0f;
			MoveSpeed = 2;
			Toughness = 7;
			MAX_MoveSpeed = 5;
			flight_power = 3;
			flight_chargeSpeed = 3;
			create_BalloonSpeed = 2.0f;
			MAX_BalloonCount = 4;
			// The base rect is the full 32x64 body, and the touch rect starts one pixel lower.
			// Most of the Graphic_ methods replace both with 96-wide sheet frames and a touch rect
			// at 32..64.
			chrBaseRect = new Rect(0,   0, 32, 64);
			chrTouchRect = new Rect(0,  1, 32, 63); ;
			pictuer_name = "./dat/chr/beruna-ru.png";
			class_version = 1;
			class_name =  "ベルナール";
			cutin_pictuer_name = "./dat/chr/beruna-ru_cutin.png";
			crisis_pictuer_name = "./dat/chr/beruna-ru_crisis.png";
			AI = new AI_Berunaru(this);
			GBalloon = new Game_Balloon(MAX_BalloonCount, this);
			GRockon = new Game_Rockon(this);
			selectViewOffsetX = (-240);
			selectViewOffsetY = (-40);
			// Only a cost of 100 or more makes canSpecial play the special cut-in, so of these
			// four only special 4 does.
			BATTLER_COST = 570;
			SPECIAL_COST[1]=50;
			SPECIAL_COST[2]=50;
			SPECIAL_COST[3]=50;
			SPECIAL_COST[4]=100;
		}
		/// <summary>
		/// Spends the move's cost only if the whole cost is available. For example, with a gauge of
		/// 70, special 1 (cost 50) is spent and returns true. Special 4 (cost 100) returns false
		/// and spends nothing.
		/// </summary>
		public override bool canSpecial(int special_number)
		{
			if(MonzetuGage >= SPECIAL_COST[special_number]){
				MonzetuGageLevelDown(SPECIAL_COST[special_number]);
				if(SPECIAL_COST[special_number] >= 100)BDF.Game_Screen.CutinStart(Game_Screen.CUTIN_TYPE.SPECIAL, PLAYER_ID);
				return true;
			}else{
				return false;
			}
		}
		/// <summary>
		/// Damage from a battler's direct attack. Callers treat a true return as a lethal hit and
		/// call SetDeathFlight on this battler.
		/// </summary>
		public override bool GetDamage(Game_Battler AttackBattler, int DamageValue,int PiyoriValue,int InvicibleValue,int x,int y, double VectorForceX, double VectorForceY)
		{
			bool del_flag = false;
			// A boss never returns true and never loses balloons, because the count is refilled to
			// 4 on every hit. Damage instead builds up in BOSS_TotalDamage.
			if(bBossFlag)
			{
				// Once the death flight has started, further hits are ignored.
				if(Status_DeadFlight)return false;
				if(AttackBattler==BDF.Game_Battlers.MyUser)BDF.Game_Screen.bScreenShot = true;
				GBalloon.BalloonCount = 4;
				// Direct battler hits are divided by 1.25 and truncated, so 10 damage adds 8. The
				// same amount is added to this battler's USER.BossTotalDamage.
				BOSS_TotalDamage += (int)(DamageValue/1.25);
				USER.BossTotalDamage += (int)(DamageValue/1.25);
				Damage_Value = 50;
				InvincibleCount = 10;
				BDF.Game_Sound.PlaySE(Game_Sound.SE.BOSSHIT);
				BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(39, this);
				
				// The comparison is strictly greater, so a total exactly equal to BOSS_MAXHP does
				// not yet defeat the boss.
				if(BOSS_TotalDamage > BOSS_MAXHP)
				{
					BDF.Game_Screen.CutinStart(Game_Screen.CUTIN_TYPE.BERU2_MSG,-1);
					Status_DeadFlight = true;
					if(AttackBattler.PLAYER_ID == BDF.Game_Battlers.MY_ID)
					{
						//プレイヤーが自分だった場合
						BDF.Game_Screen.bScreenShot = true;
					}
					
				}
				return false;
			}
			else
			{
				// The lethal flag depends on the balloon count before this hit. A hit that pops
				// the last balloon returns false, and only the next hit, at zero balloons, returns
				// true.
				if(GBalloon.BalloonCount == 0)
				{
					del_flag = true;
				}
				// Both operands of the non-short-circuit & are evaluated. The pop is credited to
				// the attacker's USER.CrashBalloonCount.
				if(GBalloon.BalloonCount>0 & SPECIAL_CRASH_BALLOON)
				{
					BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(5, this);
					Status_Bomb = true;
					GBalloon.CrashBalloon();
					AttackBattler.USER.CrashBalloonCount++;
				}
				SetDefaultDamage(DamageValue,PiyoriValue,InvicibleValue,x,y, VectorForceX, VectorForceY);
				return del_flag;
			}


		}
		/// <summary>
		/// The same hit handling for projectiles and other map objects. The pop credit and the
		/// local-player check go to the object's OwnerBattler instead of a battler.
		/// </summary>
		public override bool GetDamage(Game_Object gameObject,int DamageValue,int PiyoriValue,int InvicibleValue,int x,int y, double VectorForceX, double VectorForceY)
		{
			bool del_flag = false;
			if(bBossFlag)
			{
				if(Status_DeadFlight)return false;
				if(gameObject.OwnerBattler==BDF.Game_Battlers.MyUser)BDF.Game_Screen.bScreenShot = true;
				GBalloon.BalloonCount = 4;
				//ブーメラン
				if(gameObject.objectNumber == 52)
				{
					DamageValue = 30;
				}
				// Object hits are multiplied by 1.25 rather than divided. For example, a 100
				// damage cannon shot adds 125. They also grant 30 invincibility frames against 10
				// for direct hits.
				BOSS_TotalDamage += (int)(DamageValue*1.25);
				USER.BossTotalDamage += (int)(DamageValue*1.25);
				Damage_Value = 40;
				InvincibleCount = 30;
				
				BDF.Game_Sound.PlaySE(Game_Sound.SE.BOSSHIT);
				BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(39, this);
				
				if(BOSS_TotalDamage > BOSS_MAXHP)
				{
					BDF.Game_Screen.CutinStart(Game_Screen.CUTIN_TYPE.BERU2_MSG,-1);
					Status_DeadFlight = true;
					if(gameObject.OwnerBattler.PLAYER_ID == BDF.Game_Battlers.MY_ID)
					{
						//プレイヤーが自分だった場合
						BDF.Game_Screen.bScreenShot = true;
					}
					
				}
				return false;
			}
			else
			{
				if(GBalloon.BalloonCount == 0)
				{
					del_flag = true;
				}
				if(GBalloon.BalloonCount>0 & SPECIAL_CRASH_BALLOON)
				{
					BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(5, this);
					Status_Bomb = true;
					GBalloon.CrashBalloon();
					gameObject.OwnerBattler.USER.CrashBalloonCount++;
				}
				SetDefaultDamage(DamageValue,PiyoriValue,InvicibleValue,x,y, VectorForceX, VectorForceY);
				return del_flag;
			}
		}
		//==============================================================================
		// ■ SpecailDamage
		//------------------------------------------------------------------------------
		// 必殺技攻撃が当たるとですね。ええ。
		//==============================================================================
		public override void SpecailDamage(Game_Battler crash_gb,int specail_number)
		{
			// Stun value passed to GetDamage. It stays 0 on odd frames of the impulse counter.
			int count = 0;
			switch(specail_number)
			{
				//--------------------
				// 必殺技：インパルス
				//--------------------
				case 4:
				
				// Hits for special 4 arrive while slot 11 counts. A target with invincibility
				// frames left is skipped, and the damage call resets that count to 2, so the beam
				// lands only every few frames.
				if(crash_gb.InvincibleCount == 0)
				{
	
					// Pushes the target away from this battler at speed 10. If both X values are
					// equal, the target's VectorX is left as it is.
					if(X > crash_gb.X)
					{
						crash_gb.VectorX = (-10.0);
					}
					if(X < crash_gb.X)
					{
						crash_gb.VectorX = 10.0;
					}
					
					
					// Counter[11] is the timeline of special 4 in Specail. Every even frame adds a
					// stun of 1, and every fourth frame also adds a flash and an explosion sound.
					if(GAnim.Counter[11] % 2 == 0)
					{
						count = 1;
					}
					if(GAnim.Counter[11] % 4 == 0)
					{
						BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(2, crash_gb);
						BDF.Game_Sound.PlaySE(Game_Sound.SE.EXPLOSION);
					}
					if(crash_gb.GetDamage(this, 10,count,2,crash_gb.X,crash_gb.Y, crash_gb.VectorX,0.0))
					{
						// 即死する
						crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME+" が "+this.PLAYER_NAME+" のインパルスキャノンで即死した", this);
					}
					
					// As a boss, this battler also pops one of the target's balloons every fourth
					// frame, on top of GetDamage's own balloon handling.
					if(bBossFlag)
					{
						if(GAnim.Counter[11] % 4 == 0)
						{
							if(crash_gb.GBalloon.BalloonCount > 0)crash_gb.GBalloon.CrashBalloon();
						}
					}
					MonzetuComboCountUp(false);
				}
				break;
			}
		}
		//==============================================================================
		// ■ SpecailDamage
		//------------------------------------------------------------------------------
		// 必殺技攻撃が当たるとですね。ええ。
		//==============================================================================
		public override void SpecailDamage(Game_Battler crash_gb,int specail_number, Game_Object gameObject)
		{
			// When both sides are AI-driven bosses the hit has no effect at all. Otherwise the
			// effect depends on which special fired the object.
			if(AI.AI_MODE & bBossFlag & crash_gb.AI.AI_MODE & crash_gb.bBossFlag)
			{ }
			else
			{
				switch(specail_number)
				{
					//--------------------
					// 必殺技：ホライゾン砲
					//--------------------
					case 1:
				
						// Cannon shots from special 1 deal 100 damage with a stun of 1 and 20
						// invincibility frames, and no knockback vector.
						if(crash_gb.InvincibleCount == 0)
						{
							BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(17, crash_gb.X, crash_gb.Y);
							BDF.Game_Sound.PlaySE(Game_Sound.SE.THUNDER2);
							if(crash_gb.GetDamage(gameObject, 100,1, 20,crash_gb.X,crash_gb.Y, 0.0, 0.0))
							{
								//即死する
								crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + this.PLAYER_NAME + " のホライゾン砲で死亡", this);
							}
							
							if(bBossFlag)
							{
								if(crash_gb.GBalloon.BalloonCount > 0)crash_gb.GBalloon.CrashBalloon();
							}
							MonzetuComboCountUp(true);
						}
						break;
					//-----------------------
					// 必殺技：ヴィクトリア砲
					//-----------------------
					case 2:
				
						// Unlike the horizon cannon, this case skips the object's own owner, so a
						// battler's own shots cannot hurt it.
						if(crash_gb.InvincibleCount == 0 & crash_gb != gameObject.OwnerBattler)
						{
							BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(17, crash_gb.X, crash_gb.Y);
							BDF.Game_Sound.PlaySE(Game_Sound.SE.THUNDER2);
							if(crash_gb.GetDamage(gameObject, 100,1, 20,crash_gb.X,crash_gb.Y, 0.0, 0.0))
							{
								//即死する
								crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + this.PLAYER_NAME + " のヴィクトリア砲で死亡", this);
							}
							if(bBossFlag)
							{
								if(crash_gb.GBalloon.BalloonCount > 0)crash_gb.GBalloon.CrashBalloon();
							}
							MonzetuComboCountUp(true);
						}
						break;
					//-----------------------
					// 必殺技：アトミックパンツァー
					//-----------------------
					case 3:
					
						if(crash_gb.InvincibleCount == 0 & crash_gb != gameObject.OwnerBattler)
						{
							// Direction 0 subtracts the missile's speed from the target's own, and
							// direction 1 adds it, so the push follows the missile.
							if(gameObject.objectDirection == 0)vx = crash_gb.VectorX - gameObject.VectorX;
							if(gameObject.objectDirection == 1)vx = crash_gb.VectorX + gameObject.VectorX;
							if(crash_gb.GetDamage(gameObject, 50,3, 2,crash_gb.X,crash_gb.Y, vx, crash_gb.VectorY))
							{
								//即死する
								crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + this.PLAYER_NAME + " のアトミックパンツァーで爆死した", this);
							}
							if(bBossFlag)
							{
								if(crash_gb.GBalloon.BalloonCount > 0)crash_gb.GBalloon.CrashBalloon();
							}
							MonzetuComboCountUp();
							// Each missile hits once. It is marked dead after hitting, followed by
							// a flash and a level-2 screen shake on the target.
							gameObject.EffectObjectOut();
							gameObject.bDead = true;
							BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(1, crash_gb);
							BDF.Game_Screen.SetScreenShake(crash_gb, 2);
						}
						break;
					// Case 99 is the mixed volley from Specail. Object 60 is treated as a missile
					// as in case 3, and every other object as a cannon shot as in case 2.
					case 99:
						if(crash_gb.InvincibleCount == 0 & crash_gb != gameObject.OwnerBattler)
						{
							if(gameObject.objectNumber == 60)
							{
								if(gameObject.objectDirection == 0)
								{
									vx = crash_gb.VectorX - gameObject.VectorX;
								}
								if(gameObject.objectDirection == 1)
								{
									vx = crash_gb.VectorX + gameObject.VectorX;
								}
								if(crash_gb.GetDamage(gameObject, 50,3, 2,crash_gb.X,crash_gb.Y, vx, crash_gb.VectorY))
								{
									//即死する
									crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + this.PLAYER_NAME + " のアトミックパンツァーで爆死した", this);
								}
								if(bBossFlag)
								{
									if(crash_gb.GBalloon.BalloonCount > 0)crash_gb.GBalloon.CrashBalloon();
								}
								MonzetuComboCountUp();
								gameObject.EffectObjectOut();
								gameObject.bDead = true;
								
								BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(1, crash_gb);
								BDF.Game_Screen.SetScreenShake(crash_gb, 2);
							}else{
								BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(17, crash_gb.X, crash_gb.Y);
								BDF.Game_Sound.PlaySE(Game_Sound.SE.THUNDER2);
								if(crash_gb.GetDamage(gameObject, 100,1, 20,crash_gb.X,crash_gb.Y, 0.0, 0.0))
								{
									//即死する
									crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + this.PLAYER_NAME + " のヴィクトリア砲で死亡", this);
								}
								if(bBossFlag)
								{
									if(crash_gb.GBalloon.BalloonCount > 0)crash_gb.GBalloon.CrashBalloon();
								}
								MonzetuComboCountUp(true);
							}
						}
						break;
				}
			}
		}
		//==============================================================================
		// ■ Specail
		//------------------------------------------------------------------------------
		// 必殺技の処理です。
		//==============================================================================
		public override void Specail(int number)
		{
			// Runs one frame of the active special. Each case reads its own GAnim counter as the
			// frame index, changes the frame and the hit rects by time, increments the counter,
			// and clears Status_UseSpecail when the move's length is reached.
			int time;
			
			switch(number)
			{
				//--------------------
				// ホライゾン砲
				//--------------------
				
				case 1:
				// Horizon cannon, counted on slot 8. The sprite frame follows the facing
				// direction, 96 pixels per direction.
				GAnim.Initialize(8);
				isGraphicChange = true;
				DirectionLock = true;
				chrTouchRect = new Rect(32, 1, 64, 64);
				chrAttackRect = new Rect(0, 0,0,0);
				
				time = GAnim.Counter[8];
				
				if(time == 0)
				{
					if(flightGageCount == 128)
					{
						bFullBurstFlag = true;
					}else{
						bFullBurstFlag = false;
					}
				}
				if(time >= 0 )chrBaseRect = new Rect(384+direction*96,   0, 480+direction*96, 64);
				
				// Because && binds tighter than ||, shots fire at time 5, at 8 when the gauge is
				// above 64, and at 12 with full burst. That gives one to three object-58 shots.
				if(	time == 5 || time ==8&& flightGageCount > 64 ||  time ==12 && bFullBurstFlag)
				{
					//オブジェクト作成
					int x = 0;
					// Facing left, the shot spawns 32 pixels left of X2. Facing right, it spawns
					// at the touch rect's right edge.
					if(direction == 0)
					{
						x=(-32);
					}else{
						x =chrTouchRect.Right;
					}
					BDF.Game_Map.map_objcts.Add(new Game_Object(X2+x, Y2+16,58,this));
					
					BDF.Game_Sound.PlaySE(Game_Sound.SE.THUNDER3);
				}
				
				// The limit is checked before the increment, so the counter ends this move at 1,
				// not 0.
				if(GAnim.Counter[8] >= 15)
				{
					Status_UseSpecail = false;
					GAnim.Counter[8] = 0;
				}
				GAnim.Counter[8] ++;
				break;
				
				//--------------------
				// ヴィクトリア砲
				//--------------------
				
				case 2:
				// Victoria cannon, counted on slot 9. Frames 0 to 3 hold the wind-up pose, and
				// after that two frames alternate with GameTimer.Time/64.
				GAnim.Initialize(9);
				isGraphicChange = true;
				DirectionLock = true;
				chrTouchRect = new Rect(32, 1, 64, 64);
				chrAttackRect = new Rect(0, 0,32, 64);
				
				time = GAnim.Counter[9];
				
				if(time == 0)
				{
					if(flightGageCount == 128)
					{
						bFullBurstFlag = true;
					}else{
						bFullBurstFlag = false;
					}
				}
				
				if(time >= 0 & time <= 3)chrBaseRect = new Rect(  0, 320,   96, 384);
				
				if(time >= 4 )
				{
					if(BDF.Game_System.GameTimer.Time/64 %2 ==0)
					{
						chrBaseRect = new Rect( 96, 320,  192, 384);
					}else{
						chrBaseRect = new Rect(192, 320,  288, 384);
					}
				}
				
				// Fires a pair of objects 57 and 59, 64 pixels apart, at 10, at 15 when the gauge
				// is above 64, and at 20 with full burst. At time 10 with a full gauge, flash 57
				// is added above the battler.
				if(	time == 10 || time ==15  && flightGageCount > 64 || time == 20 && bFullBurstFlag)
				{
					
					if(time == 10 && flightGageCount == 128)BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(57, 0, -64,this);
					//オブジェクト作成
					BDF.Game_Map.map_objcts.Add(new Game_Object(X2, Y2+3,57,this));
					
					BDF.Game_Map.map_objcts.Add(new Game_Object(X2+64, Y2+3,59,this));
					
					BDF.Game_Sound.PlaySE(Game_Sound.SE.THUNDER3);
				}
				
				GAnim.Counter[9] ++;
				
				// The increment comes first, so the move lasts times 0 to 29 and the counter is
				// back at 0 afterwards.
				if(GAnim.Counter[9] >= 30)
				{
					Status_UseSpecail = false;
					GAnim.Counter[9] = 0;
				}
				break;
				//--------------------
				// アトミックパンツァー
				//--------------------
				
				
				case 3:
				// Atomic panzer, counted on slot 10. It shows a wind-up pose, then two flickering
				// poses. At time 15 both range checks pass and the later pose wins.
				GAnim.Initialize(10);
				isGraphicChange = true;
				DirectionLock = true;
				time = GAnim.Counter[10];
				
				chrTouchRect = new Rect(32, 1, 64, 64);
				chrAttackRect = new Rect(0, 0,32, 64);
				
				if(time == 0)
				{
					if(flightGageCount == 128)
					{
						bFullBurstFlag = true;
					}else{
						bFullBurstFlag = false;
					}
				}
				
				if(time >= 0 & time <= 5)chrBaseRect = new Rect(  0, 320,   96, 384);
				
				if(time >= 6 & time <= 15)
				{
					if(BDF.Game_System.GameTimer.Time/64 %2 ==0)
					{
						chrBaseRect = new Rect( 96, 320,  192, 384);
					}else{
						chrBaseRect = new Rect(192, 320,  288, 384);
					}
				}
				if(time >= 15)
				{
					if(BDF.Game_System.GameTimer.Time/64 %2 ==0)
					{
						chrBaseRect = new Rect(288, 320,  384, 384);
					}else{
						chrBaseRect = new Rect(384, 320,  480, 384);
					}
				}
				// Interval between missiles. It is 6 by default, 3 above 64 gauge and 1 with full
				// burst, which needs a gauge of 128. Between times 15 and 30 that gives 3 shots
				// (18, 24, 30), 6 shots (15 to 30 by 3) or 16 shots.
				int c = 6;
				if(flightGageCount > 64)c=3;
				if(bFullBurstFlag)c=1;
				if(time == 10 && bFullBurstFlag)BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(58, 0, -64,this);
				if(time >= 15 && time % c == 0 && time <= 30)
				{
					//オブジェクト作成
					BDF.Game_Map.map_objcts.Add(new Game_Object(X2 + 32, Y2-16,60,this));
					
					BDF.Game_Sound.PlaySE(Game_Sound.SE.CANON1);
				}
				
				GAnim.Counter[10] ++;
				
				
				if(GAnim.Counter[10] >= 60)
				{
					Status_UseSpecail = false;
					GAnim.Counter[10] = 0;
				}
				break;
				//--------------------
				// インパルスキャノン
				//--------------------
				
				
				case 4:
				// Impulse cannon on slot 11, the same counter that SpecailDamage case 4 reads for
				// its hit rhythm. With gauge g, the beam runs from 61 to 109+g/2 and the move ends
				// when the counter passes 150+g/2. Using integer division, g=128 gives a beam from
				// 61 to 173 and an end after 214, while g=0 gives 61 to 109 and an end after 150.
				GAnim.Initialize(11);
				isGraphicChange = true;
				DirectionLock = true;
				chrTouchRect = new Rect(32, 1, 64, 64);
				chrAttackRect = new Rect(0, 0,32, 64);
				
				time = GAnim.Counter[11];
				if(time == 0)
				{
					

					BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(57, 0, -64,this);
				}
				if(time == 50)
				{
					BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(58, 0, -64,this);
				}
				
				if(time == 0)
				{
					if(flightGageCount == 128)
					{
						bFullBurstFlag = true;
					}else{
						bFullBurstFlag = false;
					}
				}
				if(time >= 0 & time < 5)
				{
					// Rows for the early poses depend on direction: the first pose moves up 64 for
					// direction 1, and the later rows move down 64.
					chrBaseRect = new Rect(0, 128-direction*64,96, 192-direction*64);
					
				}
				if(time >= 5 & time < 20)
				{
					chrBaseRect = new Rect(0, 192+direction*64,96, 256+direction*64);
				}
				if(time == 0 || time == 6)
				{
					BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(50, X, Y);
				}
				if(time == 2 || time == 8)BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(51, X, Y);
				if(time == 4 || time == 10)BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(52, X, Y);
				if(time == 20)BDF.Game_Sound.PlaySE(Game_Sound.SE.NOIZE1);
				// The beam cycles through three sounds, one per frame, using time % 3.
				if(time > 60 & time <= (110+flightGageCount/2))
				{
					if(time % 3 == 0)
					{
						BDF.Game_Sound.PlaySE(Game_Sound.SE.THUNDER3);
					}else if(time % 3 == 1)
					{
						BDF.Game_Sound.PlaySE(Game_Sound.SE.NOIZE2);
					}else if(time % 3 == 2)
					{
						BDF.Game_Sound.PlaySE(Game_Sound.SE.NOIZE3);
					}
				}
				
				if(time >= 20 & time < 50)
				{
					chrBaseRect = new Rect(96, 192 + direction*64,192, 256+direction*64);
				}
				
				if(time >= 50 & time < 60)
				{
					chrBaseRect = new Rect(192, 192 + direction*64,288, 256+direction*64);
				}
				
				if(time >= 60 & time <= (110 + flightGageCount/2))
				{
					if(BDF.Game_System.GameTimer.Time/64 %2 ==0)
					{
						chrBaseRect = new Rect(288, 192 + direction*64,384, 256+direction*64);
					}else{
						chrBaseRect = new Rect(384, 192 + direction*64,480, 256+direction*64);
					}
				}
				// At the exact end value this also overrides the flicker block above, and the
				// battler holds the last beam pose until the move ends.
				if(time >= (110+flightGageCount/2)) chrBaseRect = new Rect(288, 192 + direction*64,384, 256+direction*64);
				
				
				// While firing, VectorX is pushed against the facing direction, one step per
				// frame, up to 10. The attack rect reaches from the battler to the map edge:
				// offset -X on the left, or out to the map width on the right.
				if(time > 60 & time < (110 + flightGageCount/2))
				{
					if(direction == 0)
					{
						if(VectorX < 10)VectorX++;
						chrAttackRect = new Rect(-X, -128, 0, 128);
						if(time % 3 == 0)
						{
							BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(53, -128, 0,this);
							BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(55, -96, 0,this);
						}
					}else{
						if(VectorX > -10)VectorX--;
						chrAttackRect = new Rect(32, -128, BDF.Game_Map.Width, 128);
						if(time % 3 == 0)
						{
							BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(54, 128, 0,this);
							BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(56, 96, 0,this);
						}
					}
				}else{
					// Outside the beam window the battler deals no contact damage.
					chrAttackRect = new Rect(0, 0, 0, 0);
				}
				
				GAnim.Counter[11] ++;
				
				
				if(GAnim.Counter[11] > (150 + flightGageCount/2))
				{
					Status_UseSpecail = false;
					GAnim.Counter[11] = 0;
				}
				break;
				// Combined volley, also on slot 11. Every 5 frames from 10 to 45 it spawns objects
				// 57, 59 and 60 together, which is 8 volleys before the counter reaches 50.
				case 99:
					GAnim.Initialize(11);
					isGraphicChange = true;
					DirectionLock = true;
					chrTouchRect = new Rect(32, 1, 64, 64);
					chrAttackRect = new Rect(0, 0,32, 64);
					
					time = GAnim.Counter[11];
					
					
					if(time >= 0 & time <= 3)chrBaseRect = new Rect(  0, 320,   96, 384);
					if(time >= 4 )
					{
						if(BDF.Game_System.GameTimer.Time/64 %2 ==0)
						{
							chrBaseRect = new Rect( 96, 320,  192, 384);
						}else{
							chrBaseRect = new Rect(192, 320,  288, 384);
						}
					}
					
					if(	time >= 10 && time % 5==0)
					{
						
						if(time == 10)BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(57, 0, -64,this);
						//オブジェクト作成
						BDF.Game_Map.map_objcts.Add(new Game_Object(X2, Y2+3,57,this));
						BDF.Game_Map.map_objcts.Add(new Game_Object(X2+64, Y2+3,59,this));
						BDF.Game_Sound.PlaySE(Game_Sound.SE.THUNDER3);
						
						BDF.Game_Map.map_objcts.Add(new Game_Object(X2 + 32, Y2-16,60,this));
						BDF.Game_Sound.PlaySE(Game_Sound.SE.CANON1);
					}
					
					GAnim.Counter[11] ++;
					
					if(GAnim.Counter[11] >= 50)
					{
						Status_UseSpecail = false;
						GAnim.Counter[11] = 0;
					}
				break;
			}	
		}

		//==============================================================================
		// ■ 以下、Interface_BattlerインターフェイスのGraphicメソッド
		//------------------------------------------------------------------------------
		// グラフィックの設定を行います。基本的に１つ１つの処理は同じです。
		//==============================================================================
		public override void Graphic_PIYORI()
		{
			// Unlike the other Graphic_ methods, this one does not check isGraphicChange, so the
			// stun pose replaces any frame already chosen. It flickers at half the usual speed
			// (Time/128).
			GAnim.Initialize(7);
			isGraphicChange = true;
			chrTouchRect = new Rect(32, 1, 64, 64);
			if(BDF.Game_System.GameTimer.Time/128 %2 ==0)
			{
				chrBaseRect = new Rect(384,   64, 480, 128);
			}else{
				chrBaseRect = new Rect(384,  128, 480, 192);
			}
		}
		
		public override void Graphic_DeathFlight()
		{
			// Each guarded method runs only when isGraphicChange is false and then sets it, so
			// once a frame has been chosen the other Graphic_ methods leave it alone.
			if(isGraphicChange == false)
			{
				GAnim.Initialize(6);
				isGraphicChange = true;
				chrTouchRect = new Rect(32, 1, 64, 64);
				if(BDF.Game_System.GameTimer.Time/64 %2 ==0)
				{
					chrBaseRect = new Rect(384,   64, 480, 128);
				}else{
					chrBaseRect = new Rect(384,  128, 480, 192);
				}
			}
		}
		public override void Graphic_Damage()
		{
			if(isGraphicChange == false)
			{
				GAnim.Initialize(1);
				isGraphicChange = true;
				chrTouchRect = new Rect(32, 1, 64, 64);
				// The damage pose shifts 96 pixels to the right for direction 1.
				chrBaseRect = new Rect(192 +direction*96 ,      64, 288+direction*96,  128);
			}
		}
		public override void Graphic_CreateBalloon()
		{
			if(isGraphicChange == false)
			{
				GAnim.Initialize(3);
				isGraphicChange = true;
				chrTouchRect = new Rect(32, 1, 64, 64);
				if(BDF.Game_System.GameTimer.Time/64 %2 ==0)
				{
					chrBaseRect = new Rect(192,  128, 288, 192);
				}else{
					chrBaseRect = new Rect(288,  128, 384, 192);
				}
			}
		}
		public override void Graphic_BalloonCrash()
		{
			if(isGraphicChange == false)
			{
				GAnim.Initialize(2);
				isGraphicChange = true;
				chrTouchRect = new Rect(32, 1, 64, 64);
				// Chooses the crash pose by the sign of VectorX. A speed of zero uses the
				// right-moving frame.
				if(VectorX < 0)
				{
					chrBaseRect = new Rect(192,  64, 288, 128);
				}else{
					chrBaseRect = new Rect(288,  64, 384, 128);
				}
			}
		}
		public override void Graphic_Stand()
		{
			if(isGraphicChange == false)
			{
				GAnim.Initialize(0);
				isGraphicChange = true;
				chrTouchRect = new Rect(32, 1, 64, 64);
				int time = GAnim.Counter[0];
				
				// The standing idle flicker is the slowest, changing every 256 timer ticks.
				if(BDF.Game_System.GameTimer.Time/256 %2 ==0)
				{
					chrBaseRect = new Rect(0,   0,  96, 64);
				}else{
					chrBaseRect = new Rect(96,  0, 192, 64);
				}
			}
		}
		
		public override void Graphic_MoveLeft()
		{
			if(isGraphicChange == false)
			{
				GAnim.Initialize(4);
				isGraphicChange = true;
				chrTouchRect = new Rect(32, 1, 64, 64);
				if(BDF.Game_System.GameTimer.Time/64 %2 ==0)
				{
					chrBaseRect = new Rect(  0,  64,  96, 128);
				}else{
					chrBaseRect = new Rect( 96,  64, 192, 128);
				}
			}
		}
		/// <summary>
		/// Same columns as Graphic_MoveLeft, one row (64 pixels) lower.
		/// </summary>
		public override void Graphic_MoveRight()
		{
			if(isGraphicChange == false)
			{
				GAnim.Initialize(4);
				isGraphicChange = true;
				chrTouchRect = new Rect(32, 1, 64, 64);
				if(BDF.Game_System.GameTimer.Time/64 %2 ==0)
				{
					chrBaseRect = new Rect(  0, 128,  96, 192);
				}else{
					chrBaseRect = new Rect( 96, 128, 192, 192);
				}
			}
		}
		/// <summary>
		/// All eight flight directions share animation slot 5 and the same two frames, so flying
		/// looks the same in every direction.
		/// </summary>
		public override void Graphic_flightSouthWest()
		{
			if(isGraphicChange == false)
			{
				GAnim.Initialize(5);
				isGraphicChange = true;
				chrTouchRect = new Rect(32, 1, 64, 64);
				if(BDF.Game_System.GameTimer.Time/64 %2 ==0)
				{
					chrBaseRect = new Rect(192,   0, 288, 64);
				}else{
					chrBaseRect = new Rect(288,   0, 384, 64);
				}
			}
		}
		public override void Graphic_flightWest()
		{
			if(isGraphicChange == false)
			{
				GAnim.Initialize(5);
				isGraphicChange = true;
				chrTouchRect = new Rect(32, 1, 64, 64);
				if(BDF.Game_System.GameTimer.Time/64 %2 ==0)
				{
					chrBaseRect = new Rect(192,   0, 288, 64);
				}else{
					chrBaseRect = new Rect(288,   0, 384, 64);
				}
			}
		}
		public override void Graphic_flightNorthWest()
		{
			if(isGraphicChange == false)
			{
				GAnim.Initialize(5);
				isGraphicChange = true;
				chrTouchRect = new Rect(32, 1, 64, 64);
				if(BDF.Game_System.GameTimer.Time/64 %2 ==0)
				{
					chrBaseRect = new Rect(192,   0, 288, 64);
				}else{
					chrBaseRect = new Rect(288,   0, 384, 64);
				}
			}
		}
		public override void Graphic_flightNorth()
		{
			if(isGraphicChange == false)
			{
				GAnim.Initialize(5);
				isGraphicChange = true;
				chrTouchRect = new Rect(32, 1, 64, 64);
				if(BDF.Game_System.GameTimer.Time/64 %2 ==0)
				{
					chrBaseRect = new Rect(192,   0, 288, 64);
				}else{
					chrBaseRect = new Rect(288,   0, 384, 64);
				}
			}
		}
		public override void Graphic_flightNorthEast()
		{
			if(isGraphicChange == false)
			{
				GAnim.Initialize(5);
				isGraphicChange = true;
				chrTouchRect = new Rect(32, 1, 64, 64);
				if(BDF.Game_System.GameTimer.Time/64 %2 ==0)
				{
					chrBaseRect = new Rect(192,   0, 288, 64);
				}else{
					chrBaseRect = new Rect(288,   0, 384, 64);
				}
			}
		}
		public override void Graphic_flightSouth()
		{
			if(isGraphicChange == false)
			{
				GAnim.Initialize(5);
				isGraphicChange = true;
				chrTouchRect = new Rect(32, 1, 64, 64);
				if(BDF.Game_System.GameTimer.Time/64 %2 ==0)
				{
					chrBaseRect = new Rect(192,   0, 288, 64);
				}else{
					chrBaseRect = new Rect(288,   0, 384, 64);
				}
			}
		}
		public override void Graphic_flightSouthEast()
		{
			if(isGraphicChange == false)
			{
				GAnim.Initialize(5);
				isGraphicChange = true;
				chrTouchRect = new Rect(32, 1, 64, 64);
				if(BDF.Game_System.GameTimer.Time/64 %2 ==0)
				{
					chrBaseRect = new Rect(192,   0, 288, 64);
				}else{
					chrBaseRect = new Rect(288,   0, 384, 64);
				}
			}
		}
		public override void Graphic_flightEast()
		{
			if(isGraphicChange == false)
			{
				GAnim.Initialize(5);
				isGraphicChange = true;
				chrTouchRect = new Rect(32, 1, 64, 64);
				if(BDF.Game_System.GameTimer.Time/64 %2 ==0)
				{
					chrBaseRect = new Rect(192,   0, 288, 64);
				}else{
					chrBaseRect = new Rect(288,   0, 384, 64);
				}
			}
		}
	}
}

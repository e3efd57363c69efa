/*
 * Defines one playable character on top of Game_Battler. The constructor sets its movement and
 * balloon stats, sprite files, AI, balloon and lock-on helpers, and the gauge cost of each special
 * move. canSpecial pays for a special. Specail then plays that move one frame per call, stepping
 * its own slot of GAnim.Counter and changing sprite, hit boxes and velocity. SpecailDamage applies
 * the hits of those moves to another battler, timing them off the same counter slots (10 for move
 * 3, 11 for moves 4 and 99). The two GetDamage overloads handle incoming hits, either as a boss
 * that cannot be killed or through the normal balloon rules. The Graphic_ methods choose which
 * sprite cell to draw for each ordinary state.
 */
namespace BDF2007
{
	class Battler_Misshel: Game_Battler , Interface_Battler , Interface_Graphic_Pattern
	{
		/// <summary>
		/// Holds the horizontal knockback worked out for a thrown-object hit in SpecailDamage. It
		/// is only written and read within that one call.
		/// </summary>
		private double vx = 0 ;

		public Battler_Misshel(int number)
		{

			GAnim.bInitialize[0] = false ;

			this.Battler_Number = number ;


			MonzetuUpValue = 4.0f ;//下方にいるとゲージが上がる速度
			
			MoveSpeed = 1 ;//移動スピード
			Toughness = 7 ;//硬さ
			MAX_MoveSpeed = 5 ;//最大移動スピード
			flight_power = 3 ;//パワー
			flight_chargeSpeed = 6 ;//スピード
			create_BalloonSpeed = 2.0f ;//風船成長速度
			MAX_BalloonCount = 4 ;//風船限界

			// The touch box starts one pixel below the 32x64 drawing cell and is one pixel
			// shorter, so its bottom edge still matches the cell.
			chrBaseRect  = new Rect(0,0,32,64) ;
			chrTouchRect = new Rect(0,1,32,63) ;


			//画像ファイル名
			base.pictuer_name = "./dat/chr/misshel.png" ;
			class_version = 1 ;
			class_name = "ミッシェル" ;
			cutin_pictuer_name = "./dat/chr/misshel_cutin.png" ;
			crisis_pictuer_name = "./dat/chr/misshel_crisis.png" ;
			seed_pictuer_name = "./dat/chr/special_cutin02.png" ;

			// The AI and the two helpers receive this instance, so they must be created after the
			// stats above are set.
			AI = new AI_Misshel(this) ;

			// The balloon capacity comes from MAX_BalloonCount, which must be set before this
			// line.
			GBalloon = new Game_Balloon(MAX_BalloonCount,this) ;
			GRockon  = new Game_Rockon(this) ;

			// Costs are indexed by special number. Index 2 is the only one below 100, so it is the
			// only special that pays without a cut-in.
			BATTLER_COST = 320 ;
			SPECIAL_COST[1] = 100 ;
			SPECIAL_COST[2] = 50 ;
			SPECIAL_COST[3] = 100 ;
			SPECIAL_COST[4] = 200 ;

		}


		/// <summary>
		/// Checks the gauge and pays in the same step, so a true result means the cost is already
		/// spent. For example, with MonzetuGage 150, special 4 (cost 200) returns false and spends
		/// nothing, while special 3 (cost 100) spends 100, starts the special cut-in and returns
		/// true.
		/// </summary>
		public override bool canSpecial(int special_number)
		{
			if(MonzetuGage >= SPECIAL_COST[special_number])
			{
				MonzetuGageLevelDown(SPECIAL_COST[special_number]) ;

				if(SPECIAL_COST[special_number] >= 100) BDF.Game_Screen.CutinStart(Game_Screen.CUTIN_TYPE.SPECIAL , PLAYER_ID) ;

				return true;
			}
			else
			{
				return false;
			}

		}

		/// <summary>
		/// Returns true only when the hit is fatal, and callers use that result to start the death
		/// flight. The result is decided before a balloon is popped. A hit that pops the last
		/// balloon therefore returns false, and only a later hit taken with zero balloons returns
		/// true.
		/// </summary>
		public override bool GetDamage( Game_Battler AttackBattler , int DamageValue ,
										int PiyoriValue , int InvicibleValue , 
										int x , int y , double VectorForceX , double VectorForceY   )
		{
			bool b = false ;

			// As a boss this battler cannot die from a hit. Each hit refills the balloons to 4,
			// adds to the boss damage totals, sets a fixed 20-frame stun and invincibility, and
			// returns false.
			if(bBossFlag)
			{
				if(Status_DeadFlight) return false;
				if(AttackBattler == BDF.Game_Battlers.MyUser) BDF.Game_Screen.bScreenShot = true ;

				GBalloon.BalloonCount = 4 ;
				
				// Hits from another battler count for 25% more than their face value, truncated. A
				// 40-damage hit adds 50, and a 2-damage chip adds (int)2.5 = 2.
				BOSS_TotalDamage += (int)(DamageValue * 1.25) ;
				USER.BossTotalDamage += (int)(DamageValue * 1.25) ;
				Damage_Value = 20 ;
				InvincibleCount = 20 ;
				BDF.Game_Sound.PlaySE(Game_Sound.SE.BOSSHIT) ;
				BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(30 + 9 , this) ;
				// This check runs on every boss hit, so once the total has passed BOSS_MAXHP, each
				// later hit starts the message cut-in again.
				if(BOSS_TotalDamage > BOSS_MAXHP)
				{
					BDF.Game_Screen.CutinStart(Game_Screen.CUTIN_TYPE.LUCIFER2_MSG,PLAYER_ID) ;
					// The map BGM is switched only when bJAMProject is off. Otherwise the current
					// music keeps playing.
					if ( ! BDF.Game_Sound.bJAMProject )
					{
						BDF.Game_Sound.StopBGM() ;
						BDF.Game_Map.MapBGM_No = 5 ;
					}
				}

				return false ;
			}

			if(GBalloon.BalloonCount == 0)
			{
				b = true ;
							}


			// A balloon pops only when the SPECIAL_CRASH_BALLOON flag is set. The pop is credited
			// to the attacking battler's user.
			if(GBalloon.BalloonCount > 0 && SPECIAL_CRASH_BALLOON)
			{
				BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(5 , this) ;
				Status_Bomb = true ;
				GBalloon.CrashBalloon() ;
				AttackBattler.USER.CrashBalloonCount ++ ;

			}

			// Knockback, stun and invincibility are applied on every non-boss hit, whether or not
			// a balloon popped.
			SetDefaultDamage(
				DamageValue , 
				PiyoriValue , 
				InvicibleValue , 
				x , y , 
				VectorForceX , VectorForceY );

			return b ;
		}
		/// <summary>
		/// Same rules as the battler overload, with two differences: object hits count 1:1 toward
		/// the boss totals, and the balloon pop is credited to the object's owner.
		/// </summary>
		public override bool GetDamage( Game_Object gameObject , int DamageValue ,
			int PiyoriValue , int InvicibleValue ,
			int x , int y , double VectorForceX , double VectorForceY   )
		{
			bool b = false ;

			// For the screenshot flag, an object's hit counts as the local user's when the user
			// owns the object.
			if(bBossFlag)
			{
				if(Status_DeadFlight) return false;
				if(gameObject.OwnerBattler == BDF.Game_Battlers.MyUser) BDF.Game_Screen.bScreenShot = true ;

				GBalloon.BalloonCount = 4 ;

				BOSS_TotalDamage += (int)(DamageValue / 1) ;
				USER.BossTotalDamage += (int)(DamageValue / 1) ;
				Damage_Value = 20 ;
				InvincibleCount = 20 ;
				BDF.Game_Sound.PlaySE(Game_Sound.SE.BOSSHIT) ;
				BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(30 + 9 , this) ;
				if(BOSS_TotalDamage > BOSS_MAXHP)
				{
					BDF.Game_Screen.CutinStart(Game_Screen.CUTIN_TYPE.LUCIFER2_MSG,PLAYER_ID) ;
					if ( ! BDF.Game_Sound.bJAMProject )
					{
						BDF.Game_Sound.StopBGM() ;
						BDF.Game_Map.MapBGM_No = 5 ;
					}
				}

				return false ;
			}


			if(GBalloon.BalloonCount == 0)
			{
				b = true ;

			}


			if(GBalloon.BalloonCount > 0 && SPECIAL_CRASH_BALLOON)
			{
				BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(5 , this) ;
				Status_Bomb = true ;
				GBalloon.CrashBalloon() ;
				gameObject.OwnerBattler.USER.CrashBalloonCount ++ ;
			}

			SetDefaultDamage(
				DamageValue , 
				PiyoriValue , 
				InvicibleValue , 
				x , y , 
				VectorForceX , VectorForceY );

			return b ;
		}



		/////////
		//必殺技

		//突撃から来る特殊攻撃
		public override void SpecailDamage(Game_Battler crash_gb ,  int specail_number )
		{
			// Cases 1 and 2 do nothing. Those moves deal no contact damage through this path.
			switch(specail_number)
			{
				case 1 :
					// エターナル・アブソリュート・ヒュージ・ヒット( 蹴り )
					break ;
				case 2 : 
					// エターナル・アブソリュート・ヒュージ・ヒット( パイルドライバー )
					break ;
				case 3 :

					//ローリングスーパー・エタニティ・インフィニティ
					if(crash_gb.InvincibleCount == 0)
					{
						// The target is held 64 pixels in front of this battler: to the left when
						// direction is 0, to the right otherwise. It also takes this battler's
						// vertical speed, so it is carried along during the charge.
						if(direction == 0)
						{
							crash_gb.X = X - 64 ;
							crash_gb.Y = Y ;
						}
						else
						{
							crash_gb.X = X + 64 ;
							crash_gb.Y = Y ;
						}
						// The horizontal knockback passed below is the target's own VectorX, so
						// the hit adds no extra horizontal push.
						crash_gb.VectorY = VectorY ;

						// 5フレームに1回のダメージ判定
						if(GAnim.Counter[10] % 5 == 0)
						{
							// Counter slot 10 is advanced by Specail case 3. A remainder of 0 on 5
							// lands a 50-damage hit on counter values 0, 5, 10 and so on, rather
							// than on every call.
							if(crash_gb.GetDamage(
								this ,
								50 ,
								2 ,
								2 ,
								crash_gb.X , 
								crash_gb.Y ,
								crash_gb.VectorX ,
								crash_gb.VectorY
								)
								)
							{
								crash_gb.SetDeathFlight(
									crash_gb.PLAYER_NAME + " が " + 
										PLAYER_NAME + " の光粒子超高速移動法で死亡" , this);
							}
							// When this battler is a boss, the target's balloon is popped
							// directly, whether or not GetDamage popped one.
							if(bBossFlag)
							{
								if(crash_gb.GBalloon.BalloonCount > 0) crash_gb.GBalloon.CrashBalloon() ;
							}

							MonzetuComboCountUp(false) ;

							BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 1 ,crash_gb) ;

							BDF.Game_Screen.SetScreenShake( crash_gb , 2 ) ;

							BDF.Game_Sound.PlaySE(Game_Sound.SE.THUNDER3) ;

						}

						//10フレーム目でコンボ数表示
						if(GAnim.Counter[10] == 10)
						{
							// This is a separate call with true, made once at counter value 10.
							MonzetuComboCountUp(true) ;
						}

					}
					break ;
				case 4 : 
					//ユーモアとエロスのクエスト・限りない

					if(crash_gb.InvincibleCount == 0)
					{

						// Counter value 150 is the frame where Specail case 4 ends its attack
						// window and flashes. At that value the target takes one heavy hit (120
						// damage, stun 8). On every other call it takes a 2-damage chip.
						if(GAnim.Counter[11] == 150)
						{
							BDF.Game_Sound.PlaySE(Game_Sound.SE.THUNDER3) ;
							if(crash_gb.GetDamage(
								this ,
								120 ,
								8 ,
								2 ,
								crash_gb.X , 
								crash_gb.Y , 0 , 0
								)
								)
							{
								crash_gb.SetDeathFlight(
									crash_gb.PLAYER_NAME + " が " + 
									PLAYER_NAME + " のユーモアとエロスのクエスト・限りないで戦死" , this);
							}
							if(bBossFlag)
							{
								if(crash_gb.GBalloon.BalloonCount > 0) crash_gb.GBalloon.CrashBalloon() ;
							}

						}
						else
						{
							if(crash_gb.GetDamage(
								this ,
								2 ,
								1 ,
								1 ,
								crash_gb.X , 
								crash_gb.Y, 0 ,0
								)
								)
							{
								crash_gb.SetDeathFlight(
									crash_gb.PLAYER_NAME + " が " + 
									PLAYER_NAME + " のユーモアとエロスのクエスト・限りないで戦死" , this);
							}
							if(bBossFlag)
							{
								if(crash_gb.GBalloon.BalloonCount > 0) crash_gb.GBalloon.CrashBalloon() ;
							}

								
						}


						// The sound, flash and combo step happen on even counter values,
						// independent of which of the two hits above was dealt.
						if(GAnim.Counter[11] % 2 == 0)
						{
							BDF.Game_Sound.PlaySE(Game_Sound.SE.THUNDER2) ;
							BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 1 ,crash_gb) ;
							MonzetuComboCountUp(false) ;
						}
					}
					break ;
				
				// Same logic as case 4, but the heavy hit lands at counter value 75, matching the
				// shorter timeline of Specail case 99.
				case 99 :
					if(crash_gb.InvincibleCount == 0)
					{
						if(GAnim.Counter[11] == 75)
						{
							BDF.Game_Sound.PlaySE(Game_Sound.SE.THUNDER3) ;
							if(crash_gb.GetDamage(
								this ,
								120 ,
								8 ,
								2 ,
								crash_gb.X , 
								crash_gb.Y , 0 , 0
								)
								)
							{
								crash_gb.SetDeathFlight(
									crash_gb.PLAYER_NAME + " が " + 
									PLAYER_NAME + " のユーモアとエロスのクエスト・高速仕様で戦死" , this);
							}
							if(bBossFlag)
							{
								if(crash_gb.GBalloon.BalloonCount > 0) crash_gb.GBalloon.CrashBalloon() ;
							}

						}
						else
						{
							if(crash_gb.GetDamage(
								this ,
								2 ,
								1 ,
								1 ,
								crash_gb.X , 
								crash_gb.Y, 0 ,0
								)
								)
							{
								crash_gb.SetDeathFlight(
									crash_gb.PLAYER_NAME + " が " + 
									PLAYER_NAME + " のユーモアとエロスのクエスト・高速仕様で戦死" , this);
							}
							if(bBossFlag)
							{
								if(crash_gb.GBalloon.BalloonCount > 0) crash_gb.GBalloon.CrashBalloon() ;
							}

						}


						if(GAnim.Counter[11] % 2 == 0)
						{
							BDF.Game_Sound.PlaySE(Game_Sound.SE.THUNDER2) ;
							BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 1 ,crash_gb) ;

							MonzetuComboCountUp(false) ;
						}
					}
					break ;

			}
		}

		//投げから来る特殊攻撃
		public override void SpecailDamage( Game_Battler crash_gb , int specail_number , Game_Object gameObject )
		{
			switch(specail_number)
			{
				case 1 :
					// エターナル・アブソリュート・ヒュージ・ヒット（り）
					break ;
				case 2 : 

					// エターナル・アブソリュート・ヒュージ・ヒット（イヤリング）
					if(crash_gb.InvincibleCount == 0 && crash_gb != gameObject.OwnerBattler)
					{

						// The knockback is the target's speed minus the object's speed when
						// objectDirection is 0, and plus it when it is 1. For example, target
						// VectorX 1 and object VectorX 3 give -2 or 4. Any other direction value
						// leaves vx as it was from an earlier call.
						if(gameObject.objectDirection == 0) vx = crash_gb.VectorX - gameObject.VectorX ;
						if(gameObject.objectDirection == 1) vx = crash_gb.VectorX + gameObject.VectorX ;
						// The object, not this battler, is passed as the attacker, so the object
						// overload of the target's GetDamage handles the hit.
						if(crash_gb.GetDamage(
							gameObject ,
							40 ,
							2 ,
							10 ,
							crash_gb.X , 
							crash_gb.Y ,
							vx ,
							crash_gb.VectorY
							)
							)
						{
							crash_gb.SetDeathFlight(
								crash_gb.PLAYER_NAME + " が " + 
									PLAYER_NAME + " の御利厄が当たり死亡" , this);
						}
						if(bBossFlag)
						{
							if(crash_gb.GBalloon.BalloonCount > 0) crash_gb.GBalloon.CrashBalloon() ;
						}

						MonzetuComboCountUp() ;

						// After one hit the object is removed, so it damages at most one target.
						gameObject.EffectObjectOut() ;
						gameObject.bDead = true ;
						BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 1 ,crash_gb) ;
					}
					break ;
				case 3 : 
					// エターナル・アブソリュート・ヒュージ・ヒット（ウッフンドライバー）
					break ;
					
			}
		}





		public override void Specail(int number )
		{
			// Each move keeps its frame count in its own GAnim.Counter slot and resets that slot
			// to 0 when the move ends. Clearing Status_UseSpecail is what stops further calls for
			// that move.
			int i  = 0 ;
			switch(number)
			{
				case 1 :	
					// エターナル・アブソリュート・ヒュージ・ヒット（蹴り）
					GAnim.Initialize(8) ;
					// Specail sets isGraphicChange without checking it, so its frame replaces any
					// cell chosen earlier. Graphic methods that test the flag then leave it alone.
					isGraphicChange = true ;

					chrTouchRect = new Rect(0,1,32,64) ;
					chrAttackRect = new Rect(0,0,0,0) ;


					// Counter slot 8 runs 0 to 46. The sprite steps forward through columns 2 to 8
					// of row 8, then back to column 2, with 5-frame steps at the ends and 2-frame
					// steps in the middle.
					i = GAnim.Counter[8] ;
					if(i >=  0 && i <  5) chrBaseRect = new Rect(2*32,8*32,3*32,10*32) ;
					if(i >=  5 && i < 10) chrBaseRect = new Rect(3*32,8*32,4*32,10*32) ;
					if(i >= 10 && i < 15) chrBaseRect = new Rect(4*32,8*32,5*32,10*32) ;
					if(i >= 15 && i < 20) chrBaseRect = new Rect(5*32,8*32,6*32,10*32) ;
					if(i >= 20 && i < 22) chrBaseRect = new Rect(6*32,8*32,7*32,10*32) ;
					if(i >= 22 && i < 24) chrBaseRect = new Rect(7*32,8*32,8*32,10*32) ;
					if(i >= 24 && i < 26) chrBaseRect = new Rect(8*32,8*32,9*32,10*32) ;

					if(i >= 26 && i < 28) chrBaseRect = new Rect(7*32,8*32,8*32,10*32) ;
					if(i >= 28 && i < 30) chrBaseRect = new Rect(6*32,8*32,7*32,10*32) ;
					if(i >= 30 && i < 32) chrBaseRect = new Rect(5*32,8*32,6*32,10*32) ;

					if(i >= 32 && i < 37) chrBaseRect = new Rect(4*32,8*32,5*32,10*32) ;
					if(i >= 37 && i < 42) chrBaseRect = new Rect(3*32,8*32,4*32,10*32) ;
					if(i >= 42 && i < 47) chrBaseRect = new Rect(2*32,8*32,3*32,10*32) ;


					if(i == 15) BDF.Game_Sound.PlaySE( Game_Sound.SE.WARP ) ;

					// At frame 26 the vertical position is mirrored across the map height and
					// clamped to at most 128 above the bottom. For example, with Height 480 and Y
					// 100, Y becomes 380 and is then clamped to 352.
					if(i == 26)
					{
						//元の場所へいどう
						Y = BDF.Game_Map.Height - Y ;
						if(Y > BDF.Game_Map.Height - 128)
						{
							Y = BDF.Game_Map.Height  - 128 ;
						}
					}

					GAnim.Counter[8]++ ;
					// At 47 the move ends and the counter restarts at 0, so the next use begins
					// from the first frame.
					if(GAnim.Counter[8] >= 47)
					{
						Status_UseSpecail = false ;

						GAnim.Counter[8] = 0 ;
					}

					break ;
				case 2 :
					// エターナル・アブソリュート・ヒュージ・ヒット（パイルドライバー）
					GAnim.Initialize(9) ;
					isGraphicChange = true ;
					DirectionLock = true ;
					chrTouchRect = new Rect(0,1,32,64) ;
					chrAttackRect = new Rect(0,0,0,0) ;


					// Counter slot 9 runs 0 to 95. From frame 40 on, the sprite alternates between
					// two cells every 64 ticks of the game timer instead of following the counter.
					i = GAnim.Counter[9];
					if(i >=  0 && i <  10) chrBaseRect = new Rect(9*32,4*32,10*32,6*32) ;
					if(i >= 10 && i <  20) chrBaseRect = new Rect(10*32,4*32,11*32,6*32) ;
					if(i >= 20 && i <  30) chrBaseRect = new Rect(9*32,4*32,10*32,6*32) ;
					if(i >= 30 && i <  40) chrBaseRect = new Rect(11*32,4*32,12*32,6*32) ;
					if(i >= 40 )
					{
						if(BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
						{
							chrBaseRect = new Rect(12*32,4*32,13*32,6*32) ;
						}
						else
						{
							chrBaseRect = new Rect(13*32,4*32,14*32,6*32) ;
						}

					}
					// On frames 40, 45, 50, 55, 60 and 65, one map object is spawned on each side
					// of this battler, so six pairs in all, each owned by this battler.
					if(i >= 40 && i <= 65 && i % 5 == 0) 
					{
						BDF.Game_Map.map_objcts.Add(
							new Game_Object(
							this.X2 + -chrTouchRect.Right - 2 , this.Y2 - 32 , 34+4 , this ));
						BDF.Game_Map.map_objcts.Add(
							new Game_Object(
							this.X2 + chrTouchRect.Right + 2 , this.Y2 - 32 , 35+4 , this ));
						BDF.Game_Sound.PlaySE( Game_Sound.SE.COIN ) ;
					}

					GAnim.Counter[9]++ ;
					if(GAnim.Counter[9] > 95)
					{
						Status_UseSpecail = false ;

						GAnim.Counter[9] = 0 ;
					}

					break ;
				case 3 :
					// エターナル・アブソリュート・ヒュージ・ヒット（ウッフンドライバー）
					GAnim.Initialize(10) ;
					isGraphicChange = true ;
					DirectionLock = false ;
					chrTouchRect = new Rect(0,1,32,64) ;
					chrAttackRect = new Rect(0,0,0,0) ;


					// Counter slot 10 runs 0 to 60, and SpecailDamage case 3 reads the same slot
					// to time its hits. The sprite row moves up 64 pixels when direction is 1.
					i = GAnim.Counter[10] ;
					if(i >=  0 && i <  10) chrBaseRect = new Rect(3*32 ,6*32 - direction * 2 * 32 , 4*32 ,8*32 - direction * 2 * 32)  ;
					if(i >= 10 && i <  15) chrBaseRect = new Rect(4*32 ,6*32 - direction * 2 * 32 , 5*32 ,8*32 - direction * 2 * 32)  ;
					if(i >= 15 && i <  20) chrBaseRect = new Rect(5*32 ,6*32 - direction * 2 * 32 , 6*32 ,8*32 - direction * 2 * 32)  ;
					// From frame 20 to 59 the drawing cell, touch box and attack box widen to 80
					// pixels. The attack box is 5 pixels wider on each side than the touch box.
					if(i >= 20 && i <  60) 
					{
						if(BDF.Game_System.GameTimer.Time / 16 % 2 == 0)
						{
							chrBaseRect = new Rect(6*32 ,6*32 - direction * 2 * 32 , 8 * 32 + (8 * 2 ) ,8*32 - direction * 2 * 32)  ;
						}
						else
						{
							if(direction == 0)
							{
								chrBaseRect = new Rect(1*320 ,8*32 , 1*320 + 2 * 32 + (8 * 2 ) ,10*32 )  ;
							}
							else
							{
								chrBaseRect = new Rect((int)(9.625*32) ,6*32 , (int)(9.625*32) + 2 * 32 + (8 * 2 ) ,8*32  )  ;
							}
						}

						chrTouchRect = new Rect(0,1,80,64) ;
						chrAttackRect = new Rect(-5,1,85,64) ;
					}
					if(i == 20) BDF.Game_Sound.PlaySE( Game_Sound.SE.THROWING ) ;

					// From frame 20 until the move ends, horizontal speed is overwritten every
					// frame with a fixed 20 toward the facing side.
					if(i >= 20)
					{
						if(direction == 0)
						{
							VectorX = -20 ;
						}
						else
						{
							VectorX = 20 ;
						}
					}


					GAnim.Counter[10]++ ;
					if(GAnim.Counter[10] > 60)
					{
						Status_UseSpecail = false ;

						GAnim.Counter[10] = 0 ;
					}

					break ;
				case 4 :
					// ユーモアとエロスのクエスト・限りない
					GAnim.Initialize(11) ;
					isGraphicChange = true ;
					DirectionLock = false ;
					chrTouchRect = new Rect(0,1,32,64) ;
					chrAttackRect = new Rect(0,0,0,0) ;


					// Counter slot 11 runs 0 to 195, in phases: wind-up (0 to 9), charge with
					// alternating flashes (10 to 69), an area attack (70 to 149), and recovery
					// (150 to 194). SpecailDamage case 4 keys its heavy hit to value 150.
					i = GAnim.Counter[11] ;
					if(i >=  0 && i <  10) chrBaseRect = new Rect(3*32,2*32,4*32,4*32);
					if(i >= 10 && i <  70) 
					{
						if(BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
						{
							chrBaseRect = new Rect(4*32,2*32,5*32,4*32);
						}
						else
						{
							chrBaseRect = new Rect(5*32,2*32,6*32,4*32);
						}
						if(i % 10 == 0 ) BDF.Game_Sound.PlaySE( Game_Sound.SE.NOIZE1 );
						switch(i)
						{
							case 10 : case 30 : case 50 : BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(25,this) ; break ;
							case 20 : case 40 : case 60 : BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(27,this) ; break ;
						}
					}


					if(i >= 70 && i < 150) 
					{
						chrBaseRect = new Rect(6*32,2*32,7*32,4*32);
						if(i % 3 == 0 )
						{
							BDF.Game_Sound.PlaySE( Game_Sound.SE.NOIZE1 );
						}
						else if(i % 3 == 1 )
						{
							BDF.Game_Sound.PlaySE( Game_Sound.SE.NOIZE2 );
						}
						else if(i % 3 == 2 )
						{
							BDF.Game_Sound.PlaySE( Game_Sound.SE.NOIZE3 );
						}
					}

					// During the area phase the attack box reaches 240 pixels in every direction
					// from the battler. It is cleared again once the counter reaches 150.
					if(i >= 70 && i < 150) 
					{
						chrAttackRect = new Rect( - 30 * 8 ,  - 30 * 8 , 30 * 8, 30 * 8);	
						if(i % 4 == 0 )
						{
							BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(26,this) ;
						}
					}
					


					if(i == 150) BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(27,this) ;
					// At frame 195 none of the ranges match, so the cell chosen at frame 194 stays
					// for that last frame.
					if(i >= 150)
					{
						if(i >= 150 && i < 155) chrBaseRect = new Rect(5*32,0,6*32,2*32);
						if(i >= 155 && i < 160) chrBaseRect = new Rect(6*32,0,7*32,2*32);
						if(i >= 160 && i < 165) chrBaseRect = new Rect(7*32,0,8*32,2*32);
						if(i >= 165 && i < 180) chrBaseRect = new Rect(8*32,0,9*32,2*32);
						if(i >= 180 && i < 185) chrBaseRect = new Rect(7*32,0,8*32,2*32);
						if(i >= 185 && i < 190) chrBaseRect = new Rect(6*32,0,7*32,2*32);
						if(i >= 190 && i < 195) chrBaseRect = new Rect(5*32,0,6*32,2*32);
					}
					


					GAnim.Counter[11]++ ;
					if(GAnim.Counter[11] > 195)
					{
						Status_UseSpecail = false ;

						GAnim.Counter[11] = 0 ;
					}

					break ;
				case 99 :
					// ユーモアとエロスのクエスト・高速仕様
					
          
					GAnim.Initialize(11) ;
					isGraphicChange = true ;
					DirectionLock = false ;
					chrTouchRect = new Rect(0,1,32,64) ;
					chrAttackRect = new Rect(0,0,0,0) ;


					i = GAnim.Counter[11] ;
					if(i >=  0 && i <  10) chrBaseRect = new Rect(3*32,2*32,4*32,4*32);
					if(i >= 10 && i <  35) 
					{
						if(BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
						{
							chrBaseRect = new Rect(4*32,2*32,5*32,4*32);
						}
						else
						{
							chrBaseRect = new Rect(5*32,2*32,6*32,4*32);
						}
						if(i % 5 == 0 ) BDF.Game_Sound.PlaySE( Game_Sound.SE.NOIZE1 );
						switch(i)
						{
							case 5 : case 15 : case 25 : BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(25,this) ; break ;
							case 10 : case 20 : case 30 : BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(27,this) ; break ;
						}
					}


					if(i >= 35 && i < 75) 
					{
						chrBaseRect = new Rect(6*32,2*32,7*32,4*32);
						if(i % 3 == 0 )
						{
							BDF.Game_Sound.PlaySE( Game_Sound.SE.NOIZE1 );
						}
						else if(i % 3 == 1 )
						{
							BDF.Game_Sound.PlaySE( Game_Sound.SE.NOIZE2 );
						}
						else if(i % 3 == 2 )
						{
							BDF.Game_Sound.PlaySE( Game_Sound.SE.NOIZE3 );
						}
					}

					if(i >= 35 && i < 75) 
					{
						chrAttackRect = new Rect( - 30 * 8 ,  - 30 * 8 , 30 * 8, 30 * 8);	
						if(i % 4 == 0 )
						{
							BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(26,this) ;
						}
					}
					


					if(i == 75) BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(27,this) ;
					if(i >= 75)
					{
						if(i >= 75 && i < 80) chrBaseRect = new Rect(5*32,0,6*32,2*32);
						if(i >= 80 && i < 85) chrBaseRect = new Rect(6*32,0,7*32,2*32);
						if(i >= 85 && i < 90) chrBaseRect = new Rect(7*32,0,8*32,2*32);
						if(i >= 90 && i < 95) chrBaseRect = new Rect(8*32,0,9*32,2*32);
						if(i >= 95 && i < 100) chrBaseRect = new Rect(7*32,0,8*32,2*32);
						if(i >= 100 && i < 105) chrBaseRect = new Rect(6*32,0,7*32,2*32);
						if(i >= 105 && i < 110) chrBaseRect = new Rect(5*32,0,6*32,2*32);
					}
					


					GAnim.Counter[11]++ ;
					if(GAnim.Counter[11] >= 110)
					{
						Status_UseSpecail = false ;

						GAnim.Counter[11] = 0 ;
					}

					break ;
			}	
		}

		//グラフィック向け定義///////////

		public override void Graphic_PIYORI()
		{
			// Unlike most of the Graphic methods below, this one does not test isGraphicChange. It
			// always replaces the cell with the same hurt frame that Graphic_Damage uses.
			GAnim.Initialize(7) ;
			isGraphicChange = true ;

			chrTouchRect = new Rect(0,1,32,63) ;
			chrBaseRect = new Rect(2*32,2*32+2*32*direction,3*32,4*32+2*32*direction) ;

		}
	
		public override void Graphic_DeathFlight()
		{
			// Each Graphic method below acts only when isGraphicChange is clear, then sets it.
			// After the first of them has chosen a cell, later ones called while the flag stays
			// set change nothing.
			if(!isGraphicChange)
			{
				GAnim.Initialize(6) ;
				isGraphicChange = true ;

				chrTouchRect = new Rect(0,1,32,63) ;
				// Dividing the game timer by 64 and testing for even or odd switches between two
				// cells every 64 ticks.
				if(BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
				{
					chrBaseRect = new Rect(0,8*32,1*32,10*32) ;
				}
				else
				{
					chrBaseRect = new Rect(1*32,8*32,2*32,10*32) ;
				}
			}
		}
		public override void Graphic_Damage()
		{
			if(!isGraphicChange)
			{
				GAnim.Initialize(1) ;
				isGraphicChange = true ;

				chrTouchRect = new Rect(0,1,32,63) ;
				chrBaseRect = new Rect(2*32,2*32+2*32*direction,3*32,4*32+2*32*direction) ;

			}
		}
		public override void Graphic_CreateBalloon()
		{
			if(!isGraphicChange)
			{
				GAnim.Initialize(3) ;
				isGraphicChange = true ;

				chrTouchRect = new Rect(0,1,32,63) ;
				if(BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
				{
					chrBaseRect = new Rect(3*32,0*32,3*32+32,0*32+64) ;
				}
				else
				{
					chrBaseRect = new Rect(4*32,0*32,4*32+32,0*32+64) ;
				}
			}

		}
		public override void Graphic_BalloonCrash()
		{
			if(!isGraphicChange)
			{
				GAnim.Initialize(2) ;
				isGraphicChange = true ;

				chrTouchRect = new Rect(0,1,32,63) ;

				chrBaseRect = new Rect(2*32,2*32+2*32*direction,3*32,4*32+2*32*direction) ;
			}
		}
		public override void Graphic_Stand()
		{
			if(!isGraphicChange)
			{
				GAnim.Initialize(0) ;
				isGraphicChange = true ;

				chrTouchRect = new Rect(0,1,32,63) ;
				// The idle loop lasts 310 frames: a long hold on column 2, then columns 5 to 8 and
				// back. At 310 the cell from frame 309 is kept and the counter is set to 0 and
				// then raised to 1, so after the first loop frame 0 is skipped.
				int i = GAnim.Counter[0] ;
				if(i >= 0   && i < 150) chrBaseRect = new Rect(2*32,0,3*32,64) ;
				if(i >= 150 && i < 160) chrBaseRect = new Rect(5*32,0,6*32,64) ;
				if(i >= 160 && i < 170) chrBaseRect = new Rect(6*32,0,7*32,64) ;
				if(i >= 170 && i < 180) chrBaseRect = new Rect(7*32,0,8*32,64) ;
				if(i >= 180 && i < 280) chrBaseRect = new Rect(8*32,0,9*32,64) ;
				if(i >= 280 && i < 290) chrBaseRect = new Rect(7*32,0,8*32,64) ;
				if(i >= 290 && i < 300) chrBaseRect = new Rect(6*32,0,7*32,64) ;
				if(i >= 300 && i < 310) chrBaseRect = new Rect(5*32,0,6*32,64) ;
				if(i >= 310)
				{
					GAnim.Counter[0] = 0  ;
				}
				GAnim.Counter[0]++ ;

			}
		}

		public override void Graphic_MoveLeft()
		{
			if(!isGraphicChange)
			{
				GAnim.Initialize(4) ;
				isGraphicChange = true ;

				chrTouchRect = new Rect(0,1,32,63) ;

				if(BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
				{
					chrBaseRect = new Rect(0,2*32,1*32,4*32) ;
				}
				else
				{
					chrBaseRect = new Rect(1*32,2*32,2*32,4*32) ;
				}
			}

		}
		public override void Graphic_MoveRight()
		{
			if(!isGraphicChange)
			{
				GAnim.Initialize(4) ;
				isGraphicChange = true ;

				chrTouchRect = new Rect(0,1,32,63) ;
				if(BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
				{
					chrBaseRect = new Rect(0,0,1*32,2*32) ;
				}
				else
				{
					chrBaseRect = new Rect(1*32,0,2*32,2*32) ;
				}
			}
		}
		public override void Graphic_flightSouthWest()
		{

			if(!isGraphicChange)
			{
				GAnim.Initialize(5) ;
				isGraphicChange = true ;

				// The flight methods leave chrTouchRect as it is. The west-facing ones share row 6
				// and the east-facing ones share row 4.
				if(BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
				{
					chrBaseRect = new Rect(0,6*32,1*32,8*32) ;
				}
				else
				{
					chrBaseRect = new Rect(1*32,6*32,2*32,8*32) ;
				}

			}
		}
		public override void Graphic_flightWest()
		{
			if(!isGraphicChange)
			{
				GAnim.Initialize(5) ;
				isGraphicChange = true ;

				if(BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
				{
					chrBaseRect = new Rect(0,6*32,1*32,8*32) ;
				}
				else
				{
					chrBaseRect = new Rect(1*32,6*32,2*32,8*32) ;
				}
			}
		}
		public override void Graphic_flightNorthWest()
		{

			if(!isGraphicChange)
			{
				GAnim.Initialize(5) ;
				isGraphicChange = true ;

				if(BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
				{
					chrBaseRect = new Rect(0,6*32,1*32,8*32) ;
				}
				else
				{
					chrBaseRect = new Rect(1*32,6*32,2*32,8*32) ;
				}
			}			
		}
		public override void Graphic_flightNorth()
		{
			if(!isGraphicChange)
			{
				GAnim.Initialize(5) ;
				isGraphicChange = true ;

				// Straight-up and straight-down flight use a 256-tick divisor, so this pair of
				// cells alternates four times slower than the other animations.
				if(BDF.Game_System.GameTimer.Time / 256 % 2 == 0)
				{
					chrBaseRect = new Rect(5*32,0*32,6*32,2*32) ;
				}
				else
				{
					chrBaseRect = new Rect(6*32,0*32,7*32,2*32) ;
				}
			}
		}
		public override void Graphic_flightNorthEast()
		{
			if(!isGraphicChange)
			{
				GAnim.Initialize(5) ;
				isGraphicChange = true ;

				if(BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
				{
					chrBaseRect = new Rect(0,4*32,1*32,6*32) ;
				}
				else
				{
					chrBaseRect = new Rect(1*32,4*32,2*32,6*32) ;
				}

			}

		}
		public override void Graphic_flightSouth()
		{
			if(!isGraphicChange)
			{
				GAnim.Initialize(5) ;
				isGraphicChange = true ;

				if(BDF.Game_System.GameTimer.Time / 256 % 2 == 0)
				{
					chrBaseRect = new Rect(5*32,0*32,6*32,2*32) ;
				}
				else
				{
					chrBaseRect = new Rect(6*32,0*32,7*32,2*32) ;
				}
			}

		}
		public override void Graphic_flightSouthEast()
		{
			if(!isGraphicChange)
			{
				GAnim.Initialize(5) ;
				isGraphicChange = true ;


				if(BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
				{
					chrBaseRect = new Rect(0,4*32,1*32,6*32) ;
				}
				else
				{
					chrBaseRect = new Rect(1*32,4*32,2*32,6*32) ;
				}			

			}
		}
		public override void Graphic_flightEast()
		{
			if(!isGraphicChange)
			{
				GAnim.Initialize(5) ;
				isGraphicChange = true ;

				if(BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
				{
					chrBaseRect = new Rect(0,4*32,1*32,6*32) ;
				}
				else
				{
					chrBaseRect = new Rect(1*32,4*32,2*32,6*32) ;
				}
			}

		}
	}
	

}

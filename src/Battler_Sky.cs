/*
 * Defines one playable battler: its fixed stats and sprite sheet, gauge checks for numbered
 * specials, per-frame routines for specials 1–4 and 99, handlers that apply those specials' hits
 * to other battlers, and the idle, movement, flight, stun and hurt poses. Specail(number) advances
 * one frame per call by reading and bumping a GAnim.Counter slot, and clears Status_UseSpecail
 * once its last frame passes. SpecailDamage sets a target's velocity and calls the target's
 * GetDamage, and a true result there sends the target into SetDeathFlight. Most Graphic_ routines
 * do nothing while isGraphicChange is set, so the first routine to set it decides that frame's
 * pattern.
 */
namespace BDF2007 {
	/// <summary>
	/// Hits are soaked by balloons held in GBalloon; GetDamage reports a killing hit only when none
	/// are left, and boss mode replaces that with a running damage total.
	/// </summary>
	class Battler_Sky : Game_Battler, Interface_Battler, Interface_Graphic_Pattern {

		/// <summary>
		/// Repeat count for the looping specials 4 and 99, zeroed on their frame 0; case 4 replays
		/// its strike five times and case 99 fires fifteen extra shots.
		/// </summary>
		private int LoopC;
		/// <summary>
		/// Variant of special 2, fixed on its frame 0 and kept for the rest of that use: 0 when
		/// flightGageCount is at least 32, otherwise 1.
		/// </summary>
		private int specialType;

		//----------------------------------------------------------------------
		//  初期化
		//----------------------------------------------------------------------
		public Battler_Sky( int number ){
			// Sets this character's fixed stats, sprite paths and helpers. MAX_BalloonCount is
			// assigned before Game_Balloon is built because that constructor receives it; AI,
			// GBalloon and GRockon each receive this instance. SPECIAL_COST index 0 is left unset.
			GAnim.bInitialize[0] = false;

			Battler_Number = number;
			MonzetuUpValue = 4.5f;
			MoveSpeed = 1;
			Toughness = 10;       // 打たれ強さ
			MAX_MoveSpeed = 5;
			flight_power = 4;
			flight_chargeSpeed = 5;
			create_BalloonSpeed = 3.0f;
			MAX_BalloonCount = 4; 

			// Default 96×64 sprite cell and the body box that most pose routines put back into
			// chrTouchRect.
			chrBaseRect = new Rect(0, 0, 96, 64) ;
			chrTouchRect = new Rect(32, 1, 64, 63) ;

			pictuer_name       = "./dat/chr/sky.png";
			class_version   = 1;
			class_name      = "スカイ";
			cutin_pictuer_name = "./dat/chr/sky_cutin.png";
			crisis_pictuer_name = "./dat/chr/sky_crisis.png";
			scutin_pictuer_name = "./dat/chr/sky_cutin_s.png";
			seed_pictuer_name  = "./dat/chr/special_cutin01.png";
			AI = new AI_Sky( this );
			GBalloon = new Game_Balloon( MAX_BalloonCount, this );
			GRockon = new Game_Rockon( this );


			BATTLER_COST = 420;

			// Specials 1–3 cost 50 and special 4 costs 200, which makes special 4 the only one
			// above the cut-in thresholds in canSpecial, in either state.
			SPECIAL_COST[1] =  50;
			SPECIAL_COST[2] =  50;
			SPECIAL_COST[3] =  50;
			SPECIAL_COST[4] = 200;

		}//Initialize


		//----------------------------------------------------------------------
		//  必殺技を使えるかどうか
		//----------------------------------------------------------------------
		public override bool canSpecial( int special_number ){

			// Checks the gauge and, on success, spends it in the same call, so a true result has
			// already consumed the cost. In the Status_SEED state the cost is divided by 1.5 and
			// truncated: 50 becomes 33 and 200 becomes 133. The cut-in is compared against the
			// full cost, with a threshold of 60 in SEED and 100 otherwise.
			if( Status_SEED ){
				//--エクシードなら
				if( MonzetuGage >= (int)(SPECIAL_COST[special_number]/1.5) ){
					MonzetuGageLevelDown( (int)(SPECIAL_COST[special_number]/1.5)  );
					if( SPECIAL_COST[special_number] > 60 ) BDF.Game_Screen.CutinStart( Game_Screen.CUTIN_TYPE.SPECIAL, PLAYER_ID );
					return true;
				} else {
					return false;
				}//if
			} else {
				if( MonzetuGage >= SPECIAL_COST[special_number]  ){
					MonzetuGageLevelDown( SPECIAL_COST[special_number] );
					if( SPECIAL_COST[special_number] > 100 ) BDF.Game_Screen.CutinStart( Game_Screen.CUTIN_TYPE.SPECIAL, PLAYER_ID );
					return true;
				} else {
					return false;
				}//if
			}//if

		}//canSpecial


		//----------------------------------------------------------------------
		//  攻撃を受けた瞬間のあれこれ
		//  ダメージを受けたらtrueを返す
		//----------------------------------------------------------------------
		public override bool GetDamage( Game_Battler AttackBattler, int DamageValue, int PiyoriValue, int InvicibleValue, int x, int y, double VectorForceX, double VectorForceY ){
			// Returns true only when this battler had no balloons at the moment of the hit, and
			// callers such as SpecailDamage then call SetDeathFlight. The count is read before a
			// balloon is popped, so a hit that pops the last balloon still returns false, and the
			// next hit is the one that returns true.
			bool b = false;

			// Boss mode never loses balloons, because the count is forced back to 4, and never
			// returns true. Each hit adds 1.25× the damage to BOSS_TotalDamage and to this
			// battler's USER total, so 100 damage adds 125, while Damage_Value receives half,
			// which is 50.
			if( bBossFlag ){
				//バトル風味
				GBalloon.BalloonCount = 4;
				BOSS_TotalDamage += (int)(DamageValue*1.25);
				USER.BossTotalDamage += (int)(DamageValue*1.25);
				Damage_Value = DamageValue / 2;
				InvincibleCount = 20;
				BDF.Game_Sound.PlaySE( Game_Sound.SE.BOSSHIT );
				BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 39, this );
				Status_Invisible = false;

				// The boss dies here directly once the running total passes BOSS_MAXHP, and the
				// screenshot flag is raised only when the hitter is the local player (MY_ID).
				if( BOSS_TotalDamage > BOSS_MAXHP ){
					SetDeathFlight("", AttackBattler );
					if( AttackBattler.PLAYER_ID == BDF.Game_Battlers.MY_ID ){
						BDF.Game_Screen.bScreenShot = true;
					}
				}

			} else {
				if( GBalloon.BalloonCount == 0 ){
					b = true;
				}

				// Using & on two bools evaluates both sides but gives the same result as &&. A
				// balloon pops only when SPECIAL_CRASH_BALLOON is also set, and the pop is
				// credited to the attacker's USER.
				if( GBalloon.BalloonCount > 0 & SPECIAL_CRASH_BALLOON ) {
					BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 5, this );
					Status_Bomb = true;
					GBalloon.CrashBalloon();

					AttackBattler.USER.CrashBalloonCount ++;
				}

				// Knockback, stun and invincibility are applied on every non-boss hit, whether or
				// not a balloon popped.
				SetDefaultDamage( DamageValue, PiyoriValue, InvicibleValue, x, y, VectorForceX, VectorForceY );
			}


			return b;

		}//GetDamage
		/// <summary>
		/// Same rules for hits from a Game_Object, with the credit and the kill going to
		/// gameObject.OwnerBattler. The boss path differs: damage is divided by 1.25, so 100 gives
		/// 80; invincibility is 50 instead of 20; and a killing hit returns before the hit sound,
		/// the flash and the Status_Invisible reset.
		/// </summary>
		public override bool GetDamage( Game_Object gameObject, int DamageValue, int PiyoriValue, int InvicibleValue, int x, int y, double VectorForceX, double VectorForceY ){
			bool b = false;

			if( bBossFlag ){
				//バトル風味
				GBalloon.BalloonCount = 4;
				BOSS_TotalDamage += (int)(DamageValue/1.25);
				USER.BossTotalDamage += (int)(DamageValue/1.25);
				Damage_Value = DamageValue / 2;
				InvincibleCount = 50;

				if( BOSS_TotalDamage > BOSS_MAXHP ){
					SetDeathFlight("", gameObject.OwnerBattler);
					if( gameObject.OwnerBattler.PLAYER_ID == BDF.Game_Battlers.MY_ID  ){
						BDF.Game_Screen.bScreenShot = true;
					}
					return false;
				}

				BDF.Game_Sound.PlaySE( Game_Sound.SE.BOSSHIT );
				BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 39, this );
				Status_Invisible = false;

			} else {
				if( GBalloon.BalloonCount == 0 ){
					b = true;
				}

				if( GBalloon.BalloonCount > 0 & SPECIAL_CRASH_BALLOON ) {
					BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 5, this );
					Status_Bomb = true;
					GBalloon.CrashBalloon();
					gameObject.OwnerBattler.USER.CrashBalloonCount ++;
				}

				SetDefaultDamage( DamageValue, PiyoriValue, InvicibleValue, x, y, VectorForceX, VectorForceY );
			}

			return b;

		}//GetDamage


		//----------------------------------------------------------------------
		//  特殊攻撃がヒットしたら
		//----------------------------------------------------------------------
		public override void SpecailDamage( Game_Battler crash_gb, int specail_number ){

			// Applies this battler's special hit to crash_gb. Each case acts only when the
			// target's InvincibleCount is 0. It sets the target's velocity, calls the target's
			// GetDamage with this battler as attacker, and on a true result sends the target into
			// death flight with a kill message. Flash, sound, combo count and screen shake follow.
			switch( specail_number ) {
				//--------------------------------------------------
				//  スカイバレット
				//--------------------------------------------------
				case 1:

					if( crash_gb.InvincibleCount == 0 ){
						if( crash_gb.Status_PIYORI || crash_gb.Status_DeadFlight  ) crash_gb.VectorX = 10 - BDF.Game_System.GetRandomize160() % 20;
						crash_gb.VectorY = -2;
						crash_gb.VectorX = 0;

						if( crash_gb.GetDamage( this, 100, 3, 10, crash_gb.X, crash_gb.Y, crash_gb.VectorX, crash_gb.VectorY ) ){
							crash_gb.SetDeathFlight( crash_gb.PLAYER_NAME + " が " + PLAYER_NAME + " のスカイバレットで死亡", this );
						}

						// When this battler is a boss, one of the target's balloons is also popped
						// directly, in addition to anything GetDamage did.
						if( bBossFlag ){
							if( crash_gb.GBalloon.BalloonCount > 0 ) crash_gb.GBalloon.CrashBalloon();
						}

						BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 2, crash_gb );
						BDF.Game_Sound.PlaySE( Game_Sound.SE.ATK_HIT  );
						MonzetuComboCountUp();
						BDF.Game_Screen.SetScreenShake( crash_gb, 4 );
					}

					break;


				//--------------------------------------------------
				//  スパイラルチャージ
				//--------------------------------------------------
				case 2:
					if( crash_gb.InvincibleCount == 0 ){
						if( crash_gb.Status_PIYORI || crash_gb.Status_DeadFlight  ) crash_gb.VectorX = 10 - BDF.Game_System.GetRandomize160() % 20;
						// The target takes this battler's current velocity, so its knockback
						// follows the charge's speed and direction.
						crash_gb.VectorY = VectorY;
						crash_gb.VectorX = VectorX;

						if( crash_gb.GetDamage( this, 100, 3, 5, crash_gb.X, crash_gb.Y, crash_gb.VectorX, crash_gb.VectorY ) ){
							crash_gb.SetDeathFlight( crash_gb.PLAYER_NAME + " が " + PLAYER_NAME + " のスパイラルチャージで死亡", this );
						}

						if( bBossFlag ){
							if( crash_gb.GBalloon.BalloonCount > 0 ) crash_gb.GBalloon.CrashBalloon();
						}

						BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 2, crash_gb );
						BDF.Game_Sound.PlaySE( Game_Sound.SE.ATK_HIT  );
						MonzetuComboCountUp();
						BDF.Game_Screen.SetScreenShake( crash_gb, 4 );
					}
					break;


				//--------------------------------------------------
				//  スカイドライブ
				//--------------------------------------------------
				case 3:
					if( crash_gb.InvincibleCount == 0 ){
						if( crash_gb.Status_PIYORI || crash_gb.Status_DeadFlight  ) crash_gb.VectorX = 10 - BDF.Game_System.GetRandomize160() % 20;
						// The target gets half this battler's vertical speed. Its horizontal
						// knockback is a fixed ±10 by this battler's facing when GAnim.Counter[10]
						// exceeds 70 (direction 0 gives -10); otherwise it is this battler's own
						// VectorX.
						crash_gb.VectorY = VectorY/2;
						if( GAnim.Counter[10] > 70 ){
							if( direction == 0 ){
								crash_gb.VectorX = -10;
							} else {
								crash_gb.VectorX = 10;
							}
						} else {
							crash_gb.VectorX = VectorX;
						}

						if( crash_gb.GetDamage( this, 100, 2, 10, crash_gb.X, crash_gb.Y, crash_gb.VectorX, crash_gb.VectorY ) ){
							crash_gb.SetDeathFlight( crash_gb.PLAYER_NAME + " が " + PLAYER_NAME + " のスカイドライブで死亡", this );
						}

						if( bBossFlag ){
							if( crash_gb.GBalloon.BalloonCount > 0 ) crash_gb.GBalloon.CrashBalloon();
						}

						BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 2, crash_gb );
						BDF.Game_Sound.PlaySE( Game_Sound.SE.ATK_HIT  );
						MonzetuComboCountUp();
						BDF.Game_Screen.SetScreenShake( crash_gb, 4 );
					}
					break;


				//--------------------------------------------------
				//  エクシードスマッシュ
				//--------------------------------------------------
				case 4:
					if( crash_gb.InvincibleCount == 0 ){

						// In the SEED state the hit uses damage 50, stun 1 and invincibility 1 and
						// copies this battler's velocity; otherwise it uses damage 100, stun 4 and
						// invincibility 5.
						if( Status_SEED ){
							crash_gb.VectorX = VectorX;
							crash_gb.VectorY = VectorY;
							if( crash_gb.GetDamage( this, 50, 1, 1, crash_gb.X, crash_gb.Y, crash_gb.VectorX, crash_gb.VectorY ) ){
								crash_gb.SetDeathFlight( crash_gb.PLAYER_NAME + " が " + PLAYER_NAME + " のエクシードスマッシュで死亡", this );
							}
						} else {
							// A stunned target is thrown by its own facing: direction 0 gives -10
							// and any other value gives +10.
							if( crash_gb.Status_PIYORI ){
								if( crash_gb.direction == 0 ){
									crash_gb.VectorX = -10;
								} else {
									crash_gb.VectorX = 10;
								}
								crash_gb.VectorY = VectorY;
							} else {
								crash_gb.VectorX = VectorX;
								crash_gb.VectorY = VectorY;
							}
							if( crash_gb.GetDamage( this, 100, 4, 5, crash_gb.X, crash_gb.Y, crash_gb.VectorX, crash_gb.VectorY ) ){
								crash_gb.SetDeathFlight( crash_gb.PLAYER_NAME + " が " + PLAYER_NAME + " のエクシードスマッシュで死亡", this );
							}
						}

						if( bBossFlag ){
							if( crash_gb.GBalloon.BalloonCount > 0 ) crash_gb.GBalloon.CrashBalloon();
						}

						BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 16, crash_gb );
						BDF.Game_Sound.PlaySE( Game_Sound.SE.EXPLOSION  );
						MonzetuComboCountUp();
						BDF.Game_Screen.SetScreenShake( crash_gb, 4 );
					}
					break;
			}

		}//SpecailDamage
		/// <summary>
		/// Handles hits from objects spawned with this battler as owner. Cases 1 and 3 do nothing.
		/// Cases 2 and 99 skip the object's owner, set the target's horizontal speed to a fifth of
		/// the object's VectorX with the sign taken from bMoveToLeft, deal 20 damage, and then call
		/// EffectObjectOut on the object.
		/// </summary>
		public override void SpecailDamage( Game_Battler crash_gb, int specail_number, Game_Object gameObject ){
			switch( specail_number ) {
				case 1:
					break;
				case 2:
					if( crash_gb.InvincibleCount == 0 & crash_gb != gameObject.OwnerBattler  ){
						if( gameObject.bMoveToLeft ) {
							// Example: an object with VectorX 10 that is moving left gives the
							// target a VectorX of -2.
							crash_gb.VectorX = -gameObject.VectorX/5;
						} else {
							crash_gb.VectorX = gameObject.VectorX/5;
						}
						if( crash_gb.GetDamage( this, 20, 1, 5, crash_gb.X, crash_gb.Y, crash_gb.VectorX, crash_gb.VectorY ) ){
							crash_gb.SetDeathFlight( crash_gb.PLAYER_NAME + " が " + PLAYER_NAME + " のスターダスト・カードで死亡", this );
						}

						if( bBossFlag ){
							if( crash_gb.GBalloon.BalloonCount > 0 ) crash_gb.GBalloon.CrashBalloon();
						}

						gameObject.EffectObjectOut();
						BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 2, crash_gb );
						BDF.Game_Sound.PlaySE( Game_Sound.SE.ATK_HIT  );
						MonzetuComboCountUp();
						BDF.Game_Screen.SetScreenShake( crash_gb, 4 );
					}
					break;
				case 3:
					break;
				//--ファイナルスター
				case 99:
					// Case 99 also skips targets on the owner's team, meaning the same
					// USER.TeamID, and stuns for 2 instead of 1.
					if( crash_gb.InvincibleCount == 0 & crash_gb != gameObject.OwnerBattler & !(crash_gb.USER.TeamID == gameObject.OwnerBattler.USER.TeamID)  ){
						if( gameObject.bMoveToLeft ) {
							crash_gb.VectorX = -gameObject.VectorX/5;
						} else {
							crash_gb.VectorX = gameObject.VectorX/5;
						}
						if( crash_gb.GetDamage( this, 20, 2, 5, crash_gb.X, crash_gb.Y, crash_gb.VectorX, crash_gb.VectorY ) ){
							crash_gb.SetDeathFlight( crash_gb.PLAYER_NAME + " が " + PLAYER_NAME + " のファイナルスターで死亡", this );
						}

						if( bBossFlag ){
							if( crash_gb.GBalloon.BalloonCount > 0 ) crash_gb.GBalloon.CrashBalloon();
						}

						gameObject.EffectObjectOut();
						BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 2, crash_gb );
						BDF.Game_Sound.PlaySE( Game_Sound.SE.ATK_HIT  );
						MonzetuComboCountUp();
						BDF.Game_Screen.SetScreenShake( crash_gb, 4 );
					}
					break;
			}
		}//SpecailDamage


		//----------------------------------------------------------------------
		//  必殺技
		//  ↓の順番でいろいろ
		//   ・スペシャルアニメ（GAnim.Specail[アニメーション番号]）
		//   ・キャラパターン（chrBaseRect　切り取り位置）
		//   ・当たり判定（chrTouchRect）
		//----------------------------------------------------------------------
		public override void Specail( int number ) {

			// Runs one frame of the numbered special per call. Each case reads its GAnim.Counter
			// slot into c, picks the sprite cell, body box and attack box for that frame, fires
			// one-shot effects on exact counter values, then advances the counter. Past the last
			// frame it resets the counter and clears Status_UseSpecail. Each case first resets
			// chrTouchRect and clears chrAttackRect, so an attack box stays active only on frames
			// that set it again.
			int c;

			switch ( number ) {

				//--------------------------------------------------
				//  スカイバレット
				//--------------------------------------------------
				case 1:

					GAnim.Initialize( 8 );
					DirectionLock = true;
					isGraphicChange = true;
					chrTouchRect  = new Rect( 32, 1, 64, 63 );
					chrAttackRect = new Rect( 0, 0, 0, 0 );

					c = GAnim.Counter[8];
					// The sprite row depends on facing: direction 0 uses y 192..256 and direction
					// 1 uses 128..192, because each row is 64 high.
					if( c >= 0  & c <   5 ) chrBaseRect = new Rect( 416, 192-direction*64, 512, 256-direction*64 );
					if( c >= 5  & c <  15 ) chrBaseRect = new Rect( 704, 192-direction*64, 800, 256-direction*64 );
					// Frames 15–38 use a 128-high cell and a taller body box. The attack box sits
					// at x -32..0 for direction 0 and at 0..32 for direction 1. It is active from
					// frame 21, or from frame 16 when facing 0 in the SEED state.
					if( c >= 15 & c <  39 ) {
						if( direction == 0 ){
							chrTouchRect  = new Rect( 32, 32, 64, 96 );
							chrBaseRect   = new Rect( 416, 0, 512, 128 );
							if( Status_SEED ){
								if( c > 15 ) chrAttackRect  = new Rect( -32, 0, 0, 96 );
							} else {
								if( c > 20 ) chrAttackRect  = new Rect( -32, 0, 0, 96 );
							}
						} else {
							chrTouchRect  = new Rect( 32, 32, 64, 96 );
							chrBaseRect   = new Rect( 320, 0, 416, 128 );
							if( c > 20 ) chrAttackRect  = new Rect( 0, 0, 32, 96 );
						}; //if
					};//if
					if( c >= 39 & c <  43 ) {
						chrTouchRect = new Rect( 32, 32, 64, 96 );
						if( direction == 0 ){
							chrBaseRect  = new Rect( 608, 0, 704, 128 );
						} else {
							chrBaseRect  = new Rect( 512, 0, 608, 128 );
						};//if
					};//if
					if( c >= 43 & c <  46 ) {
						chrTouchRect = new Rect( 32, 32, 64, 96 );
						if( direction == 0 ){
							chrBaseRect  = new Rect( 800, 0, 896, 128 );
						} else {
							chrBaseRect  = new Rect( 704, 0, 800, 128 );
						};//if
					};//if
					// Frame 15 is the launch: vertical speed -15 and horizontal drift ±2 by
					// facing, or -20 and ±4 in the SEED state.
					if( c == 15 ){
						BDF.Game_Sound.PlaySE( Game_Sound.SE.THROWING  );
						if( Status_SEED ){
							VectorY = -20;
							if( direction == 0 ){
								VectorX = -4;
							} else {
								VectorX = 4;
							}
						} else {
							VectorY = -15;
							if( direction == 0 ){
								VectorX = -2;
							} else {
								VectorX = 2;
							}
						}
					}

					// The counter advances after use, so frame 46 still runs. No cell branch
					// matches it, so the previous cell stays. The special ends when the counter
					// reaches 47, which zeroes VectorY and restores the body box.
					GAnim.Counter[8]++;
					if( GAnim.Counter[8] > 46 ){
						VectorY = 0;
						chrTouchRect = new Rect( 32, 1, 64, 63 );
						Status_UseSpecail = false;
						GAnim.Counter[8] = 0;
					};//if




					break;


				//--------------------------------------------------
				//  スパイラルチャージ
				//--------------------------------------------------
				case 2:
					GAnim.Initialize( 9 );
					DirectionLock = true;
					isGraphicChange = true;
					chrTouchRect  = new Rect( 32, 1, 64, 63 );
					chrAttackRect = new Rect( 0, 0, 0, 0 );

					c = GAnim.Counter[9];

					// The variant is chosen on frame 0 only, and later frames rely on specialType,
					// so a change in flightGageCount during the special has no effect.
					if( c == 0 ) {
						if( flightGageCount >= 32 ){
							specialType = 0;
						} else {
							specialType = 1;
						};//if
					};//if

					//-------------------------------------
					//  空中
					//-------------------------------------
					if( specialType == 0 ) {
						if( c >= 0 & c < 5 ) {
							chrBaseRect = new Rect( 0, 480-direction*64, 96, 544-direction*64 );
						};//if
						if( c >= 5 & c < 7 ) {
							chrBaseRect = new Rect( 96, 480-direction*64, 192, 544-direction*64 );
						};//if
						if( c >= 7 & c < 15 ) {
							chrBaseRect = new Rect( 192, 480-direction*64, 288, 544-direction*64 );
						};//if

						// Frame 7 spawns one object of type 115 owned by this battler, at X2-16
						// for direction 0 or X2+48 otherwise, and at Y2+8.
						if( c == 7 ) {
							int pos;
							if( direction == 0 ){
								pos = -16;
							} else {
								pos = 48;
							};//iif
							BDF.Game_Map.map_objcts.Add( new Game_Object( X2 + pos, Y2+8, 115, this ) );
							BDF.Game_Sound.PlaySE(  Game_Sound.SE.ATK_SHOOT  );
						};
							
						// This variant ends once the counter passes 18, so frames 15–18 keep the
						// last cell.
						GAnim.Counter[9]++;
						if( GAnim.Counter[9] > 18 ){
							Status_UseSpecail = false;
							GAnim.Counter[9] = 0;
						};//if
					};//if

					//-------------------------------------
					//  地上
					//-------------------------------------
					if( specialType == 1 ) {
						if( c >= 0 & c < 10 ) {
							chrBaseRect = new Rect( 416, 192-direction*64, 512, 256-direction*64 );
						};//if
						if( c >= 10 & c < 15 ) {
							chrBaseRect = new Rect( 608, 192-direction*64, 704, 256-direction*64 );
							if( direction == 0 ){
								chrAttackRect = new Rect( -32, 0, 0, 96 );
							} else {
								chrAttackRect = new Rect( 0, 0, 32, 96 );
							}
						};//if
						if( c >= 15 & c < 20 ) {
							chrBaseRect = new Rect( 704, 192-direction*64, 800, 256-direction*64 );
						};//if
						// Frames 20–24 halve VectorX on each call, reducing the frame-10 dash
						// before the second lunge at frame 30.
						if( c >= 20 & c < 25 ) {
							VectorX /= 2;
							if( direction == 0 ){
								chrTouchRect = new Rect( 32, 32, 64, 96 );
								chrBaseRect = new Rect( 416, 0, 512, 128 );
								chrAttackRect = new Rect( -32, 0, 0, 96 );
							} else {
								chrTouchRect = new Rect( 32, 32, 64, 96 );
								chrBaseRect = new Rect( 320, 0, 416, 128 );
								chrAttackRect = new Rect( 0, 0, 32, 96 );
							}
						};//if
						if( c >= 25 & c < 30 ) {
							chrBaseRect  = new Rect( 416, 256+direction*64, 544, 320+direction*64 );
						};//if
						if( c >= 30 & c < 40 ) {
							chrBaseRect  = new Rect( 704, 320-direction*64, 864, 384-direction*64 );
							chrAttackRect = new Rect( 0, 0, 128, 32 );
						};//if

						// There are two lunges, ±10 at frame 10 and ±20 at frame 30, negative for
						// direction 0.
						if( c == 10 ){
							BDF.Game_Sound.PlaySE(  Game_Sound.SE.ATK_BLOW  );
							if( direction == 0 ){
								VectorX = -10;
							} else {
								VectorX = 10;
							};//if
						};//if
						if( c == 30 ){
							BDF.Game_Sound.PlaySE(  Game_Sound.SE.ATK_BLOW  );
							if( direction == 0 ){
								VectorX = -20;
							} else {
								VectorX = 20;
							};//if
						};//if


						GAnim.Counter[9]++;
						if( GAnim.Counter[9] > 40 ){
							// Outside the SEED state horizontal speed is zeroed at the end; in
							// SEED the final lunge's speed is left in place.
							if( !Status_SEED ) VectorX = 0;
							Status_UseSpecail = false;
							GAnim.Counter[9] = 0;
						};//if
					};//if
					

					break;


				//--------------------------------------------------
				//  スカイドライブ
				//--------------------------------------------------
				case 3:

					// Facing stays unlocked during this special only in the SEED state.
					GAnim.Initialize( 10 );
					if( Status_SEED ){
						DirectionLock = false;
					} else {
						DirectionLock = true;
					}
					isGraphicChange = true;
					chrTouchRect  = new Rect( 32, 1, 64, 63 );
					chrAttackRect = new Rect( 0, 0, 0, 0 );

					c = GAnim.Counter[10];
					if( c >= 0  & c < 30 ) {
						// Frame 0 clears a negative VectorY before adding 10, or 15 in SEED, so
						// VectorY is at least 10 (15) afterwards whatever it was before.
						if( c == 0 ) {
							BDF.Game_Sound.PlaySE(  Game_Sound.SE.ATK_BLOW  );
							if( VectorY < 0 ) VectorY = 0;
							if( Status_SEED ){
								VectorY += 15;
							} else {
								VectorY += 10;
							};//if
						};//if
						chrAttackRect = new Rect( 32, 32, 64, 96 );
						chrBaseRect   = new Rect( 800, 192-direction*64, 896, 256-direction*64 );
					};//if
					// Frames 30–34 match no branch and keep the dive cell and the cleared attack
					// box.
					if( c >= 35 & c < 40 ) {
						chrBaseRect  = new Rect( 416, 256+direction*64, 544, 320+direction*64 );
					};//if
					// Frame 40 stops vertical motion; only in the SEED state does it add a ±15
					// horizontal push.
					if( c == 40 ){
						VectorY = 0;
						BDF.Game_Sound.PlaySE(  Game_Sound.SE.ATK_BLOW  );
						if( Status_SEED ){
							if( direction == 0 ){
								VectorX = -15;
							} else {
								VectorX = 15;
							};//if
						};//if
					};//if
					if( c >= 40 & c < 50 ) {
						chrBaseRect  = new Rect( 704, 320-direction*64, 864, 384-direction*64 );
						chrAttackRect = new Rect( 0, 0, 128, 32 );
					};//if

					GAnim.Counter[10]++;
					// The special ends when the counter passes 50, so frames 40–50 carry the wide
					// attack box except frame 50, which matches no branch.
					if( GAnim.Counter[10] > 50 ){
						Status_UseSpecail = false;
						GAnim.Counter[10] = 0;
					};//if

					break;


				//--------------------------------------------------
				//  エクシードスマッシュ
				//--------------------------------------------------
				case 4:

					GAnim.Initialize( 11 );
					DirectionLock = true;
					isGraphicChange = true;
					chrTouchRect  = new Rect( 32, 1, 64, 63 );
					chrAttackRect = new Rect( 0, 0, 0, 0 );

					c = GAnim.Counter[11];

					// LoopC is zeroed on frame 0 so each new use starts a fresh loop count.
					if( c == 0 ) LoopC = 0;

					if( c >= 0 & c < 5 ){
						chrBaseRect = new Rect( 416, 128, 512, 192 );
					};//if
					if( c >= 5 & c < 7 ) {
						chrBaseRect = new Rect( 704, 256, 864, 320 );
						chrTouchRect  = new Rect( 64, 1, 96, 63 );
					};//if
					if( c >= 7 & c < 9 ) {
						chrBaseRect = new Rect( 192, 320, 288, 384 );
					};//if
					if( c >= 9 & c < 11 ) {
						chrBaseRect = new Rect( 288, 320, 384, 384 );
					};//if
					if( c >= 11 & c < 14 ) {
						chrBaseRect = new Rect( 576, 320, 704, 384 );
						chrTouchRect  = new Rect( 64, 1, 96, 63 );
						chrAttackRect = new Rect( -224, 0, 288, 32 );
					};//if

					if( c == 11 ){
						BDF.Game_Sound.PlaySE(  Game_Sound.SE.ATK_BLOW  );
						BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 30, this );
					}
					// At frame 14, while LoopC is below 5, the counter is set to 5 and then
					// incremented to 6, so frames 6–14 replay, including the frame-11 flash and
					// the wide attack box. LoopC climbs 1 to 5 over five replays; on the sixth
					// visit to frame 14 the counter moves to 15 and the special ends.
					if( c == 14 & LoopC < 5 ){
						LoopC++;
						GAnim.Counter[11] = 5;
					}

					GAnim.Counter[11]++;
					if( GAnim.Counter[11] > 14 ){
						LoopC = 0;
						Status_UseSpecail = false;
						GAnim.Counter[11] = 0;
					};//if


					break;


				//--------------------------------------------------
				//  ファイナルスター
				//--------------------------------------------------
				case 99:

					// Case 99 shares counter slot 11 and LoopC with case 4, and reuses the firing
					// cells of special 2's first variant.
					GAnim.Initialize( 11 );
					DirectionLock = true;
					isGraphicChange = true;
					chrTouchRect  = new Rect( 32, 1, 64, 63 );
					chrAttackRect = new Rect( 0, 0, 0, 0 );

					c = GAnim.Counter[11];

					if( c == 0 ) LoopC = 0;
					if( c >= 0 & c < 5 ) {
						chrBaseRect = new Rect( 0, 480-direction*64, 96, 544-direction*64 );
					};//if
					if( c >= 5 & c < 7 ) {
						chrBaseRect = new Rect( 96, 480-direction*64, 192, 544-direction*64 );
					};//if
					if( c >= 7 & c < 15 ) {
						chrBaseRect = new Rect( 192, 480-direction*64, 288, 544-direction*64 );
					};//if

					if( c == 7 ) {
						int pos;
						if( direction == 0 ){
							pos = -16;
						} else {
							pos = 48;
						};//iif
						// Spawn height is Y2-16 plus GetRandomize160() % 50; for a non-negative
						// random value that spans Y2-16 to Y2+33.
						BDF.Game_Map.map_objcts.Add( new Game_Object( X2 + pos, Y2-16 + BDF.Game_System.GetRandomize160() % 50, 115, this ) );
						BDF.Game_Sound.PlaySE(  Game_Sound.SE.ATK_SHOOT  );
					};

					GAnim.Counter[11]++;
					// The check runs after the increment. When the counter reaches 10 with LoopC
					// below 15 it goes back to 4, so the next call replays frames 4–9 and fires
					// again at frame 7. One first shot plus 15 replays gives 16 objects; only then
					// does the counter run on past 14 and end the special.
					if( GAnim.Counter[11] == 10  ){
						if( LoopC < 15 ){
							LoopC++;
							GAnim.Counter[11] = 4;
						}
					}
					if( GAnim.Counter[11] > 14 ){
						Status_UseSpecail = false;
						GAnim.Counter[11] = 0;
					};//if

					break;
			};//switch

	
		}//fin Specail


		//----------------------------------------------------------------------
		//  ピヨリグラ
		//----------------------------------------------------------------------
		public override void Graphic_PIYORI(){
			// This routine has no isGraphicChange guard, so it sets the pattern even when another
			// routine already did. The two cells swap every 256 ticks of GameTimer.Time: 0–255
			// shows the first and 256–511 the second.
			GAnim.Initialize( 7 );
			isGraphicChange = true;
			chrTouchRect  = new Rect( 32, 1, 64, 63 );

			if( BDF.Game_System.GameTimer.Time / 256 % 2 == 0 ){
				chrBaseRect = new Rect( 0, 256, 96, 320 );
			} else {
				chrBaseRect = new Rect( 96, 256, 192, 320 );
			}

		}//Graphic_PIYORI


		//----------------------------------------------------------------------
		//  死亡グラ
		//----------------------------------------------------------------------
		public override void Graphic_DeathFlight(){

			// Uses the same two cells as the stun pose, but they swap every 64 ticks instead of
			// 256.
			if( !isGraphicChange ){
				GAnim.Initialize( 6 );
				isGraphicChange = true;
				chrTouchRect  = new Rect( 32, 1, 64, 63 );

				if( BDF.Game_System.GameTimer.Time / 64 % 2 == 0 ){
					chrBaseRect = new Rect( 0, 256, 96, 320 );
				} else {
					chrBaseRect = new Rect( 96, 256, 192, 320 );
				}
			}

		}//Graphic_DeathFlight


		//----------------------------------------------------------------------
		//  ダメージグラ
		//----------------------------------------------------------------------
		public override void Graphic_Damage(){
			if( !isGraphicChange ){
				GAnim.Initialize( 1 );
				isGraphicChange = true;
				chrTouchRect  = new Rect( 32, 1, 64, 63 );

				// The cell is chosen by facing: direction 0 gives x 288..384 and direction 1 gives
				// 192..288.
				chrBaseRect = new Rect( 288-direction*96, 256, 384-direction*96, 320 );
			}

		}//Graphic_Damage


		//----------------------------------------------------------------------
		//  バルーン射出グラ
		//----------------------------------------------------------------------
		public override void Graphic_CreateBalloon(){

			if( !isGraphicChange ){
				GAnim.Initialize( 3 );
				isGraphicChange = true;
				// Uses a 32-wide cell and a body box at x 0..32, unlike the 32..64 box used by the
				// other poses.
				chrTouchRect  = new Rect( 0, 1, 32, 63 );

				if( BDF.Game_System.GameTimer.Time / 64 % 2 == 0 ){
					chrBaseRect = new Rect( 288, 0, 320, 64 );
				} else {
					chrBaseRect = new Rect( 288, 64, 320, 128 );
				}
			};//if

		}//Graphic_CreateBalloon


		//----------------------------------------------------------------------
		//  バルーンはじけグラ
		//----------------------------------------------------------------------
		public override void Graphic_BalloonCrash(){

			if( !isGraphicChange ){
				GAnim.Initialize( 2 );
				isGraphicChange = true;
				chrTouchRect  = new Rect( 32, 1, 64, 63 );

				chrBaseRect = new Rect( 288-direction*96, 256, 384-direction*96, 320 );
			};//if

		}//Graphic_BalloonCrash


		//----------------------------------------------------------------------
		//  待機グラ
		//----------------------------------------------------------------------
		public override void Graphic_Stand(){
			// The idle pose holds one cell for counter values 0–149, then alternates two cells. At
			// 170 the counter is sent back to 150 and then incremented, so the cycle runs 151–170,
			// with 170 keeping the previous cell. The counter only advances on calls where this
			// pose is the one chosen.
			if( !isGraphicChange ){
				GAnim.Initialize( 0 );
				isGraphicChange = true;
				chrTouchRect  = new Rect( 32, 1, 64, 63 );

				int c = GAnim.Counter[0];
				if( c >= 0   & c < 150 ) chrBaseRect = new Rect( 192, 0, 288, 64 );
				if( c >= 150 & c < 160 ) chrBaseRect = new Rect( 0, 320, 96, 384 );
				if( c >= 160 & c < 170 ) chrBaseRect = new Rect( 96, 320, 192, 384 );

				if( c >= 170 ) GAnim.Counter[0] = 150;
				GAnim.Counter[0]++;
			};//if
		}//Graphic_Stand


		//----------------------------------------------------------------------
		//  移動グラ(←)
		//----------------------------------------------------------------------
		public override void Graphic_MoveLeft() {
			if( !isGraphicChange ){
				GAnim.Initialize( 4 );
				isGraphicChange = true;
				chrTouchRect  = new Rect( 32, 1, 64, 63 );

				// Two walking cells swap every 64 ticks; this left-moving pose uses row y 64..128,
				// and the right-moving one below uses y 0..64.
				if( BDF.Game_System.GameTimer.Time / 64 % 2 == 0 ){
					chrBaseRect = new Rect( 0, 64, 96, 128 );
				} else {
					chrBaseRect = new Rect( 96, 64, 192, 128 );
				}
			};//if
		}


		//----------------------------------------------------------------------
		//  移動グラ(→)
		//----------------------------------------------------------------------
		public override void Graphic_MoveRight() {
			if( !isGraphicChange ){
				GAnim.Initialize( 4 );
				isGraphicChange = true;
				chrTouchRect  = new Rect( 32, 1, 64, 63 );

				if( BDF.Game_System.GameTimer.Time / 64 % 2 == 0 ){
					chrBaseRect = new Rect( 0, 0, 96, 64 );
				} else {
					chrBaseRect = new Rect( 96, 0, 192, 64 );
				}
			};//if
		}


		//----------------------------------------------------------------------
		//  浮遊グラ：左下
		//----------------------------------------------------------------------
		public override void Graphic_flightSouthWest(){
			// A single static cell, the same one the west flight pose shows at phase 3.
			if( !isGraphicChange ){
				GAnim.Initialize( 5 );
				isGraphicChange = true;
				chrTouchRect  = new Rect( 32, 1, 64, 63 );

				chrBaseRect = new Rect( 288, 192, 384, 256 );
			};//if
		}//Graphic_flightSouthWest


		//----------------------------------------------------------------------
		//  浮遊グラ：左
		//----------------------------------------------------------------------
		public override void Graphic_flightWest() {
			if( !isGraphicChange ){
				GAnim.Initialize( 5 );
				chrTouchRect  = new Rect( 32, 1, 64, 63 );

				// Time / 48 % 6 maps to cells 0, 1, 2, 3, 2, 1, a back-and-forth where each cell
				// lasts 48 ticks and the cycle repeats every 288 ticks.
				switch( BDF.Game_System.GameTimer.Time / 48 % 6){
					case 0:
						chrBaseRect = new Rect( 0, 192, 96, 256 );
						break;
					case 1: case 5:
						chrBaseRect = new Rect( 96, 192, 192, 256 );
						break;
					case 2: case 4:
						chrBaseRect = new Rect( 192, 192, 288, 256 );
						break;
					case 3:
						chrBaseRect = new Rect( 288, 192, 384, 256 );
						break;
				};//switch
			};//if
		}


		//----------------------------------------------------------------------
		//  浮遊グラ：左上
		//----------------------------------------------------------------------
		public override void Graphic_flightNorthWest(){
			// Same 48-tick back-and-forth as the west pose, on row y 192..256.
			if( !isGraphicChange ){
				GAnim.Initialize( 5 );
				isGraphicChange = true;
				chrTouchRect  = new Rect( 32, 1, 64, 63 );

				switch( BDF.Game_System.GameTimer.Time / 48 % 6 ){
					case 0:
						chrBaseRect = new Rect( 0, 192, 96, 256 );
						break;
					case 1: case 5:
						chrBaseRect = new Rect( 96, 192, 192, 256 );
						break;
					case 2: case 4:
						chrBaseRect = new Rect( 192, 192, 288, 256 );
						break;
					case 3:
						chrBaseRect = new Rect( 288, 192, 384, 256 );
						break;
				};//switch
			};//if
		}//Graphic_flightNorthWest


		//----------------------------------------------------------------------
		//  浮遊グラ：上
		//----------------------------------------------------------------------
		public override void Graphic_flightNorth(){
			// Upward flight reuses the west-side row y 192..256 and its six-phase cycle.
			if( !isGraphicChange ){
				GAnim.Initialize( 5 );
				isGraphicChange = true;
				chrTouchRect  = new Rect( 32, 1, 64, 63 );

				switch( BDF.Game_System.GameTimer.Time / 48 % 6 ){
					case 0:
						chrBaseRect = new Rect( 0, 192, 96, 256 );
						break;
					case 1: case 5:
						chrBaseRect = new Rect( 96, 192, 192, 256 );
						break;
					case 2: case 4:
						chrBaseRect = new Rect( 192, 192, 288, 256 );
						break;
					case 3:
						chrBaseRect = new Rect( 288, 192, 384, 256 );
						break;
				};//switch
			};//if
		}//Graphic_flightNorth


		//----------------------------------------------------------------------
		//  浮遊グラ：右上
		//----------------------------------------------------------------------
		public override void Graphic_flightNorthEast(){
			// East-side flight poses use row y 128..192 with the same six-phase cycle.
			if( !isGraphicChange ){
				GAnim.Initialize( 5 );
				isGraphicChange = true;
				chrTouchRect  = new Rect( 32, 1, 64, 63 );

				switch( BDF.Game_System.GameTimer.Time / 48 % 6 ){
					case 0:
						chrBaseRect = new Rect( 0, 128, 96, 192 );
						break;
					case 1: case 5:
						chrBaseRect = new Rect( 96, 128, 192, 192 );
						break;
					case 2: case 4:
						chrBaseRect = new Rect( 192, 128, 288, 192 );
						break;
					case 3:
						chrBaseRect = new Rect( 288, 128, 384, 192 );
						break;
				};//switch
			};//if
		}//Graphic_flightNorthEast


		//----------------------------------------------------------------------
		//  浮遊グラ：下
		//----------------------------------------------------------------------
		public override void Graphic_flightSouth(){
			// A single static cell, matching phase 3 of the east-side row.
			if( !isGraphicChange ){
				GAnim.Initialize( 5 );
				isGraphicChange = true;
				chrTouchRect  = new Rect( 32, 1, 64, 63 );

				chrBaseRect = new Rect( 288, 128, 384, 192 );
			};//if
		}//Graphic_flightSouth


		//----------------------------------------------------------------------
		//  浮遊グラ：右下
		//----------------------------------------------------------------------
		public override void Graphic_flightSouthEast(){
			// Same cycle and row as the north-east pose.
			if( !isGraphicChange ){
				GAnim.Initialize( 5 );
				isGraphicChange = true;
				chrTouchRect  = new Rect( 32, 1, 64, 63 );

				switch( BDF.Game_System.GameTimer.Time / 48 % 6 ){
					case 0:
						chrBaseRect = new Rect( 0, 128, 96, 192 );
						break;
					case 1: case 5:
						chrBaseRect = new Rect( 96, 128, 192, 192 );
						break;
					case 2: case 4:
						chrBaseRect = new Rect( 192, 128, 288, 192 );
						break;
					case 3:
						chrBaseRect = new Rect( 288, 128, 384, 192 );
						break;
				};//switch
			};//if
		}//Graphic_flightSouthEast


		//----------------------------------------------------------------------
		//  浮遊グラ：右
		//----------------------------------------------------------------------
		public override void Graphic_flightEast(){
			// Same cycle and row as the other east-side flight poses.
			if( !isGraphicChange ){
				GAnim.Initialize( 5 );
				isGraphicChange = true;
				chrTouchRect  = new Rect( 32, 1, 64, 63 );

				switch( BDF.Game_System.GameTimer.Time / 48 % 6 ){
					case 0:
						chrBaseRect = new Rect( 0, 128, 96, 192 );
						break;
					case 1: case 5:
						chrBaseRect = new Rect( 96, 128, 192, 192 );
						break;
					case 2: case 4:
						chrBaseRect = new Rect( 192, 128, 288, 192 );
						break;
					case 3:
						chrBaseRect = new Rect( 288, 128, 384, 192 );
						break;
				};//switch
			};//if
		}//Graphic_flightEast

	}//Battler_Sky
}//namespace

/*
 * Defines a player character whose stats, damage handling, special moves and sprite selection are
 * all driven from per-frame calls. Incoming hits go through two GetDamage overloads: as a boss it
 * banks scaled damage toward BOSS_MAXHP, otherwise it pops balloons and reports death only when
 * already at zero balloons. Specail runs one frame of a special move per call, using its own
 * GAnim.Counter slot as a frame clock and clearing Status_UseSpecail when that counter expires.
 * SpecailDamage applies the effect when those moves or their spawned objects touch another
 * battler. Status_SpecialBonus is shared state: flying mode turns it on, it strengthens the other
 * specials, and it shifts every sprite row down 256 pixels.
 */
namespace BDF2007 {
	/// <summary>
	/// プレイヤーキャラクタ。
	/// </summary>
	class Battler_Penpera : Game_Battler, Interface_Battler, Interface_Graphic_Pattern {
		/// <summary>
		/// Horizontal force handed to the target in thrown-object hits (case 3); it is a field, so
		/// if objectDirection is neither 0 nor 1 the previous hit's value is reused.
		/// </summary>
		double vx = 0.0;
		/// <summary>
		/// Remaining fish arrow shots for special 1; set on its first frame and decremented per
		/// shot.
		/// </summary>
		int shotc = 0;

		//初期化
		public Battler_Penpera( int number ){

			this.GAnim.bInitialize[0] = false;
			//各パラメータ初期化
			this.Battler_Number = number;
			this.MonzetuUpValue = 4; //1つのモンスターによるゲージ増加値
			this.MoveSpeed = 2;
			this.Toughness = 7;
			this.MAX_MoveSpeed = 5;
			this.flight_power = 3;
			this.flight_chargeSpeed = 3;
			this.create_BalloonSpeed = 2.0f;
			this.MAX_BalloonCount = 4;
			// Sprite cells are 32x64; the touch rect is the same cell trimmed by one pixel at top
			// and bottom.
			this.chrBaseRect = new Rect( 0, 0, 32, 64 );
			this.chrTouchRect = new Rect( 0, 1, 32, 63 );
			this.pictuer_name = "./dat/chr/penpera.png";
			this.class_version = 1;
			this.class_name = "ペンペラー";
			this.cutin_pictuer_name = "./dat/chr/penpera_cutin.png";
			this.crisis_pictuer_name = "./dat/chr/penpera_crisis.png";
			this.AI = new AI_Penpera( this );
			this.GBalloon = new Game_Balloon( this.MAX_BalloonCount, this );
			this.GRockon = new Game_Rockon( this );

			//　＜＜必殺技のコスト定義＞＞
			BATTLER_COST = (350);
			// Indices 1 to 4 match the Specail case numbers; canSpecial compares against these, so
			// specials 3 and 4 (cost 100 or more) also trigger a cut-in.
			SPECIAL_COST[ 1 ] = (20);
			SPECIAL_COST[ 2 ] = (50);
			SPECIAL_COST[ 3 ] = (100);
			SPECIAL_COST[ 4 ] = (200);

		}

		//必殺技使用判定
		public override bool canSpecial( int special_number ) {
			// The gauge must be at least the cost. For example, with a gauge of 60, special 2
			// (cost 50) succeeds and deducts 50 with no cut-in, while special 3 (cost 100) fails
			// and the gauge is left untouched.
			if( this.MonzetuGage >= this.SPECIAL_COST[ special_number ] ) {
				MonzetuGageLevelDown( SPECIAL_COST[ special_number ] );
				// Equivalent to cost >= 100, so only the expensive specials show the cut-in.
				if( !( SPECIAL_COST[ special_number ] < 100 ) )
					BDF.Game_Screen.CutinStart( Game_Screen.CUTIN_TYPE.SPECIAL, this.PLAYER_ID );
				return true;
			} else {
				return false;

			}
		}

		//弾がヒットした際のダメージ特性
		public override bool GetDamage( Game_Battler AttackBattler, int DamageValue, int PiyoriValue, int InvicibleValue, int x, int y, double VectorForceX, double VectorForceY ) {

			// Set only in the non-boss branch; the boss branch always returns false and registers
			// its defeat directly through SetDeathFlight.
			bool bDeathFlight = false; //死亡フラグ

			// As a boss, balloons are refilled to 4 on every hit, so the boss can only fall
			// through accumulated damage. For example, DamageValue 50 adds 62 to the totals (62.5
			// truncated), and the displayed Damage_Value is 25.
			if( this.bBossFlag ) {
				this.GBalloon.BalloonCount = 4;
				BOSS_TotalDamage += (int)( DamageValue * 1.25 );
				this.USER.BossTotalDamage += (int)( DamageValue * 1.25 );
				Damage_Value = DamageValue / 2;
				InvincibleCount = 20;
				BDF.Game_Sound.PlaySE( Game_Sound.SE.BOSSHIT );
				BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 39, this );
				Status_Invisible = false;
				// Defeat needs the total to strictly exceed BOSS_MAXHP; credit and the screenshot
				// go to the attacker when it is the local player.
				if( BOSS_TotalDamage > BOSS_MAXHP ) { //撃破
					SetDeathFlight( "", AttackBattler ); //死亡フラグ登録
					if( AttackBattler.PLAYER_ID == BDF.Game_Battlers.MY_ID ) //スクリーンショット
						BDF.Game_Screen.bScreenShot = true;
				}
			} else {
				//バルーン破壊処理
				if( this.GBalloon.BalloonCount == 0 )
					bDeathFlight = true;
				// The zero-balloon check runs before popping, so the hit that pops the last
				// balloon returns false. For example, with 1 balloon this hit pops it, and only
				// the next hit, at 0, reports death.
				if( this.GBalloon.BalloonCount > 0 & this.SPECIAL_CRASH_BALLOON ) {
					BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 5, this );
					this.Status_Bomb = true;
					this.GBalloon.CrashBalloon();
					AttackBattler.USER.CrashBalloonCount++;
				} //被ダメージ

				// Common damage is applied on every non-boss hit, including the one that reports
				// death.
				SetDefaultDamage( DamageValue, PiyoriValue, InvicibleValue, x, y, VectorForceX, VectorForceY ); //共通ダメージ処理
			}

			return bDeathFlight;

		}

		//オブジェクトがヒットした際のダメージ特性
		public override bool GetDamage( Game_Object gameObject, int DamageValue, int PiyoriValue, int InvicibleValue, int x, int y, double VectorForceX, double VectorForceY ) {
			// Differs from the battler overload: damage is divided by 1.25 rather than multiplied
			// (50 becomes 40), invincibility lasts 50 rather than 20, and credit goes to the
			// object's owner.
			bool bDeathFlight = false;

			if( this.bBossFlag ) {
				this.GBalloon.BalloonCount = 4;
				BOSS_TotalDamage += (int)( DamageValue / 1.25 );
				this.USER.BossTotalDamage += (int)( DamageValue / 1.25 );
				Damage_Value = DamageValue / 2;
				InvincibleCount = 50;
				if( BOSS_TotalDamage > BOSS_MAXHP ) { //撃破
					SetDeathFlight( "", gameObject.OwnerBattler ); //死亡フラグ登録
					if( gameObject.OwnerBattler.PLAYER_ID == BDF.Game_Battlers.MY_ID ) //スクリーンショット
						BDF.Game_Screen.bScreenShot = true;
					// On defeat this returns before the hit sound, flash and visibility reset that
					// a surviving boss gets.
					return false;
				}
				BDF.Game_Sound.PlaySE( Game_Sound.SE.BOSSHIT );
				BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 39, this );
				Status_Invisible = false;
			} else {

				//バルーン破壊処理
				if( this.GBalloon.BalloonCount == 0 )
					bDeathFlight = true;
				if( this.GBalloon.BalloonCount > 0 & this.SPECIAL_CRASH_BALLOON ) {
					BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 5, this );
					this.Status_Bomb = true;
					this.GBalloon.CrashBalloon();
					gameObject.OwnerBattler.USER.CrashBalloonCount++;
				} //被ダメージ

				SetDefaultDamage( DamageValue, PiyoriValue, InvicibleValue, x, y, VectorForceX, VectorForceY ); //共通ダメージ処理
			}

			return bDeathFlight;

		}

		//バトラー特殊ダメージ
		public override void SpecailDamage( Game_Battler crash_gb, int specail_number ) {
			// Cases 2 and 99 are both the dive (special 2 and its appearance variant) and share
			// one effect; any other number does nothing.
			switch( specail_number ) {
				case 2:
				//特殊に当たった時の必殺技
				case 99:
					// Targets still invincible are skipped entirely, with no knockback, combo or
					// effects.
					if( crash_gb.InvincibleCount == 0 ) {

						// The target takes this battler's horizontal speed and a downward push of
						// 10 on top of its own, matching the dive's positive-is-falling gravity in
						// Specail.
						crash_gb.VectorX = this.VectorX;
						crash_gb.VectorY = this.VectorY + 10;

						// Bonus state doubles damage and stun: 100/4 instead of 50/2.
						if( this.Status_SpecialBonus ) {
							if( crash_gb.GetDamage( this, 100, 4, 10, //ダメージ
								crash_gb.X, crash_gb.Y, crash_gb.VectorX, crash_gb.VectorY ) ) { //死亡フラグあり
								crash_gb.SetDeathFlight( crash_gb.PLAYER_NAME + " が " + this.PLAYER_NAME + " のペンプダイブの直撃を受け死亡", this );
							}
						} else {
							if( crash_gb.GetDamage( this, 50, 2, 10, //ダメージ
								crash_gb.X, crash_gb.Y, crash_gb.VectorX, crash_gb.VectorY ) ) { //死亡フラグあり
								crash_gb.SetDeathFlight( crash_gb.PLAYER_NAME + " が " + this.PLAYER_NAME + " のペンプダイブの直撃を受け死亡", this );
							}
						}
						// As a boss, the hit also pops one of the target's balloons directly, in
						// addition to whatever GetDamage did.
						if( this.bBossFlag ) {
							if( crash_gb.GBalloon.BalloonCount > 0 )crash_gb.GBalloon.CrashBalloon(); //餌が被った判定
						}

						//エフェクト等
						BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 16, crash_gb );
						BDF.Game_Sound.PlaySE( Game_Sound.SE.EXPLOSION );
						MonzetuComboCountUp(); //劇毒コンボアップ！
						BDF.Game_Screen.SetScreenShake( crash_gb, 4 );
					}
					break;
			}
		}

		//オブジェクト特殊ダメージ
		public override void SpecailDamage( Game_Battler crash_gb, int specail_number, Game_Object gameObject ) {

			// This returns early only when both sides are AI-controlled bosses; every other
			// pairing proceeds.
			if( this.AI.AI_MODE & this.bBossFlag & crash_gb.AI.AI_MODE & crash_gb.bBossFlag ) //AI同士では無効化。AIがボスだと怯んで攻撃発動できないから。
				return;

			switch( specail_number ) {
				//特殊に当たった時
				case 1:
					if( crash_gb.InvincibleCount == 0 ) {

						// Knockback is a fifth of the arrow's speed, with its sign taken from the
						// arrow's travel direction; for example, an arrow speed of 20 gives -4
						// when moving left and 4 otherwise.
						if( gameObject.bMoveToLeft ) {
							crash_gb.VectorX = -gameObject.VectorX / 5;
						} else {
							crash_gb.VectorX = gameObject.VectorX / 5;
						}

						if( crash_gb.GetDamage( gameObject, 50, 1, 10, //ダメージ
							crash_gb.X, crash_gb.Y, crash_gb.VectorX, crash_gb.VectorY ) ) { //死亡フラグあり
							crash_gb.SetDeathFlight( crash_gb.PLAYER_NAME + " が " + this.PLAYER_NAME + " のフィッシュアローが炸裂し死亡", this );
						}
						if( this.bBossFlag ) {
							if( crash_gb.GBalloon.BalloonCount > 0 )crash_gb.GBalloon.CrashBalloon(); //餌が被った判定
						}

						//発射オブジェクト処理
						MonzetuComboCountUp(); //劇毒コンボアップ！
						gameObject.EffectObjectOut();
						// Without the bonus the arrow is removed on its first hit; with it the
						// arrow keeps flying and can hit again.
						if( !this.Status_SpecialBonus )
							gameObject.bDead = true; //強化状態では消滅しない
						//エフェクト等
						BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 1, crash_gb );
						BDF.Game_Screen.SetScreenShake( crash_gb, 2 );
					}
					break;
				//攻撃が当たった時
				case 2:
					// Melee contact has no special effect for this character.
					break;
				//投擲が当たった時
				case 3:
					// Thrown objects ignore invincible targets, their own thrower and targets that
					// are already stunned.
					if( crash_gb.InvincibleCount == 0 & !( crash_gb == gameObject.OwnerBattler ) & !crash_gb.Status_PIYORI ) {

						// Half the object's speed is subtracted (direction 0) or added (direction
						// 1) to the target's current speed. For example, a target speed of 2 and
						// an object speed of 6 give -1 or 5.
						if( gameObject.objectDirection == 0 ) vx = crash_gb.VectorX - gameObject.VectorX / 2;
						if( gameObject.objectDirection == 1 ) vx = crash_gb.VectorX + gameObject.VectorX / 2;

						if( crash_gb.GetDamage( gameObject, 10, 1, 10, //ダメージ
							crash_gb.X, crash_gb.Y, vx, crash_gb.VectorY ) ) { //死亡フラグあり
							crash_gb.SetDeathFlight( crash_gb.PLAYER_NAME + " が " + this.PLAYER_NAME + " の なにがでるかな？ の被害者となって死亡", this );
						}
						if( this.bBossFlag ) {
							if( crash_gb.GBalloon.BalloonCount > 0 )crash_gb.GBalloon.CrashBalloon(); //餌が被った判定
						}

						//発射オブジェクト処理
						MonzetuComboCountUp(); //劇毒コンボアップ！
						gameObject.EffectObjectOut();
						// Thrown objects are always removed on hit, unlike the bonus fish arrow.
						gameObject.bDead = true;
						//エフェクト等
						BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 1, crash_gb );
						BDF.Game_Screen.SetScreenShake( crash_gb, 2 );
					}
					break;
			}
		}

		//特殊動作
		public override void Specail( int number ) {
			// Each call advances the chosen move by one frame; the caller must keep calling while
			// Status_UseSpecail is set, and each case resets its counter to 0 so the next use
			// starts fresh.
			int e, p, r;
			switch( number ) {
				//フィッシュアロー
				case 1: //必殺技No.1 
					#region
					this.GAnim.Initialize( 8 );
					this.isGraphicChange = true;
					this.DirectionLock = true;
					this.chrTouchRect = new Rect( 0, 12, 32, 64 ); //接触判定
					this.chrAttackRect = new Rect( 0, 0, 0, 0 ); //攻撃判定
					// Frame 0 fixes the shot count: 1, plus flight gauge / 32, or with the bonus
					// flight gauge / 24 plus 2. For example, a gauge of 64 gives 3 shots normally
					// and 5 with the bonus.
					int c = GAnim.Counter[ 8 ]; //c = カウンター
					if( c == 0 ) {
						this.shotc = 1;
						if( flightGageCount > 0 ) {
							if( this.Status_SpecialBonus ) {
								shotc += flightGageCount / 24;
							} else {
								shotc += flightGageCount / 32;
							}
						}
						if( this.Status_SpecialBonus ) {
							this.shotc += 2;
						}
					}
					// Wind-up frames 0 to 9. The sheet row depends on direction: direction 0 uses
					// rows 64 to 128 and direction 1 uses rows 0 to 64, plus 256 for the bonus.
					if( c >= 0 & c < 10 )
						this.chrBaseRect = new Rect( 32, 64 + ( this.Status_SpecialBonus ? 256 : 0 ) - this.direction * 64, 64, 128 + ( this.Status_SpecialBonus ? 256 : 0 ) - this.direction * 64 );

					if( c >= 10 & c < 40 )
						this.chrBaseRect = new Rect( 288 - this.direction * 32, this.Status_SpecialBonus ? 256 : 0, 320 - this.direction * 32, 64 + ( this.Status_SpecialBonus ? 256 : 0 ) );

					// Shots can fire only on frames 10, 13, and so on up to 30, so at most 7
					// arrows leave regardless of shotc.
					if( c >= 10 & c <= 30 & c % 3 == 0 & shotc > 0 ) {
						shotc--;
						// Facing direction 0, the arrow spawns 40 pixels left of X2 (touch right
						// edge 32 plus 8); otherwise it spawns at the right edge.
						if( this.direction == 0 ) {
							e = -this.chrTouchRect.Right - 8;
						} else {
							e = this.chrTouchRect.Right;
						}
						BDF.Game_Map.map_objcts.Add( new Game_Object( X2 + e, Y2 + 8, 54, this ) );
						BDF.Game_Sound.PlaySE( Game_Sound.SE.ATK_BAZOOKA ); //SE
					}

					GAnim.Counter[ 8 ]++; //カウンターに1を足す
					// The move lasts 40 frames in all.
					if( !( GAnim.Counter[ 8 ] < 40 ) ) { //条件に合わなくなったタイミングで発動
						this.Status_UseSpecail = false; //必殺技使用フラグを解除
						GAnim.Counter[ 8 ] = 0; //カウンターをリセット
					}
					#endregion
					break;

				//ペンプダイブ
				case 2: //必殺技No.2
				// 99 reuses the dive with a stronger launch and a longer duration.
				case 99: //ペンプダイブ出現用
					#region
					this.GAnim.Initialize( 9 );
					this.isGraphicChange = true;
					this.DirectionLock = true;
					this.chrTouchRect = new Rect( 0, 12, 32, 64 ); //接触判定
					// Unlike the other specials, the dive has a full-body attack rect, which is
					// what lets it hit on contact.
					this.chrAttackRect = new Rect( 0, 0, 32, 64 ); //攻撃判定
					c = GAnim.Counter[ 9 ]; //c = カウンター
					// From frame 1 on, the sprite is chosen by direction; frame 0 keeps whatever
					// rect was set before.
					if( c > 0 ) {
						if( this.direction != 0 ) {
							this.chrBaseRect = new Rect( 160, this.Status_SpecialBonus ? 256 : 0, 192, 64 + ( this.Status_SpecialBonus ? 256 : 0 ) );
						} else {
							this.chrBaseRect = new Rect( 192, this.Status_SpecialBonus ? 256 : 0, 224, 64 + ( this.Status_SpecialBonus ? 256 : 0 ) );
						}
					}
					if( c == 0 ) {
						BDF.Game_Sound.PlaySE( Game_Sound.SE.THROWING ); //SE
						// Lifted one pixel before launch, then given upward speed -30 (99) or -10
						// and a horizontal push of 5 toward the facing side.
						this.Y--;
						if( UseSpecailNo == 99 ) {
							this.VectorY = -30;
						} else {
							this.VectorY = -10;
						}
						if( this.direction != 0 ) {
							this.VectorX += 5;
						} else {
							this.VectorX -= 5;
						}
					} else {
						// Falling speed grows by 1 per frame, capped at 20.
						if( this.VectorY < 20 ) this.VectorY++; //重力加速度
					}

					// The dive lasts 40 frames, or 50 for the 99 variant.
					int d = 40;
					if( UseSpecailNo == 99 ) d = 50;
					GAnim.Counter[ 9 ]++; //カウンターに1を足す
					if( !( GAnim.Counter[ 9 ] < d ) ) { //条件に合わなくなったタイミングで発動
						this.Status_UseSpecail = false; //必殺技使用フラグを解除
						GAnim.Counter[ 9 ] = 0; //カウンターをリセット
					}
					#endregion
					break;

				//ペンプボムシャワー
				case 3:
					#region
					this.GAnim.Initialize( 10 );
					this.isGraphicChange = true;
					this.DirectionLock = true; //方向固定
					this.chrTouchRect = new Rect( 0, 12, 32, 64 ); //接触判定
					this.chrAttackRect = new Rect( 0, 0, 0, 0 ); //攻撃判定
					c = GAnim.Counter[ 10 ]; //c = カウンター
					// The bonus extends both the bomb window and the total duration by 50 frames.
					p = 0;
					if( Status_SpecialBonus )
						p += 50;
					// Poses cycle every 7 frames; on frames 4 and 5 of the cycle the sprite is 64
					// wide and the touch rect widens to match.
					r = c % 7;
					switch( r ) {
						case 0:
						case 6:
							this.chrBaseRect = new Rect( 160, 64 + ( this.Status_SpecialBonus ? 256 : 0 ), 192, 128 + ( this.Status_SpecialBonus ? 256 : 0 ) );
							break;
						case 1:
						case 3:
							this.chrBaseRect = new Rect( 128, 64 + ( this.Status_SpecialBonus ? 256 : 0 ), 160, 128 + ( this.Status_SpecialBonus ? 256 : 0 ) );
							break;
						case 2:
							this.chrBaseRect = new Rect( 192, 64 + ( this.Status_SpecialBonus ? 256 : 0 ), 224, 128 + ( this.Status_SpecialBonus ? 256 : 0 ) );
							break;
						case 4:
							this.chrBaseRect = new Rect( 64, 128 + ( this.Status_SpecialBonus ? 256 : 0 ), 128, 192 + ( this.Status_SpecialBonus ? 256 : 0 ) );
							this.chrTouchRect = new Rect( 0, 12, 64, 64 ); //接触判定
							break;
						case 5:
							this.chrBaseRect = new Rect( 128, 128 + ( this.Status_SpecialBonus ? 256 : 0 ), 192, 192 + ( this.Status_SpecialBonus ? 256 : 0 ) );
							this.chrTouchRect = new Rect( 0, 12, 64, 64 ); //接触判定
							break;
					}

					// A bomb is thrown on frames that are multiples of 4 or 5, before frame 80 (or
					// 130 with the bonus). That gives 32 bombs normally (20 + 16 - 4 shared) and
					// 52 with the bonus.
					if( ( c % 4 == 0 || c % 5 == 0 ) & c < ( 80 + p ) ) {
						BDF.Game_Map.map_objcts.Add( new Game_Object( X2, Y2, 55, this ) );
						BDF.Game_Sound.PlaySE( Game_Sound.SE.THROWING ); //SE
					}

					GAnim.Counter[ 10 ]++; //カウンターに1を足す
					// The move runs 170 frames (220 with the bonus); after the throwing window it
					// only keeps posing.
					if( !( GAnim.Counter[ 10 ] < ( 170 + p ) ) ) { //条件に合わなくなったタイミングで発動
						this.Status_UseSpecail = false; //必殺技使用フラグを解除
						GAnim.Counter[ 10 ] = 0; //カウンターをリセット
					}
					#endregion
					break;

				//フライングモード
				case 4:
					#region
					this.GAnim.Initialize( 11 );
					this.isGraphicChange = true;
					this.DirectionLock = true;
					this.chrTouchRect = new Rect( 0, 12, 32, 64 ); //接触判定
					this.chrAttackRect = new Rect( 0, 0, 0, 0 ); //攻撃判定
					c = GAnim.Counter[ 11 ]; //c = カウンター
					if( c >= 0 & c < 80 ) {
						// Pose changes every 64 GameTimer units, independent of this move's
						// counter; the balloon sound plays on frames whose timer phase is 0.
						r = ( ( BDF.Game_System.GameTimer.Time / 64 % 4 ) );
						switch( r ) {
							case 0:
								BDF.Game_Sound.PlaySE( Game_Sound.SE.CREATE_BALLOON );
								this.chrBaseRect = new Rect( 160, 64 + ( this.Status_SpecialBonus ? 256 : 0 ), 192, 128 + ( this.Status_SpecialBonus ? 256 : 0 ) );
								break;
							case 1:
							case 3:
								this.chrBaseRect = new Rect( 128, 64 + ( this.Status_SpecialBonus ? 256 : 0 ), 160, 128 + ( this.Status_SpecialBonus ? 256 : 0 ) );
								break;
							case 2:
								this.chrBaseRect = new Rect( 192, 64 + ( this.Status_SpecialBonus ? 256 : 0 ), 224, 128 + ( this.Status_SpecialBonus ? 256 : 0 ) );
								break;
						}
					}

					if( c >= 80 & c < 90 ) {
						this.chrBaseRect = new Rect( 224, 64 + ( this.Status_SpecialBonus ? 256 : 0 ), 256, 128 + ( this.Status_SpecialBonus ? 256 : 0 ) );
					}

					if( c >= 90 & c < 130 ) {
						// Frames 90 to 200 use fixed rects with no bonus offset.
						this.chrBaseRect = new Rect( 256, 64, 288, 128 );
					}

					if( c >= 130 & c < 200 ) {
						this.chrBaseRect = new Rect( 64, 256, 96, 320 );
					}

					//SE
					if( c == 90 ) {
						BDF.Game_Sound.PlaySE( Game_Sound.SE.SUCCESS_BALLOON );
					}
					// Frame 130 turns on Status_SpecialBonus; nothing here turns it off again.
					if( c == 130 ) {
						BDF.Game_Sound.PlaySE( Game_Sound.SE.ITEM_GET );
						this.Status_SpecialBonus = true; //必殺技強化状態
					}

					GAnim.Counter[ 11 ]++; //カウンターに1を足す
					// The check is "> 200", so counter values 0 through 200 each get a frame: 201
					// calls in all.
					if( GAnim.Counter[ 11 ] > 200 ) { //条件に合わなくなったタイミングで発動
						this.Status_UseSpecail = false; //必殺技使用フラグを解除
						GAnim.Counter[ 11 ] = 0; //カウンターをリセット
					}
					#endregion
					break;
			}
		}

		//アニメ関係-------------

		//アニメ:デフォルトアニメ
		//グラフィックパターン定義時間
		//AnimCount[0] = 0 ～ 150 : 通常停止
		//AnimCount[0] = 150 ～ 200 : まばたき停止
		//AnimCount[0] = 200 : 戻る
		public override void Graphic_Stand() {
			// Every Graphic_ method except Graphic_PIYORI does nothing once isGraphicChange is
			// set, so the first one to run in a frame, or an active special, keeps control of the
			// sprite.
			if( !isGraphicChange ) {
				this.GAnim.Initialize( 0 );
				isGraphicChange = true;
				this.chrTouchRect = new Rect( 0, 12, 32, 63 ); //接触判定
				int c = GAnim.Counter[ 0 ];
				if( c >= 0 & c < 150 ) {
					this.chrBaseRect = new Rect( 64, this.Status_SpecialBonus ? 256 : 0, 96, 64 + ( this.Status_SpecialBonus ? 256 : 0 ) );
				}
				// After frame 150 the two blink poses alternate every 64 timer units.
				if( !( c < 150 ) ) {
					if( ( BDF.Game_System.GameTimer.Time / 64 % 2 == 0 ) ) {
						this.chrBaseRect = new Rect( 160, 64 + ( this.Status_SpecialBonus ? 256 : 0 ), 192, 128 + ( this.Status_SpecialBonus ? 256 : 0 ) );
					} else { //条件に合わなくなったタイミングで2枚目
						this.chrBaseRect = new Rect( 192, 64 + ( this.Status_SpecialBonus ? 256 : 0 ), 224, 128 + ( this.Status_SpecialBonus ? 256 : 0 ) );
					}
				}
				// At frame 200 the counter returns to 150, so after the first pass only the blink
				// phase loops.
				if( !( c < 200 ) ) {
					GAnim.Counter[ 0 ] = 150;
				}
				GAnim.Counter[ 0 ]++; //カウンターに1を足す
			}
		}

		//アニメ:左へ歩く
		public override void Graphic_MoveLeft() {
			if( !isGraphicChange ) {
				// Left and right walking share counter slot 4 and differ only in sheet row: left
				// uses row 64, right uses row 0.
				this.GAnim.Initialize( 4 );
				isGraphicChange = true;
				this.chrTouchRect = new Rect( 0, 12, 32, 63 ); //接触判定
				if( ( BDF.Game_System.GameTimer.Time / 64 % 2 == 0 ) ) {
					this.chrBaseRect = new Rect( 0, 64 + ( this.Status_SpecialBonus ? 256 : 0 ), 32, 128 + ( this.Status_SpecialBonus ? 256 : 0 ) );
				} else {
					this.chrBaseRect = new Rect( 32, 64 + ( this.Status_SpecialBonus ? 256 : 0 ), 64, 128 + ( this.Status_SpecialBonus ? 256 : 0 ) );
				}
			}
		}

		//アニメ:右へ歩く
		public override void Graphic_MoveRight() {
			if( !isGraphicChange ) {
				this.GAnim.Initialize( 4 );
				isGraphicChange = true;
				this.chrTouchRect = new Rect( 0, 12, 32, 63 ); //接触判定
				if( ( BDF.Game_System.GameTimer.Time / 64 % 2 == 0 ) ) {
					this.chrBaseRect = new Rect( 0, this.Status_SpecialBonus ? 256 : 0, 32, 64 + ( this.Status_SpecialBonus ? 256 : 0 ) );
				} else {
					this.chrBaseRect = new Rect( 32, this.Status_SpecialBonus ? 256 : 0, 64, 64 + ( this.Status_SpecialBonus ? 256 : 0 ) );
				}
			}
		}

		//アニメ:ぴより
		//グラフィックパターン定義時間
		public override void Graphic_PIYORI() {
			// No isGraphicChange check here, so the stun pose overrides any graphic already
			// chosen; its poses alternate every 128 timer units.
			this.GAnim.Initialize( 7 );
			isGraphicChange = true;
			this.chrTouchRect = new Rect( 0, 12, 32, 63 ); //接触判定
			if( ( BDF.Game_System.GameTimer.Time / 128 % 2 == 0 ) ) {
				this.chrBaseRect = new Rect( 96, this.Status_SpecialBonus ? 256 : 0, 128, 64 + ( this.Status_SpecialBonus ? 256 : 0 ) );
			} else {
				this.chrBaseRect = new Rect( 128, this.Status_SpecialBonus ? 256 : 0, 160, 64 + ( this.Status_SpecialBonus ? 256 : 0 ) );
			}
		}

		//アニメ：死亡
		public override void Graphic_DeathFlight() {
			if( !isGraphicChange ) {
				this.GAnim.Initialize( 6 );
				isGraphicChange = true;
				this.chrTouchRect = new Rect( 0, 12, 32, 63 ); //接触判定
				if( ( BDF.Game_System.GameTimer.Time / 128 % 2 == 0 ) ) {
					this.chrBaseRect = new Rect( 96, this.Status_SpecialBonus ? 256 : 0, 128, 64 + ( this.Status_SpecialBonus ? 256 : 0 ) );
				} else {
					this.chrBaseRect = new Rect( 128, this.Status_SpecialBonus ? 256 : 0, 160, 64 + ( this.Status_SpecialBonus ? 256 : 0 ) );
				}
			}
		}

		//アニメ：ダメージ
		public override void Graphic_Damage() {
			if( !isGraphicChange ) {
				this.GAnim.Initialize( 1 );
				isGraphicChange = true;
				this.chrTouchRect = new Rect( 0, 12, 32, 63 ); //接触判定
				// Uses the same cell as the fish arrow's firing frames, chosen by direction.
				this.chrBaseRect = new Rect( 288 - this.direction * 32, this.Status_SpecialBonus ? 256 : 0, 320 - this.direction * 32, 64 + ( this.Status_SpecialBonus ? 256 : 0 ) );
			}
		}

		//アニメ：バルーン生成
		public override void Graphic_CreateBalloon() {
			if( !isGraphicChange ) {
				this.GAnim.Initialize( 3 );
				isGraphicChange = true;
				this.chrTouchRect = new Rect( 0, 12, 32, 63 ); //接触判定
				if( ( BDF.Game_System.GameTimer.Time / 64 % 2 == 0 ) ) {
					this.chrBaseRect = new Rect( 64, 64 + ( this.Status_SpecialBonus ? 256 : 0 ), 96, 128 + ( this.Status_SpecialBonus ? 256 : 0 ) );
				} else {
					this.chrBaseRect = new Rect( 96, 64 + ( this.Status_SpecialBonus ? 256 : 0 ), 128, 128 + ( this.Status_SpecialBonus ? 256 : 0 ) );
				}
			}
		}

		//アニメ：バルーン破裂
		public override void Graphic_BalloonCrash() {
			if( !isGraphicChange ) {
				this.GAnim.Initialize( 2 );
				isGraphicChange = true;
				this.chrTouchRect = new Rect( 0, 12, 32, 63 ); //接触判定
				this.chrBaseRect = new Rect( 288 - this.direction * 32, this.Status_SpecialBonus ? 256 : 0, 320 - this.direction * 32, 64 + ( this.Status_SpecialBonus ? 256 : 0 ) );

			}
		}

		//アニメ：飛行(北西)
		public override void Graphic_flightNorthWest() {
			if( !isGraphicChange ) {
				this.GAnim.Initialize( 5 );
				isGraphicChange = true;
				this.chrTouchRect = new Rect( 0, 12, 32, 63 ); //接触判定
				if( ( BDF.Game_System.GameTimer.Time / 64 % 2 == 0 ) ) {
					// West, north, south, north-west and south-west flight all use row 192;
					// north-east, east and south-east use row 128.
					this.chrBaseRect = new Rect( 0, 192 + ( this.Status_SpecialBonus ? 256 : 0 ), 32, 256 + ( this.Status_SpecialBonus ? 256 : 0 ) );
				} else {
					this.chrBaseRect = new Rect( 32, 192 + ( this.Status_SpecialBonus ? 256 : 0 ), 64, 256 + ( this.Status_SpecialBonus ? 256 : 0 ) );
				}
			}
		}
		//アニメ：飛行(北)
		public override void Graphic_flightNorth() {
			if( !isGraphicChange ) {
				this.GAnim.Initialize( 5 );
				isGraphicChange = true;
				this.chrTouchRect = new Rect( 0, 12, 32, 63 ); //接触判定
				if( ( BDF.Game_System.GameTimer.Time / 64 % 2 == 0 ) ) {
					this.chrBaseRect = new Rect( 0, 192 + ( this.Status_SpecialBonus ? 256 : 0 ), 32, 256 + ( this.Status_SpecialBonus ? 256 : 0 ) );
				} else {
					this.chrBaseRect = new Rect( 32, 192 + ( this.Status_SpecialBonus ? 256 : 0 ), 64, 256 + ( this.Status_SpecialBonus ? 256 : 0 ) );
				}
			}
		}

		//アニメ：飛行に(北東)
		public override void Graphic_flightNorthEast() {
			if( !isGraphicChange ) {
				this.GAnim.Initialize( 5 );
				isGraphicChange = true;
				this.chrTouchRect = new Rect( 0, 12, 32, 63 ); //接触判定
				if( ( BDF.Game_System.GameTimer.Time / 64 % 2 == 0 ) ) {
					this.chrBaseRect = new Rect( 0, 128 + ( this.Status_SpecialBonus ? 256 : 0 ), 32, 192 + ( this.Status_SpecialBonus ? 256 : 0 ) );
				} else {
					this.chrBaseRect = new Rect( 32, 128 + ( this.Status_SpecialBonus ? 256 : 0 ), 64, 192 + ( this.Status_SpecialBonus ? 256 : 0 ) );
				}
			}
		}

		//アニメ：飛行(西)
		public override void Graphic_flightWest() {
			if( !isGraphicChange ) {
				this.GAnim.Initialize( 5 );
				isGraphicChange = true;
				this.chrTouchRect = new Rect( 0, 12, 32, 63 ); //接触判定
				if( ( BDF.Game_System.GameTimer.Time / 64 % 2 == 0 ) ) {
					this.chrBaseRect = new Rect( 0, 192 + ( this.Status_SpecialBonus ? 256 : 0 ), 32, 256 + ( this.Status_SpecialBonus ? 256 : 0 ) );
				} else {
					this.chrBaseRect = new Rect( 32, 192 + ( this.Status_SpecialBonus ? 256 : 0 ), 64, 256 + ( this.Status_SpecialBonus ? 256 : 0 ) );
				}
			}
		}

		//アニメ：飛行(東)
		public override void Graphic_flightEast() {
			if( !isGraphicChange ) {
				this.GAnim.Initialize( 5 );
				isGraphicChange = true;
				this.chrTouchRect = new Rect( 0, 12, 32, 63 ); //接触判定
				if( ( BDF.Game_System.GameTimer.Time / 64 % 2 == 0 ) ) {
					this.chrBaseRect = new Rect( 0, 128 + ( this.Status_SpecialBonus ? 256 : 0 ), 32, 192 + ( this.Status_SpecialBonus ? 256 : 0 ) );
				} else {
					this.chrBaseRect = new Rect( 32, 128 + ( this.Status_SpecialBonus ? 256 : 0 ), 64, 192 + ( this.Status_SpecialBonus ? 256 : 0 ) );
				}
			}
		}

		//アニメ：飛行(南東)
		public override void Graphic_flightSouthEast() {
			if( !isGraphicChange ) {
				this.GAnim.Initialize( 5 );
				isGraphicChange = true;
				this.chrTouchRect = new Rect( 0, 12, 32, 63 ); //接触判定
				if( ( BDF.Game_System.GameTimer.Time / 64 % 2 == 0 ) ) {
					this.chrBaseRect = new Rect( 0, 128 + ( this.Status_SpecialBonus ? 256 : 0 ), 32, 192 + ( this.Status_SpecialBonus ? 256 : 0 ) );
				} else {
					this.chrBaseRect = new Rect( 32, 128 + ( this.Status_SpecialBonus ? 256 : 0 ), 64, 192 + ( this.Status_SpecialBonus ? 256 : 0 ) );
				}
			}
		}

		//アニメ：飛行(南)
		public override void Graphic_flightSouth() {
			if( !isGraphicChange ) {
				this.GAnim.Initialize( 5 );
				isGraphicChange = true;
				this.chrTouchRect = new Rect( 0, 12, 32, 63 ); //接触判定
				if( ( BDF.Game_System.GameTimer.Time / 64 % 2 == 0 ) ) {
					this.chrBaseRect = new Rect( 0, 192 + ( this.Status_SpecialBonus ? 256 : 0 ), 32, 256 + ( this.Status_SpecialBonus ? 256 : 0 ) );
				} else {
					this.chrBaseRect = new Rect( 32, 192 + ( this.Status_SpecialBonus ? 256 : 0 ), 64, 256 + ( this.Status_SpecialBonus ? 256 : 0 ) );
				}
			}
		}

		//アニメ：飛行(南西)
		public override void Graphic_flightSouthWest() {
			if( !isGraphicChange ) {
				this.GAnim.Initialize( 5 );
				isGraphicChange = true;
				this.chrTouchRect = new Rect( 0, 12, 32, 63 ); //接触判定
				if( ( BDF.Game_System.GameTimer.Time / 64 % 2 == 0 ) ) {
					this.chrBaseRect = new Rect( 0, 192 + ( this.Status_SpecialBonus ? 256 : 0 ), 32, 256 + ( this.Status_SpecialBonus ? 256 : 0 ) );
				} else {
					this.chrBaseRect = new Rect( 32, 192 + ( this.Status_SpecialBonus ? 256 : 0 ), 64, 256 + ( this.Status_SpecialBonus ? 256 : 0 ) );
				}
			}
		}
	}

}

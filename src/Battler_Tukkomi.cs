/*
 * Defines one playable battler: the constructor sets its stats, sprite sheet and special costs,
 * and the rest of the class drives specials, hits and sprite poses. canSpecial decides whether a
 * special may start and pays its gauge cost. Specail then runs once per frame while that special
 * lasts, advancing its own GAnim.Counter slot, spawning map objects at set frames and clearing
 * Status_UseSpecail when the slot passes its limit. When those objects touch another battler,
 * SpecailDamage applies damage through that battler's GetDamage, whose result decides whether a
 * death flight starts. Most Graphic_* methods run only while isGraphicChange is false, set it, and
 * pick a 32 by 32 cell into chrBaseRect.
 */
using System.Collections.Generic;
using System.Web;
using System.Windows.Forms;
using Yanesdk.System;
using Yanesdk.Draw;
namespace BDF2007 {
	internal class Battler_Tukkomi : Game_Battler , Interface_Battler , Interface_Graphic_Pattern {
		/// <summary>
		/// Snapshot of the running special's counter slot for the current frame; every Specail case
		/// overwrites it before use, and Graphic_Stand declares its own local of the same name
		/// instead.
		/// </summary>
		private int c;//カウンタ
		/// <summary>
		/// Bazooka shots still allowed in the current use; set when the bazooka counter is 0 and
		/// decremented per shot.
		/// </summary>
		private int shotc;//必殺技使用時カウンタ必要なスプレー数
		/// <summary>
		/// Knockback scratch values for SpecailDamage; as fields they keep their last value, so
		/// when objectDirection is neither 0 nor 1 the previous hit's vx is passed on.
		/// </summary>
		private double vx = 0;
		private double vy = 0;

		public Battler_Tukkomi(int number) {

			// Clears the initialize flag of animation slot 0, the slot Graphic_Stand uses, before
			// this battler is first drawn.
			GAnim.bInitialize[0] = false;
			Battler_Number = number;
			MonzetuUpValue = 4.0f;

			MoveSpeed     = 0.5;
			Toughness     = 6;
			MAX_MoveSpeed = 5;

			flight_power       = 4;
			flight_chargeSpeed = 4;

			create_BalloonSpeed = 1.5f;
			MAX_BalloonCount = 4;

			// Rects are given as left, top, right, bottom, so every cell used in this class spans
			// 32 by 32 pixels of the sheet.
			chrBaseRect  = new Rect(0,0,32,32); //グラフィック 画像位置表示
			// The touch box starts 2 pixels below the drawn cell; specials swap in a box that
			// starts at 0 while they run.
			chrTouchRect = new Rect(0,2,32,32); //グラフィック 判定場所

			pictuer_name = "./dat/chr/tukkomi.png";//グラフィック
			class_version = 1;
			class_name    = "ツッコミ";

			cutin_pictuer_name  = "./dat/chr/tukkomi_cutin.png";
			crisis_pictuer_name = "./dat/chr/tukkomi_crisis.png";

			// The AI receives this battler, so every field above is already set when it is built.
			AI = new AI_Tukkomi(this);

			//Game_Battler 
			GBalloon = new Game_Balloon(MAX_BalloonCount , this);
			// Balloons are created with MAX_BalloonCount, so that field must be set before this
			// point.
			GRockon  = new Game_Rockon(this);


			//Game_Battler
			BATTLER_COST = 400;
			// Indices 1 to 4 match the Specail cases; only index 4, at 200, exceeds the 100 that
			// canSpecial uses to start a cut-in.
			SPECIAL_COST[ 1 ] = 40;
			SPECIAL_COST[ 2 ] = 35;
			SPECIAL_COST[ 3 ] = 50;
			SPECIAL_COST[ 4 ] = 200;
		}

		#region override public bool canSpecial(int special_number)
		/// <summary>
		/// The gauge is deducted only when the special is allowed, so nothing is paid on the
		/// branch that returns false.
		/// </summary>
		public override bool canSpecial(int special_number) {

			// Example: gauge 45 and special 2 costing 35 passes, 35 is deducted, no cut-in plays,
			// and true is returned; gauge 30 returns false and nothing is deducted.
			if(MonzetuGage >= SPECIAL_COST[ special_number ]) {

				// Specials 1 to 3 are paid and allowed at once, with a cut-in only when their cost
				// is above 100.
				if(special_number != 4) {
					MonzetuGageLevelDown( SPECIAL_COST[ special_number ] );
					if(SPECIAL_COST[ special_number ]>100) {
						BDF.Game_Screen.CutinStart( Game_Screen.CUTIN_TYPE.SPECIAL , PLAYER_ID );
					}
					return true;
				}
				else  //殺界
				{
					// Special 4 is allowed only while counter slot 11 is 0, that is while neither
					// the laser nor case 99, which shares that slot, is running.
					if(GAnim.Counter[ 11 ] == 0) {
						if(SPECIAL_COST[ special_number ]>100) {
							MonzetuGageLevelDown( SPECIAL_COST[ special_number ] );
							BDF.Game_Screen.CutinStart( Game_Screen.CUTIN_TYPE.SPECIAL , PLAYER_ID );
							return true;
						}
					}
				}
			}//--コスト--
			return false;
		}
		#endregion
		#region override public bool GetDamage(Game_Battler AttackBattler , int DamageValue , int PiyoriValue , int InvicibleValue , int x , int y , double VectorForceX , double VectorForceY ) //ダメージ
		/// <summary>
		/// Returns true only for a non-boss hit taken with no balloons left; callers in
		/// SpecailDamage then start the death flight themselves.
		/// </summary>
		public override bool GetDamage(Game_Battler AttackBattler , int DamageValue , int PiyoriValue , int InvicibleValue , int x , int y , double VectorForceX , double VectorForceY ) //ダメージ
		{
			bool bDeathReturn = false;
			// Boss mode: balloons are refilled to 4 on every hit, and health is tracked only
			// through BOSS_TotalDamage.
			if(bBossFlag) {
				if(Status_DeadFlight) { return false; }
				if(AttackBattler == BDF.Game_Battlers.MyUser) { BDF.Game_Screen.bScreenShot = true; }
				GBalloon.BalloonCount = 4;
				// The boss total grows by 1.25 times the damage, so a 60 hit adds 75 to both this
				// total and the user's.
				BOSS_TotalDamage += (int)(DamageValue * 1.25); //ボスダメージ合計
				USER.BossTotalDamage += (int)(DamageValue * 1.25); //ボスダメージ合計 トータルデータ
				// The applied damage value is fixed at 50 whatever DamageValue was passed.
				Damage_Value = 50; //固定一律
				InvincibleCount = 25;
				BDF.Game_Sound.PlaySE( Game_Sound.SE.BOSSHIT );
				BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 39 , this );
				//0: ボスヒビ支援
				if(BOSS_TotalDamage > BOSS_MAXHP) //死の飛行開始
				{
					// The killing hit starts the death flight with an empty message and credits
					// the attacker; returning false keeps the caller from starting a second one.
					SetDeathFlight( "" , AttackBattler );

					if(AttackBattler.PLAYER_ID == BDF.Game_Battlers.MY_ID) { BDF.Game_Screen.bScreenShot = true; }
					return false;
				}
			}
			else {
				// The count is read before any balloon is popped, so the hit that pops the last
				// balloon returns false and only a hit at zero returns true.
				if(GBalloon.BalloonCount == 0) bDeathReturn = true;
				// A balloon pops only when SPECIAL_CRASH_BALLOON is also set; the pop is credited
				// to the attacker's user.
				if(GBalloon.BalloonCount > 0 & SPECIAL_CRASH_BALLOON) {
					BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 5 , this );
					Status_Bomb = true;
					GBalloon.CrashBalloon();
					AttackBattler.USER.CrashBalloonCount++;
				}
				// Damage, dizziness, invincibility and knockback are applied on every non-boss
				// hit, including the one that returns true.
				SetDefaultDamage( DamageValue , PiyoriValue , InvicibleValue , x , y , VectorForceX , VectorForceY );
			}
			return bDeathReturn;
		}
		#endregion
		#region override public bool GetDamage(Game_Object gameObject , int DamageValue , int PiyoriValue , int InvicibleValue , int x , int y , double VectorForceX , double VectorForceY )
		/// <summary>
		/// Same flow as the battler overload, but credit goes to the object's OwnerBattler and the
		/// boss numbers differ: a 60 hit adds 48 (60 / 1.25) to the totals, applies 30, and gives
		/// 50 frames of invincibility.
		/// </summary>
		public override bool GetDamage(Game_Object gameObject , int DamageValue , int PiyoriValue , int InvicibleValue , int x , int y , double VectorForceX , double VectorForceY ) //ダメージ
		{
			bool bDeathReturn = false;
			if(bBossFlag) {
				if(Status_DeadFlight) { return false; }
				GBalloon.BalloonCount = 4;
				BOSS_TotalDamage += (int)(DamageValue / 1.25); //ボスダメージ合計
				USER.BossTotalDamage += (int)(DamageValue / 1.25); //ボスダメージ合計 トータルデータ
				Damage_Value = DamageValue / 2; //固定一律
				InvincibleCount = 50;

				// The kill check comes before the hit sound and flash, so the finishing hit plays
				// neither and leaves Status_Invisible untouched.
				if(BOSS_TotalDamage > BOSS_MAXHP) //死の飛行開始
				{
					SetDeathFlight( "" , gameObject.OwnerBattler );

					if(gameObject.OwnerBattler.PLAYER_ID == BDF.Game_Battlers.MY_ID) { BDF.Game_Screen.bScreenShot = true; }
					return false;
				}

				BDF.Game_Sound.PlaySE( Game_Sound.SE.BOSSHIT );
				BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 39 , this );
				//0: ボスヒビ支援
				Status_Invisible = false;	//透明化制御
			}
			else {
				// Same balloon rule as above: true only when no balloons were left before this
				// hit.
				if(GBalloon.BalloonCount == 0) bDeathReturn = true;
				if(GBalloon.BalloonCount > 0 & SPECIAL_CRASH_BALLOON) {
					BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 5 , this );
					Status_Bomb = true;
					GBalloon.CrashBalloon();
					gameObject.OwnerBattler.USER.CrashBalloonCount++;
				}
				SetDefaultDamage( DamageValue , PiyoriValue , InvicibleValue , x , y , VectorForceX , VectorForceY );
			}
			return bDeathReturn;
		}
		#endregion
		#region override public void SpecailDamage(Game_Battler crash_gb , int specail_number ) //必殺
		/// <summary>
		/// Both cases are empty, so this overload has no effect for any special number.
		/// </summary>
		public override void SpecailDamage(Game_Battler crash_gb , int specail_number ) //必殺
		{
			switch(specail_number) {
				case 1:
					break;
				case 2:
					break;
			}
		}
		#endregion
		#region override public void SpecailDamage(Game_Battler crash_gb , int specail_number , Game_Object gameObject) //必殺
		//BossDef
		public override void SpecailDamage(Game_Battler crash_gb , int specail_number , Game_Object gameObject) //必殺
		{
			//ボスのAI対戦防止
			if(AI.AI_MODE && bBossFlag && crash_gb.AI.AI_MODE && crash_gb.bBossFlag) { } //specail_number 通過
			else {
				// This switch runs unless both this battler and crash_gb are AI-controlled bosses,
				// in which case the hit is ignored entirely.
				switch(specail_number) {
					// Each case acts only on a target with no invincibility left, so one object
					// cannot hit again during the frames granted by its own hit.
					case 1: //ツッコミ バズーカ
						if(crash_gb.InvincibleCount == 0) {
							// Knockback combines speeds: with target VectorX 1 and object VectorX
							// 4, direction 0 gives 1 - 4 = -3 and direction 1 gives 5.
							if(gameObject.objectDirection == 0) vx = crash_gb.VectorX - gameObject.VectorX;
							if(gameObject.objectDirection == 1) vx = crash_gb.VectorX + gameObject.VectorX;
							// Bazooka hit: 60 damage, 1 dizziness, 10 invincibility frames; true
							// means the target had no balloons and now dies.
							if(crash_gb.GetDamage( gameObject , 60 , 1 , 10 , crash_gb.X , crash_gb.Y , vx , crash_gb.VectorY )) //即死
							{
								crash_gb.SetDeathFlight( crash_gb.PLAYER_NAME + " が " + PLAYER_NAME + " のツッコミバズーカが炸裂し死亡" , this );
							}
							// In boss mode the target also loses one extra balloon whenever it has
							// any.
							if(bBossFlag) { if(crash_gb.GBalloon.BalloonCount > 0) crash_gb.GBalloon.CrashBalloon(); }
							MonzetuComboCountUp();
							// The projectile is removed and flagged dead so it is not processed
							// again.
							gameObject.EffectObjectOut();
							gameObject.bDead = true;
							BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 1 , crash_gb ); //動きを停止
							BDF.Game_Screen.SetScreenShake( crash_gb , 2 );
						}
						break;
					case 2: //ツッコミ ナパーム
						if(crash_gb.InvincibleCount == 0) {
							if(gameObject.objectDirection == 0) vx = crash_gb.VectorX - gameObject.VectorX;
							if(gameObject.objectDirection == 1) vx = crash_gb.VectorX + gameObject.VectorX;
							// Napalm hit: 70 damage, 3 dizziness, 10 invincibility frames, with
							// the same knockback and cleanup as the bazooka.
							if(crash_gb.GetDamage( gameObject , 70 , 3 , 10 , crash_gb.X , crash_gb.Y , vx , crash_gb.VectorY )) //即死
							{
								crash_gb.SetDeathFlight( crash_gb.PLAYER_NAME + " が " + PLAYER_NAME + " のツッコミナパームが炸裂し死亡" , this );
							}

							if(bBossFlag) { if(crash_gb.GBalloon.BalloonCount > 0) crash_gb.GBalloon.CrashBalloon(); }
							MonzetuComboCountUp();
							gameObject.EffectObjectOut();
							gameObject.bDead = true;
							BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 1 , crash_gb ); //動きを停止
							BDF.Game_Screen.SetScreenShake( crash_gb , 2 );
						}
						break;

					case 3: //ツッコミ 重力
						if(crash_gb.InvincibleCount == 0) {
							if(gameObject.objectDirection == 0) vx = crash_gb.VectorX - gameObject.VectorX;
							if(gameObject.objectDirection == 1) vx = crash_gb.VectorX + gameObject.VectorX;
							vy = crash_gb.VectorX + gameObject.VectorX;
							// Gravity hit: 120 damage and 5 dizziness; vx is passed for both
							// knockback axes.
							if(crash_gb.GetDamage( gameObject , 120 , 5 , 10 , crash_gb.X , crash_gb.Y , vx , vx )) //即死
							{
								crash_gb.SetDeathFlight( crash_gb.PLAYER_NAME + " が " + PLAYER_NAME + " の重力玉が炸裂し死亡" , this );

							}
							if(bBossFlag) { if(crash_gb.GBalloon.BalloonCount > 0) crash_gb.GBalloon.CrashBalloon(); }
							MonzetuComboCountUp();
							// Unlike cases 1 and 2, the object is not flagged dead here, only
							// EffectObjectOut is called.
							gameObject.EffectObjectOut();

							BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 1 , crash_gb ); //動きを停止
							BDF.Game_Screen.SetScreenShake( crash_gb , 2 );
						}
						break;

					case 4: //ツッコミ レーザー
						if(crash_gb.InvincibleCount == 0) {
							//敵のみで他人のレーザーはtouchでtouchしない
							if(USER.TeamID == crash_gb.USER.TeamID && BDF.BDFPacket.Game_Style != 5) return;
							if(crash_gb.InvincibleCount == 0) {
								// Laser hit: 20 damage and 1 dizziness, with the target's own
								// VectorY passed for both knockback axes.
								if(crash_gb.GetDamage( gameObject , 20 , 1 , 10 , crash_gb.X , crash_gb.Y , crash_gb.VectorY , crash_gb.VectorY )) {
									crash_gb.SetDeathFlight( crash_gb.PLAYER_NAME + " が " + PLAYER_NAME + " のドラグーンで死亡" , this );
								}
								MonzetuComboCountUp();
								if(bBossFlag) { if(crash_gb.GBalloon.BalloonCount > 0) crash_gb.GBalloon.CrashBalloon(); }
							}
							BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 2 , crash_gb ); //動きを停止

							// After the hit the target's speed is overwritten by the laser's
							// direction, 10 per axis; values outside 0 to 7 leave the vectors as
							// GetDamage set them.
							switch(gameObject.LaserDirection) //ベクトルorバーストパルス
							{
								case 0: crash_gb.VectorX = 10; break;
								case 1: crash_gb.VectorX = 10; crash_gb.VectorY = -10; break;
								case 2: crash_gb.VectorY = -10; break;
								case 3: crash_gb.VectorX = -10; crash_gb.VectorY = -10; break;
								case 4: crash_gb.VectorX = -10; break;
								case 5: crash_gb.VectorX = -10; crash_gb.VectorY = -10; break;
								case 6: crash_gb.VectorY = -10;break;
								case 7: crash_gb.VectorX = 10; crash_gb.VectorY = -10;break;
							}
						}
						break;
					case 99: //近接
						// Close-range hit: skips the object's owner and every battler on the
						// owner's team, and grants only 1 invincibility frame.
						if(crash_gb.InvincibleCount == 0 & crash_gb != gameObject.OwnerBattler & crash_gb.USER.TeamID != gameObject.OwnerBattler.USER.TeamID) {
							if(gameObject.objectDirection == 0) vx = crash_gb.VectorX - gameObject.VectorX;
							if(gameObject.objectDirection == 1) vx = crash_gb.VectorX + gameObject.VectorX;

							// 50 damage and 2 dizziness, then the same projectile removal as the
							// bazooka.
							if(crash_gb.GetDamage( gameObject , 50 , 2 , 1 , crash_gb.X , crash_gb.Y , vx , crash_gb.VectorY )) //即死
							{
								crash_gb.SetDeathFlight( crash_gb.PLAYER_NAME + " が " + PLAYER_NAME + " のベトナム戦争が炸裂し死亡" , this );
							}
							if(bBossFlag) { if(crash_gb.GBalloon.BalloonCount > 0) crash_gb.GBalloon.CrashBalloon(); }
							MonzetuComboCountUp();
							gameObject.EffectObjectOut();
							gameObject.bDead = true;

							BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 1 , crash_gb ); //動きを停止
							BDF.Game_Screen.SetScreenShake( crash_gb , 2 );
						}
						break;
				}//----------
			}
		}
		#endregion
		#region override public void Specail(int number)
		/// <summary>
		/// Called once per frame while a special runs; cases 1 to 4 each use their own counter slot
		/// (8 to 11), and each case ends by resetting its slot to 0 and clearing Status_UseSpecail.
		/// </summary>
		public override void Specail(int number ) {

			switch(number) {
				#region ツッコミ バズーカ
				case 1: //ツッコミ バズーカ
					GAnim.Initialize( 8 );
					isGraphicChange = true;
					DirectionLock = false;
					chrTouchRect  = new Rect(0,0,32,32); //グラフィック 判定場所
					chrAttackRect = new Rect(0,0,0,0);
					c = GAnim.Counter[ 8 ]; //カウンタ

					// Shots are set once, at counter 0: flightGageCount 100 gives 100 / 32 = 3,
					// plus 2, for 5 shots.
					if(c == 0) //shot カウンタ
					{
						shotc = 0;

						if(flightGageCount > 0) {
							shotc = flightGageCount / 32;
						}

						shotc += 2;
					}

					// Shots can fire only at counters 30, 33, 36, 39, 42 and 45, so at most 6
					// fire; with 5 shots they come at 30 through 42.
					if(c >= 30 & c <= 45 & c % 3 == 0 & shotc > 0) {
						shotc--;
						int plus_x = 0;

						// Facing 0 pushes the battler at +5 and spawns the shot 34 pixels left of
						// X2 (-(32 + 2)); facing 1 mirrors this with -5 and 32 pixels right.
						if(direction == 0) {
							VectorX = 5;
							plus_x = -chrTouchRect.Right - 2;
						}
						else {
							VectorX = -5;
							plus_x = chrTouchRect.Right;
						}
						BDF.Game_Map.map_objcts.Add(
							new Game_Object( X2 + plus_x , Y2 , 20 , this ));
						BDF.Game_Sound.PlaySE( Game_Sound.SE.ATK_BAZOOKA );
					}

					// Pose table: 5 frames per cell, with 15-frame holds from 15 to 29 and 30 to
					// 44; facing 0 uses the x 256 to 320 columns, facing 1 the x 192 to 256
					// columns.
					if(c >= 0 && c < 5) {
						if(direction == 0) {
							chrBaseRect  = new Rect(256,32,288,64);
						}
						else {
							chrBaseRect  = new Rect(192,32,224,64);
						}
					}
					if(c >= 5 && c < 10) {
						if(direction == 0) {
							chrBaseRect  = new Rect(288,32,320,64);
						}
						else {
							chrBaseRect  = new Rect(224,32,256,64);
						}
					}
					if(c >= 10 && c < 15) {
						if(direction == 0) {
							chrBaseRect  = new Rect(256,64,288,96);
						}
						else {
							chrBaseRect  = new Rect(192,64,224,96);
						}
					}
					if(c >= 15 && c < 30) {
						if(direction == 0) {
							chrBaseRect  = new Rect(288,64,320,96);
						}
						else {
							chrBaseRect  = new Rect(224,64,256,96);
						}
					} //バズ
					if(c >= 30 && c < 45) {
						if(direction == 0) {
							chrBaseRect  = new Rect(256,96,288,128);
						}
						else {
							chrBaseRect  = new Rect(192,96,224,128);
						}
					} //バズ
					if(c >= 45 && c < 50) {
						if(direction == 0) {
							chrBaseRect  = new Rect(288,96,320,128);
						}
						else {
							chrBaseRect  = new Rect(224,96,256,128);
						}
					}
					if(c >= 50 && c < 55) {
						if(direction == 0) {
							chrBaseRect  = new Rect(256,128,288,160);
						}
						else {
							chrBaseRect  = new Rect(192,128,224,160);
						}
					}

					// The counter reaches 56 after the frame at 55, so the bazooka lasts 56 frames
					// before the slot resets.
					GAnim.Counter[ 8 ]++;
					if(GAnim.Counter[ 8 ] > 55) { Status_UseSpecail = false; GAnim.Counter[ 8 ] = 0; }

					break;
				#endregion
				#region ツッコミ ケムリ(ナパーム)
				case 2://ツッコミ ケムリ(ナパーム)
					GAnim.Initialize( 9 );
					isGraphicChange = true;
					DirectionLock = false;
					chrTouchRect  = new Rect(0,0,32,32); //グラフィック 判定場所
					chrAttackRect = new Rect(0,0,0,0);
					c = GAnim.Counter[ 9 ]; //カウンタ

					// The pose alternates every 256 units of the game timer, not with the
					// special's counter.
					if(BDF.Game_System.GameTimer.Time / 256 % 2 == 0) {
						chrBaseRect = new Rect(160,32,192,64);
					}
					else {
						chrBaseRect = new Rect(160,64,192,96);
					}

					// A single object is spawned on the first frame, 32 pixels below the battler.
					if(c == 0) {
						BDF.Game_Map.map_objcts.Add(
							new Game_Object( X2 , Y2 + 32 , 25 , this ));
					}
					GAnim.Counter[ 9 ]++;
					// Ends after 26 frames (counter 0 to 25).
					if(GAnim.Counter[ 9 ] > 25) { Status_UseSpecail = false; GAnim.Counter[ 9 ] = 0; }
					break;
				#endregion
				#region ツッコミ ブラックホール
				case 3://ツッコミ ブラックホール
					GAnim.Initialize( 10 );
					isGraphicChange = true;
					// Facing is locked and both speeds are zeroed every frame, so the battler
					// holds still for the whole special.
					DirectionLock = true;
					chrTouchRect  = new Rect(0,0,32,32); //グラフィック 判定場所
					chrAttackRect = new Rect(0,0,0,0);
					VectorX = 0;
					VectorY = 0;
					c = GAnim.Counter[ 10 ]; //カウンタ

					// One object spawns at counter 5: facing 0 puts it 66 pixels left (-(32 * 2) -
					// 2), facing 1 puts it 48 pixels right (32 + 16).
					if(c == 5) {
						int plus_x = 0;
						if(direction == 0) {
							plus_x = -chrTouchRect.Width * 2 - 2;
						}
						else {
							plus_x = chrTouchRect.Width + chrTouchRect.Width / 2;
						}
						BDF.Game_Map.map_objcts.Add(
							new Game_Object( X2 + plus_x , Y2 , 26 , this ));
						BDF.Game_Sound.PlaySE( Game_Sound.SE.DARKNESS );
					}

					if(c >= 0 && c < 15) {
						if(direction == 0) {
							chrBaseRect = new Rect(320,128,352,160);
						}
						else {
							chrBaseRect = new Rect(320,96,352,128);
						}
					}
					if(c >= 15 && c < 17) {
						if(direction == 0) {
							chrBaseRect = new Rect(352,128,384,160);
						}
						else {
							chrBaseRect = new Rect(352,96,384,128);
						}
					}
					if(c >= 17 && c < 19) {
						if(direction == 0) {
							chrBaseRect = new Rect(384,128,416,160);
						}
						else {
							chrBaseRect = new Rect(384,96,416,128);
						}
					}
					if(c >= 19 && c < 21) {
						if(direction == 0) {
							chrBaseRect = new Rect(416,128,448,160);
						}
						else {
							chrBaseRect = new Rect(416,96,448,128);
						}
					}
					// The last cell is held from 21 until the special ends after counter 40.
					if(c >= 21) {
						if(direction == 0) {
							chrBaseRect = new Rect(448,128,480,160);
						}
						else {
							chrBaseRect = new Rect(448,96,480,128);
						}
					}
					GAnim.Counter[ 10 ]++;
					if(GAnim.Counter[ 10 ] > 40) { Status_UseSpecail = false; GAnim.Counter[ 10 ] = 0; }
					break;
				#endregion
				#region ツッコミ ドラグーン(レーザー)
				case 4://ツッコミ ドラグーン(レーザー)
					GAnim.Initialize( 11 );
					isGraphicChange = true;
					chrTouchRect  = new Rect(0,0,32,32); //グラフィック 判定場所
					chrAttackRect = new Rect(0,0,0,0);
					c             = GAnim.Counter[ 11 ]; //カウンタ
												 
					//攻撃補助
					if(GAnim.Counter[ 11 ] == 0) {
						BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 3 , this );
						List<int> player_id = new List<int>();
						player_id.Add( PLAYER_ID );
						BDF.Game_Map.map_objcts.Add( new Game_Object( X2 , Y2 , 21 , this , player_id ) );
					}
					if(GAnim.Counter[ 11 ] == 1) {
						List<int> player_id = new List<int>();
						player_id.Add( PLAYER_ID );

						BDF.Game_Map.map_objcts.Add( new Game_Object( X2 , Y2 , 22 , this , player_id ) );
					}
					if(GAnim.Counter[ 11 ] == 2) {
						List<int> player_id = new List<int>();
						player_id.Add( PLAYER_ID );

						BDF.Game_Map.map_objcts.Add( new Game_Object( X2 , Y2 , 23 , this , player_id ) );
					}
					if(GAnim.Counter[ 11 ] == 3) {
						List<int> player_id = new List<int>();
						player_id.Add( PLAYER_ID );

						BDF.Game_Map.map_objcts.Add( new Game_Object( X2 , Y2 , 24 , this , player_id ) );
					}

					// The opening cell is held for 20 frames, then the cells step through 20, 45,
					// 50 and 55.
					if(c < 20) {
						chrBaseRect = new Rect(256,0,288,32);
					}
					else {
						if(c >= 20 & c < 45) chrBaseRect = new Rect(288,0,320,32);
						if(c >= 45 & c < 50) chrBaseRect = new Rect(320,0,352,32);
						if(c >= 50 & c < 55) chrBaseRect = new Rect(352,0,384,32);
						if(c >= 55) chrBaseRect = new Rect(384,0,416,32);
					}

					GAnim.Counter[ 11 ]++;
					// The laser runs 121 frames (counter 0 to 120), and canSpecial refuses special
					// 4 again until this reset.
					if(GAnim.Counter[ 11 ] > 120) { Status_UseSpecail = false; GAnim.Counter[ 11 ] = 0; }
					break;
				#endregion
				#region ツッコミ 殺界 (通常死亡助言用ケムリ)
				case 99://ツッコミ 殺界 (通常死亡助言用ケムリ)
					// Case 99 shares slot 11 with the laser, so the two cannot overlap and each
					// blocks special 4 while it runs.
					GAnim.Initialize( 11 );
					isGraphicChange = true;
					DirectionLock = false;
					chrTouchRect  = new Rect(0,0,32,32); //グラフィック 判定場所
					chrAttackRect = new Rect(0,0,0,0);
					
					c = GAnim.Counter[ 11 ]; //カウンタ
					// Same two smoke cells as case 2, alternating twice as fast, every 128 timer
					// units.
					if(BDF.Game_System.GameTimer.Time / 128 % 2 == 0) {
						chrBaseRect = new Rect(160,32,192,64);
					}
					else {
						chrBaseRect = new Rect(160,64,192,96);

					}
					// Counters 0 to 50 run, so objects spawn at 0, 4, up to 48: 13 in all, 32
					// pixels below the battler.
					if(c % 4 == 0) {
						BDF.Game_Map.map_objcts.Add(
							new Game_Object( X2 , Y2 + 32 , 25 , this ));
					}
					GAnim.Counter[ 11 ]++;
					if(GAnim.Counter[ 11 ] > 50) { Status_UseSpecail = false; GAnim.Counter[ 11 ] = 0; }
					break;
				#endregion

			}//end switch
		}

		#endregion
		#region override public void Graphic_PIYORI()
		/// <summary>
		/// Unlike the other Graphic_* methods this one has no isGraphicChange guard, so it
		/// overwrites whatever cell was chosen earlier in the frame.
		/// </summary>
		public override void Graphic_PIYORI() {
			GAnim.Initialize( 7 );
			isGraphicChange = true;
			chrTouchRect = new Rect(0,2,32,32); //グラフィック 判定場所

			if(direction == 0) {
				chrBaseRect  = new Rect(64,32,96,64); //グラフィック 画像位置表示
			}
			else {
				chrBaseRect  = new Rect(64,64,96,96); //グラフィック 画像位置表示
			}
		}
		#endregion
		#region override public void Graphic_DeathFlight()
		/// <summary>
		/// The tumbling cells alternate every 64 timer units.
		/// </summary>
		public override void Graphic_DeathFlight() {
			if(!isGraphicChange) {
				GAnim.Initialize( 6 );
				isGraphicChange = true;
				chrTouchRect = new Rect(0,2,32,32); //グラフィック 判定場所

				if(BDF.Game_System.GameTimer.Time / 64 % 2 == 0) {
					chrBaseRect  = new Rect(0,128,32,160); //グラフィック 画像位置表示
				}
				else {
					chrBaseRect  = new Rect(32,128,64,160); //グラフィック 画像位置表示
				}
			}
		}
		#endregion
		#region override public void Graphic_Damage()
		public override void Graphic_Damage() {
			if(!isGraphicChange) {
				GAnim.Initialize( 1 );
				isGraphicChange = true;
				chrTouchRect = new Rect(0,2,32,32); //グラフィック 判定場所
				// Facing picks the row: facing 0 uses y 32 to 64 and facing 1 uses y 64 to 96.
				chrBaseRect  = new Rect(128,32 + direction*32,160,64 + direction*32); //グラフィック 画像位置表示

			}
		}
		#endregion
		#region override public void Graphic_CreateBalloon()
		public override void Graphic_CreateBalloon() {
			if(!isGraphicChange) {
				GAnim.Initialize( 3 );
				isGraphicChange = true;
				chrTouchRect = new Rect(0,2,32,32); //グラフィック 判定場所

				if(BDF.Game_System.GameTimer.Time / 64 % 2 == 0) {
					chrBaseRect  = new Rect(96,32,128,64); //グラフィック 画像位置表示
				}
				else {
					chrBaseRect  = new Rect(96,64,128,96); //グラフィック 画像位置表示
				}
			}
		}
		#endregion
		#region override public void Graphic_BalloonCrash()
		public override void Graphic_BalloonCrash() {
			if(!isGraphicChange) {
				GAnim.Initialize( 2 );
				isGraphicChange = true;
				chrTouchRect = new Rect(0,2,32,32); //グラフィック 判定場所
				// Same cell choice as Graphic_Damage, under its own animation slot 2.
				chrBaseRect  = new Rect(128,32 + direction*32,160,64 + direction*32); //グラフィック 画像位置表示
			}
		}
		#endregion
		#region override public void Graphic_Stand()
		/// <summary>
		/// Idle timeline on slot 0: cell (64,0) for 150 frames, five 5-frame steps, a 65-frame
		/// hold, then 100, 5, 5 and 50-frame cells.
		/// </summary>
		public override void Graphic_Stand() {
			if(!isGraphicChange) {
				GAnim.Initialize( 0 );
				isGraphicChange = true;
				chrTouchRect = new Rect(0,2,32,32); //グラフィック 判定場所
				int c = GAnim.Counter[ 0 ];

				if(c >= 0 && c < 150)   chrBaseRect  = new Rect(64,0,96,32); //グラフィック 画像位置表示
				if(c >= 150 && c < 155) chrBaseRect  = new Rect(96,0,128,32); //グラフィック 画像位置表示
				if(c >= 155 && c < 160) chrBaseRect  = new Rect(128,0,160,32); //グラフィック 画像位置表示
				if(c >= 160 && c < 165) chrBaseRect  = new Rect(160,0,192,32); //グラフィック 画像位置表示
				if(c >= 165 && c < 170) chrBaseRect  = new Rect(192,0,224,32); //グラフィック 画像位置表示
				if(c >= 170 && c < 175) chrBaseRect  = new Rect(224,0,256,32); //グラフィック 画像位置表示
				if(c >= 175 && c < 240) chrBaseRect  = new Rect(256,0,288,32); //グラフィック 画像位置表示
				if(c >= 240 && c < 340) chrBaseRect  = new Rect(288,0,320,32); //グラフィック 画像位置表示
				if(c >= 340 && c < 345) chrBaseRect  = new Rect(320,0,352,32); //グラフィック 画像位置表示
				if(c >= 345 && c < 350) chrBaseRect  = new Rect(352,0,384,32); //グラフィック 画像位置表示
				if(c >= 350 && c < 400) chrBaseRect  = new Rect(384,0,416,32); //グラフィック 画像位置表示

				// At 400 the counter jumps back to 240, so after the first pass the loop replays
				// counters 240 to 399 only; counters below 240 are not shown again through this
				// method.
				if(c >= 400) GAnim.Counter[ 0 ] = 240;
				GAnim.Counter[ 0 ]++;
			}
		}
		#endregion
		#region override public void Graphic_MoveLeft()
		/// <summary>
		/// Walking left uses the y 32 to 64 row and walking right the y 0 to 32 row, each
		/// alternating two cells every 64 timer units.
		/// </summary>
		public override void Graphic_MoveLeft() {
			if(!isGraphicChange) {
				GAnim.Initialize( 4 );
				isGraphicChange = true;
				chrTouchRect = new Rect(0,2,32,32); //グラフィック 判定場所

				if(BDF.Game_System.GameTimer.Time / 64 % 2 == 0) {
					chrBaseRect  = new Rect(0,32,32,64); //グラフィック 画像位置表示
				}
				else {
					chrBaseRect  = new Rect(32,32,64,64); //グラフィック 画像位置表示
				}
			}
		}
		#endregion
		#region override public void Graphic_MoveRight()
		public override void Graphic_MoveRight() {
			if(!isGraphicChange) {
				GAnim.Initialize( 4 );
				isGraphicChange = true;
				chrTouchRect = new Rect(0,2,32,32); //グラフィック 判定場所

				if(BDF.Game_System.GameTimer.Time / 64 % 2 == 0) {
					chrBaseRect  = new Rect(0,0,32,32); //グラフィック 画像位置表示
				}
				else {
					chrBaseRect  = new Rect(32,0,64,32); //グラフィック 画像位置表示
				}
			}
		}
		#endregion
		#region override public void Graphic_flightSouthWest()
		/// <summary>
		/// None of the flight methods set chrTouchRect, so the touch box keeps its previous value
		/// while flying.
		/// </summary>
		public override void Graphic_flightSouthWest() {
			if(!isGraphicChange) {
				GAnim.Initialize( 5 );
				isGraphicChange = true;
				if(BDF.Game_System.GameTimer.Time / 64 % 2 == 0) {
					chrBaseRect  = new Rect(0,96,32,128); //グラフィック 画像位置表示
				}
				else {
					chrBaseRect  = new Rect(32,96,64,128); //グラフィック 画像位置表示
				}
			}
		}
		#endregion
		#region 上昇 時のグラフィック 処理
		#region override public void Graphic_flightWest()
		public override void Graphic_flightWest() {
			if(!isGraphicChange) {
				GAnim.Initialize( 5 );
				isGraphicChange = true;
				if(BDF.Game_System.GameTimer.Time / 64 % 2 == 0) {
					chrBaseRect  = new Rect(0,96,32,128); //グラフィック 画像位置表示
				}
				else {
					chrBaseRect  = new Rect(32,96,64,128); //グラフィック 画像位置表示
				}
			}
		}
		#endregion
		#region override public void Graphic_flightNorthWest()
		public override void Graphic_flightNorthWest() {
			if(!isGraphicChange) {
				GAnim.Initialize( 5 );
				isGraphicChange = true;
				if(BDF.Game_System.GameTimer.Time / 64 % 2 == 0) {
					chrBaseRect  = new Rect(0,96,32,128); //グラフィック 画像位置表示
				}
				else {
					chrBaseRect  = new Rect(32,96,64,128); //グラフィック 画像位置表示
				}
			}
		}
		#endregion
		#region override public void Graphic_flightNorth()
		/// <summary>
		/// Facing picks the row: 96 - 0 * 32 gives y 96 to 128 for facing 0, the same cells as the
		/// west poses, and facing 1 gives y 64 to 96, the east poses.
		/// </summary>
		public override void Graphic_flightNorth() {
			if(!isGraphicChange) {
				GAnim.Initialize( 5 );
				isGraphicChange = true;
				if(BDF.Game_System.GameTimer.Time / 64 % 2 == 0) {
					chrBaseRect  = new Rect(0,96 - direction*32,32,128 - direction*32); //グラフィック 画像位置表示
				}
				else {
					chrBaseRect  = new Rect(32,96 - direction*32,64,128 - direction*32); //グラフィック 画像位置表示
				}
			}
		}
		#endregion
		#region override public void Graphic_flightNorthEast()
		/// <summary>
		/// East-side flight poses all use the y 64 to 96 row.
		/// </summary>
		public override void Graphic_flightNorthEast() {
			if(!isGraphicChange) {
				GAnim.Initialize( 5 );
				isGraphicChange = true;
				if(BDF.Game_System.GameTimer.Time / 64 % 2 == 0) {
					chrBaseRect  = new Rect(0,64,32,96); //グラフィック 画像位置表示
				}
				else {
					chrBaseRect  = new Rect(32,64,64,96); //グラフィック 画像位置表示
				}
			}
		}
		#endregion
		#endregion
		#region 落下 時のグラフィック 処理
		#region override public void Graphic_flightSouth()
		/// <summary>
		/// Falling straight down uses the same facing-based row choice as Graphic_flightNorth.
		/// </summary>
		public override void Graphic_flightSouth() {
			if(!isGraphicChange) {
				GAnim.Initialize( 5 );
				isGraphicChange = true;

				if(BDF.Game_System.GameTimer.Time / 64 % 2 == 0) {
					chrBaseRect  = new Rect(0,96 - direction*32,32,128 - direction*32); //グラフィック 画像位置表示
				}
				else {
					chrBaseRect  = new Rect(32,96 - direction*32,64,128 - direction*32); //グラフィック 画像位置表示
				}
			}
		}
		#endregion
		#region override public void Graphic_flightSouthEast()
		public override void Graphic_flightSouthEast() {
			if(!isGraphicChange) {
				GAnim.Initialize( 5 );
				isGraphicChange = true;
				if(BDF.Game_System.GameTimer.Time / 64 % 2 == 0) {
					chrBaseRect  = new Rect(0,64,32,96); //グラフィック 画像位置表示
				}
				else {
					chrBaseRect  = new Rect(32,64,64,96); //グラフィック 画像位置表示
				}
			}
		}
		#endregion
		#region override public void Graphic_flightEast()
		/// <summary>
		/// Same cells as the other east poses; the animation slot is 5 for every flight direction.
		/// </summary>
		public override void Graphic_flightEast() {
			if(!isGraphicChange) {
				GAnim.Initialize( 5 );
				isGraphicChange = true;
				if(BDF.Game_System.GameTimer.Time / 64 % 2 == 0) {
					chrBaseRect  = new Rect(0,64,32,96); //グラフィック 画像位置表示
				}
				else {
					chrBaseRect  = new Rect(32,64,64,96); //グラフィック 画像位置表示
				}
			}
		}
		#endregion
		#endregion
	}//end Class

}//end namespace

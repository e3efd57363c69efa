/*
 * Defines one battler type: its tuning values, what its specials cost, how it takes damage, how
 * its special weapons play out frame by frame, and which image cell and touch box each pose uses.
 * canSpecial pays a special's cost from MonzetuGage. Each call to Specail advances that special's
 * counter in GAnim by one step, adds map objects at fixed counter values, and clears
 * Status_UseSpecail when the sequence ends. When such an object touches a battler, SpecailDamage
 * applies that weapon's damage to it through that battler's GetDamage and can switch this battler
 * into SEED mode after repeated self-hits. The Graphic_ methods pick the pose, and all but
 * Graphic_PIYORI act only while isGraphicChange is still false.
 */
using yaneSharp = BDF2007;
namespace BDF2007
{
	class Battler_Dekkun : Game_Battler, Interface_Battler, Interface_Graphic_Pattern
	{
		/// <summary>
		/// Scratch copy of the active special's GAnim counter, read at the start of each Specail
		/// step and used for every frame test in that step.
		/// </summary>
		private int c;
		/// <summary>
		/// One-shot latch for the rifle special: set when a shot is fired so that holding the key
		/// cannot fire again, and cleared when the counter is back at 0.
		/// </summary>
		private bool bDragunov = false;
		/// <summary>
		/// Horizontal knockback handed to GetDamage; as a field it keeps the last hit's value when
		/// objectDirection is neither 0 nor 1.
		/// </summary>
		private double vx = 0;
		/// <summary>
		/// Sets the fixed stats and creates the per-battler helpers; AI, balloon and lock-on
		/// objects each receive this instance, so construction must finish before they are used.
		/// </summary>
		public Battler_Dekkun( int number )
		{
			// Clears the initialize flag of animation slot 0, the slot that Graphic_Stand counts
			// in.
			GAnim.bInitialize[0] = false;
			//番号設定
			Battler_Number = number;

			//モンゼットアップ値
			MonzetuUpValue = 4;

			//移動スピード
			MoveSpeed = 1.5d;

			//強靭度
			Toughness = 8;

			//移動スピード上限値
			MAX_MoveSpeed = 3;

			//飛行におけるパワー値
			flight_power = 3;

			//飛行における加速値
			flight_chargeSpeed = 4;

			//バルーンの回収速度
			create_BalloonSpeed = 2;

			//バルーンの最大数
			MAX_BalloonCount = 4;

			//ヒットレクタングル
			chrBaseRect = new yaneSharp.Rect(0, 16, 32, 64);
			// Touch box and image cell start identical; poses later replace chrBaseRect while the
			// touch box mostly stays at this size.
			chrTouchRect = new yaneSharp.Rect(0, 16, 32, 64);

			//立ち絵
			pictuer_name = "./dat/chr/dekkun.png";

			class_version = 1;
			class_name = "デックン";
			cutin_pictuer_name = "./dat/chr/dekkun_cutin.png";
			crisis_pictuer_name = "./dat/chr/dekkun_crisis.png";
			scutin_pictuer_name = "./dat/chr/dekkun_cutin_s.png";
			seed_pictuer_name = "./dat/chr/special_cutin05.png";

			AI = new AI_Dekkun(this);

			// The balloon holder is sized from MAX_BalloonCount, so that value must be set before
			// this line.
			GBalloon = new Game_Balloon(MAX_BalloonCount, this);

			GRockon = new Game_Rockon(this);

			selectViewOffsetX = -150;

			// The SPECIAL_COST indices below match the case numbers in Specail, so cost 50 is the
			// mine and cost 200 the bombardment.
			BATTLER_COST = 350;

			//必殺技
			SPECIAL_COST[1] = 50;
			SPECIAL_COST[2] = 40;
			SPECIAL_COST[3] = 100;
			SPECIAL_COST[4] = 200;

		}
		/// <summary>
		/// Pays for a special only when the gauge covers its full cost; nothing is deducted on
		/// failure. Example: gauge 120 with special 3 (cost 100) deducts 100 and starts a cut-in;
		/// special 4 (cost 200) returns false.
		/// </summary>
		public override bool canSpecial( int special_number )
		{


			if ( MonzetuGage >= SPECIAL_COST[special_number] )
			{
				MonzetuGageLevelDown( SPECIAL_COST[special_number] );
				// Only costs of 100 or more, specials 3 and 4 here, trigger the special cut-in.
				if ( SPECIAL_COST[special_number] >= 100 ) BDF.Game_Screen.CutinStart( Game_Screen.CUTIN_TYPE.SPECIAL, PLAYER_ID );
				return true;
			}
			else
			{
				return false;
			}

		}
		/// <summary>
		/// Handles a hit from another battler. Returns true only for a non-boss whose balloon count
		/// was already 0 before this hit; SpecailDamage reads that as a kill.
		/// </summary>
		public override bool GetDamage( Game_Battler AttackBattler, int DamageValue, int PiyoriValue, int InvicibleValue, int x, int y, double VectorForceX, double VectorForceY )
		{
			bool tf = false;
			if ( bBossFlag )
			{
				// As a boss the balloons are refilled on every hit, so a boss loses only through
				// accumulated damage.
				GBalloon.BalloonCount = 4;
				// Boss damage is scaled up by 1.25 and truncated: an 80-point hit adds 100 to both
				// totals, while Damage_Value becomes 40.
				BOSS_TotalDamage += ( int )( DamageValue * 1.25 );
				USER.BossTotalDamage += ( int )( DamageValue * 1.25 );
				Damage_Value = DamageValue / 2;
				InvincibleCount = 20;
				BDF.Game_Sound.PlaySE( Game_Sound.SE.BOSSHIT );
				BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 39, this );
				Status_Invisible = false;
				// Strictly greater: a total exactly equal to BOSS_MAXHP does not yet end the boss.
				if ( BOSS_TotalDamage > BOSS_MAXHP )
				{
					SetDeathFlight( "", AttackBattler );
					//もし倒した敵プレイヤーがマイプレイヤー
					if ( AttackBattler.PLAYER_ID == BDF.Game_Battlers.MY_ID )
					{
						BDF.Game_Screen.bScreenShot = true;
					}
				}
			}
			else
			{
				// The count is read before any balloon is crashed, so the kill test reflects the
				// state at the moment of the hit.
				if ( GBalloon.BalloonCount == 0 ) tf = true;

				//消し爆弾
				if ( GBalloon.BalloonCount > 0 & SPECIAL_CRASH_BALLOON )
				{
					BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 5, this );
					Status_Bomb = true;

					GBalloon.CrashBalloon();

					AttackBattler.USER.CrashBalloonCount++;
				}
				SetDefaultDamage( DamageValue, PiyoriValue, InvicibleValue, x, y, VectorForceX, VectorForceY );
			}
			return tf;
		}

		/// <summary>
		/// Same as the battler overload but for hits from map objects, with the owning battler
		/// credited in place of a direct attacker.
		/// </summary>
		public override bool GetDamage( Game_Object gameObject, int DamageValue, int PiyoriValue, int InvicibleValue, int x, int y, double VectorForceX, double VectorForceY )
		{
			bool tf = false;
			if ( bBossFlag )
			{
				GBalloon.BalloonCount = 4;
				// Object hits divide by 1.25 instead: an 80-point hit adds 64 to the boss totals,
				// and invincibility is 50 here instead of 20.
				BOSS_TotalDamage += ( int )( DamageValue / 1.25 );
				USER.BossTotalDamage += ( int )( DamageValue / 1.25 );
				Damage_Value = DamageValue / 2;
				InvincibleCount = 50;
				if ( BOSS_TotalDamage > BOSS_MAXHP )
				{
					SetDeathFlight( "", gameObject.OwnerBattler );

					//もし倒した敵プレイヤーがマイプレイヤー
					if ( gameObject.OwnerBattler.PLAYER_ID == BDF.Game_Battlers.MY_ID )
					{
						BDF.Game_Screen.bScreenShot = true;
					}
					// On a boss kill the method returns before the hit sound, flash and visibility
					// reset below.
					return false;
				}

				BDF.Game_Sound.PlaySE( Game_Sound.SE.BOSSHIT );
				BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 39, this );
				Status_Invisible = false;
			}
			else
			{
				if ( GBalloon.BalloonCount == 0 ) tf = true;

				//消し爆弾 ダメージに
				if ( GBalloon.BalloonCount > 0 & SPECIAL_CRASH_BALLOON )
				{
					BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 5, this );
					Status_Bomb = true;

					GBalloon.CrashBalloon();

					gameObject.OwnerBattler.USER.CrashBalloonCount++;
				}
				SetDefaultDamage( DamageValue, PiyoriValue, InvicibleValue, x, y, VectorForceX, VectorForceY );
			}
			return tf;
		}

		/// <summary>
		/// The overload without an object does nothing for any special number.
		/// </summary>
		public override void SpecailDamage( Game_Battler crash_gb, int specail_number )
		{
			switch ( specail_number )
			{
				case 1:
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
		/// Applies the hit of one of this battler's weapon objects to crash_gb, keyed by special
		/// number; each case sets tf only when the target was not invincible, and tf drives the
		/// self-hit count at the end.
		/// </summary>
		public override void SpecailDamage( Game_Battler crash_gb, int specail_number, Game_Object gameObject )
		{
			//BOSSとBOSSは攻撃不可能
			if ( AI.AI_MODE & bBossFlag & crash_gb.AI.AI_MODE & crash_gb.bBossFlag ) return;


			// Stays false when a case's guard fails, and for any number without a case, so those
			// calls never count as self-hits.
			bool tf = false;
			switch ( specail_number )
			{
				//地雷爆発
				case 1:
					if ( crash_gb.InvincibleCount == 0 )
					{
						// Knockback is the target's own VectorX plus the object's VectorX, signed
						// by the object's direction. Example: target 1, object 3, direction 0
						// gives vx = -2; direction 1 gives 4.
						if ( gameObject.objectDirection == 0 ) vx = crash_gb.VectorX - gameObject.VectorX;
						if ( gameObject.objectDirection == 1 ) vx = crash_gb.VectorX + gameObject.VectorX;

						// Damage, dizziness and invincibility go through the target's GetDamage; a
						// true result starts its death flight with this battler credited.
						if ( crash_gb.GetDamage( gameObject, 80, 10, 10, crash_gb.X, crash_gb.Y, vx, crash_gb.VectorY ) )
						{
							crash_gb.SetDeathFlight( crash_gb.PLAYER_NAME + " が " + PLAYER_NAME + " の地雷に引っかかり爆死", this );
						}
						//ボスの場合はバルーン壊す
						if ( bBossFlag )
						{
							if ( crash_gb.GBalloon.BalloonCount > 0 )
								crash_gb.GBalloon.CrashBalloon();
						}
						MonzetuComboCountUp();
						// The object is removed with its effect and flagged dead so it cannot hit
						// again.
						gameObject.EffectObjectOut();
						gameObject.bDead = true;
						BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 1, crash_gb );
						BDF.Game_Screen.SetScreenShake( crash_gb, 2 );
						tf = true;
					}
					break;
				//手榴弾
				case 2:
					if ( crash_gb.InvincibleCount == 0 )
					{
						if ( gameObject.objectDirection == 0 ) vx = crash_gb.VectorX - gameObject.VectorX;
						if ( gameObject.objectDirection == 1 ) vx = crash_gb.VectorX + gameObject.VectorX;

						if ( crash_gb.GetDamage( gameObject, 100, 5, 10, crash_gb.X, crash_gb.Y, vx, crash_gb.VectorY ) )
						{
							crash_gb.SetDeathFlight( crash_gb.PLAYER_NAME + " が " + PLAYER_NAME + " の手榴弾が炸裂し爆死", this );
						}
						//ボスの場合はバルーン壊す
						if ( bBossFlag )
						{
							if ( crash_gb.GBalloon.BalloonCount > 0 )
								crash_gb.GBalloon.CrashBalloon();
						}
						MonzetuComboCountUp();
						gameObject.EffectObjectOut();
						gameObject.bDead = true;
						BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 1, crash_gb );
						BDF.Game_Screen.SetScreenShake( crash_gb, 2 );
						tf = true;
					}
					break;
				//ドラグノフ
				case 3:
					// The rifle shot cannot hit its own shooter and, unlike most cases, does not
					// set bDead on the object.
					if ( crash_gb.InvincibleCount == 0 & crash_gb != ( Game_Battler )this )
					{
						if ( gameObject.objectDirection == 0 ) vx = crash_gb.VectorX - gameObject.VectorX;
						if ( gameObject.objectDirection == 1 ) vx = crash_gb.VectorX + gameObject.VectorX;

						if ( crash_gb.GetDamage( gameObject, 150, 10, 10, crash_gb.X, crash_gb.Y, vx, crash_gb.VectorY ) )
						{
							crash_gb.SetDeathFlight( crash_gb.PLAYER_NAME + " が " + PLAYER_NAME + " のDragunovによりスナイプされた", this );
						}
						//敵にヒットしたバルーンを壊すかどうか
						if ( bBossFlag )
						{
							if ( crash_gb.GBalloon.BalloonCount > 0 )
								crash_gb.GBalloon.CrashBalloon();
						}
						MonzetuComboCountUp();
						gameObject.EffectObjectOut();
						BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 1, crash_gb );
						BDF.Game_Screen.SetScreenShake( crash_gb, 2 );
						tf = true;
					}
					break;
				//デストロイヤー
				case 4:
					// This case also skips targets that are already dizzy (Status_PIYORI).
					if ( crash_gb.InvincibleCount == 0 & crash_gb.Status_PIYORI == false )
					{
						if ( gameObject.objectDirection == 0 ) vx = crash_gb.VectorX - gameObject.VectorX;
						if ( gameObject.objectDirection == 1 ) vx = crash_gb.VectorX + gameObject.VectorX;

						if ( crash_gb.GetDamage( gameObject, 5, 5, 10, crash_gb.X, crash_gb.Y, vx, crash_gb.VectorY ) )
						{
							crash_gb.SetDeathFlight( crash_gb.PLAYER_NAME + " が " + PLAYER_NAME + " のデックンデストロイヤーの犠牲になった", this );
						}
						//ボスの場合はバルーン壊す
						if ( bBossFlag )
						{
							if ( crash_gb.GBalloon.BalloonCount > 0 )
								crash_gb.GBalloon.CrashBalloon();
						}
						MonzetuComboCountUp();
						gameObject.EffectObjectOut();
						gameObject.bDead = true;
						BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 1, crash_gb );
						BDF.Game_Screen.SetScreenShake( crash_gb, 2 );
						tf = true;
					}
					break;
				//爆弾爆発
				//特殊能力
				case 5:
				case 99:
					if ( crash_gb.InvincibleCount == 0 )
					{
						if ( gameObject.objectDirection == 0 ) vx = crash_gb.VectorX - gameObject.VectorX;
						if ( gameObject.objectDirection == 1 ) vx = crash_gb.VectorX + gameObject.VectorX;

						if ( crash_gb.GetDamage( gameObject, 80, 10, 10, crash_gb.X, crash_gb.Y, vx, crash_gb.VectorY ) )
						{
							crash_gb.SetDeathFlight( crash_gb.PLAYER_NAME + " が " + PLAYER_NAME + " のデックン・アトミックボムに引っかかり爆死", this );
						}
						// These cases break a balloon whether or not this battler is a boss.
						if ( crash_gb.GBalloon.BalloonCount > 0 )
							crash_gb.GBalloon.CrashBalloon();
						MonzetuComboCountUp();
						gameObject.EffectObjectOut();
						gameObject.bDead = true;
						BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 1, crash_gb );
						BDF.Game_Screen.SetScreenShake( crash_gb, 2 );
						tf = true;
					}
					break;
				//核弾頭
				case 6:
					if ( crash_gb.InvincibleCount == 0 )
					{
						if ( gameObject.objectDirection == 0 ) vx = crash_gb.VectorX - gameObject.VectorX;
						if ( gameObject.objectDirection == 1 ) vx = crash_gb.VectorX + gameObject.VectorX;

						// Zeroing the balloons first means that, under this class's GetDamage, a
						// non-boss target's call returns true and the hit kills.
						crash_gb.GBalloon.BalloonCount = 0;

						if ( crash_gb.GetDamage( gameObject, 130, 10, 10, crash_gb.X, crash_gb.Y, vx, crash_gb.VectorY ) )
						{
							crash_gb.SetDeathFlight( crash_gb.PLAYER_NAME + " が " + PLAYER_NAME + " のアトミックネオバスターに被爆した", this );
						}
						MonzetuComboCountUp();
						gameObject.EffectObjectOut();
						gameObject.bDead = true;
						BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 1, crash_gb );
						BDF.Game_Screen.SetScreenShake( crash_gb, 2 );
						tf = true;
					}
					break;
				//核爆弾
				case 7:
					if ( crash_gb.InvincibleCount == 0 )
					{
						if ( gameObject.objectDirection == 0 ) vx = crash_gb.VectorX - gameObject.VectorX;
						if ( gameObject.objectDirection == 1 ) vx = crash_gb.VectorX + gameObject.VectorX;

						if ( crash_gb.GetDamage( gameObject, 5, 3, 10, crash_gb.X, crash_gb.Y, vx, crash_gb.VectorY ) )
						{
							crash_gb.SetDeathFlight( crash_gb.PLAYER_NAME + " が " + PLAYER_NAME + " のアトミックレインが被爆し死亡した", this );
						}
						if ( crash_gb.GBalloon.BalloonCount > 0 )
							crash_gb.GBalloon.CrashBalloon();
						MonzetuComboCountUp();
						gameObject.EffectObjectOut();
						gameObject.bDead = true;
						BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 1, crash_gb );
						BDF.Game_Screen.SetScreenShake( crash_gb, 2 );
						tf = true;
					}
					break;
			}

			// Counts hits on the object's own owner. From the fifth such hit on, if canSEED allows
			// and SEED is not already on, the battler leaves dizzy and damage states, spends the
			// whole gauge, gets a 500 SeedTimer and returns before counting again.
			if ( gameObject.OwnerBattler == crash_gb && tf )
			{
				if ( OwnDamageCount >= 5 )
				{
					if ( canSEED( USER, this ) )
					{
						if ( Status_SEED == false )
						{
							Status_PIYORI = false;
							Status_Damage = false;
							Damage_Value = 0;
							MonzetuGage = 0;
							SeedTimer = 500;
							BDF.Game_Screen.CutinStart( Game_Screen.CUTIN_TYPE.SEED, PLAYER_ID );
							Status_SEED = true;
							return;
						}
					}
				}
				OwnDamageCount += 1;
			}
		}
		/// <summary>
		/// Runs one step of the active special. Each case reads its own GAnim counter slot, sets
		/// pose and boxes, adds map objects at fixed counter values, and ends by clearing
		/// Status_UseSpecail and zeroing the slot.
		/// </summary>
		public override void Specail( int number )
		{
			int tmp;
			switch ( number )
			{
				//地雷
				case 1:
					GAnim.Initialize( 8 );
					DirectionLock = false;
					isGraphicChange = true;
					chrTouchRect = new yaneSharp.Rect( 0, 16, 32, 64 );
					chrAttackRect = new yaneSharp.Rect( 0, 0, 0, 0 );
					// Mine: three poses of 15 steps each (0–14, 15–29, 30–44), then the object is
					// placed on step 45.
					c = GAnim.Counter[8];
					if ( c >= 00 & c < 15 ) chrBaseRect = new yaneSharp.Rect( 0, 192, 32, 256 );
					if ( c >= 15 & c < 30 ) chrBaseRect = new yaneSharp.Rect( 32, 192, 64, 256 );
					if ( c >= 30 & c < 45 ) chrBaseRect = new yaneSharp.Rect( 64, 192, 96, 256 );
					if ( ( c == 45 ) && !Status_SEED )
					{
						// The normal mine goes 32 pixels below the battler with 30 invincibility;
						// in SEED a different object kind is placed 115 up and left, with 80.
						BDF.Game_Map.map_objcts.Add( new Game_Object( X2, Y2 + 32, 33, this ) );
						BDF.Game_Sound.PlaySE( Game_Sound.SE.SUCCESS_BALLOON );
						InvincibleCount = 30;
					}
					if ( ( c == 45 ) && Status_SEED )
					{
						BDF.Game_Map.map_objcts.Add( new Game_Object( X2 - 115, Y2 - 115, 67, this ) );
						BDF.Game_Sound.PlaySE( Game_Sound.SE.SUCCESS_BALLOON );
						InvincibleCount = 80;
					}
					// Step 45 is the last one: the slot is zeroed here and the special released.
					if ( GAnim.Counter[8] >= 45 )
					{
						Status_UseSpecail = false;
						GAnim.Counter[8] = 0;
					}
					GAnim.Counter[8]++;
					break;
				//手榴弾
				case 2:
					DirectionLock = false;
					isGraphicChange = true;
					chrTouchRect = new yaneSharp.Rect( 0, 16, 32, 64 );
					chrAttackRect = new yaneSharp.Rect( 0, 0, 0, 0 );
					c = GAnim.Counter[9];
					// The image row depends on direction: direction 0 uses y 64–128, direction 1
					// uses y 0–64.
					if ( c >= 00 & c < 20 ) chrBaseRect = new yaneSharp.Rect( 160, 64 - direction * 64, 192, 128 - direction * 64 );
					if ( c >= 20 & c < 22 ) chrBaseRect = new yaneSharp.Rect( 192, 64 - direction * 64, 224, 128 - direction * 64 );
					if ( c >= 22 & c < 24 ) chrBaseRect = new yaneSharp.Rect( 224, 64 - direction * 64, 256, 128 - direction * 64 );
					if ( c >= 24 & c < 26 ) chrBaseRect = new yaneSharp.Rect( 256, 64 - direction * 64, 288, 128 - direction * 64 );
					if ( c >= 26 & c < 36 ) chrBaseRect = new yaneSharp.Rect( 288, 64 - direction * 64, 320, 128 - direction * 64 );
					if ( c == 0 ) BDF.Game_Sound.PlaySE( Game_Sound.SE.KATI );

					if ( c == 26 && !Status_SEED )
					{
						tmp = 0;
						if ( direction == 0 )
						{
							// Throw offset is the touch box width plus 2 on the facing side: with
							// Right 32 it is -34 facing 0 and +34 facing 1.
							tmp = -chrTouchRect.Right - 2;
						}
						else
						{
							tmp = chrTouchRect.Right + 2;
						}
						BDF.Game_Map.map_objcts.Add( new Game_Object( X2 + tmp, Y2 - 32, 34, this ) );
						BDF.Game_Sound.PlaySE( Game_Sound.SE.THROWING );
					}
					// In SEED a grenade is thrown on every counter value divisible by 3 from 26
					// on. The slot is read up to 37, so throws land on 27, 30, 33 and 36, four in
					// all.
					if ( c >= 26 && c % 3 == 0 && Status_SEED )
					{
						tmp = 0;
						if ( direction == 0 )
						{
							tmp = -chrTouchRect.Right - 2;
						}
						else
						{
							tmp = chrTouchRect.Right + 2;
						}
						BDF.Game_Map.map_objcts.Add( new Game_Object( X2 + tmp, Y2 - 32, 34, this ) );
						BDF.Game_Sound.PlaySE( Game_Sound.SE.THROWING );
					}

					GAnim.Initialize( 9 );
					// Tested before the increment, so the step at counter 37 is the last.
					if ( GAnim.Counter[9] > 36 )
					{
						Status_UseSpecail = false;
						GAnim.Counter[9] = 0;
					}
					GAnim.Counter[9]++;
					break;
				//ドラグノフ
				case 3:
					DirectionLock = true;
					isGraphicChange = true;
					chrTouchRect = new yaneSharp.Rect( 0, 16, 32, 64 );
					chrAttackRect = new yaneSharp.Rect( 0, 0, 0, 0 );
					c = GAnim.Counter[10];
					chrBaseRect = new yaneSharp.Rect( 128, 192 - direction * 64, 192, 256 - direction * 64 );
					// Frame 0 rearms the rifle. After a 30-frame aim, pressing slot 5 (flight) fires one shot
					// and jumps the counter to 280, so the special ends about 20 frames later.
					// Without a press it runs on to 300.
					if ( c == 0 ) bDragunov = false;
					// The per-frame key test starts only after 30 steps of aiming.
					if ( c >= 30 && !Status_SEED )
					{
						if ( USER.PressKey[5] & !bDragunov )
						{
							bDragunov = true;
							chrBaseRect = new yaneSharp.Rect( 192, 192 - direction * 64, 256, 256 - direction * 64 );
							tmp = 0;

							if ( direction == 0 )
							{
								tmp = -chrTouchRect.Right - 2;
							}
							else
							{
								tmp = chrTouchRect.Right + 2;
							}

							BDF.Game_Map.map_objcts.Add( new Game_Object( X2 + tmp, Y2 + 32, 35, this ) );

							BDF.Game_Sound.PlaySE( Game_Sound.SE.DRAGUNOV );
							GAnim.Counter[10] = 280;
						}
					}
					// In SEED the rifle fires by itself every 5 steps from 30 to 120, which is 19
					// shots, with no key needed.
					if ( c >= 30 && Status_SEED )
					{
						if ( c % 5 == 0 )
						{
							bDragunov = true;
							chrBaseRect = new yaneSharp.Rect( 192, 192 - direction * 64, 256, 256 - direction * 64 );
							tmp = 0;

							if ( direction == 0 )
							{
								tmp = -chrTouchRect.Right - 2;
							}
							else
							{
								tmp = chrTouchRect.Right + 2;
							}

							BDF.Game_Map.map_objcts.Add( new Game_Object( X2 + tmp, Y2 + 32, 35, this ) );

							BDF.Game_Sound.PlaySE( Game_Sound.SE.DRAGUNOV );
						}
						// Jumping to 300 makes the increment below reach 301, which ends the
						// special on this same step.
						if ( c >= 120 )
						{
							GAnim.Counter[10] = 300;
						}
					}
					//終了処理
					GAnim.Counter[10]++;
					if ( GAnim.Counter[10] > 300 )
					{
						Status_UseSpecail = false;
						GAnim.Counter[10] = 0;
					}
					break;
				//デストロイヤー
				case 4:
					c = GAnim.Counter[11];
					// On the first step with flightGageCount at exactly 128, the special turns
					// into number 5 without advancing slot 11, so the bomb sequence then starts at
					// counter 0.
					if ( c == 0 & flightGageCount == 128 )
					{
						UseSpecailNo = 5;
					}
					else
					{
						isGraphicChange = true;
						DirectionLock = false;
						chrTouchRect = new yaneSharp.Rect( 0, 16, 32, 64 );
						chrAttackRect = new yaneSharp.Rect( 0, 0, 0, 0 );
						if ( c >= 00 & c < 250 )
						{
							// Pose alternates on GameTimer.Time / 64: Time 100 gives 1 (odd,
							// second cell) and Time 130 gives 2 (even, first cell).
							if ( ( ( BDF.Game_System.GameTimer.Time / 64 ) % 2 == 0 ) )
							{
								chrBaseRect = new yaneSharp.Rect( 256, 160, 288, 224 );
							}
							else
							{
								chrBaseRect = new yaneSharp.Rect( 288, 160, 320, 224 );
							}

							if ( !Status_SEED )
							{
								// Outside SEED one object is fired upward every 8 steps below 200:
								// 0, 8 … 192, which is 25 shots.
								if ( c < 200 )
								{
									if ( ( c % 8 == 0 ) )
									{
										BDF.Game_Map.map_objcts.Add( new Game_Object( X2, Y2 - 64, 36, this ) );
										BDF.Game_Sound.PlaySE( Game_Sound.SE.CANON1 );
									}
								}
							}
						}

						if ( c == 250 )
						{
							if ( !Status_SEED )
							{
								// At step 250 objects drop in a column, each 64 pixels higher than
								// the last, at a random x folded into the map width; SEED doubles
								// the count to 50 and uses another object kind.
								for ( int i = 0; i < 25; i++ )
								{
									BDF.Game_Map.map_objcts.Add( new Game_Object( BDF.Game_System.GetRandomize6000() % BDF.Game_Map.Width, -64 * i, 37, this ) );
								}
							}
							else
							{
								for ( int i = 0; i < 50; i++ )
								{
									BDF.Game_Map.map_objcts.Add( new Game_Object( BDF.Game_System.GetRandomize6000() % BDF.Game_Map.Width, -64 * i, 111, this ) );
								}
							}
						}
						GAnim.Initialize( 11 );
						isGraphicChange = true;
						//終了処理
						GAnim.Counter[11]++;
						// Step 250 raises the counter to 251, so the drop happens once and the
						// special ends on that step.
						if ( GAnim.Counter[11] > 250 )
						{
							Status_UseSpecail = false;
							GAnim.Counter[11] = 0;
						}
					}

					break;
				case 5:
				case 99:
					//アトミック爆弾
					GAnim.Initialize( 11 );
					DirectionLock = false;
					isGraphicChange = true;
					chrTouchRect = new yaneSharp.Rect( 0, 16, 32, 64 );
					chrAttackRect = new yaneSharp.Rect( 0, 0, 0, 0 );
					c = GAnim.Counter[11];
					if ( c >= 00 & c < 15 ) chrBaseRect = new yaneSharp.Rect( 0, 192, 32, 256 );
					if ( c >= 15 & c < 30 ) chrBaseRect = new yaneSharp.Rect( 32, 192, 64, 256 );
					if ( c >= 30 & c < 45 ) chrBaseRect = new yaneSharp.Rect( 64, 192, 96, 256 );

					// Number 99 always places the normal bomb kind; number 5 places a different
					// kind in SEED. All variants give 20 invincibility.
					if ( UseSpecailNo == 99 )
					{
						if ( c == 45 )
						{
							BDF.Game_Map.map_objcts.Add( new Game_Object( X2 - 115, Y2 - 115, 67, this ) );
							BDF.Game_Sound.PlaySE( Game_Sound.SE.SUCCESS_BALLOON );
							InvincibleCount = 20;
						}
					}
					else
					{
						if ( ( c == 45 ) && !Status_SEED )
						{
							BDF.Game_Map.map_objcts.Add( new Game_Object( X2 - 115, Y2 - 115, 67, this ) );
							BDF.Game_Sound.PlaySE( Game_Sound.SE.SUCCESS_BALLOON );
							InvincibleCount = 20;
						}
						if ( ( c == 45 ) && Status_SEED )
						{
							BDF.Game_Map.map_objcts.Add( new Game_Object( X2 - 115, Y2 - 115, 110, this ) );
							BDF.Game_Sound.PlaySE( Game_Sound.SE.SUCCESS_BALLOON );
							InvincibleCount = 20;
						}
					}

					//終了処理
					GAnim.Counter[11]++;
					// The step at counter 45 places the bomb and raises the counter to 46, ending
					// the special on that step.
					if ( GAnim.Counter[11] >= 46 )
					{
						Status_UseSpecail = false;
						GAnim.Counter[11] = 0;
					}
					break;
			}
		}
		//パイロットグラフィックプログラム

		//ぴより状態
		public override void Graphic_PIYORI()
		{
			// Unlike the other poses this one has no isGraphicChange guard, so it overrides any
			// pose already chosen.
			GAnim.Initialize( 7 );
			isGraphicChange = true;
			chrTouchRect = new yaneSharp.Rect( 0, 16, 32, 64 );
			chrBaseRect = new yaneSharp.Rect( 96, 128, 128, 192 );
		}
		//吹っ飛ばされてる状態
		public override void Graphic_DeathFlight()
		{
			// The guard keeps the first pose picked for the step; later Graphic_ calls leave the
			// rects alone.
			if ( !isGraphicChange )
			{
				GAnim.Initialize( 6 );
				isGraphicChange = true;
				chrTouchRect = new yaneSharp.Rect( 0, 16, 32, 64 );
				if ( ( ( BDF.Game_System.GameTimer.Time / 64 ) % 2 == 0 ) )
				{
					chrBaseRect = new yaneSharp.Rect( 64, 128, 96, 192 );
				}
				else
				{
					chrBaseRect = new yaneSharp.Rect( 96, 128, 128, 192 );
				}
			}
		}
		//ダメージ状態
		public override void Graphic_Damage()
		{
			if ( !isGraphicChange )
			{
				GAnim.Initialize( 1 );
				isGraphicChange = true;
				chrTouchRect = new yaneSharp.Rect( 0, 16, 32, 64 );
				chrBaseRect = new yaneSharp.Rect( 96, 128, 128, 192 );
			}
		}
		//バルーン生成
		public override void Graphic_CreateBalloon()
		{
			if ( !isGraphicChange )
			{
				GAnim.Initialize( 3 );
				isGraphicChange = true;
				chrTouchRect = new yaneSharp.Rect( 0, 16, 32, 64 );
				if ( ( ( BDF.Game_System.GameTimer.Time / 64 ) % 2 == 0 ) )
				{
					chrBaseRect = new yaneSharp.Rect( 64, 64, 96, 128 );
				}
				else
				{
					chrBaseRect = new yaneSharp.Rect( 96, 64, 128, 128 );
				}
			}
		}
		//バルーン壊される
		public override void Graphic_BalloonCrash()
		{
			if ( !isGraphicChange )
			{
				GAnim.Initialize( 2 );
				isGraphicChange = true;
				chrTouchRect = new yaneSharp.Rect( 0, 16, 32, 64 );
				chrBaseRect = new yaneSharp.Rect( 96, 128, 128, 192 );
			}
		}
		//待機モーション
		public override void Graphic_Stand()
		{
			if ( !isGraphicChange )
			{
				GAnim.Initialize( 0 );
				isGraphicChange = true;
				chrTouchRect = new yaneSharp.Rect( 0, 16, 32, 64 );
				// Idle sequence: steps 0–149 use one cell, then 150–154 and 155–159 use two
				// others, with the touch box grown to start at y 0.
				int t = GAnim.Counter[0];
				if ( t >= 0 & t < 150 ) chrBaseRect = new yaneSharp.Rect( 64, 0, 96, 64 );
				if ( t >= 150 & t < 155 ) chrBaseRect = new yaneSharp.Rect( 96, 0, 128, 64 );
				if ( t >= 155 & t < 160 ) chrBaseRect = new yaneSharp.Rect( 128, 0, 160, 64 );
				// The 8-pixel lift happens only at exactly 150; the loop below restarts at 151, so
				// it is not repeated.
				if ( t == 150 ) Y -= 8;
				if ( t >= 150 ) chrTouchRect = new yaneSharp.Rect( 0, 0, 32, 64 );
				// At 160 the counter is set to 150 and the increment makes it 151, so the idle
				// loop cycles through 151–160 with no cell change at 160.
				if ( t >= 160 ) GAnim.Counter[0] = 150;

				GAnim.Counter[0]++;
			}
		}
		//------------飛行関係------------
		public override void Graphic_MoveLeft()
		{
			// Walking poses flip between two cells with the same Time / 64 parity as the other
			// animated poses; left and right differ only in image row.
			if ( !isGraphicChange )
			{
				GAnim.Initialize( 4 );
				isGraphicChange = true;
				chrTouchRect = new yaneSharp.Rect( 0, 16, 32, 64 );
				if ( ( ( BDF.Game_System.GameTimer.Time / 64 ) % 2 == 0 ) )
				{
					chrBaseRect = new yaneSharp.Rect( 0, 64, 32, 128 );
				}
				else
				{
					chrBaseRect = new yaneSharp.Rect( 32, 64, 64, 128 );
				}
			}
		}
		public override void Graphic_MoveRight()
		{
			if ( !isGraphicChange )
			{
				GAnim.Initialize( 4 );
				isGraphicChange = true;
				chrTouchRect = new yaneSharp.Rect( 0, 16, 32, 64 );
				if ( ( ( BDF.Game_System.GameTimer.Time / 64 ) % 2 == 0 ) )
				{
					chrBaseRect = new yaneSharp.Rect( 0, 0, 32, 64 );
				}
				else
				{
					chrBaseRect = new yaneSharp.Rect( 32, 0, 64, 64 );
				}
			}
		}
		/// <summary>
		/// All eight flight directions use the same two cells in slot 5, so direction does not
		/// change the flight pose.
		/// </summary>
		public override void Graphic_flightSouthWest()
		{
			if ( !isGraphicChange )
			{
				GAnim.Initialize( 5 );
				isGraphicChange = true;
				chrTouchRect = new yaneSharp.Rect( 0, 16, 32, 64 );
				if ( ( ( BDF.Game_System.GameTimer.Time / 64 ) % 2 == 0 ) )
				{
					chrBaseRect = new yaneSharp.Rect( 0, 128, 32, 192 );
				}
				else
				{
					chrBaseRect = new yaneSharp.Rect( 32, 128, 64, 192 );
				}
			}
		}
		public override void Graphic_flightWest()
		{
			if ( !isGraphicChange )
			{
				GAnim.Initialize( 5 );
				isGraphicChange = true;
				chrTouchRect = new yaneSharp.Rect( 0, 16, 32, 64 );
				if ( ( ( BDF.Game_System.GameTimer.Time / 64 ) % 2 == 0 ) )
				{
					chrBaseRect = new yaneSharp.Rect( 0, 128, 32, 192 );
				}
				else
				{
					chrBaseRect = new yaneSharp.Rect( 32, 128, 64, 192 );
				}
			}
		}
		public override void Graphic_flightNorthWest()
		{
			if ( !isGraphicChange )
			{
				GAnim.Initialize( 5 );
				isGraphicChange = true;
				chrTouchRect = new yaneSharp.Rect( 0, 16, 32, 64 );
				if ( ( ( BDF.Game_System.GameTimer.Time / 64 ) % 2 == 0 ) )
				{
					chrBaseRect = new yaneSharp.Rect( 0, 128, 32, 192 );
				}
				else
				{
					chrBaseRect = new yaneSharp.Rect( 32, 128, 64, 192 );
				}
			}
		}
		public override void Graphic_flightNorth()
		{
			if ( !isGraphicChange )
			{
				GAnim.Initialize( 5 );
				isGraphicChange = true;
				chrTouchRect = new yaneSharp.Rect( 0, 16, 32, 64 );
				if ( ( ( BDF.Game_System.GameTimer.Time / 64 ) % 2 == 0 ) )
				{
					chrBaseRect = new yaneSharp.Rect( 0, 128, 32, 192 );
				}
				else
				{
					chrBaseRect = new yaneSharp.Rect( 32, 128, 64, 192 );
				}
			}
		}
		public override void Graphic_flightNorthEast()
		{
			if ( !isGraphicChange )
			{
				GAnim.Initialize( 5 );
				isGraphicChange = true;
				chrTouchRect = new yaneSharp.Rect( 0, 16, 32, 64 );
				if ( ( ( BDF.Game_System.GameTimer.Time / 64 ) % 2 == 0 ) )
				{
					chrBaseRect = new yaneSharp.Rect( 0, 128, 32, 192 );
				}
				else
				{
					chrBaseRect = new yaneSharp.Rect( 32, 128, 64, 192 );
				}
			}
		}
		public override void Graphic_flightSouth()
		{
			if ( !isGraphicChange )
			{
				GAnim.Initialize( 5 );
				isGraphicChange = true;
				chrTouchRect = new yaneSharp.Rect( 0, 16, 32, 64 );
				if ( ( ( BDF.Game_System.GameTimer.Time / 64 ) % 2 == 0 ) )
				{
					chrBaseRect = new yaneSharp.Rect( 0, 128, 32, 192 );
				}
				else
				{
					chrBaseRect = new yaneSharp.Rect( 32, 128, 64, 192 );
				}
			}
		}
		public override void Graphic_flightSouthEast()
		{
			if ( !isGraphicChange )
			{
				GAnim.Initialize( 5 );
				isGraphicChange = true;
				chrTouchRect = new yaneSharp.Rect( 0, 16, 32, 64 );
				if ( ( ( BDF.Game_System.GameTimer.Time / 64 ) % 2 == 0 ) )
				{
					chrBaseRect = new yaneSharp.Rect( 0, 128, 32, 192 );
				}
				else
				{
					chrBaseRect = new yaneSharp.Rect( 32, 128, 64, 192 );
				}
			}
		}
		public override void Graphic_flightEast()
		{
			if ( !isGraphicChange )
			{
				GAnim.Initialize( 5 );
				isGraphicChange = true;
				chrTouchRect = new yaneSharp.Rect( 0, 16, 32, 64 );
				if ( ( ( BDF.Game_System.GameTimer.Time / 64 ) % 2 == 0 ) )
				{
					chrBaseRect = new yaneSharp.Rect( 0, 128, 32, 192 );
				}
				else
				{
					chrBaseRect = new yaneSharp.Rect( 32, 128, 64, 192 );
				}
			}
		}
	}
}

/*
 * Defines one playable battler type. The constructor fixes its stats, image paths, costs and
 * helper objects, and the overrides handle damage, special moves and the choice of sprite each
 * frame. Each special runs frame by frame in Specail. It steps a GAnim.Counter slot, adds a
 * Game_Object to BDF.Game_Map.map_objcts at a set count, and clears Status_UseSpecail when it
 * ends. When a spawned object touches a battler, the hit comes back through SpecailDamage. That
 * method damages the target through its GetDamage and starts a death flight when the call returns
 * true. The fields loopC and vx keep values between calls.
 */
namespace BDF2007
{
	class Battler_Oyaji : Game_Battler, Interface_Battler, Interface_Graphic_Pattern
	{
		/// <summary>
		/// Counts how many times special 99 has sent its counter back to 9. It is reset to 0 when
		/// that move starts at count 0, and the move ends once it reaches 8.
		/// </summary>
		private int loopC;
		/// <summary>
		/// Knock-back X velocity that is set when special 3's object hits. Hits from special 2's
		/// object also pass this field to GetDamage.
		/// </summary>
		private double vx = 0.0;
		/// <summary>
		/// Sets the fixed values for this battler type. SPECIAL_COST indices 1 to 4 match the
		/// special numbers that canSpecial and Specail receive.
		/// </summary>
		public Battler_Oyaji(int number)
		{

			GAnim.bInitialize[0] = false;

			Battler_Number = number;

			//物体能力パラメータ
			MonzetuUpValue = 4.0f;
			MoveSpeed = 1.0;
			Toughness = 8;
			MAX_MoveSpeed = 6.0;
			flight_power = 3;
			flight_chargeSpeed = 3;
			create_BalloonSpeed = 2.5f;
			MAX_BalloonCount = 4;

			//画像系
			chrBaseRect = new Rect(0, 0, 32, 64);
			chrTouchRect = new Rect(0, 1, 32, 63);
			pictuer_name = "./dat/chr/oyaji.png";
			class_version = 1;
			class_name = "親父スーパーマン";
			cutin_pictuer_name = "./dat/chr/oyaji_cutin.png";
			crisis_pictuer_name = "./dat/chr/oyaji_crisis.png";
			scutin_pictuer_name = "./dat/chr/oyaji_cutin_s.png";

			seed_pictuer_name = "./dat/chr/special_cutin06.png";

			//オブジェクト作成
			AI = new AI_Oyaji(this);
			// Must follow the MAX_BalloonCount assignment, because that value is passed here as
			// the balloon capacity.
			GBalloon = new Game_Balloon(MAX_BalloonCount, this);
			GRockon = new Game_Rockon(this);

			//セレクト上のオフセットX
			selectViewOffsetX = -120;
			//バトラーが買えるかどうか？
			BATTLER_COST = 330;

			// canSpecial deducts this cost from MonzetuGage. Only costs above 100 start the
			// cut-in, which among these is special 4 alone.
			SPECIAL_COST[1] = 20;
			SPECIAL_COST[2] = 50;
			SPECIAL_COST[3] = 100;
			SPECIAL_COST[4] = 200;
		}
		/// <summary>
		/// Checks and pays in one step. With enough gauge the cost goes to MonzetuGageLevelDown and
		/// true is returned; otherwise nothing changes. Example: a gauge of 60 allows special 2
		/// (cost 50) but refuses special 3 (cost 100).
		/// </summary>
		public override bool canSpecial(int special_number)
		{
			if (MonzetuGage >= SPECIAL_COST[special_number])
			{
				MonzetuGageLevelDown(SPECIAL_COST[special_number]);
				if (SPECIAL_COST[special_number] > 100) BDF.Game_Screen.CutinStart(Game_Screen.CUTIN_TYPE.SPECIAL, PLAYER_ID);
				return true;
			}
			else
			{
				return false;
			}
		}
		/// <summary>
		/// Returns true only when this battler had no balloons at the moment of the hit, and
		/// SpecailDamage treats true as a kill. A boss never returns true; it dies here through
		/// SetDeathFlight once BOSS_TotalDamage passes BOSS_MAXHP.
		/// </summary>
		public override bool GetDamage(Game_Battler AttackBattler, int DamageValue, int PiyoriValue, int InvicibleValue, int x, int y, double VectorForceX, double VectorForceY)
		{
			bool r = false;
			if (bBossFlag)
			{   //ボスだったら
				// A boss already in its death flight ignores further hits.
				if (Status_DeadFlight) return false;
				if (AttackBattler == BDF.Game_Battlers.MyUser) BDF.Game_Screen.bScreenShot = true;
				// A boss is reset to 4 balloons on every hit, so only the damage total below can
				// defeat it.
				GBalloon.BalloonCount = 4;
				// Hits from a battler count 1.25 times toward the boss total, truncated to an int:
				// a 30-point hit adds 37.
				BOSS_TotalDamage += (int)(DamageValue * 1.25);
				USER.BossTotalDamage += (int)(DamageValue * 1.25);//総ダメージをユーザー側にも入力
				Damage_Value = 50;
				InvincibleCount = 25;

				BDF.Game_Sound.PlaySE(Game_Sound.SE.BOSSHIT);
				BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(39, this);
				// The test is strictly greater, so a total exactly equal to BOSS_MAXHP does not
				// yet defeat the boss.
				if (BOSS_TotalDamage > BOSS_MAXHP)
				{
					SetDeathFlight("", AttackBattler);
					if (AttackBattler.PLAYER_ID == BDF.Game_Battlers.MY_ID)
					{
						BDF.Game_Screen.bScreenShot = true;
					}
					return false;
				}
			}
			else
			{
				// This is checked before any balloon is crashed. So the hit that pops the last
				// balloon still returns false, and only a hit on a battler with no balloons
				// returns true.
				if (GBalloon.BalloonCount == 0)
				{
					r = true;
				}
				// Crashes a balloon only when at least one remains and SPECIAL_CRASH_BALLOON is
				// set. The crash is credited to the attacker's USER.
				if (GBalloon.BalloonCount > 0 & SPECIAL_CRASH_BALLOON)
				{
					BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(5, this);
					Status_Bomb = true;
					GBalloon.CrashBalloon();
					AttackBattler.USER.CrashBalloonCount++;
				}
				// Runs on every non-boss hit, whether or not a balloon was crashed.
				SetDefaultDamage(DamageValue, PiyoriValue, InvicibleValue, x, y, VectorForceX, VectorForceY);
			}
			return r;
		}

		/// <summary>
		/// Follows the same return rule as the battler overload. Here boss damage is divided by
		/// 1.25 instead of multiplied, and credit goes to gameObject.OwnerBattler. Example: a
		/// 40-point object hit adds 32 to BOSS_TotalDamage.
		/// </summary>
		public override bool GetDamage(Game_Object gameObject, int DamageValue, int PiyoriValue, int InvicibleValue, int x, int y, double VectorForceX, double VectorForceY)
		{
			bool r = false;
			if (bBossFlag)
			{   //ボスだったら
				GBalloon.BalloonCount = 4;
				BOSS_TotalDamage += (int)(DamageValue / 1.25);
				USER.BossTotalDamage += (int)(DamageValue / 1.25);//総ダメージをユーザー側にも入力

				// Integer division halves the value, so 45 gives 22. Invincibility lasts 50 here
				// instead of 25.
				Damage_Value = DamageValue / 2;
				InvincibleCount = 50;
				// Comes before the hit sound and flash, so a killing hit skips them and leaves
				// Status_Invisible as it was.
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
			}
			else
			{
				if (GBalloon.BalloonCount == 0)
				{
					r = true;
				}
				if (GBalloon.BalloonCount > 0 & SPECIAL_CRASH_BALLOON)
				{
					BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(5, this);
					Status_Bomb = true;
					GBalloon.CrashBalloon();
					gameObject.OwnerBattler.USER.CrashBalloonCount++;
				}
				SetDefaultDamage(DamageValue, PiyoriValue, InvicibleValue, x, y, VectorForceX, VectorForceY);
			}
			return r;
		}

		/// <summary>
		/// Hits that arrive without an object have no effect for this type.
		/// </summary>
		public override void SpecailDamage(Game_Battler crash_gb, int specail_number)
		{
		}

		/// <summary>
		/// Resolves a hit from one of this battler's special effects on crash_gb, choosing damage,
		/// knock-back and death message by special number. Numbers other than 1 to 4 and 99 do
		/// nothing. Every hit that lands raises the combo through MonzetuComboCountUp. When this
		/// battler is a boss, the hit also pops one of the target's balloons.
		/// </summary>
		public override void SpecailDamage(Game_Battler crash_gb, int specail_number, Game_Object gameObject)
		{
			// Nothing happens when this battler and crash_gb both have AI_MODE and bBossFlag set.
			if (AI.AI_MODE & bBossFlag & crash_gb.AI.AI_MODE & crash_gb.bBossFlag)
			{
				;
			}
			else
			{
				int damageValue;
				switch (specail_number)
				{
					// The self and team checks use this battler, not the object, and teammates are
					// spared unless BDF.BDFPacket.Game_Style is 5. Knock-back is this battler's
					// VectorX moved 20 toward the facing side: VectorX 3 with direction 0 gives
					// -17. This case does not mark gameObject dead.
					case 4:
						{
							if (crash_gb.InvincibleCount == 0 & !(crash_gb == this) & (crash_gb.USER.TeamID != USER.TeamID || BDF.BDFPacket.Game_Style == 5))
							{
								if (direction == 0)
									crash_gb.VectorX = VectorX - 20;
								else
									crash_gb.VectorX = VectorX + 20;
								crash_gb.VectorY = VectorY;
								// Deals 30 damage, 20 piyori and 10 invincibility. A true result
								// means the target had no balloons, so its death flight starts
								// with a message built from both player names, worded by
								// Status_SEED.
								if (crash_gb.GetDamage(this, 30, 20, 10, crash_gb.X, crash_gb.Y,
									crash_gb.VectorX, crash_gb.VectorY))
								{
									if (Status_SEED)
									{
										crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + PLAYER_NAME + " の" + " ハイパー親父インパクトで死亡", this);
									}
									else
									{
										crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + PLAYER_NAME + " の" + "親父インパクトで死亡", this);
									}
								}
								if (bBossFlag)
								{
									if (crash_gb.GBalloon.BalloonCount > 0) crash_gb.GBalloon.CrashBalloon();
								}
								BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(16, crash_gb);
								BDF.Game_Sound.PlaySE(Game_Sound.SE.EXPLOSION);
								MonzetuComboCountUp();
								BDF.Game_Screen.SetScreenShake(crash_gb, 4);
							}
						}
						break;
					case 1:
						// Only the object's owner is excluded, so teammates can be hit. Knock-back
						// is one fifth of the object's X speed, negated when it moves left:
						// VectorX 10 gives -2 or 2.
						if (crash_gb.InvincibleCount == 0 & !(crash_gb == gameObject.OwnerBattler))
						{
							if (gameObject.bMoveToLeft)
							{
								crash_gb.VectorX = 0 - gameObject.VectorX / 5;
							}
							else
							{
								crash_gb.VectorX = gameObject.VectorX / 5;
							}
							// Damage is 80, or 20 when the object is EFFECT_WINDHIT, which special
							// 1 under Status_SEED and special 99 spawn.
							damageValue = 80;
							if (gameObject.objectNumber == (int)Sprite_Battle.Battle_Object_Number.EFFECT_WINDHIT)
							{
								damageValue = 20;
							}
							if (crash_gb.GetDamage(gameObject, damageValue, 1, 10, crash_gb.X, crash_gb.Y, crash_gb.VectorX, crash_gb.VectorY))
							{
								if (gameObject.objectNumber == (int)Sprite_Battle.Battle_Object_Number.EFFECT_WINDHIT)
								{
									crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + PLAYER_NAME + " の" + "親父の夢冒険の犠牲になった", this);
								}
								else
								{
									crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + PLAYER_NAME + " により" + "巨人の星となった", this);
								}
							}
							if (bBossFlag)
							{
								if (crash_gb.GBalloon.BalloonCount > 0) crash_gb.GBalloon.CrashBalloon();
							}
							MonzetuComboCountUp();
							// The object is used up on its first landed hit.
							gameObject.EffectObjectOut();
							gameObject.bDead = true;

							BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(1, crash_gb);
							BDF.Game_Screen.SetScreenShake(crash_gb, 2);
						}
						break;
					case 2:
						// Halves the target's current velocity before the damage. Damage is 120,
						// or 30 for EFFECT_EXSTASY, which special 2 under Status_SEED drops every
						// third count.
						if (crash_gb.InvincibleCount == 0 & !(crash_gb == gameObject.OwnerBattler))
						{
							crash_gb.VectorX = crash_gb.VectorX / 2;
							crash_gb.VectorY = crash_gb.VectorY / 2;
							damageValue = 120;
							if (gameObject.objectNumber == (int)Sprite_Battle.Battle_Object_Number.EFFECT_EXSTASY)
							{
								damageValue = 30;
							}
							if (crash_gb.GetDamage(gameObject, damageValue, 3, 10, crash_gb.X, crash_gb.Y, this.vx, crash_gb.VectorY))
							{
								if (gameObject.objectNumber == (int)Sprite_Battle.Battle_Object_Number.EFFECT_EXSTASY)
								{
									crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + PLAYER_NAME + " の" + "エクスタシーボマーに巻き込まれ脱糞した", this);
								}
								else
								{
									crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + PLAYER_NAME + " の" + "ブラウンボムの被害を受け死亡した", this);
								}
							}
							if (bBossFlag)
							{
								if (crash_gb.GBalloon.BalloonCount > 0) crash_gb.GBalloon.CrashBalloon();
							}
							MonzetuComboCountUp();
							gameObject.EffectObjectOut();
							gameObject.bDead = true;
							BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(29, crash_gb);
							BDF.Game_Screen.SetScreenShake(crash_gb, 2);
						}
						break;
					case 3:
						if (crash_gb.InvincibleCount == 0 & !(crash_gb == gameObject.OwnerBattler))
						{
							BDF.Game_Sound.PlaySE(Game_Sound.SE.DOKUROWARAI);
							// Knock-back adds or subtracts the object's X speed depending on
							// objectDirection and is stored in vx. Any other objectDirection keeps
							// vx from the earlier hit.
							if (gameObject.objectDirection == 0) vx = crash_gb.VectorX - gameObject.VectorX;
							if (gameObject.objectDirection == 1) vx = crash_gb.VectorX + gameObject.VectorX;
							if (crash_gb.GetDamage(gameObject, 40, 3, 10, crash_gb.X, crash_gb.Y, vx, crash_gb.VectorY))
							{
								crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + PLAYER_NAME + " の" + "ダークストーカーから逃げられず死亡", this);
							}
							if (bBossFlag)
							{
								if (crash_gb.GBalloon.BalloonCount > 0) crash_gb.GBalloon.CrashBalloon();
							}
							MonzetuComboCountUp();
							gameObject.EffectObjectOut();
							gameObject.bDead = true;
							BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(1, crash_gb);
							BDF.Game_Screen.SetScreenShake(crash_gb, 2);
						}
						break;
					case 99:
						// Works like case 1 but with a fixed 30 damage, and teammates of the
						// object's owner are excluded.
						if (crash_gb.InvincibleCount == 0 & !(crash_gb == gameObject.OwnerBattler) & !(crash_gb.USER.TeamID == gameObject.OwnerBattler.USER.TeamID))
						{
							if (gameObject.bMoveToLeft)
							{
								crash_gb.VectorX = 0 - gameObject.VectorX / 5;
							}
							else
							{
								crash_gb.VectorX = gameObject.VectorX / 5;
							}
							if (crash_gb.GetDamage(gameObject, 30, 1, 10, crash_gb.X, crash_gb.Y, crash_gb.VectorX, crash_gb.VectorY))
							{
								crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + PLAYER_NAME + " の" + "親父の夢冒険の犠牲になった", this);
							}
							if (bBossFlag)
							{
								if (crash_gb.GBalloon.BalloonCount > 0) crash_gb.GBalloon.CrashBalloon();
							}
							MonzetuComboCountUp();
							gameObject.EffectObjectOut();
							gameObject.bDead = true;
							BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(1, crash_gb);
							BDF.Game_Screen.SetScreenShake(crash_gb, 2);
						}
						break;
					default:
						break;
				}
			}
		}
		//対人処理
		public override void Specail(int number)
		{
			// Called once per frame while a special runs. Each case restarts its animation slot
			// with GAnim.Initialize, locks direction, and sets isGraphicChange so the guarded
			// Graphic_ methods skip. It then advances its own counter until the move ends by
			// clearing Status_UseSpecail and zeroing that counter.
			int c;
			int x;
			switch (number)
			{
				// Shows six frames over counts 0 to 24, each 64 pixels wide. The sheet row is 192
				// to 256 for direction 0 and 128 to 192 for direction 1. At count 17 one object
				// spawns beside the battler: EFFECT_WINDHIT under Status_SEED, otherwise
				// EFFECT_WINDPUNCH.
				case 1:
					GAnim.Initialize(8);
					DirectionLock = true;
					isGraphicChange = true;
					chrTouchRect = new Rect(0, 1, 64, 64);
					chrAttackRect = new Rect(0, 0, 0, 0);
					c = GAnim.Counter[8];
					if (c >= 0 & c < 3) chrBaseRect = new Rect(0 + 3 * 32, 192 - direction * 64, 2 * 32 + 3 * 32, 256 - direction * 64);
					if (c >= 3 & c < 6) chrBaseRect = new Rect(0 + 4 * 32, 192 - direction * 64, 2 * 32 + 4 * 32, 256 - direction * 64);
					if (c >= 6 & c < 9) chrBaseRect = new Rect(0 + 5 * 32, 192 - direction * 64, 2 * 32 + 5 * 32, 256 - direction * 64);
					if (c >= 9 & c < 12) chrBaseRect = new Rect(0 + 6 * 32, 192 - direction * 64, 2 * 32 + 6 * 32, 256 - direction * 64);
					if (c >= 12 & c < 17) chrBaseRect = new Rect(0 + 7 * 32, 192 - direction * 64, 2 * 32 + 7 * 32, 256 - direction * 64);
					if (c >= 17 & c < 25) chrBaseRect = new Rect(0 + 8 * 32, 192 - direction * 64, 2 * 32 + 8 * 32, 256 - direction * 64);
					if (c == 17)
					{
						BDF.Game_Sound.PlaySE(Game_Sound.SE.BATTING);

						x = 0;
						if (direction == 0)
						{
							x = -chrTouchRect.Right + 48;
						}
						else
						{
							x = chrTouchRect.Right - 16;
						}
						if (Status_SEED)
						{
							BDF.Game_Map.map_objcts.Add(new Game_Object(X2 + x, Y2 + 24, (int)Sprite_Battle.Battle_Object_Number.EFFECT_WINDHIT, this));
						}
						else
						{
							BDF.Game_Map.map_objcts.Add(new Game_Object(X2 + x, Y2 + 24, (int)Sprite_Battle.Battle_Object_Number.EFFECT_WINDPUNCH, this));
						}
					}
					GAnim.Counter[8]++;
					if (GAnim.Counter[8] >= 25)
					{
						Status_UseSpecail = false;
						GAnim.Counter[8] = 0;
					}
					break;
				// The frame changes every 4 counts, and the last frame holds from count 24.
				// Without Status_SEED, one EFFECT_BROWNBOM drops at count 24 and the move ends
				// when the counter passes 40. With Status_SEED, an EFFECT_EXSTASY drops at every
				// multiple of 3 from 24 to 60 (13 in all), and the end moves to past 60.
				case 2:
					GAnim.Initialize(9);
					DirectionLock = true;
					isGraphicChange = true;
					chrTouchRect = new Rect(0, 1, 32, 64);
					chrAttackRect = new Rect(0, 0, 0, 0);
					c = GAnim.Counter[9];
					if (c >= 0 & c < 4) chrBaseRect = new Rect(0 + 3 * 32, 64, 1 * 32 + 3 * 32, 128);
					if (c >= 4 & c < 8) chrBaseRect = new Rect(0 + 4 * 32, 64, 1 * 32 + 4 * 32, 128);
					if (c >= 8 & c < 12) chrBaseRect = new Rect(0 + 5 * 32, 64, 1 * 32 + 5 * 32, 128);
					if (c >= 12 & c < 16) chrBaseRect = new Rect(0 + 6 * 32, 64, 1 * 32 + 6 * 32, 128);
					if (c >= 16 & c < 20) chrBaseRect = new Rect(0 + 7 * 32, 64, 1 * 32 + 7 * 32, 128);
					if (c >= 20 & c < 24) chrBaseRect = new Rect(0 + 8 * 32, 64, 1 * 32 + 8 * 32, 128);
					if (c >= 24) chrBaseRect = new Rect(0 + 9 * 32, 64, 1 * 32 + 9 * 32, 128);
					if (c == 24) BDF.Game_Sound.PlaySE(Game_Sound.SE.BROWN_BOM);
					// o is the last count that is processed before the move ends.
					int o;
					o = 40;
					if (Status_SEED)
					{
						if (c >= 24 & c % 3 == 0)   //爆弾出す
						{
							BDF.Game_Map.map_objcts.Add(new Game_Object(X2, Y2 + 64, (int)Sprite_Battle.Battle_Object_Number.EFFECT_EXSTASY, this));
						}
						o = 60;
					}
					else
					{
						if (c == 24)
						{
							BDF.Game_Map.map_objcts.Add(new Game_Object(X2, Y2 + 64, (int)Sprite_Battle.Battle_Object_Number.EFFECT_BROWNBOM, this));
						}
					}
					GAnim.Counter[9]++;
					if (GAnim.Counter[9] > o)
					{
						Status_UseSpecail = false;
						GAnim.Counter[9] = 0;
					}
					break;
				// Plays a sound at count 15 and places one EFFECT_BROOM beside the battler at
				// count 25, on the side it faces. The last frame holds until the counter passes
				// 80.
				case 3:
					GAnim.Initialize(10);
					isGraphicChange = true;
					DirectionLock = true;
					chrTouchRect = new Rect(0, 1, 64, 64);
					chrAttackRect = new Rect(0, 0, 0, 0);
					c = GAnim.Counter[10];
					if (c >= 0 & c < 10) chrBaseRect = new Rect(0 + 3 * 32, 320 - direction * 64, 2 * 32 + 3 * 32, 384 - direction * 64);
					if (c >= 10 & c < 15) chrBaseRect = new Rect(0 + 4 * 32, 320 - direction * 64, 2 * 32 + 4 * 32, 384 - direction * 64);
					if (c >= 15 & c < 25) chrBaseRect = new Rect(0 + 5 * 32, 320 - direction * 64, 2 * 32 + 5 * 32, 384 - direction * 64);
					if (c >= 25) chrBaseRect = new Rect(0 + 6 * 32, 320 - direction * 64, 2 * 32 + 6 * 32, 384 - direction * 64);
					if (c == 15)
					{
						BDF.Game_Sound.PlaySE(Game_Sound.SE.ATK_HIT);
					}
					if (c == 25)
					{
						x = 0;
						if (direction == 0)
						{
							x = -chrTouchRect.Right - 2;
						}
						else
						{
							x = chrTouchRect.Right;
						}
						BDF.Game_Map.map_objcts.Add(new Game_Object(X2 + x, Y2, (int)Sprite_Battle.Battle_Object_Number.EFFECT_BROOM, this));
					}
					GAnim.Counter[10]++;
					if (GAnim.Counter[10] > 80)
					{
						Status_UseSpecail = false;
						GAnim.Counter[10] = 0;
					}
					break;
				// Velocity is zeroed on every count, so the battler stays still for the whole
				// move. The windup sound plays at 0. At 50 the effect spawns at x 0 and Y - 224
				// under Status_SEED, otherwise Y - 112. The move ends past 150.
				case 4:
					GAnim.Initialize(11);
					isGraphicChange = true;
					DirectionLock = true;
					chrTouchRect = new Rect(0, 1, 32, 64);
					chrAttackRect = new Rect(0, 0, 0, 0);
					c = GAnim.Counter[11];
					VectorX = 0;
					VectorY = 0;
					if (c >= 0 & c < 50) chrBaseRect = new Rect(0 + 6 * 32, 0, 1 * 32 + 6 * 32, 64);
					if (c == 0) BDF.Game_Sound.PlaySE(Game_Sound.SE.OYAJI_IMPACT_APPEND);
					if (c == 50)
					{
						BDF.Game_Sound.PlaySE(Game_Sound.SE.OYAJI_IMPACT);
						if (Status_SEED)
						{
							BDF.Game_Map.map_objcts.Add(new Game_Object(0, Y - 256 + 32, (int)Sprite_Battle.Battle_Object_Number.EFFECT_HYPERNUKENOMIKO, this));
						}
						else
						{
							BDF.Game_Map.map_objcts.Add(new Game_Object(0, Y - 128 + 16, (int)Sprite_Battle.Battle_Object_Number.EFFECT_NUKENOMIKO, this));
						}
					}
					if (c >= 50) chrBaseRect = new Rect(0 + 5 * 32, 192 - direction * 64, 2 * 32 + 5 * 32, 256 - direction * 64);
					GAnim.Counter[11]++;
					if (GAnim.Counter[11] > 150)
					{
						Status_UseSpecail = false;
						GAnim.Counter[11] = 0;
					}
					break;
				// Reuses special 1's frames but steps GAnim.Counter[11]. After the first pass from
				// 0 to 24, the counter jumps back to 9 eight times and replays counts 9 to 24. So
				// the EFFECT_WINDHIT at count 17 spawns 9 times before the move ends.
				case 99:
					GAnim.Initialize(8);
					DirectionLock = true;
					isGraphicChange = true;
					chrTouchRect = new Rect(0, 1, 64, 64);
					chrAttackRect = new Rect(0, 0, 0, 0);
					c = GAnim.Counter[11];
					// The repeat count resets only at the very start, because the jumps back to 9
					// never return the counter to 0.
					if (c == 0) this.loopC = 0;
					if (c >= 0 & c < 3) chrBaseRect = new Rect(0 + 3 * 32, 192 - direction * 64, 2 * 32 + 3 * 32, 256 - direction * 64);
					if (c >= 3 & c < 6) chrBaseRect = new Rect(0 + 4 * 32, 192 - direction * 64, 2 * 32 + 4 * 32, 256 - direction * 64);
					if (c >= 6 & c < 9) chrBaseRect = new Rect(0 + 5 * 32, 192 - direction * 64, 2 * 32 + 5 * 32, 256 - direction * 64);
					if (c >= 9 & c < 12) chrBaseRect = new Rect(0 + 6 * 32, 192 - direction * 64, 2 * 32 + 6 * 32, 256 - direction * 64);
					if (c >= 12 & c < 17) chrBaseRect = new Rect(0 + 7 * 32, 192 - direction * 64, 2 * 32 + 7 * 32, 256 - direction * 64);
					if (c >= 17 & c < 25) chrBaseRect = new Rect(0 + 8 * 32, 192 - direction * 64, 2 * 32 + 8 * 32, 256 - direction * 64);
					if (c == 17)
					{
						BDF.Game_Sound.PlaySE(Game_Sound.SE.BATTING);

						x = 0;
						if (direction == 0)
						{
							x = -chrTouchRect.Right + 48;
						}
						else
						{
							x = chrTouchRect.Right - 16;
						}
						BDF.Game_Map.map_objcts.Add(new Game_Object(X2 + x, Y2 + 24, (int)Sprite_Battle.Battle_Object_Number.EFFECT_WINDHIT, this));
					}
					GAnim.Counter[11]++;
					if (GAnim.Counter[11] >= 25)
					{
						if (this.loopC < 8)
						{
							GAnim.Counter[11] = 9;
							this.loopC++;
						}
						else
						{
							Status_UseSpecail = false;
							GAnim.Counter[11] = 0;
						}
					}
					break;
				default:
					break;
			}
		}

		//画像XY指定
		public override void Graphic_PIYORI()
		{
			// Unlike the guarded methods below, this sets its rect even when isGraphicChange is
			// already true, so it replaces any rect already chosen. The row is 64 to 128 for
			// direction 0 and 128 to 192 for direction 1.
			GAnim.Initialize(7);
			isGraphicChange = true;
			chrTouchRect = new Rect(0, 1, 32, 63);
			chrBaseRect = new Rect(0 + 2 * 32, 64 + direction * 64, 1 * 32 + 2 * 32, 128 + direction * 64);
		}
		public override void Graphic_DeathFlight()
		{
			// Each guarded Graphic_ method runs only if no graphic has been chosen yet, then
			// claims the choice by setting isGraphicChange.
			if (!isGraphicChange)
			{
				GAnim.Initialize(6);
				isGraphicChange = true;
				chrTouchRect = new Rect(0, 1, 32, 63);
				chrBaseRect = new Rect(0 + 1 * 32, 256, 1 * 32 + 1 * 32, 320);
			}
		}
		public override void Graphic_Damage()
		{
			if (!isGraphicChange)
			{
				GAnim.Initialize(1);
				isGraphicChange = true;
				chrTouchRect = new Rect(0, 1, 32, 63);
				chrBaseRect = new Rect(0 + 2 * 32, 64 + direction * 64, 1 * 32 + 2 * 32, 128 + direction * 64);
			}
		}
		public override void Graphic_CreateBalloon()
		{
			if (!isGraphicChange)
			{
				GAnim.Initialize(3);
				isGraphicChange = true;
				chrTouchRect = new Rect(0, 1, 32, 63);
				if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
				{
					chrBaseRect = new Rect(0 + 3 * 32, 0, 1 * 32 + 3 * 32, 64);
				}
				else
				{
					chrBaseRect = new Rect(0 + 4 * 32, 0, 1 * 32 + 4 * 32, 64);
				}
			}
		}
		public override void Graphic_BalloonCrash()
		{
			if (!isGraphicChange)
			{
				GAnim.Initialize(2);
				isGraphicChange = true;
				chrTouchRect = new Rect(0, 1, 32, 63);
				chrBaseRect = new Rect(0 + 2 * 32, 64 + direction * 64, 1 * 32 + 2 * 32, 128 + direction * 64);
			}
		}
		public override void Graphic_Stand()
		{
			if (!isGraphicChange)
			{
				GAnim.Initialize(0);
				isGraphicChange = true;
				chrTouchRect = new Rect(0, 1, 32, 63);
				int c;
				// Idle cycle on GAnim.Counter[0]. Column 6 shows until 150, then columns 7 and 8
				// alternate by the timer until 240, then columns 8 to 12 follow in turn until 360.
				c = GAnim.Counter[0];
				if (c >= 0 & c < 150) chrBaseRect = new Rect(0 + 6 * 32, 0, 1 * 32 + 6 * 32, 64);
				if (c >= 150 & c < 240)
				{
					if (BDF.Game_System.GameTimer.Time / 128 % 2 == 0)
					{
						chrBaseRect = new Rect(0 + 7 * 32, 0, 1 * 32 + 7 * 32, 64);
					}
					else
					{
						chrBaseRect = new Rect(0 + 8 * 32, 0, 1 * 32 + 8 * 32, 64);
					}
				}
				if (c >= 240 & c < 250) chrBaseRect = new Rect(0 + 8 * 32, 0, 1 * 32 + 8 * 32, 64);
				if (c >= 250 & c < 260) chrBaseRect = new Rect(0 + 9 * 32, 0, 1 * 32 + 9 * 32, 64);
				if (c >= 260 & c < 290) chrBaseRect = new Rect(0 + 10 * 32, 0, 1 * 32 + 10 * 32, 64);
				if (c >= 290 & c < 310) chrBaseRect = new Rect(0 + 11 * 32, 0, 1 * 32 + 11 * 32, 64);
				if (c >= 310 & c < 360) chrBaseRect = new Rect(0 + 12 * 32, 0, 1 * 32 + 12 * 32, 64);
				// At 360 no branch above matched, so the earlier rect stays for this call. The
				// counter restarts at 0, and the increment below makes it 1.
				if (c >= 360)
				{
					GAnim.Counter[0] = 0;
				}
				GAnim.Counter[0]++;
			}
		}
		/// <summary>
		/// Walking uses row 64 to 128 when moving left and row 0 to 64 when moving right, with two
		/// alternating columns each.
		/// </summary>
		public override void Graphic_MoveLeft()
		{
			if (!isGraphicChange)
			{
				GAnim.Initialize(4);
				isGraphicChange = true;
				chrTouchRect = new Rect(0, 1, 32, 63);
				if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
				{
					chrBaseRect = new Rect(0 + 0 * 32, 64, 1 * 32 + 0 * 32, 128);
				}
				else
				{
					chrBaseRect = new Rect(0 + 1 * 32, 64, 1 * 32 + 1 * 32, 128);
				}
			}
		}
		public override void Graphic_MoveRight()
		{
			if (!isGraphicChange)
			{
				GAnim.Initialize(4);
				isGraphicChange = true;
				chrTouchRect = new Rect(0, 1, 32, 63);
				if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
				{
					chrBaseRect = new Rect(0 + 0 * 32, 0, 1 * 32 + 0 * 32, 64);
				}
				else
				{
					chrBaseRect = new Rect(0 + 1 * 32, 0, 1 * 32 + 1 * 32, 64);
				}
			}
		}
		/// <summary>
		/// Flight poses leave chrTouchRect unchanged. The three west poses use row 192 to 256, and
		/// the three east poses use row 128 to 192.
		/// </summary>
		public override void Graphic_flightSouthWest()
		{
			if (!isGraphicChange)
			{
				GAnim.Initialize(5);
				isGraphicChange = true;
				if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
				{
					chrBaseRect = new Rect(0 + 0 * 32, 192, 1 * 32 + 0 * 32, 256);
				}
				else
				{
					chrBaseRect = new Rect(0 + 1 * 32, 192, 1 * 32 + 1 * 32, 256);
				}
			}
		}
		public override void Graphic_flightWest()
		{
			if (!isGraphicChange)
			{
				GAnim.Initialize(5);
				isGraphicChange = true;
				if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
				{
					chrBaseRect = new Rect(0 + 0 * 32, 192, 1 * 32 + 0 * 32, 256);
				}
				else
				{
					chrBaseRect = new Rect(0 + 1 * 32, 192, 1 * 32 + 1 * 32, 256);
				}
			}
		}
		public override void Graphic_flightNorthWest()
		{
			if (!isGraphicChange)
			{
				GAnim.Initialize(5);
				isGraphicChange = true;
				if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
				{
					chrBaseRect = new Rect(0 + 0 * 32, 192, 1 * 32 + 0 * 32, 256);
				}
				else
				{
					chrBaseRect = new Rect(0 + 1 * 32, 192, 1 * 32 + 1 * 32, 256);
				}
			}
		}
		public override void Graphic_flightNorth()
		{
			if (!isGraphicChange)
			{
				GAnim.Initialize(5);
				isGraphicChange = true;
				// Unlike the other flight poses this uses % 4, so column 6 is the rarer frame and
				// column 5 shows the rest of the time.
				if (BDF.Game_System.GameTimer.Time / 64 % 4 == 0)
				{
					chrBaseRect = new Rect(0 + 6 * 32, 0, 1 * 32 + 6 * 32, 64);
				}
				else
				{
					chrBaseRect = new Rect(0 + 5 * 32, 0, 1 * 32 + 5 * 32, 64);
				}
			}
		}
		public override void Graphic_flightNorthEast()
		{
			if (!isGraphicChange)
			{
				GAnim.Initialize(5);
				isGraphicChange = true;
				if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
				{
					chrBaseRect = new Rect(0 + 0 * 32, 128, 1 * 32 + 0 * 32, 192);
				}
				else
				{
					chrBaseRect = new Rect(0 + 1 * 32, 128, 1 * 32 + 1 * 32, 192);
				}
			}
		}
		/// <summary>
		/// Falling straight down uses one fixed frame, the same column 6 frame that flightNorth
		/// shows.
		/// </summary>
		public override void Graphic_flightSouth()
		{
			if (!isGraphicChange)
			{
				GAnim.Initialize(5);
				isGraphicChange = true;
				chrBaseRect = new Rect(0 + 6 * 32, 0, 1 * 32 + 6 * 32, 64);
			}
		}
		public override void Graphic_flightSouthEast()
		{
			if (!isGraphicChange)
			{
				GAnim.Initialize(5);
				isGraphicChange = true;
				if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
				{
					chrBaseRect = new Rect(0 + 0 * 32, 128, 1 * 32 + 0 * 32, 192);
				}
				else
				{
					chrBaseRect = new Rect(0 + 1 * 32, 128, 1 * 32 + 1 * 32, 192);
				}
			}
		}
		public override void Graphic_flightEast()
		{
			if (!isGraphicChange)
			{
				GAnim.Initialize(5);
				isGraphicChange = true;
				if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
				{
					chrBaseRect = new Rect(0 + 0 * 32, 128, 1 * 32 + 0 * 32, 192);
				}
				else
				{
					chrBaseRect = new Rect(0 + 1 * 32, 128, 1 * 32 + 1 * 32, 192);
				}
			}
		}
	}
}

/*
 * Defines one playable battler on top of Game_Battler. The constructor sets its stats,
 * sprite-sheet paths, special costs and the AI, balloon and lock-on helpers. The GetDamage
 * overloads handle hits from a battler or from a game object, with separate boss and non-boss
 * paths; the first SpecailDamage overload applies the effect of a direct hit by special 3, the
 * second the effects of objects this battler spawns on teammates. Specail is called repeatedly and
 * steps through each special using its own GAnim.Counter slot, clearing Status_UseSpecail when the
 * slot reaches its limit. The Graphic_ methods choose sprite and hit rectangles; most run only
 * while isGraphicChange is false and then set it.
 */
using System.Windows.Forms;



namespace BDF2007
{
	//========================================================================
	//
	//					セシリィクラス定義
	//
	//========================================================================
	class Battler_Sesiry : Game_Battler , BDF2007.Interface_Battler , Interface_Graphic_Pattern
	{
		/// <summary>
		/// Holds the counter value of the running special, copied from its GAnim.Counter slot at
		/// the start of each Specail call so that every range check in that call sees the same
		/// value.
		/// </summary>
		private int c;
		/// <summary>
		/// Chosen on the first step of special 3 and kept across later calls. SpecailDamage case 3
		/// also reads it to pick the damage, so a hit deals the strength of the most recently
		/// started special 3.
		/// </summary>
		private int AttackType = 0;

		//コンストラクタ
		public Battler_Sesiry(int number)
		{

			// Clears the initialize flag of animation slot 0, the slot that Graphic_Stand passes
			// to GAnim.Initialize.
			GAnim.bInitialize[0] = false;

		
			Battler_Number = number;
	

			// Base movement, flight and gauge stats; the Bonus fields that special 1 raises on
			// teammates are separate from these.
			MonzetuUpValue = 5.0f;
			MoveSpeed = 1.5;
			Toughness = 8;
			MAX_MoveSpeed = 3.0;

			flight_power = 4;
			flight_chargeSpeed = 5;

			create_BalloonSpeed = 3.0f;

			MAX_BalloonCount = 4;
			chrBaseRect = new Rect(0,16,32,64);
			chrTouchRect = new Rect(0,16,32,64);
			pictuer_name = "./dat/chr/sesiry.png";


	
			class_version = 1;
			class_name = "セシリィ";
			cutin_pictuer_name = "./dat/chr/sesiry_cutin.png";
			crisis_pictuer_name = "./dat/chr/sesiry_crisis.png";

			AI = new AI_WolfBlack( this );
			// MAX_BalloonCount must already be set, because its value is passed here as the
			// balloon capacity.
			GBalloon = new Game_Balloon( MAX_BalloonCount , this);
			GRockon = new Game_Rockon( this );

		
			selectViewOffsetX =  0;
			selectViewOffsetY =  -50;


			// SPECIAL_COST is indexed by special number 1 to 4 and read by canSpecial; index 0 is
			// not set here.
			BATTLER_COST = 280;
			SPECIAL_COST[1] = 50;
            SPECIAL_COST[2] = 100;
            SPECIAL_COST[3] = 20;
            SPECIAL_COST[4] = 200;

			chrTouchRect = new Rect(0,0,32,64);

			

		}

		//*************************************************
		// 必殺技発動時の処理。必殺技の消費ゲージ分減る
		//*************************************************
		public override bool canSpecial(int special_number)
		{
			// Spends the cost only when the gauge covers it. Example: with a gauge of 120, special
			// 2 (cost 100) succeeds, subtracts 100 and starts a cut-in because the cost is at
			// least 100; special 3 (cost 20) succeeds without a cut-in.
			if( MonzetuGage >= (SPECIAL_COST[special_number]) ){
				MonzetuGageLevelDown(SPECIAL_COST[special_number]);
				if( SPECIAL_COST[special_number] >= 100 )BDF.Game_Screen.CutinStart( Game_Screen.CUTIN_TYPE.SPECIAL , PLAYER_ID);
			   return true;
			}
			else{
				
				return false;
			}

		}


		//*************************************************
		// バルーンブレイク処理（対戦者の破壊通知）
		//*************************************************
		public override bool GetDamage(Game_Battler AttackBattler, int DamageValue, int PiyoriValue, int InvicibleValue, int x, int y, double VectorForceX, double VectorForceY)
		{
			bool Flag = false;

			// As a boss the battler never runs out of balloons. Damage goes to a shared total
			// scaled by 1.25, so a hit of 50 adds 62 after truncation and stores 25 in
			// Damage_Value.
			if( this.bBossFlag == true ){
				GBalloon.BalloonCount = 4;
				BOSS_TotalDamage += (int)(DamageValue * 1.25);
				USER.BossTotalDamage += (int)(DamageValue * 1.25);
				this.Damage_Value = DamageValue / 2;
				InvincibleCount = 20;
				
				BDF.Game_Sound.PlaySE(Game_Sound.SE.BOSSHIT);
		  		BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 39 , this);
				Status_Invisible = false;
               

				// The comparison is strict, so a total exactly equal to BOSS_MAXHP does not end
				// the boss.
				if( this.BOSS_TotalDamage > this.BOSS_MAXHP){
					SetDeathFlight("",AttackBattler);
					
					// A screenshot is requested only when the finishing attacker belongs to the
					// local player.
					if( AttackBattler.PLAYER_ID == BDF.Game_Battlers.MY_ID ){
						BDF.Game_Screen.bScreenShot = true;
					}

				}
				

			}
			else{
				
				// The check runs before CrashBalloon, so the hit that pops the last balloon still
				// returns false; only a later hit at zero balloons returns true.
				if( GBalloon.BalloonCount == 0 ){
					Flag = true;
				}

				

				//風船の数があり、かつスペシャルの効果ならば
				if( (GBalloon.BalloonCount > 0)& SPECIAL_CRASH_BALLOON ){
					BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 5 , this);
					Status_Bomb = true;
					GBalloon.CrashBalloon();
					AttackBattler.USER.CrashBalloonCount++;

				}
				// Knockback, stun and invincibility from the hit are applied whether or not a
				// balloon was popped.
				SetDefaultDamage( DamageValue ,  PiyoriValue ,  InvicibleValue ,  x ,  y ,  VectorForceX ,  VectorForceY);
		
			}
			return Flag;

		}
		//*************************************************
		// バルーンブレイク処理 GameObject
		//*************************************************
		public override bool GetDamage(Game_Object gameObject, int DamageValue, int PiyoriValue, int InvicibleValue, int x, int y, double VectorForceX, double VectorForceY)
		{
			// Same flow as the battler overload, with object-specific differences in boss scaling,
			// invincibility and credit.
			bool Flag = false;

			if( this.bBossFlag == true ){

				//バルーンを回復する
				GBalloon.BalloonCount = 4;

				// Object hits divide by 1.25 instead of multiplying, so a hit of 50 adds 40 to the
				// boss total; invincibility is 50 instead of 20.
				BOSS_TotalDamage += (int)(DamageValue / 1.25);
				USER.BossTotalDamage += (int)(DamageValue / 1.25);
				this.Damage_Value = DamageValue / 2;
				InvincibleCount = 50;

				if( this.BOSS_TotalDamage > this.BOSS_MAXHP){
					// Credit for the finishing blow goes to the battler that owns the object.
					SetDeathFlight("",gameObject.OwnerBattler);
					if( gameObject.OwnerBattler.PLAYER_ID == BDF.Game_Battlers.MY_ID ){
						BDF.Game_Screen.bScreenShot = true;
					}
					// Returning here skips the hit sound and flash, unlike the battler overload,
					// which plays them before its kill check.
					return false;
				}

				BDF.Game_Sound.PlaySE(Game_Sound.SE.BOSSHIT);

				BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 39 , this);
				Status_Invisible = false;

			}
			else{
				if( GBalloon.BalloonCount == 0 ){
					Flag = true;
				}

				//風船の数があり、かつ、スペシャルの効果ならば
				if( (GBalloon.BalloonCount > 0) &  SPECIAL_CRASH_BALLOON ){
					BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 5 , this);
					Status_Bomb = true;
					GBalloon.CrashBalloon();
					// The pop is credited to the object's owner, not to the object.
					gameObject.OwnerBattler.USER.CrashBalloonCount++;

				}
				SetDefaultDamage( DamageValue ,  PiyoriValue ,  InvicibleValue ,  x ,  y ,  VectorForceX ,  VectorForceY);
			}
			return Flag;

		}


		//*************************************************
		// バトラーに対してスペシャル効果を出す(ゲームオブジェレス)
		//*************************************************
		public override void SpecailDamage(Game_Battler crash_gb,  int specail_number)
		{
			// Only case 3 has an effect on a direct hit; cases 1 and 2 do nothing here.
			switch(specail_number){
				case 1:
					break;
				case 2:
					break;
				case 3:
					
					
					// Targets that are still invincible are ignored entirely, with no knockback,
					// damage, flash or combo count.
					if( crash_gb.InvincibleCount == 0){
						

						// A target that is not stunned keeps half its horizontal speed and takes
						// this battler's vertical speed. A stunned target is launched 10 past this
						// battler's horizontal speed, on the side chosen by direction, with a
						// vertical speed of -20.
						if( !crash_gb.Status_PIYORI ){

							crash_gb.VectorX = crash_gb.VectorX / 2.0f;
							crash_gb.VectorY = this.VectorY;
						}
						else{
							if( direction == 0 ){
							  crash_gb.VectorX = this.VectorX - 10;	
							}
							else{
								crash_gb.VectorX = this.VectorX + 10;	
							}
							crash_gb.VectorY = -20;

						}

						// Type 0 deals 50 damage with a stun value of 2; type 1 deals 100 with 4.
						// A true result from GetDamage means the target had no balloons left, so
						// it is sent into a death flight with a message.
						if( AttackType == 0){
							if( crash_gb.GetDamage(this, 50,2,10,crash_gb.X,crash_gb.Y,crash_gb.VectorX,crash_gb.VectorY) ){
								crash_gb.SetDeathFlight( crash_gb.PLAYER_NAME + " が " + (this.PLAYER_NAME) + " にお仕置きされた" , this);
							}
						}
						else{
							if( crash_gb.GetDamage(this, 100,4,10,crash_gb.X,crash_gb.Y,crash_gb.VectorX,crash_gb.VectorY) ){
								crash_gb.SetDeathFlight( crash_gb.PLAYER_NAME + " が " + (this.PLAYER_NAME) + " にお仕置きされた" , this);
							}

						}
				
						// When this battler is a boss, each hit also pops one extra balloon from
						// the target, if it has any.
						if( bBossFlag ){
							if( crash_gb.GBalloon.BalloonCount > 0)crash_gb.GBalloon.CrashBalloon();
						}


						BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 1 , crash_gb);
						BDF.Game_Sound.PlaySE(Game_Sound.SE.DAMAGE_SASARI);

						// Counts once per landed hit, after damage, flash and sound.
						MonzetuComboCountUp();

						BDF.Game_Screen.SetScreenShake(crash_gb , 4);


					}
					
					break;
			}


		}

		/// <summary>
		/// Handles targets touched by an object this battler spawned. It returns at once when both
		/// sides are AI-controlled bosses.
		/// </summary>
		public override void SpecailDamage(Game_Battler crash_gb,  int specail_number , Game_Object gameObject )
		{
			if( (this.AI.AI_MODE == true) & (this.bBossFlag == true) & (crash_gb.AI.AI_MODE == true) & (crash_gb.bBossFlag == true) ){
						return;
			}

			switch(specail_number){
				case 1:
					// Buffs a living teammate other than the object's owner, and only once while
					// its Status_Bonus stays set. The two class names checked here get +4 on each
					// stat; every other teammate gets +2.
					if( !crash_gb.Status_DeadFlight & !crash_gb.Status_Dead & crash_gb != gameObject.OwnerBattler){
						// In Game_Style 5 no target passes this check, so the team effects of
						// cases 1, 2, 4 and 99 never apply there.
						if( 5 != BDF.BDFPacket.Game_Style & crash_gb.USER.TeamID == this.USER.TeamID ){
							if( !crash_gb.Status_Bonus ){
							
								if( crash_gb.class_name == "ナポレオン" || crash_gb.class_name == "メカナポレオン"){
									crash_gb.Bonusflight_power += 4;
									crash_gb.Bonusflight_chargeSpeed += 4;
									crash_gb.BonusMAX_MoveSpeed += 4;
									crash_gb.Bonuscreate_BalloonSpeed += 4;
									crash_gb.BonusMonzetuUpValue += 4;
								}
								else{
									crash_gb.Bonusflight_power += 2;
									crash_gb.Bonusflight_chargeSpeed += 2;
									crash_gb.BonusMAX_MoveSpeed += 2;
									crash_gb.Bonuscreate_BalloonSpeed += 2;
									crash_gb.BonusMonzetuUpValue += 2;
								}
									crash_gb.Status_Bonus = true;
									BDF.Game_Sound.PlaySE(Game_Sound.SE.ENERGY_UP);
									BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 6,0 , -32 ,crash_gb);
							}
						}
					}
				
					break;
				case 2:
					// Heals a living, non-invincible teammate who is not the owner.
					if( crash_gb != gameObject.OwnerBattler & !crash_gb.Status_DeadFlight & !crash_gb.Status_Dead & crash_gb.InvincibleCount == 0){
						if( 5 != BDF.BDFPacket.Game_Style & crash_gb.USER.TeamID == this.USER.TeamID ){
							
							// A teammate at the balloon cap gets no extra balloon but still has
							// stun and damage cleared. The object is then marked dead, so it heals
							// at most one battler.
							if( crash_gb.GBalloon.BalloonCount < crash_gb.MAX_BalloonCount ){
								crash_gb.GBalloon.BalloonCount += 1;
							}
								crash_gb.Status_PIYORI = false;
								crash_gb.Status_Damage = false;
								crash_gb.Damage_Value = 0;
								BDF.Game_Sound.PlaySE(Game_Sound.SE.ENERGY_UP);
								BDF.Game_Sound.PlaySE(Game_Sound.SE.GET_ACE);
								BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 6 , 0 , -32,crash_gb);
								gameObject.bDead = true;
							
							
						}
					}
				

					break;
				case 3:
				
						break;
				// Case 99 shares this revive effect with case 4.
				case 4:
				case 99:
					
					//まだ復帰していないことが条件
					if(  !crash_gb.Status_Dead & crash_gb.InvincibleCount == 0 & !crash_gb.bBossFlag & crash_gb != gameObject.OwnerBattler ){
						if( 5 != BDF.BDFPacket.Game_Style & crash_gb.USER.TeamID == this.USER.TeamID ){
							// A teammate in death flight is pulled out of it and nudged upward
							// with a vertical speed of -5.
							if(  crash_gb.Status_DeadFlight  ){
								crash_gb.Status_DeadFlight  = false;
								crash_gb.Status_Dead = false;
								crash_gb.VectorY = -5;

							}

							crash_gb.Status_PIYORI = false;
							crash_gb.Damage_Value = 0;
							crash_gb.Status_Damage = false;
							crash_gb.InvincibleCount = 60;
							BDF.Game_Sound.PlaySE(Game_Sound.SE.ENERGY_UP);
							BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 6 , 0 , -32,crash_gb);
						}
					}
					break;
			
			}
		}
		/// <summary>
		/// Each case advances its own GAnim.Counter slot on every call and ends the special by
		/// clearing Status_UseSpecail and zeroing the slot. Cases 4 and 99 share slot 11.
		/// </summary>
		public override void Specail(int number){
			
			switch( number ){
					//振り回し
				case 1:
					GAnim.Initialize(8);
					DirectionLock = false;
					isGraphicChange = true;
		
					DirectionLock = false;

					chrTouchRect = new Rect(0,0,32,64);
					chrAttackRect = new Rect(0,0,0,0);
				
					// The pose changes at counts 20, 28, 60 and 80, with sounds at 20 and 80. The
					// attack box is active from 80 until the slot reaches 180.
					c = (GAnim.Counter[8]);
					if( c >= 0 && c < 20) chrBaseRect = new Rect(224,64,256,128);
					if( c >= 20 && c < 28) chrBaseRect = new Rect(256,64,288,128);
					if( c >= 28 && c < 60) chrBaseRect = new Rect(288,64,320,128);
				 	if( c >= 60 && c < 80) chrBaseRect = new Rect(320,64,352,128);
					if( c >= 80) {
						// The row of the sheet moves down by 64 pixels per direction value.
						chrBaseRect = new Rect(352,64+(direction)*64,400,128+(direction)*64);
						chrAttackRect = new Rect(0,0,32,64);
					}
					
					if( c == 20 ) BDF.Game_Sound.PlaySE(Game_Sound.SE.SEA_WALK);
					if( c == 80 ){
						BDF.Game_Sound.PlaySE(Game_Sound.SE.ITEM_GET);

					}
					// From count 82 to 178, an object of type 117 is spawned on every even count,
					// 49 in all, at this battler's X2, Y2.
					if( c > 80 ){
						if( c%2 == 0){
							BDF.Game_Map.map_objcts.Add( new Game_Object(X2,Y2,117,this) );
						}
					}



					GAnim.Counter[8]++;
		  			if( GAnim.Counter[8] >= 180 ){
						Status_UseSpecail = false;
						GAnim.Counter[8] = 0;
					}
					break;
				case 2:
					GAnim.Initialize(9);
					DirectionLock = false;
					isGraphicChange = true;
					
					DirectionLock = true;
					chrTouchRect = new Rect(0,0,32,64);
					chrAttackRect = new Rect(0,0,0,0);
					


					c = (GAnim.Counter[9]);
					// At count 28 the battler gains 50 invincibility and spawns a type 116 object
					// 132 pixels left of and 128 pixels above X2, Y2. The special ends after the
					// call with count 80, 81 calls in all.
					if( c == 28 ){
						InvincibleCount += 50;
						BDF.Game_Sound.PlaySE(Game_Sound.SE.SUCCESS_BALLOON);
						BDF.Game_Map.map_objcts.Add( new Game_Object(X2-128-4,Y2-128,116,this) );

					}

					if( c >= 0 && c < 20) chrBaseRect = new Rect(528,0,560,64);
					if( c >= 20 && c < 28) chrBaseRect = new Rect(560,0,592,64);
					if( c >= 28 && c < 80){ 
						chrBaseRect = new Rect(592,0,640,64);
						chrTouchRect = new Rect(8,0,40,64);
					}
					GAnim.Counter[9]++;
					if( GAnim.Counter[9] > 80 ){
						Status_UseSpecail = false;
						GAnim.Counter[9] = 0;
					}
					
					break;
			case 3:
					GAnim.Initialize(10);
					DirectionLock = false;

					isGraphicChange = true;
					
					DirectionLock = true;
					chrAttackRect = new Rect(0,0,0,0);
					
					c = GAnim.Counter[10];
					// Chosen only on the first step: the stronger type 1 needs flightGageCount to
					// be exactly 128 at that moment.
					if( c == 0 ){
						AttackType = 0;
						if( flightGageCount == 128){
							AttackType = 1;
						}

					}
					// Type 0 runs 17 calls. The touch rect shifts right from count 10, and the
					// attack box is active at counts 11 to 15, reaching 128 pixels left for
					// direction 0 or 160 right otherwise.
					if( AttackType == 0){
						if( c < 10)chrTouchRect = new Rect(0,0,32,64);
						if( c >= 10)chrTouchRect = new Rect(128,0,160,64);
						
						
					
						if( c >= 0 && c < 1) chrBaseRect = new Rect(400,0,432,64);//1ドット
						if( c >= 1 && c < 2) chrBaseRect = new Rect(432,0,464,64);
						if( c >= 2 && c < 3) chrBaseRect = new Rect(464,0,496,64);//3
						if( c >= 3 && c < 4) chrBaseRect = new Rect(432,0,464,64);//2
				 		if( c >= 5 && c < 6) chrBaseRect = new Rect(496,0,512,64);//5

						if( c >= 7 && c < 8) chrBaseRect = new Rect(400,64+(direction*64),688,128+(direction*64));//1
				 		if( c >= 8 && c < 9) chrBaseRect = new Rect(400,64+(direction*64),688,128+(direction*64));//2
						if( c >= 10 && c < 11) chrBaseRect = new Rect(400,192+(direction*64),688,256+(direction*64));//3
						if( c >= 11 && c < 16) chrBaseRect = new Rect(400,320+(direction*64),688,384+(direction*64));

						if( c >= 16 && c < 17) chrBaseRect = new Rect(400,64+(direction*64),688,128+(direction*64));//1

						if( c == 5) {
							
							BDF.Game_Sound.PlaySE(Game_Sound.SE.ATK_SHOOT);
						}

						if( c >= 11 && c < 16){
							if( direction == 0 ){
								chrAttackRect = new Rect(-128,0,0,32);
							}
							else{
								chrAttackRect = new Rect(0,0,160,32);
							}

						}


			
						GAnim.Counter[10]++;
						
						if( GAnim.Counter[10] >= 17 ){
							Status_UseSpecail = false;
							GAnim.Counter[10] = 0;
						}
					}

					// Type 1 runs 40 calls. The sword sound plays at 14, and the attack box covers
					// counts 14 to 39, reaching 192 pixels left for direction 0 or 224 right
					// otherwise.
					if( AttackType == 1){
						if( c < 10){
							
							chrTouchRect = new Rect(0,0,32,64);
						}
						
						if( c >= 10){
							
							chrTouchRect = new Rect(176,0,218,64);
						}

					
						if( c >= 0 && c < 1) chrBaseRect = new Rect(400,0,432,64);//1ドット
						if( c >= 1 && c < 2) chrBaseRect = new Rect(432,0,464,64);
						if( c >= 2 && c < 3) chrBaseRect = new Rect(464,0,496,64);//3
						if( c >= 3 && c < 4) chrBaseRect = new Rect(432,0,464,64);//2
				 		if( c >= 5 && c < 6) chrBaseRect = new Rect(496,0,512,64);//5
						if( c >= 6 && c < 8) chrBaseRect = new Rect(432,0,464,64);//2
						if( c >= 8 && c < 10) chrBaseRect = new Rect(400,0,432,64);//1

						if( c >= 10 && c < 12) chrBaseRect = new Rect(0,256+(direction*64),384,320+(direction*64));//3
						if( c >= 12 && c < 14) chrBaseRect = new Rect(0,384+(direction*64),384,448+(direction*64));
						if( c >= 14 && c < 40 ) chrBaseRect = new Rect(0,512+(direction*64),384,576+(direction*64));

						if( c == 14) {
							
							BDF.Game_Sound.PlaySE(Game_Sound.SE.ATK_SWORD);
						}

						if( c >= 14 && c < 40){
							if( direction == 0 ){
								chrAttackRect = new Rect(-192,0,0,64);
							}
							else{
								chrAttackRect = new Rect(0,0,224,64);
							}

						}


			
						GAnim.Counter[10]++;
						
						// Because AttackType does not change while the special runs, only one of
						// the two blocks advances the slot in any call.
						if( GAnim.Counter[10] >= 40 ){
							Status_UseSpecail = false;
							GAnim.Counter[10] = 0;
						}
					}


					break;
				case 4:
					GAnim.Initialize(11);
					DirectionLock = false;
					isGraphicChange = true;
					
					DirectionLock = true;
					chrTouchRect = new Rect(0,0,32,64);
					chrAttackRect = new Rect(0,0,0,0);
					
					// This sequence runs 101 calls, from count 0 to 100. It starts with 100
					// invincibility, and flashes 70 and 71 play at 22 and 26.
					c = GAnim.Counter[11];
					if( c == 0 ){
						InvincibleCount += 100;
					}

					if( c == 22 ){
						BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 70 , this);
					}

					if( c == 26 ){
						BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 71 , this);
					}
					if( c == 10 )BDF.Game_Sound.PlaySE(Game_Sound.SE.POWERUP);
					if( c == 22 )BDF.Game_Sound.PlaySE(Game_Sound.SE.SEED1);
					if( c >= 0 && c < 20) chrBaseRect = new Rect(528,0,560,64);
					if( c >= 20 && c < 28) chrBaseRect = new Rect(560,0,592,64);

					// From 28 to 79 the flashes alternate every 4 counts. From 28 to 98, a type
					// 118 object is spawned on every even count, 36 in all, and a 480 by 480
					// attack box is centred on the battler.
					if( c >= 28 && c < 100){
						if( c < 80 ){
							if( c % 8 == 0 ){
								BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 70 , this);
							}
							if( c % 8 == 4 ){
								BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 71 , this);
							}
						}
						if( c % 2 == 0){
							BDF.Game_Map.map_objcts.Add( new Game_Object(X2-240,Y2-240,118,this) );
						}
						chrAttackRect = new Rect(-240,-240,240,240);
						chrBaseRect = new Rect(592,0,640,64);
						chrTouchRect = new Rect(8,0,40,64);
					}
					GAnim.Counter[11]++;
					if( GAnim.Counter[11] > 100 ){
						Status_UseSpecail = false;
						GAnim.Counter[11] = 0;
					}
					break;

				// A shorter copy of case 4 that reuses slot 11: the active phase is counts 28 to
				// 49 with flashes up to 39, it spawns 11 objects, and it ends after 51 calls.
				case 99:
					GAnim.Initialize(11);
					DirectionLock = false;
					isGraphicChange = true;
					
					DirectionLock = true;
					chrTouchRect = new Rect(0,0,32,64);
					chrAttackRect = new Rect(0,0,0,0);
					
					c = GAnim.Counter[11];
					if( c == 0 ){
						InvincibleCount += 100;
					}

					if( c == 22 ){
						BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 70 , this);
					}

					if( c == 26 ){
						BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 71 , this);
					}
					if( c == 10 )BDF.Game_Sound.PlaySE(Game_Sound.SE.POWERUP);
					if( c == 22 )BDF.Game_Sound.PlaySE(Game_Sound.SE.SEED1);
					if( c >= 0 && c < 20) chrBaseRect = new Rect(528,0,560,64);
					if( c >= 20 && c < 28) chrBaseRect = new Rect(560,0,592,64);
					if( c >= 28 && c < 50){
						if( c < 40){
							if( c % 8 == 0 ){
								BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 70 , this);
							}
							if( c % 8 == 4 ){
								BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 71 , this);
							}
						}
						if( c % 2 == 0){
							BDF.Game_Map.map_objcts.Add( new Game_Object(X2-240,Y2-240,118,this) );
						}
						chrAttackRect = new Rect(-240,-240,240,240);
						chrBaseRect = new Rect(592,0,640,64);
						chrTouchRect = new Rect(8,0,40,64);
					}
					GAnim.Counter[11]++;
					if( GAnim.Counter[11] > 50 ){
						Status_UseSpecail = false;
						GAnim.Counter[11] = 0;
					}
					break;
				
			}
		}

		//*************************************************
		// 攻撃時アニメ (アニメ割り込み者なので そのままGraphics に入れてよい）
		//*************************************************
		//ピヨリ
		public override void Graphic_PIYORI()
		{
			// Unlike the other Graphic_ methods, this one does not check isGraphicChange, so it
			// always writes its rectangles. Direction 1 selects the frame at x 96 to 128.
			GAnim.Initialize(7);
			isGraphicChange = true;
			chrTouchRect = new Rect(0,0,32,64);
			chrBaseRect = new Rect(64+direction*32,64,96+direction*32,128);
		}

		public override void Graphic_DeathFlight()
		{
		
			if( !isGraphicChange ){
				GAnim.Initialize(6);
				isGraphicChange = true;
			
				chrTouchRect = new Rect(0,0,32,64);
				// The timer divided by 128, taken modulo 2, switches between two frames every 128
				// timer units.
				if( (BDF.Game_System.GameTimer.Time / 128) % 2 == 0 ){
					chrBaseRect = new Rect(224,0,256,64);
				}
				else{
					chrBaseRect = new Rect(256,0,288,64);
				}
			}
		
		}
		//ダメージ
		public override void Graphic_Damage()
		{
			if( !isGraphicChange ){
				GAnim.Initialize(1);
				isGraphicChange = true;
				chrTouchRect = new Rect(0,0,32,64);
				// Uses the same direction-indexed frame as the stunned pose.
				chrBaseRect = new Rect(64+direction*32,64,96+direction*32,128);

		
			}
		}

	public override void Graphic_CreateBalloon()
		{
			if( !isGraphicChange ){
				GAnim.Initialize(3);
				isGraphicChange = true;
				chrTouchRect = new Rect(0,0,32,64);
				// Flips between two frames every 64 timer units.
				if( (BDF.Game_System.GameTimer.Time / 64) % 2 == 0 ){
					chrBaseRect = new Rect(0,64,32,128);
				}
				else{
					chrBaseRect = new Rect(32,64,64,128);
				}
			}
		}

	
		public override void Graphic_BalloonCrash()
		{
			if( !isGraphicChange ){
				GAnim.Initialize(2);
				isGraphicChange = true;
				chrTouchRect = new Rect(0,0,32,64);
				// Balloon crash reuses the same direction-indexed frame as damage and stun.
				chrBaseRect = new Rect(64+direction*32,64,96+direction*32,128);
			}
		}



		//*************************************************
		// 通常時アニメ
		//*************************************************

		public override void Graphic_Stand()
		{
			if( !isGraphicChange ){
				GAnim.Initialize(0);
				isGraphicChange = true;

				chrTouchRect = new Rect(0,0,32,64);

				int i = GAnim.Counter[0];

				// Eight phases of 192 timer units map to columns 0,1,2,3,4,3,2,1, so the idle
				// animation plays forward and back over five frames.
				switch( (BDF.Game_System.GameTimer.Time / 192) % 8 )
				{
				
						case 0:
							chrBaseRect = new Rect(0,0,32,64);
							break;
						case 1:
						case 7:
							chrBaseRect = new Rect(32,0,64,64);
							break;
						case 2:
						case 6:
							chrBaseRect = new Rect(64,0,96,64);
							break;
						case 3:
						case 5:
							chrBaseRect = new Rect(96,0,128,64);
							break;
						case 4:
							chrBaseRect = new Rect(128,0,160,64);
							break;

				}

				GAnim.Counter[0]++;
			}


		}

		//歩行アニメ左
		public override void Graphic_MoveLeft()
		{
			
			if( !isGraphicChange ){
				GAnim.Initialize(4);
				isGraphicChange = true;
				
				chrTouchRect = new Rect(0,0,32,64);

				

				// Left walking uses the two frames on row 0 and switches every 128 timer units.
				if( (BDF.Game_System.GameTimer.Time / 128) % 2 == 0 ){
					chrBaseRect = new Rect(160,0,192,64);
				}
				else{
					chrBaseRect = new Rect(192,0,224,64);
				}
			}

			

		}
		//歩行アニメ右
		public override void Graphic_MoveRight()
		{
			if( !isGraphicChange ){
				GAnim.Initialize(4);
				isGraphicChange = true;
				
				chrTouchRect = new Rect(0,0,32,64);

				

				if( (BDF.Game_System.GameTimer.Time / 128) % 2 == 0 ){
					// Right walking uses the same columns as left walking, one row down at y 64.
					chrBaseRect = new Rect(160,64,192,128);
				}
				else{
					chrBaseRect = new Rect(192,64,224,128);
				}
			}

		}

		//飛行アニメ（画像では北東を指している）
		public override void Graphic_flightSouthWest()
		{	if( !isGraphicChange ){
				// Every flight direction draws the same four 48-pixel frames, cycling every 64
				// timer units, on a row chosen by direction; the touch rect widens to 48 to match.
				GAnim.Initialize(5);
				isGraphicChange = true;
				
				chrTouchRect = new Rect(0,0,48,64);

				switch( (BDF.Game_System.GameTimer.Time / 64) % 4 ){
				case 0:
					chrBaseRect = new Rect(0,128+(direction*64),48,192+(direction*64));
					break;
				case 1:
					chrBaseRect = new Rect(48,128+(direction*64),96,192+(direction*64));
					break;			
				case 2:
					chrBaseRect = new Rect(96,128+(direction*64),144,192+(direction*64));
					break;
				case 3:
					chrBaseRect = new Rect(144,128+(direction*64),192,192+(direction*64));
					break;
				}
			}

		}

		//飛行アニメ（画像では北を指している）
		public override void Graphic_flightWest()
		{
			if( !isGraphicChange ){
				GAnim.Initialize(5);
				isGraphicChange = true;
				
				chrTouchRect = new Rect(0,0,48,64);

				// Same frame cycle as the other flight methods; only the facing value changes the
				// row.
				switch( (BDF.Game_System.GameTimer.Time / 64) % 4 ){
				case 0:
					chrBaseRect = new Rect(0,128+(direction*64),48,192+(direction*64));
					break;
				case 1:
					chrBaseRect = new Rect(48,128+(direction*64),96,192+(direction*64));
					break;			
				case 2:
					chrBaseRect = new Rect(96,128+(direction*64),144,192+(direction*64));
					break;
				case 3:
					chrBaseRect = new Rect(144,128+(direction*64),192,192+(direction*64));
					break;
				}
			}

		}

		//飛行アニメ（画像では北東を指している）
		public override void Graphic_flightNorthWest()
		{
			if( !isGraphicChange ){
				GAnim.Initialize(5);
				isGraphicChange = true;
				isGraphicChange = true;
				
				chrTouchRect = new Rect(0,0,48,64);

				// Same four-frame flight cycle; isGraphicChange is set before drawing, as in the
				// other methods.
				switch( (BDF.Game_System.GameTimer.Time / 64) % 4 ){
				case 0:
					chrBaseRect = new Rect(0,128+(direction*64),48,192+(direction*64));
					break;
				case 1:
					chrBaseRect = new Rect(48,128+(direction*64),96,192+(direction*64));
					break;			
				case 2:
					chrBaseRect = new Rect(96,128+(direction*64),144,192+(direction*64));
					break;
				case 3:
					chrBaseRect = new Rect(144,128+(direction*64),192,192+(direction*64));
					break;
				}
			}
		
				
		}

		//飛行アニメ（画像では北を指している）
		public override void Graphic_flightNorth()
		{
			if( !isGraphicChange ){
				GAnim.Initialize(5);
				isGraphicChange = true;
			
				chrTouchRect = new Rect(0,0,48,64);

				// The frame index is the timer divided by 64, modulo 4. Example: a time of 200
				// gives 3, the frame at x 144 to 192.
				switch( (BDF.Game_System.GameTimer.Time / 64) % 4 ){
				case 0:
					chrBaseRect = new Rect(0,128+(direction*64),48,192+(direction*64));
					break;
				case 1:
					chrBaseRect = new Rect(48,128+(direction*64),96,192+(direction*64));
					break;			
				case 2:
					chrBaseRect = new Rect(96,128+(direction*64),144,192+(direction*64));
					break;
				case 3:
					chrBaseRect = new Rect(144,128+(direction*64),192,192+(direction*64));
					break;
				}
			}
		}

		//飛行アニメ（画像では北東を指している）
		public override void Graphic_flightNorthEast()
		{
			
			if( !isGraphicChange ){
				GAnim.Initialize(5);
				isGraphicChange = true;
				
				chrTouchRect = new Rect(0,0,48,64);

				// Same flight cycle; for direction 1 the frames sit on row y 192 to 256.
				switch( (BDF.Game_System.GameTimer.Time / 64) % 4 ){
				case 0:
					chrBaseRect = new Rect(0,128+(direction*64),48,192+(direction*64));
					break;
				case 1:
					chrBaseRect = new Rect(48,128+(direction*64),96,192+(direction*64));
					break;			
				case 2:
					chrBaseRect = new Rect(96,128+(direction*64),144,192+(direction*64));
					break;
				case 3:
					chrBaseRect = new Rect(144,128+(direction*64),192,192+(direction*64));
					break;
				}
			}
		}

		//飛行アニメ（画像では北を指している）
		public override void Graphic_flightSouth()
		{
			if( !isGraphicChange ){
				GAnim.Initialize(5);
				isGraphicChange = true;
				
				chrTouchRect = new Rect(0,0,48,64);

				// Same flight cycle and 48-wide touch rect as the other directions.
				switch( (BDF.Game_System.GameTimer.Time / 64) % 4 ){
				case 0:
					chrBaseRect = new Rect(0,128+(direction*64),48,192+(direction*64));
					break;
				case 1:
					chrBaseRect = new Rect(48,128+(direction*64),96,192+(direction*64));
					break;			
				case 2:
					chrBaseRect = new Rect(96,128+(direction*64),144,192+(direction*64));
					break;
				case 3:
					chrBaseRect = new Rect(144,128+(direction*64),192,192+(direction*64));
					break;
				}
			}
				
		}

		//飛行アニメ（画像では北東を指している）
		public override void Graphic_flightSouthEast()
		{
			
			if( !isGraphicChange ){
				GAnim.Initialize(5);
				isGraphicChange = true;
				
				chrTouchRect = new Rect(0,0,48,64);

				// Same flight cycle; the rectangles depend only on timer and direction.
				switch( (BDF.Game_System.GameTimer.Time / 64) % 4 ){
				case 0:
					chrBaseRect = new Rect(0,128+(direction*64),48,192+(direction*64));
					break;
				case 1:
					chrBaseRect = new Rect(48,128+(direction*64),96,192+(direction*64));
					break;			
				case 2:
					chrBaseRect = new Rect(96,128+(direction*64),144,192+(direction*64));
					break;
				case 3:
					chrBaseRect = new Rect(144,128+(direction*64),192,192+(direction*64));
					break;
				}
			}
		}

		//飛行アニメ（画像では北東を指している）
		public override void Graphic_flightEast()
		{			
			if( !isGraphicChange ){
				GAnim.Initialize(5);
				isGraphicChange = true;
				
				chrTouchRect = new Rect(0,0,48,64);

				// Same flight cycle; it writes nothing once another graphic has set
				// isGraphicChange.
				switch( (BDF.Game_System.GameTimer.Time / 64) % 4 ){
				case 0:
					chrBaseRect = new Rect(0,128+(direction*64),48,192+(direction*64));
					break;
				case 1:
					chrBaseRect = new Rect(48,128+(direction*64),96,192+(direction*64));
					break;			
				case 2:
					chrBaseRect = new Rect(96,128+(direction*64),144,192+(direction*64));
					break;
				case 3:
					chrBaseRect = new Rect(144,128+(direction*64),192,192+(direction*64));
					break;
				}
			}
		}
	}
}

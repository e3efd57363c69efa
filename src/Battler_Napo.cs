/*
 * Defines one playable battler: its stats, special moves, damage handling and sprite selection.
 * The constructor fills the inherited tables and builds the AI, balloon and lock-on helpers.
 * canSpecial spends gauge for a move, and Specail then runs that move one tick per call; each tick
 * reads and bumps its own GAnim.Counter slot, and the move ends when it clears Status_UseSpecail
 * and zeroes that slot. The two GetDamage overloads split boss hits from normal hits, and
 * SpecailDamage applies this battler's move effects to another battler it touches. Each Graphic_
 * method except Graphic_PIYORI does nothing while isGraphicChange is set, so the first one called
 * with the flag clear picks the sprite cell.
 */
namespace BDF2007
{
	/// <summary>
	/// ナポレオンバトラークラス
	/// </summary>

	class Battler_Napo : Game_Battler, Interface_Battler, Interface_Graphic_Pattern
	{
        //ベクトル
		private double vx;


		//-----コンストラクタ-----
		public Battler_Napo(int number) 
		{
            // Works on the inherited animation helper before any table below is filled.
            GAnim.bInitialize[0] = false;
			//------バトラーバルーン&アニメーション管理初期化-------
			Battler_Number = number;

            
			//----テーブル初期化--------
			
			MonzetuUpValue = 3;
			MoveSpeed = 2;
			Toughness = 20;			//ジャンプ踏み付け可能値
			MAX_MoveSpeed = 3;
			
            flight_power = 3;
            flight_chargeSpeed = 3;     //フライト時間蓄積倍率
            
			create_BalloonSpeed = 4;
			// MAX_BalloonCount must be set here, before Game_Balloon is built below with it as its
			// capacity.
			MAX_BalloonCount = 4;
			
			chrBaseRect = new Rect(0,0,64,48);
			// Differs from the base rect only by the 1 in its second value; every Graphic_ method
			// below resets the touch rect to exactly this value.
			chrTouchRect = new Rect(0,1,64,48);
			//ヤネ素材	
			pictuer_name = "./dat/chr/napo.png";
			class_version = 1;
			class_name = "ナポレオン";
			cutin_pictuer_name = "./dat/chr/napo_cutin.png";
			crisis_pictuer_name = "./dat/chr/napo_crisis.png";
			
			// Each helper receives this battler, so they are built only after the tables above are
			// filled.
			AI = new AI_Napo(this);
			GBalloon = new Game_Balloon(MAX_BalloonCount,this);
			GRockon = new Game_Rockon(this);
			
			//各種バトラーカットイン用補正数値初期化
			selectViewOffsetX = -150;
			// Offsets used to place this character's cut-in on the select view.
			selectViewOffsetY = 0;

            //バトラーコスト
            BATTLER_COST = 220;
    
            //特殊能力コスト
            SPECIAL_COST[1] = 10;
			SPECIAL_COST[2] = 10;
			// Costs 150 and 200 meet the 100 threshold in canSpecial, so moves 3 and 4 start a
			// special cut-in, while moves 1 and 2 (cost 10) do not.
			SPECIAL_COST[3] = 150;
			SPECIAL_COST[4] = 200;
		}
		
		//-----特殊能力使用可能かどうか確認-----
		public override bool canSpecial(int special_number) 
		{
			// Checking and paying happen together, so a true result has already spent the gauge.
			// With a gauge of 160, move 3 (150) is paid, starts a cut-in and returns true; move 4
			// (200) returns false and spends nothing.
			if(MonzetuGage >= SPECIAL_COST[special_number]) 
			{
				MonzetuGageLevelDown(SPECIAL_COST[special_number]);
				if(SPECIAL_COST[special_number] >= 100)
                    BDF.Game_Screen.CutinStart(Game_Screen.CUTIN_TYPE.SPECIAL, PLAYER_ID);
				return true;
			} 
			else 
				return false;
		}
		
		//-----ダメージを受けた時の処理----
		public override bool GetDamage(Game_Battler AttackBattler,int DamageValue,int PiyoriValue,
			int InvicibleValue,int x,int y,double VectorForceX,double VectorForceY) 
		{
            // Stays false on the boss path; on the normal path it becomes true only when a hit
            // lands with no balloons left.
            bool isFlight = false;

            // Boss hits refill the balloons to 4 every time and add the damage times 1.25,
            // truncated, to both boss totals. For example, 20 adds 25 and 13 adds 16; Damage_Value
            // gets half, so 20 gives 10.
            if (bBossFlag)
            {
                GBalloon.BalloonCount = 4;
                BOSS_TotalDamage += (int)(DamageValue * 1.25);
                USER.BossTotalDamage += (int)(DamageValue * 1.25);
                Damage_Value = DamageValue / 2;
                InvincibleCount = 20;
                BDF.Game_Sound.PlaySE(Game_Sound.SE.BOSSHIT);
                BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(39, this);
                Status_Invisible = false;

                // Strictly greater, so a total exactly equal to BOSS_MAXHP does not yet defeat the
                // boss.
                if (BOSS_TotalDamage > BOSS_MAXHP)
                {
                    SetDeathFlight("", AttackBattler);
                    // The screenshot flag is raised only when the local player landed the
                    // defeating hit.
                    if (AttackBattler.PLAYER_ID == BDF.Game_Battlers.MY_ID)
                    {
                        BDF.Game_Screen.bScreenShot = true;
                    }
                }

            }
            else
            {
                // Tested before CrashBalloon runs, so it reflects the balloon count as the hit
                // arrived.
                if (GBalloon.BalloonCount == 0)
                {
                    isFlight = true;
                }

                // A balloon pops only when balloons remain and SPECIAL_CRASH_BALLOON is set; the
                // pop is credited to the attacker's USER.
                if (GBalloon.BalloonCount > 0 & SPECIAL_CRASH_BALLOON)
                {
                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(5, this);
                    Status_Bomb = true;
                    GBalloon.CrashBalloon();
                    AttackBattler.USER.CrashBalloonCount++;
                }

                // The regular damage runs whether or not a balloon popped.
                SetDefaultDamage(DamageValue, PiyoriValue, InvicibleValue, x, y, VectorForceX, VectorForceY);
            }

            return isFlight;
		}

        //-----ダメージを受けた時の処理----
        public override bool GetDamage(Game_Object gameObject, int DamageValue, int PiyoriValue,
            int InvicibleValue, int x, int y, double VectorForceX, double VectorForceY)
        {
            // Same as the battler overload, except that the damage is divided by 1.25,
            // invincibility is 50, credit goes to the object's owner and the defeating hit returns
            // before the sound and flash.
            bool isFlight = false;

            if (bBossFlag)
            {
                GBalloon.BalloonCount = 4;
                // Division here, unlike the battler overload: 20 adds 16 and 13 adds 10 after
                // truncation.
                BOSS_TotalDamage += (int)(DamageValue / 1.25);
                USER.BossTotalDamage += (int)(DamageValue / 1.25);
                Damage_Value = DamageValue / 2;
                InvincibleCount = 50;

                if (BOSS_TotalDamage > BOSS_MAXHP)
                {
                    SetDeathFlight("", gameObject.OwnerBattler);
                    if (gameObject.OwnerBattler.PLAYER_ID == BDF.Game_Battlers.MY_ID)
                    {
                        BDF.Game_Screen.bScreenShot = true;
                    }
                    // Leaving here skips the BOSSHIT sound, the flash and the Status_Invisible
                    // reset below.
                    return isFlight;
                }

                BDF.Game_Sound.PlaySE(Game_Sound.SE.BOSSHIT);
                BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(39, this);
                Status_Invisible = false;

            }
            else
            {
                if (GBalloon.BalloonCount == 0)
                {
                    isFlight = true;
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

            return isFlight;
        }
		
		//-----ダメージ時の特殊能力検査
		public override void SpecailDamage(Game_Battler crash_gb,int specail_number) 
		{
			
			// Only moves 2 and 99 react to a plain battler contact; any other number does nothing.
			switch(specail_number) 
			{

				case 2:
				case 99:
					// Reverses and doubles the other battler's velocity, so VectorX 3 becomes -6.
					// The 10 frames of invincibility then stop this branch from firing again on
					// the next contact.
					if(crash_gb.InvincibleCount == 0) 
					{	//相手を弾き返す
						crash_gb.VectorX *= -2.0f;
						crash_gb.VectorY *= -2.0f;
						crash_gb.InvincibleCount = 10;
					}
					break;
			}
		}
		//-----ダメージ時の特殊能力検査
		public override void SpecailDamage(Game_Battler crash_gb,int specail_number,Game_Object gameObject) 
		{
            // Skips all effects only when both sides are AI-driven bosses.
            if (AI.AI_MODE & bBossFlag & crash_gb.AI.AI_MODE & crash_gb.bBossFlag)
            {
                return ;
            }

			switch(specail_number) 
			{
                case 1://デフォルト三種
                case 99:
                    // The object's owner is exempt. Each velocity axis moves 0.5 toward zero per
                    // call, so 2.0 becomes 1.5 and -1.0 becomes -0.5.
                    if (crash_gb != gameObject.OwnerBattler)
                    {
                        if (crash_gb.VectorX > 0) crash_gb.VectorX -= 0.5;
                        if (crash_gb.VectorX < 0) crash_gb.VectorX += 0.5;
                        if (crash_gb.VectorY > 0) crash_gb.VectorY -= 0.5;
                        if (crash_gb.VectorY < 0) crash_gb.VectorY += 0.5;
                    }
                    break;

				case 2:		//バルーン
					break;
					
				case 3:		//皇帝玉
					break;
					
				case 4:		//皇帝列車
					// The train hits only a target that is neither invincible nor stunned.
					if(crash_gb.InvincibleCount == 0 &
						!crash_gb.Status_PIYORI) 
					{	
						// vx is a field, so if objectDirection is neither 0 nor 1, the value left
						// by the previous train hit is passed on. For example, target VectorX 2
						// with object VectorX 8 gives -6 for direction 0 and 10 for direction 1.
						if(gameObject.objectDirection == 0)
							vx = crash_gb.VectorX - (gameObject.VectorX);
						if(gameObject.objectDirection == 1)
							vx = crash_gb.VectorX + (gameObject.VectorX);
							
						// Uses the target's object overload with damage 10; a true result sends
						// the target into death flight with a message naming both players.
						if(crash_gb.GetDamage(gameObject,10,1,1,
							crash_gb.X,crash_gb.Y,vx,
							crash_gb.VectorY)) 
						{
							crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME +
								" が " + PLAYER_NAME + " のナポレオン一族に逆襲された",this);
						}
						MonzetuComboCountUp();
						// One hit uses up the train: the object is marked dead, and the flash and
						// shake are placed on the target.
						gameObject.EffectObjectOut();
						gameObject.bDead = true;
						BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(1,crash_gb);
						BDF.Game_Screen.SetScreenShake(crash_gb,2);
					}
					break;

			}
		}
		
		//-----君のかつやくをみたいのです----
		public override void Specail(int number) 
		{
			// Called once per tick while a move runs. Each case reads its counter before
			// incrementing it, so a value of 0 means the first tick and fires the one-time sounds,
			// spawns and impulses. Move 1 lasts 15 ticks, moves 2 and 99 last 100, move 3 lasts 86
			// and move 4 lasts 101.
			switch(number) 
			{	
				case 1:	//ヤッター！有線ボム
					GAnim.Initialize(8);
					
					//グラフィック切り替え
					isGraphicChange = true;
					//方向転換禁止
					DirectionLock = true;
                    
                    //当たり判定の設定
                    chrTouchRect = new Rect(0,1,64,48);
                    // An empty attack rect, whereas the hip attack below uses the full body.
                    chrAttackRect = new Rect(0,0,0,0);
                    
                    
					//カウンタ品詞読み取り
					int nn = GAnim.Counter[8];
					
					// For direction 1 this gives Rect(192,144,256,192).
					if(nn >= 0)
						 chrBaseRect = 
						new Rect(128 + direction * 64,144,192 + direction * 64,192);
						
					// On the first tick only, spawns object type 61 32 units above Y2 and sets
					// VectorX to ±15 by direction.
					if(nn == 0) 
					{	 
						//オブジェクト生成
						BDF.Game_Map.map_objcts.Add
							(new Game_Object(this.X2,this.Y2 - 32,61,this));
						//効果音
					    BDF.Game_Sound.PlaySE(Game_Sound.SE.BROWN_BOM);
						BDF.Game_Sound.PlaySE(Game_Sound.SE.THROWING);
						if(direction == 0) 
						{
							VectorX = -15;
						} else 
						{
							VectorX = 15;
						}
					}
					
					//カウンタ加算
					GAnim.Counter[8]++;
					//カウンタ読み取り
					if(GAnim.Counter[8] >= 15)
					{
						//カウンタ処理終了
						this.Status_UseSpecail = false;
						GAnim.Counter[8] = 0;
					}
					break;
				case 2:	//ナポレオン必殺ヒップアタック
					GAnim.Initialize(9);
					//グラフィック切り替え
					isGraphicChange = true;
					//方向転換禁止
					DirectionLock = true;
				
                    //当たり判定の設定
                    chrTouchRect = new Rect(0, 1, 64, 48);
                    // Unlike move 1, the attack rect covers the whole body for the whole move.
                    chrAttackRect = new Rect(0, 1, 64, 48); 
				
					//カウンタ品詞読み取り
					int no = GAnim.Counter[9];

					//カウンタ処理
					if(no >= 0) {
					// The cell column is 128 for direction 0 and 192 otherwise.
					if(direction == 0) 
					{
						chrBaseRect = new Rect(128,96,192,144);
					}
					else 
					{
						chrBaseRect = new Rect(192,96,256,144);
					}
					}
					
					
					// The 100 frames of invincibility match the move's 100-tick length.
					if(no == 0) 
					{
						//効果音----
						BDF.Game_Sound.PlaySE(Game_Sound.SE.CANON1);
						//---------
						VectorY = 10;
						InvincibleCount = 100;
					}
					
					//カウンタ加算
					GAnim.Counter[9]++;
					//カウンタ読み取り
					if(GAnim.Counter[9] >= 100)
					{
						//カウンタ処理終了
						this.Status_UseSpecail = false;
						GAnim.Counter[9] = 0;
					}
					break;
				case 3:	//ドリームインミラクル☆
					GAnim.Initialize(10);
					//グラフィック切り替え
					isGraphicChange = true;
					//方向転換禁止
					DirectionLock = true;

                    //当たり判定の設定
                    chrTouchRect = new Rect(0, 1, 64, 48);
                    // An empty attack rect, as in move 1.
                    chrAttackRect = new Rect(0, 0, 0, 0); 
				
				
					//カウンタ品詞読み取り
					int n = GAnim.Counter[10];
					// The timer divided by 64, modulo 3, cycles through columns 256, 320 and 384.
					// From tick 80 to the end no new cell is chosen, so the last one stays.
					if(n >= 0 & n < 80) chrBaseRect = 
						new Rect(256 + ((BDF.Game_System.GameTimer.Time / 64) % 3) * 64,144,
						320 + ((BDF.Game_System.GameTimer.Time / 64) % 3) * 64,192);
					
					// Only the opening tick plays the sound.
					if(n == 0) 
					{
						//効果音
						BDF.Game_Sound.PlaySE(Game_Sound.SE.ENERGY_UP);
					}
					//カウンタ加算
					GAnim.Counter[10]++;
					//カウンタ読み取り
					if(GAnim.Counter[10] > 85)
					{
						//フライトゲージが 128 ならクラスチェンジ、それ以外はシャドー
						if(flightGageCount == 128) 
						{
							// The move only records the balloon count, position, gauge limit,
							// crisis flag and crash flag, then sets bChangeClass. The exact value
							// 128 is needed, so 127 gives a shadow instead.
							ChangeClassBalloonCount = GBalloon.BalloonCount;
							bChangeClassX = X;
							bChangeClassY = Y;
							bChangeClass = true;
							ChangeClassMonzetuLimit = MonzetuLimitGage;
							bChangeClassCrisis = CrisisFieldUsed;
							bChangeClassSpecialCrash = SPECIAL_CRASH_BALLOON;
				
						} else
						{
							//使用カウンタ　0 に戻す
							ShadowUseCount = 0;
							//シャドー
							Status_Shadow = true;
						}
						//カウンタ処理終了
						this.Status_UseSpecail = false;
						GAnim.Counter[10] = 0;
					}
					
					break;
                case 4://バルーンの細道
                    GAnim.Initialize(11);
                    //グラフィック切り替え
                    isGraphicChange = true;
                    //方向転換禁止
                    DirectionLock = true;

                    //当たり判定の設定
                    chrTouchRect = new Rect(32, 1, 64, 64);
                    // Unlike the other moves, the hit boxes here split the body at 32 and reach 64
                    // high, matching the 80-tall cell chosen below.
                    chrAttackRect = new Rect(0, 0, 32, 64); 
                    
                    
                    //カウンタ品詞読み取り
                    int ni = GAnim.Counter[11];

                    //カウンタ処理
                    if (ni >= 0)
                    {
                        // Velocity is zeroed every tick, so the battler stays in place for the
                        // whole move.
                        VectorX = 0;
                        VectorY = 0;
                        //方向転換
                        if (direction == 0)
                        {
                            chrBaseRect = new Rect(256, 48, 320, 128);
                        }
                        else
                        {
                            chrBaseRect = new Rect(320, 48, 384, 128);
                        }
                    }


                    // Two sounds open the move, on its first tick only.
                    if (ni == 0)
                    {
                        //効果音----
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.FUE);
                        //---------
                        //効果音----
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.OYAJI_IMPACT_APPEND);
                        //---------
                    }

                    // Fires on ticks 0, 5, …, 100, so 21 objects spawn in all.
                    if (ni % 5 == 0)
                    {
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.CANON1);
                        int waku;
                        if (direction == 0)
                        {
                            // The x position is the map width minus 80 for direction 0, and 0
                            // otherwise.
                            waku = BDF.Game_Map.Width- 80;
                        }
                        else
                        {
                            waku = 0;
                        }
                        // An even random value spawns type 62 at Y2+96; an odd one spawns type 63
                        // at Y2+64.
                        if (BDF.Game_System.GetRandomize160() % 2 == 0)
                        {
                            BDF.Game_Map.map_objcts.Add
                                (new Game_Object(waku, Y2 + 96, 62, this));
                        }
                        else
                        {
                            BDF.Game_Map.map_objcts.Add
                                (new Game_Object(waku, Y2 + 64, 63, this));
                        }
                    }

                    //カウンタ加算
                    GAnim.Counter[11]++;
                    //カウンタ読み取り
                    if (GAnim.Counter[11] > 100)
                    {
                        //カウンタ処理終了
                        this.Status_UseSpecail = false;
                        GAnim.Counter[11] = 0;
                    }
                    break;
                case 99:
                    // Shares counter slot 11 with move 4, and combines the hip attack's cells and
                    // hit boxes with move 1's throw.
                    GAnim.Initialize(11);

                    //グラフィック切り替え
                    isGraphicChange = true;
                    //方向転換禁止
                    DirectionLock = true;

                    //当たり判定の設定
                    chrTouchRect = new Rect(0, 1, 64, 48);
                    chrAttackRect = new Rect(0, 1, 64, 48);


                    //カウンタ品詞読み取り
                    int o = GAnim.Counter[11];

                    //カウンタ処理
                    if (o >= 0)
                    {
                        if (direction == 0)
                        {
                            chrBaseRect = new Rect(128, 96, 192, 144);
                        }
                        else
                        {
                            chrBaseRect = new Rect(192, 96, 256, 144);
                        }
                    }


                    // Both first-tick blocks run on the same tick: Y drops by one, invincibility
                    // is set to 100, the object spawns and VectorX is set.
                    if (o == 0)
                    {
                        //効果音----
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.CANON1);
                        //---------
                        Y--;
                        InvincibleCount = 100;
                    }
                    if (o == 0)
                    {
                        //オブジェクト生成
                        BDF.Game_Map.map_objcts.Add
                            (new Game_Object(this.X2, this.Y2 - 32, 61, this));
                        //効果音
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.BROWN_BOM);
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.THROWING);
                        if (direction == 0)
                        {
                            VectorX = -15;
                        }
                        else
                        {
                            VectorX = 15;
                        }
                    }

                    //カウンタ加算
                    GAnim.Counter[11]++;
                    //カウンタ読み取り
                    if (GAnim.Counter[11] >= 100)
                    {
                        //カウンタ処理終了
                        this.Status_UseSpecail = false;
                        GAnim.Counter[11] = 0;
                    }
                    break;
			}
		}
		
		//-----ピヨリグラフィック設定------
		public override void Graphic_PIYORI() 
		{
			GAnim.Initialize(7);
			//グラフィック切り替え
			isGraphicChange = true;
            //当たり判定の設定
            chrTouchRect = new Rect(0, 1, 64, 48);
			// Unlike the other Graphic_ methods, this one runs whether or not isGraphicChange is
			// set. The cell flips between 256 and 320 every 128 timer units; for example, Time 300
			// gives 2, which is even, so 256.
			if((BDF.Game_System.GameTimer.Time / 128) % 2 == 0) 
			{
				chrBaseRect = new Rect(256,0,256 + 64,48);
			} else 
			{
				chrBaseRect = new Rect(320,0,320 + 64,48);
			}

		}
		//-----デスフライトグラフィック設定-----
		public override void Graphic_DeathFlight() 
		{
			// Uses the same cells as the stunned pose, but only when no other graphic has claimed
			// the tick.
			if(!isGraphicChange) 
			{
			GAnim.Initialize(6);
			isGraphicChange = true;
            //当たり判定の設定
            chrTouchRect = new Rect(0, 1, 64, 48);
			if((BDF.Game_System.GameTimer.Time / 128) % 2 == 0) 
			{
				chrBaseRect = new Rect(256,0,256 + 64,48);
			} else 
			{
				chrBaseRect = new Rect(320,0,320 + 64,48);
			}
				
			}
		}
		
		//-----ダメージのグラフィック-----
		public override void Graphic_Damage() 
		{
			//アニメーションカウンタ等初期化
			if(!isGraphicChange) 
			{
				GAnim.Initialize(1);
				//ダメージグラフィック設定
				isGraphicChange = true;
                //当たり判定の設定
                chrTouchRect = new Rect(0, 1, 64, 48);
				// Column 128 or 192 by direction, on the row starting at 48.
				chrBaseRect = new Rect(128 + direction * 64,48,192 + direction * 64,96);
			}
		}
		
		//-----バルーンクリエイトグラフィック-----
		public override void Graphic_CreateBalloon() 
		{
			//アニメーションカウンタ等初期化
			if(!isGraphicChange) 
			{
				// The cell alternates between columns 128 and 192 every 64 timer units.
				GAnim.Initialize(3);
				//独自グラフィック設定
				isGraphicChange = true;
                //当たり判定の設定
                chrTouchRect = new Rect(0, 1, 64, 48);
				//いつもと遭う向きに切り替え
				if((BDF.Game_System.GameTimer.Time / 64) % 2 == 0) 
				{
					chrBaseRect = new Rect(128,0,128 + 64,48);
				} else 
				{
					chrBaseRect = new Rect(192,0,192 + 64,48);
				}
			}
		}
		
		//-----バルーンクラッシュグラフィック-----
		public override void Graphic_BalloonCrash() 
		{
			//アニメーションカウンタ等初期化
			if(!isGraphicChange) 
			{
				GAnim.Initialize(2);
				//グラフィック設定
				isGraphicChange = true;
                //当たり判定の設定
                chrTouchRect = new Rect(0, 1, 64, 48);
				// Same cells as the damage pose.
				chrBaseRect = new Rect(128 + direction * 64,48,192 + direction * 64,96);
			}
		}

		//-----通常グラフィック設定
		public override void Graphic_Stand() 
		{
			if(!isGraphicChange) 
			{	
				GAnim.Initialize(0);
                isGraphicChange = true;
                //当たり判定の設定
                chrTouchRect = new Rect(0, 1, 64, 48);
				//アニメーションカウンタ
				int no = GAnim.Counter[0];
				//アニメーションパターン切り替え等
				if((BDF.Game_System.GameTimer.Time / 256) % 2 == 0) {
					// Alternates between the two standing cells every 256 timer units.
					chrBaseRect = new Rect(0,0,64,48);
				} else {
					chrBaseRect = new Rect(64,0,128,48);
				}
			}
		}
		
		//-----移動処理　左
		public override void Graphic_MoveLeft() 
		{
			//アニメーションカウンタ等初期化
			if(!isGraphicChange) 
			{
				GAnim.Initialize(4);
                isGraphicChange = true;
                //当たり判定の設定
                chrTouchRect = new Rect(0, 1, 64, 48);
                //アニメーションパターン切り替え等
				if((BDF.Game_System.GameTimer.Time / 64) % 2 == 0) 
				{
					// The left walk uses the row starting at 48; the right walk uses the row
					// starting at 96.
					chrBaseRect = new Rect(0,48,64,96);
				} else 
				{
					chrBaseRect = new Rect(64,48,128,96);
				}
			}
         } 

        //-----移動処理　右
        public override void Graphic_MoveRight() 
		{
			//アニメーションカウンタ等初期化------
			if(!isGraphicChange) 
			{
				GAnim.Initialize(4);
                isGraphicChange = true;
                //当たり判定の設定
                chrTouchRect = new Rect(0, 1, 64, 48);
                //アニメーションパターン切り替え等
				if((BDF.Game_System.GameTimer.Time / 64) % 2 == 0) 
				{
					chrBaseRect = new Rect(0,96,64,144);
				} else 
				{
					chrBaseRect = new Rect(64,96,128,144);
				}
			}
		}
		
		//-----空中移動！西南
		public override void Graphic_flightSouthWest() 
		{
			//アニメーションカウンタ等初期化
			if(!isGraphicChange) 
			{
				// All eight flight handlers use animation slot 5 and the same two cells on the row
				// starting at 144, so the flight direction never changes the sprite.
				GAnim.Initialize(5);
                isGraphicChange = true;
                //当たり判定の設定
                chrTouchRect = new Rect(0, 1, 64, 48);
                //アニメーションパターン切り替え等
				if((BDF.Game_System.GameTimer.Time / 64) % 2 == 0)
                {
					chrBaseRect = new Rect(0,144,64,192);
				} else 
				{
					chrBaseRect = new Rect(64,144,128,192);
				}
			}
		}
		
		
		//-----空中移動！西
		public override void Graphic_flightWest() 
		{
			//アニメーションカウンタ等初期化
			if(!isGraphicChange) 
			{
				GAnim.Initialize(5);
                isGraphicChange = true;
                //当たり判定の設定
                chrTouchRect = new Rect(0, 1, 64, 48);
                //アニメーションパターン切り替え等
				if((BDF.Game_System.GameTimer.Time / 64) % 2 == 0) 
				{
					chrBaseRect = new Rect(0,144,64,192);
				} else 
				{
					chrBaseRect = new Rect(64,144,128,192);
				}
			}
		}
		//-----空中移動！西北
		public override void Graphic_flightNorthWest() 
		{
			//アニメーションカウンタ等初期化
			if(!isGraphicChange) 
			{
				GAnim.Initialize(5);
                isGraphicChange = true;
                //当たり判定の設定
                chrTouchRect = new Rect(0, 1, 64, 48);
                //アニメーションパターン切り替え等
				if((BDF.Game_System.GameTimer.Time / 64) % 2 == 0) 
				{
					chrBaseRect = new Rect(0,144,64,192);
				} else 
				{
					chrBaseRect = new Rect(64,144,128,192);
				}
			}
		}
		//-----空中移動！北
		public override void Graphic_flightNorth() 
		{
			//アニメーションカウンタ等初期化
			if(!isGraphicChange) 
			{
				GAnim.Initialize(5);
                isGraphicChange = true;
                //当たり判定の設定
                chrTouchRect = new Rect(0, 1, 64, 48);
                //アニメーションパターン切り替え等
				if((BDF.Game_System.GameTimer.Time / 64) % 2 == 0) 
				{
					chrBaseRect = new Rect(0,144,64,192);
				} else 
				{
					chrBaseRect = new Rect(64,144,128,192);
				}
			}
		}
		//-----空中移動！北東
		public override void Graphic_flightNorthEast() 
		{
			//アニメーションカウンタ等初期化
			if(!isGraphicChange) 
			{
				// Identical to the other flight handlers.
				GAnim.Initialize(5);
                isGraphicChange = true;
                //当たり判定の設定
                chrTouchRect = new Rect(0, 1, 64, 48);
                //アニメーションパターン切り替え等
				if((BDF.Game_System.GameTimer.Time / 64) % 2 == 0) 
				{
					chrBaseRect = new Rect(0,144,64,192);
				} else 
				{
					chrBaseRect = new Rect(64,144,128,192);
				}
			}
		}
		//-----空中移動！南
		public override void Graphic_flightSouth() 
		{
			//アニメーションカウンタ等初期化
			if(!isGraphicChange) 
			{
				GAnim.Initialize(5);
                isGraphicChange = true;
                //当たり判定の設定
                chrTouchRect = new Rect(0, 1, 64, 48);
                //アニメーションパターン切り替え等
				if((BDF.Game_System.GameTimer.Time / 64) % 2 == 0) 
				{
					chrBaseRect = new Rect(0,144,64,192);
				} else 
				{
					chrBaseRect = new Rect(64,144,128,192);
				}
			}
		}
		//-----空中移動！南東
		public override void Graphic_flightSouthEast() 
		{
			//アニメーションカウンタ等初期化
			if(!isGraphicChange) 
			{
				GAnim.Initialize(5);
                isGraphicChange = true;
                //当たり判定の設定
                chrTouchRect = new Rect(0, 1, 64, 48);
                //アニメーションパターン切り替え等
				if((BDF.Game_System.GameTimer.Time / 64) % 2 == 0) 
				{
					chrBaseRect = new Rect(0,144,64,192);
				} else 
				{
					chrBaseRect = new Rect(64,144,128,192);
				}
			}
		}
		//-----空中移動！東
		public override void Graphic_flightEast() 
		{
			//アニメーションカウンタ等初期化
			if(!isGraphicChange) 
			{
				// Identical to the other flight handlers.
				GAnim.Initialize(5);
                isGraphicChange = true;
                //当たり判定の設定
                chrTouchRect = new Rect(0, 1, 64, 48);
                //アニメーションパターン切り替え等
				if((BDF.Game_System.GameTimer.Time / 64) % 2 == 0) 
				{
					chrBaseRect = new Rect(0,144,64,192);
				} else 
				{
					chrBaseRect = new Rect(64,144,128,192);
				}
			}
		}




    }
}

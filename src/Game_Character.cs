/*
 * Tracks one battler's state for a match: position, velocity, status flags, gauges, combo, shadow
 * trail and boss damage, plus the methods that change that state each frame. Many property setters
 * have side effects that chain together. Setting Damage_Value or PIYORI_Value can start or end the
 * PIYORI state, and setting Status_Damage or Status_Dead to true clears bonuses, the special and
 * the animation. Movement methods only change VectorX and VectorY. Death runs in two steps:
 * SetDeathFlight launches the battler, then DeathFlight is called each frame until the battler
 * falls below the map and is either recovered or marked dead. Player data, team costs, screen and
 * sound live in the static BDF objects, which are indexed by Battler_Number or PLAYER_ID.
 */
using System;
using System.Collections.Generic;

namespace BDF2007
{
	// キャラクターの状態管理
	class Game_Character : BDF
	{
		// 定数
		public const int DIRECTION_LEFT = 0;
		/// <summary>
		/// flight sets direction from these two values when left or right is pressed.
		/// </summary>
		public const int DIRECTION_RIGHT = 1;

		// 添字
		public int Battler_Number;		// プレイヤー番号(1P 2Pのように)

		// 表示位置
		public int	X;					// 左上X
		/// <summary>
		/// Integer top-left position. move_up clamps Y at 0, and DeathFlight compares Y against the
		/// map height plus 128.
		/// </summary>
		public int	Y;					// y

		/// <summary>
		/// A non-null value on the killer changes kill rewards in SetDeathFlight. It opens the
		/// cost-and-revive branch even when the victim is not an ace, and it always selects the
		/// halved cost instead of the doubled one.
		/// </summary>
		public Game_SeaMonster MyMisoTukkomi;
		public bool Status_Clockup;

		// フラグ
		public bool
			Status_Bonus,				// アイテム等でステータスが上がっている
			Status_SpecialBonus,
			Status_Shadow;

		/// <summary>
		/// These bonus backing fields are all zeroed together by InitializeBonus, which runs
		/// whenever Status_Damage or Status_Dead is set to true.
		/// </summary>
		private float _BonusmonzetuUpValue;
		private double _BonusMoveSpeed;
		private double _BonusMAX_MoveSpeed;
		private int _Bonusflight_power;
		private int _Bonusflight_chargeSpeed;
		private float _Bonuscreate_BalloonSpeed;
		/// <summary>
		/// PIYORI threshold: judgePIYORI starts the PIYORI state once the accumulated PIYORI_Value
		/// reaches this value.
		/// </summary>
		private int _Toughness;
		/// <summary>
		/// Kept between 0 and 500 and never above MonzetuLimitGage by the MonzetuGage setter.
		/// MonzetuGageLevelDown writes this field directly and only clamps it at 0.
		/// </summary>
		private float _MonzetuGage;

		/// <summary>
		/// UpdateShadow adds a position to this list and drops the oldest entry once Count reaches
		/// ShadowCount. With ShadowCount 5, the list holds at most 4 entries after each add.
		/// </summary>
		public LinkedList<Game_Shadow> ShadowXY=new LinkedList<Game_Shadow>();
		/// <summary>
		/// Counts frames between shadow samples. ShadowUseCount counts frames since the shadow
		/// started, and the shadow ends at 1000.
		/// </summary>
		public int ShadowWaitCount=0;
		public int ShadowUseCount=0;
		public int ShadowCount=5;

		public int SeedTimer=0;		// タネ化を解除するまでのカウント

			// Z座標的拡大倍率
		public double Zoom = 1;

		/// <summary>
		/// flight uses this instead of the current balloon count while Status_SEED is set, so a
		/// seeded battler gets full-balloon buoyancy.
		/// </summary>
		public int MAX_BalloonCount;

			// 以下、飛翔ゲージ制御
		public int flightGageCount = 0;
		/// <summary>
		/// 0 means the gauge is filling and 1 means it is draining. flightGageUpDown switches back
		/// to 0 only when draining reaches zero, and any other value leaves the gauge unchanged.
		/// </summary>
		public int flightGagetmp = 0;
			// 以下、ベクトル制御
		public double VectorX = 0;
		/// <summary>
		/// Velocity components. Collisions halve and exchange them, and flight pushes them while
		/// their magnitude is below 20.
		/// </summary>
		public double VectorY = 0;
		public double VectorForceX = 0;
		/// <summary>
		/// TouchCharacterExec sets this to +5 or -5 on both battlers depending on which one is
		/// further right.
		/// </summary>
		public double VectorForceY = 0;

		public int direction = DIRECTION_LEFT;
		/// <summary>
		/// Set by SetDefaultDamage, by judgePIYORI (5) and by a bomb hit (50). A touch kill
		/// requires the victim's value to be 0.
		/// </summary>
		public int InvincibleCount = 0;

		// 死んだ状態で移動中のカウント
		int DeathFlightCount = 0;

		/// <summary>
		/// Kept equal to Status_UseSpecail by that property's setter.
		/// </summary>
		public bool DirectionLock = false;
		public bool CrisisFieldUsed = false;
		/// <summary>
		/// These backing fields are public. Writing them directly skips the setter side effects:
		/// clearing bonuses, the special and the animation.
		/// </summary>
		public bool _Status_Damage = false;
		public bool _Status_UseSpecail = false;
		public bool _Status_Invisible = false;
		public bool Status_DeadFlight = false;
		public bool _Status_Dead = false;
		/// <summary>
		/// InitPIYORI clears both the flag and the counter. A positive Damage_Value assignment also
		/// ends PIYORI.
		/// </summary>
		public bool Status_PIYORI = false;
		public int Status_PIYORICount = 0;


		/// <summary>
		/// A cap below the hard 500 limit. The MonzetuGage setter lowers the gauge to this value
		/// when the assigned value exceeds it.
		/// </summary>
		public int MonzetuLimitGage = 500;
		public int OwnDamageCount = 0;

		// 接触しているオブジェクトのリストを格納する
		public List<Game_Object> StandGroundList = new List<Game_Object>();
		/// <summary>
		/// A non-empty StandGroundList means the character is standing, which is all isFlight
		/// checks.
		/// </summary>
		public List<Game_Object> TouchGroundList = new List<Game_Object>();

		public bool bVariableUse = false;

		public int ClockupValue=0;//アイテム直接取得からの派生ステータスアップ用

		// 以下、コンボ制御
		private int _MonzetuComboCount = 0;
		/// <summary>
		/// Set to 60 whenever the combo count rises. Each read of MonzetuComboViewUpValue lowers it
		/// by one, so reading the property drives the countdown.
		/// </summary>
		private int _MonzetuComboViewUpValue = 0;
		/// <summary>
		/// Extended by each combo step and capped at 750. No code in this class counts it down.
		/// </summary>
		public int MonzetuComboTimeout = 0;

		//リプレイ用
		public Game_RecordingMgr GRecordMgr = new Game_RecordingMgr();
		
		/// <summary>
		/// Accumulated through the PIYORI_Value setter, which checks the threshold on every nonzero
		/// write.
		/// </summary>
		private int _PIYORI_Value =0;
		public int alpha = 255;
		public int UseSpecailNo = 0;

		/// <summary>
		/// Capped at 350 by the Damage_Value setter.
		/// </summary>
		private int _Damage_Value =0;
		public Game_Animation GAnim = new Game_Animation();
		public bool Status_SEED = false;
		/// <summary>
		/// Set on a bomb hit in TouchCharacterExec. While set, it blocks further bomb hits on this
		/// battler and makes every isCan* check fail.
		/// </summary>
		public bool Status_Bomb = false;
		public int Status_BombCount = 0;
		public bool Status_CreateBalloon = false;


		//-- BDFBOSS関連-------

		// どれくらい食らったらアウトか
		// 値だけを記憶するようにする
		public int BOSS_MAXHP = 0;
		/// <summary>
		/// Raised by 20 per bomb hit, or 60 when the attacker's class_name is "BDFBOY". It is then
		/// compared with BOSS_MAXHP.
		/// </summary>
		public int BOSS_TotalDamage = 0;

		/// <summary>
		/// A boss never enters PIYORI, loses no balloon on a bomb hit, cannot be touch-killed, and
		/// is worth 10000 bonus score when killed with Game_Style 4.
		/// </summary>
		public bool bBossFlag = false;


		// playerにすると勘違いするのでUSERにする
		public Game_User USER
		{
			get {
				// Every member that uses USER, PLAYER_ID or PLAYER_NAME depends on Battler_Number
				// already indexing a valid entry in Game_Users.User.
				return BDF.Game_Users.User[Battler_Number];
			}
		}
		//代理プロパティ
		public int PLAYER_ID
		{
			get { return BDF.Game_Users.User[Battler_Number].PLAYER_ID; }
			// The assigned value is discarded, so PLAYER_ID always reads through to the user
			// entry.
			set { }
		}

		public string PLAYER_NAME
		{
			get { return BDF.Game_Users.User[Battler_Number].PLAYER_NAME; }
		}

		/// <summary>
		/// Resets only the movement, flight, balloon and gauge bonuses and Status_Bonus.
		/// Status_SpecialBonus, ClockupValue and _Toughness keep their values.
		/// </summary>
		public void InitializeBonus()
		{
			_BonusmonzetuUpValue = 0;
			_BonusMoveSpeed = 0;
			_BonusMAX_MoveSpeed = 0;
			_Bonusflight_power = 0;
			_Bonusflight_chargeSpeed = 0;
			_Bonuscreate_BalloonSpeed = 0;
			Status_Bonus = false;
		}
		public float BonusMonzetuUpValue
		{
			get {return _BonusmonzetuUpValue;}
			set { _BonusmonzetuUpValue=value;}
		}

		public double BonusMAX_MoveSpeed
		{
			get { return _BonusMAX_MoveSpeed; }
			set { _BonusMAX_MoveSpeed = value; }
		}

		public double BonusMoveSpeed
		{
			get { return _BonusMoveSpeed; }
			set { _BonusMoveSpeed = value;}
		}

		public int Bonusflight_power
		{
			get { return _Bonusflight_power; }
			set { _Bonusflight_power = value; }
		}

		public int Bonusflight_chargeSpeed
		{
			get { return _Bonusflight_chargeSpeed; }
			set { _Bonusflight_chargeSpeed = value; }
		}

		public float Bonuscreate_BalloonSpeed
		{
			get { return _Bonuscreate_BalloonSpeed; }
			set { _Bonuscreate_BalloonSpeed = value; }
		}


		public int MonzetuComboCount
		{
			get { return _MonzetuComboCount; }
			// Any increase starts the 60-frame display effect and may raise the user's best combo.
			// For example, going from 3 to 4 sets the effect to 60, while setting 0 leaves both
			// the effect and the best combo untouched.
			set
			{
				// 新記録更新時の視覚効果を出す
				if (value > _MonzetuComboCount)
					_MonzetuComboViewUpValue = 60;

				if (value > USER.MAX_MonzetuCombo)
					USER.MAX_MonzetuCombo = value;

				_MonzetuComboCount = value;
			}
		}

		public int MonzetuComboViewUpValue
		{
			get
			{
				// The value is decremented before it is returned. The first read after a rise
				// returns 59, and reading twice per frame halves the effect's length.
				if (_MonzetuComboViewUpValue > 0) 
					_MonzetuComboViewUpValue--;
				return _MonzetuComboViewUpValue;
			}
			set {_MonzetuComboViewUpValue=value;}
		}

		public void MonzetuComboCountUp(bool gageUp)
		{
			// The increment goes through the setter, so the display effect and the best-combo
			// record update.
			MonzetuComboCount += 1;
			// The timeout is extended using the new count. Reaching combo 3 adds 60 + 30 = 90
			// frames, before the 750 cap below.
			MonzetuComboTimeout += 60 + (MonzetuComboCount * 10);
			
			// Integer division: combo 4 adds 0, combo 5 adds 1 and combo 12 adds 2. The result
			// passes through the MonzetuGage clamps.
			if (gageUp)MonzetuGage += (MonzetuComboCount / 5);

			// ほんと、あっというまにゲージがたまるので温情措置
			if (MonzetuComboTimeout > 750)
				MonzetuComboTimeout = 750;
		}
		public void MonzetuComboCountUp()
		{
			// The parameterless form always raises the gauge as well.
			MonzetuComboCountUp(true);
		}
		public int Toughness
		{
			get { return _Toughness; }
			set { _Toughness = value; }
		}
		public int PIYORI_Value
		{
			get { return _PIYORI_Value; }
			set { 
				// The value is stored first because judgePIYORI reads it back through the getter.
				_PIYORI_Value = value;

				if (value == 0) {
					InitPIYORI();
				} else {
					judgePIYORI();
				}
			}
		}

		private void judgePIYORI ()
		{
			// 張り倒されていない状態で
			if (!Status_PIYORI) {
				// BOSSの場合はPIYORIにならない
				if (bBossFlag == true)
					return;

					// PIYORIが獲得したタフネス以上になったら
				if (PIYORI_Value >= Toughness) {
						// PIYORI状態にする
						Damage_Value = 0;
						// This writes back through the setter, which calls InitPIYORI.
						// Status_PIYORI must therefore be set after this line, or the nested reset
						// would clear it again.
						PIYORI_Value = 0;
						
						VectorY=-10;
						Y--;
						
						// For example, with Toughness 100, PIYORI_Value at 80 plus 30 gives 110 ≥
						// 100. The battler is stunned, both values reset to 0, VectorY becomes -10
						// and invincibility lasts 5.
						InvincibleCount=5;
						
						
						Status_PIYORI = true;
				}
			}
			else
			{
				// Any nonzero write while already in PIYORI ends the state instead of adding to
				// it.
				InitPIYORI();
			}
		}


		private void InitPIYORI()
		{
			Status_PIYORI = false;
			Status_PIYORICount = 0;
		}

		public int Damage_Value
		{
			get { return _Damage_Value; }
			set { 
				// 受けるダメージに限界値を作る
				if (value > 350) value = 350;
				// For example, 300 + 80 is stored as 350. Because the cap applies to the sum,
				// repeated += writes stop at 350.
				_Damage_Value = value;

				// ダメージを受けた場合勝手にPIYORIはもどる
				if (value > 0) InitPIYORI();
			}
		}

		/// <summary>
		/// Subtracts from the field directly, so MonzetuLimitGage plays no part and only the lower
		/// bound of 0 applies.
		/// </summary>
		public void MonzetuGageLevelDown(int down_gage)
		{
			_MonzetuGage -= down_gage;
			if (_MonzetuGage < 0) _MonzetuGage = 0;
		}

		public int MonzetuLevel
		{
			get {
				// The float gauge is divided and truncated, so 250 gives level 2 and 500 gives
				// level 5.
				return (int)(_MonzetuGage / 100);
			}
		}

		// -----心頭滅却ゲージ----------

		public float MonzetuGage
		{
			get { return _MonzetuGage; }
			set { 
				// The value is clamped to 0..500 first. The limit check below compares the raw
				// assigned value: with a limit of 300, assigning 450 stores 300, and a negative
				// value ends as 0.
				_MonzetuGage = value;
				if (_MonzetuGage > 500) _MonzetuGage = 500;
				if (_MonzetuGage < 0) _MonzetuGage = 0;

				// 上限値を超えないように
				if (MonzetuLimitGage < value) _MonzetuGage = MonzetuLimitGage;
			}
		}

		public bool Status_Damage
		{
			get { return _Status_Damage; }
			set
			{
				// The assignment inside the condition stores the flag, and the block runs only
				// when it is true. Setting false just clears the flag.
				if (_Status_Damage = value)
				{
					InitializeBonus();
					Status_UseSpecail = false;
					_Status_Invisible = false;
					Status_UseSpecail = false;
					GAnim.Initialize();
				}
			}
		}

		public bool Status_UseSpecail
		{
			get { return _Status_UseSpecail; }
			set {
				// Using a special locks the direction, and ending it unlocks it. Status_Damage and
				// Status_Dead rely on this to unlock.
				DirectionLock = value;
				_Status_UseSpecail = value; 
			}
		}

		public bool Status_Invisible 
		{
			get { return _Status_Invisible; }
			set { _Status_Invisible = value; }
		}

		public bool Status_Dead
		{
			get { return _Status_Dead; } 
			set {
				// Same pattern as Status_Damage, but invisibility is left as it was.
				if (_Status_Dead = value)
				{
					InitializeBonus();
					Status_UseSpecail = false;
					GAnim.Initialize();
				}
			}
		}

		public void move_left(double MoveSpeed,double MAX_MoveSpeed)
		{
			if (isCanMove())
			{
				// Acceleration is added only while the speed magnitude is under the cap, so the
				// cap can be overshot by one step. With MoveSpeed 1.5, a cap of 6 and VectorX at
				// -5, the result is -6.5 and then no further push.
				if (Math.Abs(VectorX) < MAX_MoveSpeed)
					VectorX -= MoveSpeed;
			}
		}
		public void move_right(double MoveSpeed ,int chrBaseWidth,double MAX_MoveSpeed)
		{
			if (isCanMove())
			{
				// The check uses the absolute value, so moving left faster than the cap also
				// blocks pushing right.
				if (Math.Abs(VectorX) < MAX_MoveSpeed) 
					VectorX += MoveSpeed;
			}
		}

		public void move_up(int move_spd)
		{
			// Changes Y directly instead of VectorY, and clamps only at the top edge.
			Y -= move_spd;
			if (Y < 0)
			{
				Y = 0;
			}
		}

		// SEED化できるかの返事ねー。
		public bool canSEED(Game_User gu, Game_Battler gb)
		{
			// Each class-name branch pairs a class condition on gb with a full gauge (500, the
			// setter's maximum). The death checks apply to this character, not to gb.
			if (gb.class_name == "DAN" && gb.Damage_Value > 0
				&& gb.MonzetuGage == 500 && 
				(Status_DeadFlight == false && Status_Dead == false)) return true;

			if (gb.class_name == "ほたる" && gb.MonzetuComboCount > 100
				&& gb.MonzetuGage == 500
				&& Status_DeadFlight == false && Status_Dead == false) return true;

			if (gb.class_name == "リエス"
				&& gb.Status_UseSpecail == true && gb.MonzetuGage == 500 && 
				(Status_DeadFlight == false && Status_Dead == false)) return true;
			if (gb.class_name == "親父スーパーマン" && gb.Status_PIYORI == true
				&& gb.MonzetuGage == 500 && 
				(Status_DeadFlight == false && Status_Dead == false)) return true;
			if (gb.class_name == "デックン" && gb.MonzetuGage == 500 
				&& (Status_DeadFlight == false && Status_Dead == false)) return true;
			if (gb.class_name == "サイレーン" && gb.Damage_Value > 0
				&& gb.MonzetuGage == 500 && (Status_DeadFlight == false && Status_Dead == false)) return true;
			if (gb.class_name == "スカイ"
				&& gb.Status_UseSpecail == true && gb.MonzetuGage == 500 &&
				(Status_DeadFlight == false && Status_Dead == false)) return true;
			if (gb.class_name == "ルシファー"
				&& gb.MonzetuGage == 500 && Status_DeadFlight == false
				&& gb.AI.AI_MODE == true && Status_Dead == false) return true;
			// This branch is nested under gb's user having bUseSkytan. It needs gb to have no
			// balloons, and it checks only Status_Dead, not Status_DeadFlight.
			if (gb.class_name == "ミッシェル" && gb.USER.bUseSkytan == true)
				if (gb.GBalloon.BalloonCount == 0
					&& gb.MonzetuGage == 500 && Status_Dead == false) return true;
			if (gb.class_name == "大森喜一" && gb.Status_PIYORI == true
				&& gb.MonzetuGage == 500 && (Status_DeadFlight == false && Status_Dead == false)) return true;
			return false;
		}

		public void UpdateShadow()
		{
			if (Status_Shadow)
			{
				// Runs once per call while the shadow is active. With MAX_ShadowWaitCount 3, a
				// position is sampled on every third call.
				ShadowWaitCount++;
				if(BDF.Game_System.MAX_ShadowWaitCount==ShadowWaitCount)
				{
					ShadowXY.AddLast(new Game_Shadow(X,Y));
					if (ShadowXY.Count >= ShadowCount)
					{
						ShadowXY.RemoveFirst();
					}
					ShadowWaitCount=0;
				}

				// ShadowUseCount reaches 1000 after 1000 counted calls, and the next call plays
				// the sound and clears the shadow.
				if (1000 <= ShadowUseCount)
				{
  					BDF.Game_Sound.PlaySE(Game_Sound.SE.DARKNESS);
					ClearShadow();
				}
				else
				{
					ShadowUseCount++;
				}
			}
		}

		//Shadow使用終了
		public void ClearShadow()
		{
			// ShadowWaitCount is not reset here, so a later activation continues from the partial
			// count.
			ShadowUseCount=0;
			Status_Shadow = false;
			ShadowXY.Clear();
		}



		// 死亡エフェクト
		public void DeathFlight(Game_Battler gb)
		{
			// The absolute value makes the body fall whatever the sign of Gravity. This method
			// changes only VectorY, and the fall-out test reads Y as it stands.
			VectorY+= Math.Abs(BDF.Game_Map.Gravity);
			
			// 画面外まで落ちたら死亡
			if(Y > BDF.Game_Map.Height+128)
			{
				DeathFlightCount = 0;
				// This goes through the setter, so bonuses, the special and the animation are
				// cleared before recovery is attempted.
				Status_Dead = true;

					// 復帰できる場合は復帰してくる
					if (BDF.Game_System.RecoveryPlayer(gb)) {
					// On recovery, the method returns before clearing Status_DeadFlight and before
					// counting this frame.
					return;
				}

				Status_DeadFlight = false;
			}

			DeathFlightCount++;
		}

		public void SetDeathFlight(string DeadResonMessage)

		{
			if (Status_DeadFlight == false && Status_DeadFlight == false)
			{
				// Without a killer, the battler is launched up and to the left, and the death
				// count and team message are applied only once because of the flag check.
				VectorX = -20;
				VectorY = -20;
				if (PLAYER_ID == BDF.Game_Battlers.MY_ID)
				{ // -- 自機の場合はスクリーンショット
				   		BDF.Game_Screen.bScreenShot = true;
				}

				DeathFlightCount = 0;
				Status_DeadFlight = true;
				// プレイヤーのデータに死んだ回数を記録
				USER.DeadPlayerCount++;
				// -- チーム専用のメッセージを表示してくれる
				BDF.Game_System.SetTeamMessage(USER.TeamID,DeadResonMessage);
			}
		}

		public void SetDeathFlight(string DeadResonMessage, Game_Battler KillerGb)

		{
			// When KillerGb is null, only the launch at the end runs: no stats, messages or costs
			// change.
			if (Status_DeadFlight == false)
			{
				String AceMsg="";
				if (KillerGb != null)
				{
					// -- 自機が関わっていればスクリーンショット
						if (KillerGb.PLAYER_ID == BDF.Game_Battlers.MY_ID || PLAYER_ID == BDF.Game_Battlers.MY_ID)
						{
							BDF.Game_Screen.bScreenShot = true;
						}
					// プレイヤーのデータに殺人数を記録
					KillerGb.USER.TotalKillPlayerCount++;
					KillerGb.USER.StageKillPlayerCount++;
					KillPlayerVoice(KillerGb.USER.StageKillPlayerCount);
					
					//AIにキルされた場合のボーナスは少なめ
					if(BDF.Game_Battlers.Battler[PLAYER_ID].AI.AI_MODE==false){ //通常時仕様
						//-- キルした場合ゲージが増える
						KillerGb.MonzetuGage += 200;
					}else{
						//AI特別仕様
						KillerGb.MonzetuGage += 50;
					}

					// With Game_Style 4, killing a boss adds 10000 to the bonus score and any
					// other kill adds 200.
					if(BDF.BDFPacket.Game_Style==4)
					{
							//ボス戦で勝利したらスコア大量アップ
							if (bBossFlag == true)
							{
								BDF.Game_System.GameBonusScore=BDF.Game_System.GameBonusScore+10000;
							}
							else
							{
								BDF.Game_System.GameBonusScore=BDF.Game_System.GameBonusScore+200;
							}
					}

					
					
					if(KillerGb.PLAYER_ID == BDF.Game_Battlers.MY_ID)
					{
						BDF.Game_Screen.KillPlayerMsgCount=0;
						BDF.Game_Screen.bKillPlayerMsgShow=true;
					}

					// -- エースかどうか調べる
					bool isAce = BDF.Game_Player.GetAceBattlerID(USER.TeamID)
						== USER.PLAYER_ID;

					// -- チーム専用のメッセージを表示してくれる
					BDF.Game_System.SetTeamMessage(USER.TeamID,
						DeadResonMessage);
					// エースならエースといわれます
					if (isAce == true)
						AceMsg = "エース";

					BDF.Game_System.SetTeamMessage(KillerGb.USER.TeamID,
						KillerGb.USER.PLAYER_NAME+" が "+AceMsg+USER.PLAYER_NAME+" を撃破!!");
					// maxCost caps every TeamCostValue increase below. Game_Style 2 uses BASE_COST
					// and every other style uses MULTI_BASE_COST.
					int maxCost;
					if(BDF.BDFPacket.Game_Style==2)
						maxCost = BDF.Game_System.BASE_COST;
					else
						maxCost = BDF.Game_System.MULTI_BASE_COST;
					if(BDF.BDFPacket.Game_Style==4)
					{
						if (bBossFlag == true)
						{

							// For example, a boss with BATTLER_COST 100 adds 700 to the killer's
							// team, then the total is capped at maxCost.
							BDF.Game_System.TeamCostValue[KillerGb.USER.TeamID] += BDF.Game_Battlers.Battler[PLAYER_ID].BATTLER_COST * 7;

							// 最大値を超えないようにだな
							if (BDF.Game_System.TeamCostValue[KillerGb.USER.TeamID] > maxCost)
							{
								BDF.Game_System.TeamCostValue[KillerGb.USER.TeamID] = maxCost;
							}
						}
					}
					
					// The cost gain is skipped for Game_Style 5 and for same-team kills. The
					// revive loop below still runs in those cases.
					if (isAce == true || KillerGb.MyMisoTukkomi != null)
					{
						//チームランチじゃない　＆＆　自分のチームでない
						if(BDF.BDFPacket.Game_Style != 5 && USER.TeamID != KillerGb.USER.TeamID)
						{
							//-- キルした側がエースならコストが倍で増える
							if (BDF.Game_Player.GetAceBattlerID(KillerGb.USER.TeamID) == KillerGb.USER.PLAYER_ID && KillerGb.MyMisoTukkomi == null)
							{
								// An ace killer without MyMisoTukkomi gains twice the victim's
								// cost. All other cases gain half by integer division, so a cost
								// of 3 gives 1.
								BDF.Game_System.TeamCostValue[KillerGb.USER.TeamID] += BDF.Game_Battlers.Battler[PLAYER_ID].BATTLER_COST * 2;
							}
							else
							{
								BDF.Game_System.TeamCostValue[KillerGb.USER.TeamID] += BDF.Game_Battlers.Battler[PLAYER_ID].BATTLER_COST / 2;
							}

							// 最大値を超えないようにだな
							if (BDF.Game_System.TeamCostValue[KillerGb.USER.TeamID] > maxCost)
							{
								BDF.Game_System.TeamCostValue[KillerGb.USER.TeamID] = maxCost;
							}
							BDF.Game_Sound.PlaySE(Game_Sound.SE.GET_ACE);
						}
						// -- エース撃破したらキルした側のチームの死亡者を復帰
						foreach (Game_Battler gb in BDF.Game_Battlers.Battler)
						{
							// Every dead battler on the killer's team except the killer is passed
							// to RecoveryPlayer.
							if (gb != null)
							{
								if (gb.Status_Dead == true)
								{
									if (KillerGb.USER.TeamID == gb.USER.TeamID)
									{
										if (KillerGb != gb)
										{
											BDF.Game_System.RecoveryPlayer(gb);
										}
									}
								}
							}
						}
					
					}
					
					//-- 味方をキルした場合
					if (KillerGb.USER.TeamID == USER.TeamID)
					{
						// -- フレンドリーキルとして記録する
						KillerGb.USER.TotalKillFriendCount++;
					}

					// -- キルされたほうはキルされたカウント登録
					USER.DeadPlayerCount++;
				}

				// Unlike the one-argument form, VectorX is left as it was, so only the upward
				// launch applies.
				VectorY = -20;
				DeathFlightCount = 0;
				Status_DeadFlight = true;
			}
		}

		public void KillPlayerVoice (int count)
		{
			if (count < 5) {
			}
		}

		// 飛行処理
		public int flight(Game_Battler gb, int flight_power, int BalloonCount)
		{
			// Returns a bitmask of the moves chosen: 1 up, 2 down, 4 left, 8 right. Holding up and
			// down while airborne gives 3 with UpMove false, down plus left gives 6, and pressing
			// down on the ground gives 1.
			var moveCount = 0;
			// Keys, flight mode and direction come from gb, while the velocity changes apply to
			// this object. isFlight ignores its argument and checks only StandGroundList.
			bool flight_mode = gb.isFlight(gb.PLAYER_ID);
			
			
			//-- 上昇することを表す
			bool UpMove = false;	
			//-- 下降することを表す
			bool DownMove = false;	
			//-- 押した方向へいくことを表す
			bool RightMove = false;	
			bool LeftMove = false;	

			// 上押されているか、地上にいるか、何も押されていない場合は
			// 上昇する
			if (gb.USER.PressKey[1] || !flight_mode
				|| (gb.USER.PressKey[3] == false && gb.USER.PressKey[4] == false && gb.USER.PressKey[2]==false))
			{
				UpMove = true;
				moveCount++;
			}

			// 下おされたら降りてくる
			if (gb.USER.PressKey[2] && flight_mode == true)
			{
				DownMove = true;
				UpMove = false;
				moveCount+=2;
			}

			// 右左おされたら向きを変える
			if (gb.USER.PressKey[3])
			{
				gb.direction = Game_Character.DIRECTION_LEFT;
				RightMove = false;
				LeftMove = true;
				moveCount+=4;
			}
			else if (gb.USER.PressKey[4])
			{
				gb.direction = Game_Character.DIRECTION_RIGHT;
				RightMove = true;
				LeftMove = false;
				moveCount+=8;
			}
			
			// 浮力の計算
			double Buoyancy;
			// With balloons, each one adds a quarter of flight_power, or 1 if that is 0. For
			// example, flight_power 4 with 2 balloons gives buoyancy 2 and an upward push of 4 ×
			// 1.25 + 2 = 7.
			if (BalloonCount > 0)
			{
				// 風船１個あたりの浮力(0なら1)
				double power = flight_power * 0.25 == 0 ? 1 : flight_power * 0.25;
				if (Status_SEED == true)
				{
					Buoyancy = MAX_BalloonCount * power;
				}
				else
				{
					Buoyancy = BalloonCount * power;
				}
			}
			else
			{
				// Without balloons, buoyancy is negative when flight_power exceeds Gravity + 0.5.
				// With flight_power 4 and Gravity 1 it is -2.5, so up pushes 2.5 and down pushes
				// Gravity + 0.5 = 1.5.
				Buoyancy = -flight_power +BDF.Game_Map.Gravity+0.5;  
			}
			if (UpMove)
			{
				// With balloons, opposing velocity is zeroed first so the push changes direction
				// at once. Without balloons, the existing momentum is kept.
				if (VectorY > 0 & BalloonCount > 0)
				{
					VectorY = 0;
				}
				// Like the horizontal checks, the push is applied only while the magnitude is
				// below 20, so the cap can be exceeded by one push.
				if (Math.Abs(VectorY) < 20)
					VectorY -= (flight_power * 1.25 + Buoyancy);
			}
			
			if (DownMove)
			{
				if (VectorY < 0 & BalloonCount > 0)
				{
					VectorY = 0;
				}
				
				if (Math.Abs(VectorY) < 20)
				{
					VectorY += (flight_power + Buoyancy);
				}
			}
			if (RightMove)
			{
				
				if (VectorX < 0 & BalloonCount > 0)
				{
					VectorX = 0;
				}
				if (Math.Abs(VectorX) < 20)
					VectorX += (flight_power + Buoyancy);
			}

			if (LeftMove)
			{

				if (VectorX > 0 & BalloonCount > 0) 
				{
					VectorX = 0;
				}
				if (Math.Abs(VectorX)<20)
					VectorX -= (flight_power + Buoyancy);
			}
			
			return moveCount;
		}

		// FLIGHTゲージの増減
		public void flightGageUpDown(int charge_speed)
		{
			// No code here sets flightGagetmp to 1. It changes only when draining hits zero.
			switch (flightGagetmp)
			{
				// ゲージ増加状態の時
				case 0:
					// 増加していき最大値の128を超えたらストップ
					flightGageCount += charge_speed;
					if (flightGageCount > 128)
					{
						flightGageCount = 128;
					}
					break;

				// ゲージ減少状態の時
				case 1:
					// どんどん減少していき最低値である0を下回ったらストップ
					flightGageCount -= (int)(charge_speed * 1.5);
					if (flightGageCount < 0)
					{
						flightGageCount = 0;
						flightGagetmp = 0;
					}
					break;
			}
		}

		//生存味方数
		public int isTeamMateLifeCount()
		{
			// Counts battlers on this team, including this one, that are not Status_Dead. Battlers
			// still in death flight are counted.
			int count=0;
			foreach (Game_Battler gb in BDF.Game_Battlers.Battler)
			{
				if (gb != null)
				{
					if (gb.USER.TeamID == USER.TeamID)
					{
						if (gb.Status_Dead == false)
							count++;
					}
				}
			}
			return count;
		}

		public int isTeamMateCount()
		{
			// Counts connected users rather than battlers, so dead teammates are included.
			int count = 0;
			foreach (Game_User gu in BDF.Game_Users.User)
			{
				if (gu.ConnectionOut == false)
				{
					// 同じチーム
					if (gu.TeamID == USER.TeamID)
					{
						count++;
					}
				}
			}
			return count;
		}

		public bool isTeamMate (int id)
		{
			// The argument is compared with a team ID, so callers must pass a team ID, not a
			// player ID.
			return id == USER.TeamID;
		}

		// 飛行状態の判別
		public bool isFlight(int player_no)
		{
			if (StandGroundList.Count > 0) return false;
			else return true;
		}

		// 必殺を使用中か
		public bool isUseSpecail()
		{
			return Status_UseSpecail;
		}

		public bool canCrisisField(Game_User gu)
		{
			// Needs a full gauge, specials not locked on screen, and no crisis already active for
			// gu's team.
			return (MonzetuGage == 500 && BDF.Game_Screen.b_LOCK_SPECIAL == false
				&& BDF.Game_System.bCrisisTeam[gu.TeamID] == false);
		}

		// オブジェクトをすり抜けるか
		public bool isCanThroughObject()
		{
			// Dead and dying characters pass through objects.
			if (Status_Dead || Status_DeadFlight) return true;
			else return false;
		}

		public bool isCanSpecial()
		{
			// isCanCreateBalloon, isCanFlight and isCanMove repeat these checks without the screen
			// lock. Each must be changed separately.
			if (Status_PIYORI == false && Status_Bomb == false
				&& Status_UseSpecail == false && Status_Damage == false
				&& Status_Dead == false && Status_DeadFlight == false 
				&& BDF.Game_Screen.b_LOCK_SPECIAL == false)
			{
				return true;
			}
			else return false;
		}

		public bool isCanCreateBalloon()
		{
			if (Status_PIYORI == false && Status_Bomb == false
				&& Status_UseSpecail == false && Status_Damage == false
				&& Status_Dead == false && Status_DeadFlight == false)
			{
				return true;
			}
			else return false;
		}

		public bool isCanFlight()
		{
			if (Status_PIYORI == false && Status_Bomb == false
				&& Status_UseSpecail == false && Status_Damage == false 
				&& Status_Dead == false && Status_DeadFlight == false)
			{
				return true;
			}
			else return false;
		}

		// キャラクターの移動
		public bool isCanMove()
		{
			if (Status_PIYORI == false && Status_Bomb == false
				&& Status_UseSpecail == false && Status_Damage == false
				&& Status_Dead == false && Status_DeadFlight == false)
			{
				return true;
			}
			else return false;
		}

		// ダメージ処理
		public void SetDefaultDamage(int DamageValue,int PiyoriValue,
			int InvicibleValue, int x, int y, double VectorForceX, double VectorForceY)
		{
			// Position and velocity are overwritten with the hit's values before any state
			// changes.
			X = x;
			Y = y;
			VectorX = VectorForceX;
			VectorY = VectorForceY;
			// This setter clears bonuses, the special and the animation before the damage is
			// added.
			Status_Damage = true;

			if(BDF.BDFPacket.Game_Style==2 ||
				 BDF.BDFPacket.Game_Style==5)
			{
				// ServerDamageBase is truncated to int and added to every hit in Game_Style 2 and
				// 5.
				Damage_Value += DamageValue + (int)BDF.Game_System.ServerDamageBase;
			}
			else
			{
				Damage_Value += DamageValue;
			}
			// The Damage_Value write above has already ended any PIYORI. For example, with
			// Toughness 100, PIYORI at 90 plus 20 starts a new PIYORI, which also resets
			// Damage_Value to 0.
			PIYORI_Value += PiyoriValue;
			// Runs after the PIYORI check, so it overrides the invincibility of 5 that judgePIYORI
			// may have set.
			InvincibleCount = InvicibleValue;
		}

		// キャラクター同士の衝突
		public void TouchCharacterExec(Game_Battler gb, Game_Battler gb2, bool checkTheCharacter)
		{
			// キャラクター右→キャラクター左
			if (gb.X2 + gb.chrTouchRect.Left > gb2.X2 + gb2.chrTouchRect.Left)
			{
				// When gb is further right, gb2 is placed just left of gb, shifted by its own
				// VectorX. If gb2 would leave the map, it is clamped and gb is moved to stay
				// beside it.
				gb2.X2 = (int)(gb.X2 - gb2.chrTouchRect.Left - gb2.chrTouchRect.Right - 1 + gb2.VectorX);

				// 画面外に出ないように
				if (gb2.X2 + gb2.chrTouchRect.Right > BDF.Game_Map.Width)
				{
					gb2.X2 = BDF.Game_Map.Width - gb2.chrTouchRect.Right;
					gb.X2 = gb2.X2 - gb.chrTouchRect.Right - 1;
				}

				if (gb2.X2 + gb2.chrTouchRect.Left < 0)
				{
					gb2.X2 = 0;
					gb.X2 = gb2.X2 + gb2.chrTouchRect.Left + gb2.chrTouchRect.Right + 1;
				}

				// Velocity exchange: gb with VectorX 6 ends with -3, and gb2 gets 3.
				gb.VectorX /= 2;
				gb2.VectorX = gb.VectorX;
				gb.VectorX = -gb.VectorX;

				// ベクトルの設置
				if (gb.X + gb.chrTouchRect.Left > gb2.X + gb2.chrTouchRect.Left)
				{
					gb.VectorForceX = 5;
					gb2.VectorForceX = -5;
				}
				if (gb.X + gb.chrTouchRect.Left < gb2.X + gb2.chrTouchRect.Left)
				{
					gb.VectorForceX = -5;
					gb2.VectorForceX = 5;
				}
			}

			if (gb.X2 + gb.chrTouchRect.Left < gb2.X2 + gb2.chrTouchRect.Left)
			{
				// The mirror case leaves a 10-pixel gap and shifts by gb's VectorX instead of
				// gb2's.
				gb2.X2 = (int)(gb.X2 + gb.chrTouchRect.Left + gb.chrTouchRect.Right + 10 + gb.VectorX);

				if (gb2.X2 + gb2.chrTouchRect.Right > BDF.Game_Map.Width)
				{
					gb2.X2 = BDF.Game_Map.Width - -gb2.chrTouchRect.Left - gb2.chrTouchRect.Right;
					gb.X2 = gb2.X2 - gb.chrTouchRect.Left - gb.chrTouchRect.Right;
				}

				if (gb2.X2 + gb2.chrTouchRect.Left < 0)
				{
					gb2.X2 = 0;
					gb.X2 = gb2.X2 + gb2.chrTouchRect.Right;
				}

				gb.VectorX /= 2;
				gb2.VectorX = gb.VectorX;
				gb.VectorX = -gb.VectorX;

				if (gb.X + gb.chrTouchRect.Left > gb2.X + gb2.chrTouchRect.Left)
				{
					gb.VectorForceX = 5;
					gb2.VectorForceX = -5;
				}
				if (gb.X + gb.chrTouchRect.Left < gb2.X + gb2.chrTouchRect.Left)
				{
					gb.VectorForceX = -5;
					gb2.VectorForceX = 5;
				}
			}

			// Y軸
			if (gb.Y2 + gb.chrTouchRect.Top > gb2.Y2 + gb2.chrTouchRect.Top)
			{
				// Vertical overlap is not separated here. These blocks only clamp gb2 to the map,
				// move gb beside it, and exchange halved VectorY the same way as horizontally.
				if (gb2.Y2 + gb2.chrTouchRect.Bottom > BDF.Game_Map.Height)
				{
					gb2.Y2 = BDF.Game_Map.Height - gb2.chrTouchRect.Bottom;
					gb.Y2 = gb2.Y2 - gb.chrTouchRect.Bottom;
				}
				if (gb2.Y2 < 0)
				{
					gb2.Y2 = 0;
					gb.Y2 = gb2.Y2 + gb2.chrTouchRect.Bottom;
				}

				gb.VectorY /= 2;
				gb2.VectorY = gb.VectorY;
				gb.VectorY = -gb.VectorY;
			}


			if (gb.Y2 + gb.chrTouchRect.Top < gb2.Y2 + gb2.chrTouchRect.Top)
			{
				// A grounded gb2 is lifted one pixel when gb is above it.
				if (!isFlight(gb2.PLAYER_ID)) gb2.Y2 = gb2.Y2 - 1;

				if (gb2.Y2 + gb2.chrTouchRect.Bottom > BDF.Game_Map.Height)
				{
					gb2.Y2 = BDF.Game_Map.Height - gb2.chrTouchRect.Bottom;
					gb.Y2 = gb2.Y2 - gb.chrTouchRect.Bottom;
				}

				if (gb2.Y2 < 0)
				{
					gb2.Y2 = 0;
					gb.Y2 = gb2.Y2 + gb2.chrTouchRect.Bottom;
				}

				gb.VectorY /= 2;
				gb2.VectorY = gb.VectorY;

				gb.VectorY = -gb.VectorY;

			}


			if (checkTheCharacter == false)
			{
				// AI同士ではキルできない
				if (gb.AI.AI_MODE && gb2.AI.AI_MODE) return;

				// A bomb hit lands once until gb2's Status_Bomb is cleared elsewhere. The
				// knockback adds 5 along each moving axis, and a zero velocity stays zero.
				if (gb2.Status_Bomb == false)
				{
					// 画面を揺らせます
					BDF.Game_Screen.SetScreenShake(gb2, 2);
					// フラッシュだフラッシュ
					BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(5, gb2);
					if (gb2.VectorY > 0) gb2.VectorY += 5;
					if (gb2.VectorX > 0) gb2.VectorX += 5;
					if (gb2.VectorX < 0) gb2.VectorX -= 5;

					//-- ボム判定発動
					gb2.Status_Bomb = true;

					// BOSSの場合風船を削らない
					if (gb2.bBossFlag == false)
					{
						// 風船クラッシュ
						gb2.GBalloon.CrashBalloon();
					}
					else
					{
						// BOSS専用の効果音
						BDF.Game_Sound.PlaySE(Game_Sound.SE.BOSSHIT);

						// BOSS専用のエフェクト				
						BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(39, gb2);

					}

						gb2.Status_Damage = true;

						// Passes through the setter, so the damage is capped at 350 and any PIYORI
						// ends.
						gb2.Damage_Value += 20;

					if (gb2.bBossFlag == true)
					{
						// 累計ダメージ
						gb2.BOSS_TotalDamage += 20;
						
						//BOSS3の特別処理
						if (gb.class_name == "BDFBOY")
						{
							gb2.BOSS_TotalDamage += 40;
						}
						
						
						// 上限を超えたら
						if (BOSS_TotalDamage > BOSS_MAXHP)
						{
							// Past the limit, gb2's class name chooses the outcome. One class
							// stops the BGM and starts a cutin, one has no effect, and every other
							// class sets Status_DeadFlight on this object.
							if (gb2.class_name == "ミッシェル")
							{
							BDF.Game_Sound.StopBGM();

							BDF.Game_Screen.CutinStart(Game_Screen.CUTIN_TYPE.LUCIFER2_MSG, PLAYER_ID);
							
							}
							else if (gb2.class_name == "ルシファー")
							{
							}
							else
							{
								Status_DeadFlight = true;
							}
							
							
						}
					}




					// 無敵時間
					gb2.InvincibleCount = 50;

					// 心頭滅却ゲージも加算
					gb.MonzetuGage += 80;
					
					gb.USER.CrashBalloonCount++;
					gb.MonzetuComboCountUp();
				}
			}
			else
			{
				// 風船がない相手に触れたら撃破
				if (gb2.GBalloon.BalloonCount == 0  
					&& (gb.AI.AI_MODE == true || gb.class_name =="BDFBOY"))
				{
					// 無敵じゃないこと
					if (gb2.InvincibleCount == 0 && gb2.bBossFlag == false)
					{
						// ちょこっと浮き上がる感じ

						gb2.VectorY = -20;

						// The remainder keeps this knockback below 20 in magnitude.
						gb.VectorX = BDF.Game_System.GetRandomize160() % 20;
						if (gb.class_name == "BDFBOY")
						{
							gb.InvincibleCount = 20;
						}


						BDF.Game_Sound.PlaySE(Game_Sound.SE.ATK_HIT);

						// フラッシュだフラッシュ
						BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(23, gb);

						// 撃破
						gb2.SetDeathFlight(gb2.USER.PLAYER_NAME + " が " + PLAYER_NAME + " に撃破されました。", gb);
					}
				}

				// The reverse check runs independently, so both battlers can be touch-killed in
				// one call.
				if (gb.GBalloon.BalloonCount == 0
					&& (gb2.AI.AI_MODE == true || gb2.class_name == "BDFBOY"))
				{
					if (gb.InvincibleCount == 0 && gb.bBossFlag == false)
					{
						// ちょこっと浮き上がる感じ
						gb.VectorY = -20;

						gb.VectorX = BDF.Game_System.GetRandomize160() % 20;

						BDF.Game_Sound.PlaySE(Game_Sound.SE.ATK_HIT);

						// フラッシュだフラッシュ
						BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(23, gb2);

						// 撃破
						gb.SetDeathFlight(gb.USER.PLAYER_NAME + " が " + PLAYER_NAME + " に撃破されました。", gb2);
						
						if (gb.class_name == "BDFBOY")
						{	
							gb2.InvincibleCount = 20;
						}
					}
				}
			}
		}

		// 風船を生成する処理
		public void CreateBalloon(Game_Battler gb, float CreateBalloonSpeed)
		{
			// The float speed is passed straight to gb's balloon object, and this object's own
			// state is not used.
			gb.GBalloon.CreateBalloon(CreateBalloonSpeed);
		}
	}

}

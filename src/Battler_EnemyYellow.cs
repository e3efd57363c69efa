/*
 * Defines a yellow wolf enemy battler. The constructor fixes its sprite sheet, hit box, stats and
 * costs, attaches an AI_WolfYellow controller, and builds its balloon and lock-on helpers. Both
 * GetDamage overloads report whether the hit landed with no balloons left, may crash one balloon,
 * and then pass the hit to SetDefaultDamage. The Graphic_ methods pick 32 by 32 frames from the
 * sheet, choosing an animation index and alternating two adjacent columns on the game timer. All
 * of them except Graphic_PIYORI act only while isGraphicChange is false, then set it. Specials are
 * refused and their handlers do nothing.
 */
using Yanesdk.Draw;

namespace BDF2007
{
	class Battler_EnemyYellow : Game_Battler, Interface_Battler, Interface_Graphic_Pattern
	{
		public Battler_EnemyYellow(int number)
		{
			GAnim.bInitialize[0] = false;
			Battler_Number = number;
			
			//初期設定
			{
				// Rects here take left, top, right and bottom, and the touch box sits 2 pixels
				// lower than the drawn frame.
				chrBaseRect = new Rect(0, 0, 32, 32);
				chrTouchRect = new Rect(0, 2, 32, 32);
				
				this.pictuer_name = @"./dat/chr/wolf_yellow.png";
				
				class_version = 1;
				class_name = "ウルフ黄色";
				cutin_pictuer_name = "";
				crisis_pictuer_name = "";
				
				// AIはここで決める。
				AI = new AI_WolfYellow(this);

				// These costs are set even though canSpecial refuses every special.
				SPECIAL_COST[1] = 1000;
				SPECIAL_COST[2] = 1000;
				SPECIAL_COST[3] = 1000;
				SPECIAL_COST[4] = 1000;
				BATTLER_COST = 50;
				
				this.MonzetuUpValue	= 1.0f;
				
				this.MoveSpeed			= 1.0;
				this.Toughness			= 5;
				this.MAX_MoveSpeed		= 3.0;
				this.flight_power		= 4;
				this.flight_chargeSpeed = 5;
				this.create_BalloonSpeed= 1.0f;
				this.MAX_BalloonCount	= 2;
				
				// 自分に付属するクラスは自分で初期化する。
				GBalloon= new Game_Balloon(this.MAX_BalloonCount, this);
				GRockon = new Game_Rockon(this);
			}
		}
		
		public override bool canSpecial(int special_number) {
			// Returns false for every special number, so this battler never uses specials.
			return false;
		}
		#region ダメージ
		
		//	ダメージの算出
		public override bool GetDamage(Game_Battler AttackBattler, int DamageValue, int PiyoriValue, int InvicibleValue, int x, int y, double VectorForceX, double VectorForceY){
			
			bool bRet = false;
			/****ここより下に記述する****/
			//----バルーン破壊時のフラグ
			if (GBalloon.BalloonCount == 0)
			{
			  bRet = true;
			}
			
			//----バルーン破壊時のスペシャル
			if ( GBalloon.BalloonCount > 0 && this.SPECIAL_CRASH_BALLOON == true )
			{
				BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 5, this );
				Status_Bomb = true;
				GBalloon.CrashBalloon();
				AttackBattler.USER.CrashBalloonCount++;
			}
			// Default damage applies on every hit, whether or not a balloon was crashed.
			this.SetDefaultDamage(DamageValue, PiyoriValue, InvicibleValue, x, y, VectorForceX, VectorForceY);
			
			return bRet;
		}
		
		//	オブジェクトによるダメージの算出
		public override bool GetDamage(Game_Object gameObject, int DamageValue, int PiyoriValue, int InvicibleValue, int x, int y, double VectorForceX, double VectorForceY){
			bool bRet = false;
			/****ここより下に記述する****/
			
			//----バルーン破壊時のフラグ
			if (GBalloon.BalloonCount == 0)
			{
			  bRet = true;
			}
			
			//----バルーン破壊時のスペシャル
			if ( GBalloon.BalloonCount > 0 && this.SPECIAL_CRASH_BALLOON == true )
			{
				BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd( 5, this );
				Status_Bomb = true;
				GBalloon.CrashBalloon();
				gameObject.OwnerBattler.USER.CrashBalloonCount++;
			}
			
			this.SetDefaultDamage(DamageValue, PiyoriValue, InvicibleValue, x, y, VectorForceX, VectorForceY);
			return bRet;
		}
		#endregion
		
		#region スペシャル処理
		public override void SpecailDamage(Game_Battler crash_gb, int specail_number){
		}
		
		public override void SpecailDamage(Game_Battler crash_gb, int specail_number, Game_Object gameObject){
		}
		public override void Specail(int number){
		}
		#endregion
		
		// *** 02-05-绘图函数 *************************************************
		public override void Graphic_PIYORI() {
			GAnim.Initialize(7);
			isGraphicChange = true;
			this.chrTouchRect = new Rect(0, 2, 32, 32);
			// (Time / 256) % 2 is 0 for times 0 to 255 and 1 for 256 to 511, so time 300 gives the
			// column 1 frame; the other poses switch every 64 units instead.
			if ((BDF.Game_System.GameTimer.Time / 256) % 2 == 0) {
				this.chrBaseRect = new Rect(0 * 32, 3 * 32, 32 + (0 * 32), 4 * 32);
			}
			else {
				this.chrBaseRect = new Rect(1 * 32, 3 * 32, 32 + (1 * 32), 4 * 32);
			}
		}
		
		public override void Graphic_DeathFlight() {
			// Only the first call while isGraphicChange is false sets the frame. It uses the same
			// row 3 columns 0 and 1 as Graphic_PIYORI, but with animation 6.
			if ( isGraphicChange == false )
			{
				GAnim.Initialize(6);
				isGraphicChange = true;
				this.chrTouchRect = new Rect(0, 2, 32, 32);
				// Time 130 gives 130 / 64 = 2, which is even, so column 0 is drawn; time 200 gives
				// 3, so column 1.
				if ((BDF.Game_System.GameTimer.Time / 64) % 2 == 0) {
					this.chrBaseRect = new Rect(0 * 32, 3 * 32, 32 + (0 * 32), 4 * 32);
				}
				else {
					this.chrBaseRect = new Rect(1 * 32, 3 * 32, 32 + (1 * 32), 4 * 32);
				}
			}
		}
		
		public override void Graphic_Damage() {
			if ( isGraphicChange == false )
			{
				GAnim.Initialize(3);
				isGraphicChange = true;
				this.chrTouchRect = new Rect(0, 2, 32, 32);
				if ((BDF.Game_System.GameTimer.Time / 64) % 2 == 0) {
					// Damage frames use the row 4 cells shared with Graphic_BalloonCrash, but with
					// animation 3 instead of 2.
					this.chrBaseRect = new Rect(0 * 32, 4 * 32, 32 + (0 * 32), 5 * 32);
				}
				else {
					this.chrBaseRect = new Rect(1 * 32, 4 * 32, 32 + (1 * 32), 5 * 32);
				}
			}
		}
		
		public override void Graphic_CreateBalloon() {
			if ( isGraphicChange == false )
			{
				GAnim.Initialize(3);
				isGraphicChange = true;
				this.chrTouchRect = new Rect(0, 2, 32, 32);
				if ((BDF.Game_System.GameTimer.Time / 64) % 2 == 0) {
					// Balloon creation uses row 3 columns 2 and 3.
					this.chrBaseRect = new Rect(2 * 32, 3 * 32, 32 + (2 * 32), 4 * 32);
				}
				else {
					this.chrBaseRect = new Rect(3 * 32, 3 * 32, 32 + (3 * 32), 4 * 32);
				}
			}
		}
		
		public override void Graphic_BalloonCrash() {
			if ( isGraphicChange == false )
			{
				GAnim.Initialize(2);
				isGraphicChange = true;
				this.chrTouchRect = new Rect(0, 2, 32, 32);
				if ((BDF.Game_System.GameTimer.Time / 64) % 2 == 0) {
					// Rect(0, 128, 32, 160) is the same cell that the other methods write as 0 *
					// 32.
					this.chrBaseRect = new Rect(0, 4 * 32, 32 , 5 * 32);
				}
				else {
					this.chrBaseRect = new Rect(1 * 32, 4 * 32, 32 + (1 * 32), 5 * 32);
				}
			}
		}
		
		public override void Graphic_Stand() {
			if ( isGraphicChange == false )
			{
				GAnim.Initialize(0);
				isGraphicChange = true;
				this.chrTouchRect = new Rect(0, 2, 32, 32);
				if ((BDF.Game_System.GameTimer.Time / 64) % 2 == 0) {
					// Standing frames are row 0 columns 0 and 1.
					this.chrBaseRect = new Rect(0 * 32, 0, 32 + (0 * 32), 1 * 32);
				}
				else {
					this.chrBaseRect = new Rect(1 * 32, 0, 32 + (1 * 32), 1 * 32);
				}
			}
		}
		
		public override void Graphic_MoveLeft() {
			if ( isGraphicChange == false )
			{
				GAnim.Initialize(4);
				isGraphicChange = true;
				this.chrTouchRect = new Rect(0, 2, 32, 32);
				if ((BDF.Game_System.GameTimer.Time / 64) % 2 == 0) {
					// Moving left uses row 1 columns 0 and 1, and moving right uses columns 2 and
					// 3, both with animation 4.
					this.chrBaseRect = new Rect(0 * 32, 1 * 32, 32 + (0 * 32), 2 * 32);
				}
				else {
					this.chrBaseRect = new Rect(1 * 32, 1 * 32, 32 + (1 * 32), 2 * 32);
				}
			}
		}
		
		public override void Graphic_MoveRight() {
			if ( isGraphicChange == false )
			{
				GAnim.Initialize(4);
				isGraphicChange = true;
				this.chrTouchRect = new Rect(0, 2, 32, 32);
				if ((BDF.Game_System.GameTimer.Time / 64) % 2 == 0) {
					this.chrBaseRect = new Rect(2 * 32, 1 * 32, 32 + (2 * 32), 2 * 32);
				}
				else {
					this.chrBaseRect = new Rect(3 * 32, 1 * 32, 32 + (3 * 32), 2 * 32);
				}
			}
		}
		
		public override void Graphic_flightSouthEast() {
			if ( isGraphicChange == false )
			{
				// The flight poses leave chrTouchRect as it was; east, north-east, south-east and
				// north share row 2 columns 2 and 3.
				GAnim.Initialize(5);
				isGraphicChange = true;
				if ((BDF.Game_System.GameTimer.Time / 64) % 2 == 0) {
					this.chrBaseRect = new Rect(2 * 32, 2 * 32, 32 + (2 * 32), 3 * 32);
				}
				else {
					this.chrBaseRect = new Rect(3 * 32, 2 * 32, 32 + (3 * 32), 3 * 32);
				}
			}
		}
		
		public override void Graphic_flightEast() {
			if ( isGraphicChange == false )
			{
				GAnim.Initialize(5);
				isGraphicChange = true;
				if ((BDF.Game_System.GameTimer.Time / 64) % 2 == 0) {
					this.chrBaseRect = new Rect(2 * 32, 2 * 32, 32 + (2 * 32), 3 * 32);
				}
				else {
					this.chrBaseRect = new Rect(3 * 32, 2 * 32, 32 + (3 * 32), 3 * 32);
				}
			}
		}
		
		public override void Graphic_flightNorthEast() {
			if ( isGraphicChange == false )
			{
				GAnim.Initialize(5);
				isGraphicChange = true;
				if ((BDF.Game_System.GameTimer.Time / 64) % 2 == 0) {
					this.chrBaseRect = new Rect(2 * 32, 2 * 32, 32 + (2 * 32), 3 * 32);
				}
				else {
					this.chrBaseRect = new Rect(3 * 32, 2 * 32, 32 + (3 * 32), 3 * 32);
				}
			}
		}
		
		public override void Graphic_flightNorth() {
			if ( isGraphicChange == false )
			{
				if ((BDF.Game_System.GameTimer.Time / 64) % 2 == 0) {
					this.chrBaseRect = new Rect(2 * 32, 2 * 32, 32 + (2 * 32), 3 * 32);
				}
				else {
					this.chrBaseRect = new Rect(3 * 32, 2 * 32, 32 + (3 * 32), 3 * 32);
				}
				GAnim.Initialize(5);
				isGraphicChange = true;
			}
		}
		
		public override void Graphic_flightNorthWest() {
			if ( isGraphicChange == false )
			{
				GAnim.Initialize(5);
				isGraphicChange = true;
				if ((BDF.Game_System.GameTimer.Time / 64) % 2 == 0) {
					// West-facing flight poses use row 2 columns 0 and 1.
					this.chrBaseRect = new Rect(0, 2 * 32, 32 , 3 * 32);
				}
				else {
					this.chrBaseRect = new Rect(1 * 32, 2 * 32, 32 + (1 * 32), 3 * 32);
				}
			}
		}
		
		public override void Graphic_flightSouth() {
			if ( isGraphicChange == false )
			{
				// No frame is chosen for south, so the previous chrBaseRect stays drawn.
				GAnim.Initialize(5);
				isGraphicChange = true;
			}
		}
		
		public override void Graphic_flightSouthWest() {
			if ( isGraphicChange == false )
			{
				GAnim.Initialize(5);
				isGraphicChange = true;
				if ((BDF.Game_System.GameTimer.Time / 64) % 2 == 0) {
					this.chrBaseRect = new Rect(0, 2 * 32, 32 , 3 * 32);
				}
				else {
					this.chrBaseRect = new Rect(1 * 32, 2 * 32, 32 + (1 * 32), 3 * 32);
				}
			}
		}
		
		public override void Graphic_flightWest() {
			if ( isGraphicChange == false )
			{
				GAnim.Initialize(5);
				isGraphicChange = true;
				if ((BDF.Game_System.GameTimer.Time / 64) % 2 == 0) {
					this.chrBaseRect = new Rect(0, 2 * 32, 32 , 3 * 32);
				}
				else {
					this.chrBaseRect = new Rect(1 * 32, 2 * 32, 32 + (1 * 32), 3 * 32);
				}
			}
		}
	}
}

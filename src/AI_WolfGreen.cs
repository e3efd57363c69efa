/*
 * Drives a computer opponent with a five-state machine stored in TemplateActionPattern. Each
 * ActionTemplate call reads the positions, velocities, balloon counts and flight gauge of
 * MyBattler and TargetBattler, and sets key flags rather than moving anything itself. State 0
 * covers the ground and takeoff, and states 1 to 4 cover climbing, gliding, diving and turning
 * back. Within one call, later assignments to the state override earlier ones. Held flight is
 * released once the gauge passes a threshold scaled by LEVEL_SPEED.
 */
namespace BDF2007
{
	class AI_WolfGreen : Game_AIBase
	{
		public AI_WolfGreen(Game_Battler gb)
		{
			this.MyBattler = gb;
		}
		
		//動き自体をテンプレートに沿って動くように設定
		public override void ActionTemplate() {
			// Holds the target's touch height in states 3 and 4, or zero when the target has no
			// balloons.
			int height;
			
			switch(this.TemplateActionPattern) {
				case 0:	//地上にいるときのAI
					
					// On the ground, flight is pressed with down and the call ends in two cases:
					// the target is over 320 away on either axis while balloons are missing, or no
					// balloons remain.
					if ( MyBattler.StandGroundList.Count > 0 )
					{
						if ( GetABS_X() > 320 || GetABS_Y() > 320 )
						{
							if ( MyBattler.GBalloon.BalloonCount != MyBattler.MAX_BalloonCount ){
								KeyDOWN = true;
								KeyFlight = true;
								break;
							}
						}
						
						if ( MyBattler.GBalloon.BalloonCount == 0 )
						{
							KeyDOWN = true;
							KeyFlight = true;
							break;
						}
					}
					
					if ( MyBattler.GBalloon.BalloonCount == 0 ) {
						TemplateActionPattern = 0;
						break;
					}
					
					//フィールド上で敵との高さがあまり無い時に飛行1
					if (TargetBattler.X < MyBattler.X) {
						if (MyBattler.VectorX > -LEVEL_SPEED - 4) {
							KeyFlight = true;
						} else {
							TemplateActionPattern = 1;
						}
					}
					if (TargetBattler.X >= MyBattler.X) {
						if (MyBattler.VectorX < LEVEL_SPEED + 4) {
							KeyFlight = true;
						} else {
							TemplateActionPattern = 1;
						}
					}
					if (KeyFlight)
					{
						// Flight is let go toward the target only once the gauge exceeds
						// LEVEL_SPEED * 12.5, for example 25 at LEVEL_SPEED 2.
						if ( MyBattler.flightGageCount > LEVEL_SPEED * 12.5 )
						{
							if ( TargetBattler.X > MyBattler.X )
							{
								KeyRIGHT = true;
							}
							else
							{
								KeyLEFT = true;
							}
							
							if ( isTargetHigh() )
							{
								KeyUP = true;
							}
							else
							{
								KeyDOWN = true;
							}
							
							KeyFlight = false;
							TemplateActionPattern = 1;
						}
					}
					
					break;
				case 1: //飛行2
					// Up and flight stay pressed until speed toward smaller Y passes LEVEL_SPEED +
					// 3, which switches to state 3.
					if (MyBattler.VectorY < -LEVEL_SPEED - 3) {
						TemplateActionPattern = 3;
					} else {
						KeyUP = true;
						KeyFlight = true;
						if (KeyFlight)
						{
							if ( MyBattler.flightGageCount > LEVEL_SPEED * 12.5 )
							{
								KeyFlight = false;
								TemplateActionPattern = 2;
							}
						}
					}
					break;
				case 2: // 飛行3
					if (TargetBattler.Y < MyBattler.Y)
					{
						TemplateActionPattern = 1;
					}
					// These checks run in order, so a close or stopped battler returns to state 0
					// even if state 1 was just chosen, unless the dive test below sets state 3.
					if (MyBattler.VectorX == 0 || GetABS_X() < 320) {
						TemplateActionPattern = 0;
					}
					if ( GetABS_X() < 320 )
					{
						if (TargetBattler.X > MyBattler.X) {
							if (MyBattler.VectorX >= 1) {
								// A dive needs the target further along Y than VectorX * 32, for
								// example 64 at VectorX 2, or -64 at VectorX -2.
								if (TargetBattler.Y > MyBattler.Y + (MyBattler.VectorX * 32))
								{
									KeyFlight = false;
									TemplateActionPattern = 3;
								}
							}
						} else {
							if (MyBattler.VectorX <= -1) {
								if (TargetBattler.Y > MyBattler.Y + (MyBattler.VectorX * 32))
								{
									KeyFlight = false;
									TemplateActionPattern = 3;
								}
							}
						}
					}
					break;
				case 3: // 飛行４
					KeyFlight = false;
					
					// Falling faster than LEVEL_SPEED + 3 brakes with up and flight, then releases
					// sideways once the gauge passes LEVEL_SPEED * 9.5.
					if (MyBattler.VectorY > LEVEL_SPEED + 3) {
						KeyUP = true;
						KeyFlight = true;
						if (KeyFlight)
						{
							if ( MyBattler.flightGageCount > LEVEL_SPEED * 9.5 )
							{
								if ( isTargetLeft() )
								{
									KeyLEFT = true;
								}
								else
								{
									KeyRIGHT = true;
								}
								KeyFlight = false;
								TemplateActionPattern = 3;
							}
						}
					} else {
						// The last assignment wins: within 128 gives state 4, a target no further
						// than its touch height gives state 1, and over 320 gives state 0.
						if ( GetABS_X() < 128 ) {
							TemplateActionPattern = 4;
						}
						
						if ( TargetBattler.GBalloon.BalloonCount == 0 )
						{
							height = 0;
						}else{
							height = TargetBattler.chrTouchRect.Height;
						}
						if ( TargetBattler.Y <= MyBattler.Y + height )
						{
							TemplateActionPattern = 1;
						}
						if ( GetABS_X() > 320 )
						{
							TemplateActionPattern = 0;
						}
					}
					break;
				case 4: // 飛行5
					// Flight is held only while moving away from the target, then released toward
					// it with down past (LEVEL_SPEED + 3) * 12.5, for example 62.5 at LEVEL_SPEED
					// 2.
					if (TargetBattler.X < MyBattler.X) {
						if (MyBattler.VectorX > 0) {
							KeyFlight = true;
						}
					}
					if (TargetBattler.X >= MyBattler.X) {
						if (MyBattler.VectorX < 0) {
							KeyFlight = true;
						}
					}
					if (KeyFlight)
					{
						if ( MyBattler.flightGageCount > (LEVEL_SPEED + 3) * 12.5 )
						{
							if ( TargetBattler.X > MyBattler.X )
							{
								KeyRIGHT = true;
							}
							else
							{
								KeyLEFT = true;
							}
							KeyDOWN = true;
							KeyFlight = false;
							TemplateActionPattern = 3;
						}
					}
					
					if ( TargetBattler.GBalloon.BalloonCount == 0 )
					{
						height = 0;
					}else{
						height = TargetBattler.chrTouchRect.Height;
					}
					// Runs after the release, so it can replace the state 3 just set with state 1.
					if ( TargetBattler.Y <= MyBattler.Y + height )
					{
						TemplateActionPattern = 1;
					}
					break;
			}
		}
	}
}

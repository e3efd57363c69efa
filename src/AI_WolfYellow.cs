/*
 * Drives a battler through a five-state machine whose state, TemplateActionPattern, persists
 * between calls to ActionTemplate. Each call reads MyBattler's and TargetBattler's positions,
 * velocities and balloon counts, plus MyBattler's flight gauge. It sets key flags and may pick the
 * next state. Speed and gauge thresholds scale with LEVEL_SPEED.
 */
using System.Windows.Forms;



namespace BDF2007
{
	//イエローウルフ
	class AI_WolfYellow : Game_AIBase
	{
		public AI_WolfYellow(Game_Battler gb)
		{
			MyBattler = gb;
		}

		override public void ActionTemplate()
		{

			switch (TemplateActionPattern)
			{
				//飛び上がる.
				case 0:

					// On ground, a gap over 320 from GetABS_X or GetABS_Y, or no balloons, presses
					// DOWN with Flight and leaves the state at 0.
					if (MyBattler.StandGroundList.Count > 0)
					{
						if (GetABS_X() > (320) || GetABS_Y() > (320))
						{
							KeyDOWN = true;
							KeyFlight = true;
							break;
						}

						if (MyBattler.GBalloon.BalloonCount == 0)
						{
							KeyDOWN = true;
							KeyFlight = true;
							break;
						}


					}

					// With balloons, it flaps until speed toward the target passes LEVEL_SPEED+1,
					// e.g. below -3 when LEVEL_SPEED is 2 and the target is left.
					if (MyBattler.GBalloon.BalloonCount == 0)
					{
						TemplateActionPattern = 0;
					}
					else
					{
						if (TargetBattler.X < MyBattler.X)
						{
							if (MyBattler.VectorX > -(LEVEL_SPEED + 1))
							{
								KeyFlight = true;
							}
							else
							{
								TemplateActionPattern = 1;
							}
						}
						if (TargetBattler.X >= MyBattler.X)
						{
							if (MyBattler.VectorX < (LEVEL_SPEED + 1))
							{
								KeyFlight = true;
							}
							else
							{
								TemplateActionPattern = 1;
							}
						}

						if (KeyFlight)
						{
							// At LEVEL_SPEED 2 the gauge must pass 25 before it turns toward the
							// target and starts climbing.
							if (MyBattler.flightGageCount > (LEVEL_SPEED * 12.5))
							{
								if (TargetBattler.X > MyBattler.X)
								{
									KeyRIGHT = true;
								}
								else
								{
									KeyLEFT = true;
								}
								KeyUP = true;
								KeyFlight = false;
								TemplateActionPattern = 1;
							}
						}


					}
					break;



				//急上昇.
				case 1:
					// Rising faster than LEVEL_SPEED goes to state 3; otherwise it flaps up until
					// the gauge passes LEVEL_SPEED*6.5.
					if (MyBattler.VectorY < -LEVEL_SPEED)
					{
						TemplateActionPattern = 3;
					}
					else
					{
						KeyUP = true;
						KeyFlight = true;

						if (KeyFlight)
						{
							if (MyBattler.flightGageCount > (LEVEL_SPEED * 6.5))
							{
								KeyFlight = false;
								TemplateActionPattern = 2;
							}
						}
					}
					break;

				// Later matches overwrite earlier ones, so a GetABS_X under 320 sends it to 0 even
				// when the target is higher.
				case 2:
					if (TargetBattler.Y < MyBattler.Y)
					{
						TemplateActionPattern = 1;
					}
					if (MyBattler.VectorX == 0 || GetABS_X() < (320))
					{
						TemplateActionPattern = 0;
					}
					if (GetABS_X() < (320))
					{
						if (TargetBattler.X > MyBattler.X)
						{
							if (MyBattler.VectorX >= 1)
							{
								// At VectorX 2 this needs TargetBattler.Y above MyBattler.Y+64; at
								// -2 the bound becomes MyBattler.Y-64.
								if (TargetBattler.Y > MyBattler.Y + (MyBattler.VectorX * 32))
								{

									KeyFlight = false;
									TemplateActionPattern = 3;
								}
							}
						}
						else
						{
							if (MyBattler.VectorX <= -1)
							{
								if (TargetBattler.Y > MyBattler.Y + (MyBattler.VectorX * 32))
								{
									KeyFlight = false;
									TemplateActionPattern = 3;
								}
							}
						}
					}
					break;

				case 3:
					KeyFlight = false;
					// Falling faster than LEVEL_SPEED+1 flaps upward and stays in 3; otherwise the
					// last matching check picks the state.
					if (MyBattler.VectorY > (LEVEL_SPEED + 1))
					{
						KeyUP = true;
						KeyFlight = true;

						if (KeyFlight)
						{
							if (MyBattler.flightGageCount > (LEVEL_SPEED * 6.5))
							{
								KeyFlight = false;
								TemplateActionPattern = 3;
							}
						}
					}
					else
					{
						if (GetABS_X() < 128)
						{
							TemplateActionPattern = 4;
						}
						int cnt;
						if (TargetBattler.GBalloon.BalloonCount == 0)
						{
							cnt = 0;
						}
						else
						{
							// The target's touch-rect height counts only while it still has
							// balloons.
							cnt = TargetBattler.chrTouchRect.Height;
						}
						if ((TargetBattler.Y - 128) <= cnt)
						{
							TemplateActionPattern = 1;
						}
						if (GetABS_X() > 320)
						{
							TemplateActionPattern = 0;
						}
					}
					break;

				//落下.
				case 4:
					int cnt2;
					if (TargetBattler.GBalloon.BalloonCount == 0)
					{
						cnt2 = 0;
					}
					else
					{
						cnt2 = TargetBattler.chrTouchRect.Height;
					}
					// No keys are set here; it waits until TargetBattler.Y is at most MyBattler.Y
					// plus that height.
					if (TargetBattler.Y <= MyBattler.Y + cnt2)
					{
						TemplateActionPattern = 1;
					}
					break;

			}
		}
	}
}


/*
 * Drives a computer-controlled battler by setting virtual key flags each time ActionTemplate runs.
 * It first steps a six-state movement machine held in TemplateActionPattern, using MyBattler's
 * horizontal speed, its flight gauge and the GetABS_X and GetABS_Y distances to TargetBattler. It
 * then runs key checks in a fixed order, and the first three return early so later checks add
 * nothing that frame.
 */
namespace BDF2007
{
	class AI_Dekkun : Game_AIBase
	{
		public AI_Dekkun(Game_Battler gb)
		{
			MyBattler = gb;
		}

		public override void ActionTemplate()
		{
			switch (this.TemplateActionPattern)
			{
			    
				// Within 128 on both axes the battler breaks away in state 5. Otherwise it flaps
				// until its speed toward the target reaches LEVEL_SPEED + 4 (8 when LEVEL_SPEED is
				// 4), then passes to state 1.
				case 0:
					
						if (GetABS_X() < 128 & GetABS_Y() < 128)
						{
							TemplateActionPattern = 5;
						}
						else
						{
							if (TargetBattler.X < MyBattler.X)
							{
								if (this.MyBattler.VectorX > -(LEVEL_SPEED + 4))
								{
									this.KeyFlight = true;
								}
								else
								{
									TemplateActionPattern = 1;
								}

							}
							if (TargetBattler.X >= MyBattler.X)
							{

								if (this.MyBattler.VectorX < LEVEL_SPEED + 4)
								{
									this.KeyFlight = true;
								}
								else
								{
									TemplateActionPattern = 1;
								}

							}


							if (KeyFlight)
							{
								// The flap is committed only once the gauge exceeds LEVEL_SPEED *
								// 12.5 (50 for LEVEL_SPEED 4). It steers toward the target, then
								// climbs into state 1 or dives into state 3 by isTargetHigh().
								if (MyBattler.flightGageCount > LEVEL_SPEED * 12.5)
								{
									if (TargetBattler.X > MyBattler.X)
									{
										KeyRIGHT = true;
									}
									else
									{
										KeyLEFT = true;
									}
									if (isTargetHigh())
									{
										KeyUP = true;
										TemplateActionPattern = 1;
									}
									else
									{
										KeyDOWN = true;
										TemplateActionPattern = 3;
									}
									KeyFlight = false;
								}
							}
						}
				
                    break;
				
				
                // Holds up and flight until the gauge passes the threshold. It then steers away
                // from a high target but toward a low one, and moves to state 2.
                case 1:
					
						KeyUP = true;
						KeyFlight = true;
						if (KeyFlight)
						{
							if (MyBattler.flightGageCount > LEVEL_SPEED * 12.5)
							{

								if (isTargetHigh())
								{
									if (TargetBattler.X > MyBattler.X)
									{
										KeyLEFT = true;
									}
									else
									{
										KeyRIGHT = true;
									}
								}
								else
								{
									if (TargetBattler.X < MyBattler.X)
									{
										KeyLEFT = true;
									}
									else
									{
										KeyRIGHT = true;
									}
								}
								KeyFlight = false;
								TemplateActionPattern = 2;
							}


						}
					
					break;
				case 2:
					
						if (TargetBattler.Y < MyBattler.Y)
						{
							TemplateActionPattern = 1;
						}

						if (MyBattler.VectorX == 0 | GetABS_X() < 320)
						{
							TemplateActionPattern = 0;
						}

						if (TargetBattler.X > MyBattler.X)
						{
							if (MyBattler.VectorX >= 1)
							{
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
						TemplateActionPattern = 0;
				
					break;
				// Glides without flight, and later matches override earlier ones. A target 100
				// away horizontally and level with MyBattler first selects state 4, then state 1.
				case 3:

					KeyFlight = false;
						if (GetABS_X() < 128)
						{

							TemplateActionPattern = 4;
						}

						if (TargetBattler.Y <= MyBattler.Y + 64)
						{
							TemplateActionPattern = 1;
						}
						if (GetABS_X() > 320)
						{
							TemplateActionPattern = 0;
						}
					
					break;
				
				
				// Flaps downward only while moving away from the target horizontally. A battler
				// already drifting toward it is left to fall.
				case 4:
					
						if (TargetBattler.X < MyBattler.X)
						{
							if (MyBattler.VectorX > 0)
							{
								KeyDOWN = true;
								this.KeyFlight = true;
							}
						}
						if (TargetBattler.X >= MyBattler.X)
						{
							if (MyBattler.VectorX < 0)
							{
								KeyDOWN = true;
								this.KeyFlight = true;
							}
						}

						if (KeyFlight)
						{
							if (MyBattler.flightGageCount > LEVEL_SPEED * 12.5)
							{
								if (TargetBattler.X > MyBattler.X)
								{
									KeyRIGHT = true;
								}
								else
								{
									KeyLEFT = true;
								}
								if (GetABS_X() < 128)
								{
									KeyDOWN = true;
								}
								else
								{
									TemplateActionPattern = 3;
								}
								KeyFlight = false;
							}
						}

						// Climbs back into state 1 once the target's Y is no greater than
						// MyBattler's Y. While the target still has balloons, that margin widens
						// by the target's touch-rectangle height.
						if (TargetBattler.GBalloon.BalloonCount == 0)
						{
							if (TargetBattler.Y <= MyBattler.Y + 0)
							{
								TemplateActionPattern = 1;
							}
						}
						else
						{
							if (TargetBattler.Y <= MyBattler.Y + this.TargetBattler.chrTouchRect.Height)
							{
								TemplateActionPattern = 1;
							}
						}
					
					break;
				
				
				
                // Escapes a close target by steering away while flapping, then adds up and returns
                // to state 0 once the gauge allows.
                case 5:
					
						if (TargetBattler.X > MyBattler.X)
						{
							KeyLEFT = true;
							KeyFlight = true;
						}
						else
						{
							KeyRIGHT = true;
							KeyFlight = true;
						}

						if (KeyFlight)
						{
							if (MyBattler.flightGageCount > LEVEL_SPEED * 12.5)
							{
								if (TargetBattler.X > MyBattler.X)
								{
									KeyLEFT = true;
								}
								else
								{
									KeyRIGHT = true;
								}
								KeyUP = true;
								TemplateActionPattern = 0;
								KeyFlight = false;
							}
						}
					
					break;

			}

  
		// On frames 0, 600, 1200 and so on, a living target triggers Key4. The flight gauge is
		// also set to 128 unless the random value is a multiple of 6.
		if ((BDF.Game_System.framecount % 600) == 0)
		{
			if (TargetBattler.Status_Dead == false && TargetBattler.Status_DeadFlight == false)
			{


				if ((BDF.Game_System.GetRandomize160() % 6) != 0)
				{
					MyBattler.flightGageCount = 128;
				}

				Key4 = true;
				return;
			}
		}

		// A high target between 128 and 256 away vertically and under 384 horizontally gets Key2
		// when the random value is a multiple of 5.
		if(isTargetHigh() && GetABS_Y() > 128 && GetABS_Y() < 256)
		{
			if(GetABS_X() < 384)
			{
				if (GetRandomize160() % 5 == 0)
				{
					if (TargetBattler.Status_Dead == false && TargetBattler.Status_DeadFlight == false)
					{
						Key2 = true;
						return;
					}
				}
			}
		}

        // A target far to the side but within 128 vertically gets Key3 after facing toward it,
        // with the opposite direction key cleared.
        if ((GetABS_Y() < 128) && (GetABS_X() > 384))
        {
            if (TargetBattler.X > MyBattler.X)
            {
                KeyRIGHT = true;
                KeyLEFT = false;
            }
            else
            {
                KeyRIGHT = false;
                KeyLEFT = true;
            }
            Key3 = true;
			return;

        }

		if (MyBattler.UseSpecailNo == 3 && MyBattler.Status_UseSpecail == true)
		{
			Key3 = true;
		}

		// At close range on both axes Key1 is added, possibly alongside Key3 from the check above.
		if ((GetABS_Y() < 128) && (GetABS_X() < 128)
            && TargetBattler.Status_Dead == false && TargetBattler.Status_DeadFlight == false)
		{
			Key1 = true;
		}





		}
	}
}

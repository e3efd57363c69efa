
/*
 * Drives a computer-controlled battler with the same six-state movement machine as AI_Dekkun. It
 * steps TemplateActionPattern and sets key flags from MyBattler's speed, flight gauge and
 * distances to TargetBattler. After the switch, a single else-if chain picks at most one of Key1
 * to Key4, and the first matching range wins.
 */
namespace BDF2007
{
	class AI_Penpera : BDF2007.Game_AIBase
	{
		public AI_Penpera(Game_Battler gb)
		{
			this.MyBattler = gb;
		}

		/// <summary>
		/// ステートAIのひな形です。
		/// </summary>
		public override void ActionTemplate()
		{
			switch (this.TemplateActionPattern)
			{
			    
				// Within 128 on both axes the battler breaks away in state 5. Otherwise it flaps
				// until its speed toward the target reaches LEVEL_SPEED + 4, then passes to state
				// 1.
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
								// 12.5, for example 50 when LEVEL_SPEED is 4.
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
				
				
                // After the gauge threshold, it steers away from a high target but toward a low
                // one before moving to state 2.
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
				// Later matches override earlier ones. A target 100 away horizontally and level
				// with MyBattler first selects state 4, then state 1.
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
				
				
				case 4:
					
						// Flaps downward only while moving away from the target horizontally. Once
						// the gauge allows, it steers toward the target and keeps diving within
						// 128, otherwise returning to state 3.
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
						// MyBattler's. While the target has balloons, that margin widens by the
						// target's touch-rectangle height.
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
				
                // Steers away from a close target while flapping, then adds up and returns to
                // state 0 once the gauge allows.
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
			



			// Key4 fires only while the special bonus status is false and the target is more than
			// 512 away on both axes.
			if ((this.MyBattler.Status_SpecialBonus == false) && GetABS_X() > 512 && GetABS_Y() > 512)
			{
				Key4 = true;
			}

			else if ((!isTargetHigh()) && (GetABS_Y() < 256) && GetABS_X() < 384 
                && TargetBattler.Status_Dead == false && TargetBattler.Status_DeadFlight == false)
			{
				// Covers a living target that is not high and lies within 256 vertically and 384
				// horizontally. It faces away from the target before pressing Key2.
				if (TargetBattler.X > MyBattler.X)
				{
					this.KeyLEFT = true;
				}
				else
				{
					this.KeyRIGHT = true;
				}
				Key2 = true;
			}

			else if ((GetABS_Y() < 128) && (GetABS_X() > 384)) // 横に誰もいなければ
			{
				// Faces toward the distant target, with the other direction key cleared, before
				// pressing Key1.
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
				Key1 = true;
			}
			
			else if ((GetABS_Y() < 128) && (GetABS_X() < 128) 
                && TargetBattler.Status_Dead == false && TargetBattler.Status_DeadFlight == false)
			{
				// Reached only when isTargetHigh() is true, since a living lower target this close
				// already matches the Key2 branch.
				Key3 = true;

			}





		}
	}
}

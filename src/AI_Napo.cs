/*
 * Picks one frame of key presses for a computer-controlled battler by running a six-state movement
 * machine and then choosing an attack. The constructor binds the battler that the inherited fields
 * read from. ActionTemplate uses TemplateActionPattern as the only state it keeps between calls.
 * Each state reads the positions, speeds and flight gauge of MyBattler and TargetBattler, sets Key
 * flags, and may pick the next state. After the switch, a special-move check can end the frame
 * early, and then the attack block adds Key1, Key3 or Key4 and may override the left/right keys.
 */
using System.Windows.Forms;

namespace BDF2007 {
internal class AI_Napo: Game_AIBase 
{ //キャラクタ、MyBattlerはGame_AIBaseから継承
    /// <summary>
    /// MyBattler must be set here because every branch of ActionTemplate reads its X, Y, VectorX
    /// and flightGageCount.
    /// </summary>
    public AI_Napo(Game_Battler gb)
    {
        MyBattler = gb;
    }

    public override void ActionTemplate()
    {
        switch (TemplateActionPattern)
        {
                // When GetABS_X and GetABS_Y are both under 128, this switches to state 5.
                // Otherwise it presses flight until VectorX reaches LEVEL_SPEED + 4 toward the
                // target, and goes to state 1 once that speed is reached.
                case 0:
                //空中にて移動
                if (GetABS_X() < 128 & GetABS_Y() < 128)
                {
                    TemplateActionPattern = 5;
                }
                else
                {
	                if (TargetBattler.X < MyBattler.X)
	                {
		                if (MyBattler.VectorX > -(LEVEL_SPEED + 4))
		                {
			                KeyFlight = true;
		                }
		                else
		                {
			                TemplateActionPattern = 1;
		                }
	                }

	                if (!(TargetBattler.X < MyBattler.X))
	                {
		                if (MyBattler.VectorX < LEVEL_SPEED + 4)
		                {
			                KeyFlight = true;
		                }
		                else
		                {
			                TemplateActionPattern = 1;
		                }
	                }

	                if (KeyFlight == true)
	                {
		                // The gauge must exceed LEVEL_SPEED * 12.5 before the flight key is
		                // released. With LEVEL_SPEED 4, the gauge needs more than 50 and the speed
		                // cap is 8.
		                if (MyBattler.flightGageCount > LEVEL_SPEED * 12.5d)
		                {
			                if (TargetBattler.X > MyBattler.X)
			                {
				                KeyRIGHT = true;
			                }
			                else
			                {
				                KeyLEFT = true;
			                }

			                // isTargetHigh decides the next state: KeyUP goes to state 1, and
			                // KeyDOWN goes to state 3.
			                if (isTargetHigh() == true)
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

                case 1:
                //上前へ飛ぶ
                KeyUP = true;
                // KeyFlight is set true just above, so the check below always passes in this
                // state. Only the gauge threshold gates the change to state 2.
                KeyFlight = true;
	                if (KeyFlight == true)
	                {
		                if (MyBattler.flightGageCount > LEVEL_SPEED * 12.5d)
		                {
			                // When the target is high, the key pressed points away from the
			                // target. Otherwise it points toward the target.
			                if (isTargetHigh() == true)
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

                // Later assignments in this state override earlier ones. A stopped battler, or a
                // GetABS_X under 320, sends it to state 0 even if the Y test chose state 1. The
                // dive test after that can still replace either choice with state 3.
                case 2:
                //体勢を立て直す
                if (TargetBattler.Y < MyBattler.Y)
                {
	                TemplateActionPattern = 1;
                }

                if (MyBattler.VectorX == 0 || GetABS_X() < 320 * 1)
                {
	                TemplateActionPattern = 0;
                }

                if (TargetBattler.X > MyBattler.X)
                {
	                if (MyBattler.VectorX >= 1)
	                {
		                // The target must be lower by more than VectorX * 32 while the battler
		                // moves toward it. For VectorX = 2, TargetBattler.Y must exceed
		                // MyBattler.Y + 64.
		                if (TargetBattler.Y > MyBattler.Y + MyBattler.VectorX * 32)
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
		                if (TargetBattler.Y > MyBattler.Y + MyBattler.VectorX * 32)
		                {
			                KeyFlight = false;
			                TemplateActionPattern = 3;
		                }
	                }
                }

                break;

                case 3:
                //大道芸
                KeyFlight = false;
                if (GetABS_X() < 128)
                {
                    TemplateActionPattern = 4;
                }

                if (!(TargetBattler.Y > MyBattler.Y + 64))
                {
                    TemplateActionPattern = 1;
                }

                if (GetABS_X() > 320 * 1)
                {
                    TemplateActionPattern = 0;
                }

                break;

                case 4:
                //前へ下降
                if (TargetBattler.X < MyBattler.X)
                {
                    if (MyBattler.VectorX > 0)
                    {
                        KeyDOWN = true;
                        KeyFlight = true;
                    }
                }

                if (!(TargetBattler.X < MyBattler.X))
                {
                    if (MyBattler.VectorX < 0)
                    {
                        KeyDOWN = true;
                        KeyFlight = true;
                    }
                }

                if (KeyFlight == true)
	            {
                    if (MyBattler.flightGageCount > LEVEL_SPEED * 12.5d)
                    {
                        if (TargetBattler.X > MyBattler.X)
                        {
                            KeyRIGHT = true;
                        }
                        else
                        {
                            KeyLEFT = true;
                        }

                        // Close in (GetABS_X under 128), the battler keeps pressing DOWN.
                        // Otherwise it falls back to state 3.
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

                int WTemp;
                // The margin depends on the target's balloons. With no balloons the margin is 0.
                // Otherwise it is the target's touch-rect height, so the battler goes back to
                // state 1 unless the target is lower by more than that.
                if (TargetBattler.GBalloon.BalloonCount == 0)
                {
                    WTemp = 0;
                }
                else
                {
                    WTemp = TargetBattler.chrTouchRect.Height;
                }

                if (!(TargetBattler.Y > MyBattler.Y + WTemp))
                {
                    TemplateActionPattern = 1;
                }

                break;

                case 5:
                //2point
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

                if (KeyFlight == true)
                {
                    if (MyBattler.flightGageCount > LEVEL_SPEED * 12.5d)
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

        // While the target is using a special move at close range on both axes, only Key2 is
        // pressed. Returning here skips all attack choices.
        if (TargetBattler.Status_UseSpecail)
        {
            if (GetABS_Y() < 128 & GetABS_X() < 128)
            {
                Key2 = true;
                return;
            }
        }

        //攻撃
        if (MyBattler.Status_Shadow == false)
        {
            // Without Status_Shadow, Key3 is pressed every frame, whatever the distance.
            Key3 = true;
        }
        else
        {
            if (GetABS_Y() < 128)
            {
                if (GetABS_X() < 256)
                {
                    if (TargetBattler.Status_Dead == false & TargetBattler.Status_DeadFlight == false)
                    {
                        // Both horizontal keys are written, so this overrides any direction the
                        // state machine chose and faces the target for Key1.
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
                        return;
                    }
                }
            }

            // Reached only when the Key1 branch did not return. The battler must be within 128
            // vertically of a target that has no balloons and is not dead.
            if (GetABS_Y() < 128 & TargetBattler.GBalloon.BalloonCount == 0)
            {
                if (TargetBattler.Status_Dead == false & TargetBattler.Status_DeadFlight == false)
                {
                    // Here the keys point away from the target, the opposite of the Key1 branch,
                    // before Key4 is pressed.
                    if (TargetBattler.X < MyBattler.X)
                    {
                        KeyRIGHT = true;
                        KeyLEFT = false;
                    }
                    else
                    {
                        KeyRIGHT = false;
                        KeyLEFT = true;
                    }

                    Key4 = true;
                }
                else
                {
                }
            }
        }
    }
}

}

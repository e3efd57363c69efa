/*
 * Steers a computer-controlled balloon flier by setting key flags from a TemplateActionPattern
 * state machine, without a FuzzyTime pause or a special-move layer. Pattern 0 covers the grounded
 * case and the chase, 1 climbs, 2 glides, 3 coasts with flight released and 4 flaps down toward
 * the target. Transitions depend on distance to TargetBattler, horizontal speed and balloon
 * counts. Flight is released once flightGageCount exceeds LEVEL_SPEED * 12.5, so flap length
 * scales with LEVEL_SPEED.
 */
namespace BDF2007
{
    class AI_WolfBlack : Game_AIBase
    {
        public AI_WolfBlack(Game_Battler gb)
        {
            MyBattler = gb;
        }
        public override void ActionTemplate()
        {
            switch (TemplateActionPattern)
            {
                case 0:
                    // While standing on ground with fewer balloons than MAX_BalloonCount, it
                    // presses down with flight and ends the call in two cases: the target is more
                    // than 240 away on either axis, or no balloons remain. Otherwise it falls
                    // through to the chase.
                    if (MyBattler.StandGroundList.Count > 0)
                    {
                        if (MyBattler.GBalloon.BalloonCount < MyBattler.MAX_BalloonCount)
                        {
                            if (GetABS_X() > 240 || GetABS_Y() > 240)
                            {
                                if (MyBattler.GBalloon.BalloonCount != MyBattler.MAX_BalloonCount)
                                {
                                    if (MyBattler.GBalloon.BalloonCount != MyBattler.MAX_BalloonCount)
                                    {
                                        KeyDOWN = true;
                                        KeyFlight = true;
                                        break;
                                    }
                                }
                            }
                            if (MyBattler.GBalloon.BalloonCount == 0)
                            {
                                KeyDOWN = true;
                                KeyFlight = true;
                                break;
                            }
                        }
                    }

                    // With no balloons it stays in pattern 0 and presses nothing further on this
                    // call.
                    if (MyBattler.GBalloon.BalloonCount == 0)
                    {
                        TemplateActionPattern = 0;
                    }
                    else
                    {
                        // Chase: flaps while speed toward the target is under LEVEL_SPEED + 4, and
                        // switches to climbing (1) at or beyond it.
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
                        if (TargetBattler.X >= MyBattler.X)
                        {
                            if (MyBattler.VectorX < (LEVEL_SPEED + 4))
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
                            // Example: LEVEL_SPEED 8 gives a threshold of 100, so flight is
                            // released once flightGageCount exceeds 100. A higher target then
                            // leads to climbing (1), a lower one to coasting (3).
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
                // Climb: once past the gauge threshold it steers away from a higher target or
                // toward a lower one, then releases flight and moves to gliding (2).
                case 1:
                    {
                        KeyUP = true;
                        KeyFlight = true;
                        if (KeyFlight == true)
                        {
                            if (MyBattler.flightGageCount > (LEVEL_SPEED * 12.5))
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
                    }
                case 2:
                    {
                        if (TargetBattler.Y < MyBattler.Y)
                        {
                            TemplateActionPattern = 1;
                        }
                        if (MyBattler.VectorX == 0 || GetABS_X() < 320)
                        {
                            TemplateActionPattern = 0;
                        }

                        if (GetABS_X() < 320)
                        {
                            if (TargetBattler.X > MyBattler.X)
                            {
                                if (MyBattler.VectorX >= 1)
                                {
                                    if (TargetBattler.Y > (MyBattler.Y + (MyBattler.VectorX * 32)))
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
                                    if (TargetBattler.Y > (MyBattler.Y + (MyBattler.VectorX * 32)))
                                    {
                                        KeyFlight = false;
                                        TemplateActionPattern = 3;
                                    }
                                }
                            }
                        }
                        TemplateActionPattern = 0;
                        break;
                    }
                // Coast with flight released. Three checks run in order and the last true one
                // wins: within 128 horizontally gives 4, a target at or above MyBattler.Y + 64
                // gives 1, more than 320 away horizontally gives 0. Example: dx 400 with the
                // target above ends in 0.
                case 3:
                    {
                        KeyFlight = false;
                        if (GetABS_X() < 128)
                        {
                            TemplateActionPattern = 4;
                        }
                        if ((TargetBattler.Y <= (MyBattler.Y + 64)))
                        {
                            TemplateActionPattern = 1;
                        }
                        if (GetABS_X() > 320)
                        {
                            TemplateActionPattern = 0;
                        }
                        break;
                    }
                // Holds down and flight only while moving away from the target, meaning VectorX
                // has the opposite sign to the target's side. At the gauge threshold it steers
                // toward the target, keeps pressing down within 128 horizontally, and otherwise
                // drops back to coasting (3).
                case 4:
                    {
                        if (TargetBattler.X < MyBattler.X)
                        {
                            if (MyBattler.VectorX > 0)
                            {
                                KeyDOWN = true;
                                KeyFlight = true;
                            }
                        }
                        if (TargetBattler.X >= MyBattler.X)
                        {
                            if (MyBattler.VectorX < 0)
                            {
                                KeyDOWN = true;
                                KeyFlight = true;
                            }
                        }
                        if (KeyFlight == true)
                        {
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

                        // H is the vertical margin for abandoning the dive: the target's
                        // chrTouchRect height while it has balloons, 0 when it has none. Example:
                        // MyBattler.Y 300 and height 48 put the cutoff at 348, so a target at Y
                        // 340 sends it to climbing (1) and one at Y 360 does not.
                        int H;
                        if (TargetBattler.GBalloon.BalloonCount == 0)
                        {
                            H = 0;
                        }
                        else
                        {
                            H = TargetBattler.chrTouchRect.Height;
                        }
                        if ((TargetBattler.Y <= (MyBattler.Y + H)))
                        {
                            TemplateActionPattern = 1;
                        }

                        break;
                    }
            }
        }
    }
}

/*
 * Drives three computer-controlled battlers by turning positions, speeds and a flight gauge into
 * simulated key presses. Each class overrides ActionTemplate with the same six-state movement
 * machine switched on TemplateActionPattern, where the state set in one call picks the case run on
 * the next. Within a state it presses direction and flight keys and waits until flightGageCount
 * exceeds LEVEL_SPEED * 12.5 before moving on. After the switch each class runs its own attack
 * rules, which may set one of Key1 to Key4 and return early, so the first matching rule wins and
 * can overwrite the direction keys the switch chose.
 */
namespace BDF2007
{
    /// <summary>
    /// Computer opponent whose attack rules press Key4 when the target nears a side edge of the
    /// map, then Key3, Key1 or Key2 depending on GetABS_X(), GetABS_Y() and isTargetHigh().
    /// </summary>
    class AI_Oyaji : Game_AIBase
    {
        /// <summary>
        /// Binds the AI to the battler it steers; TargetBattler is not set here but is dereferenced
        /// throughout ActionTemplate, so it must be non-null before that runs.
        /// </summary>
        public AI_Oyaji(Game_Battler gb)
        {
            MyBattler = gb;
        }

        /// <summary>
        /// Each call first advances the movement state machine, then checks the attack rules in
        /// priority order.
        /// </summary>
        public override void ActionTemplate()
        {
            switch (TemplateActionPattern)
            {
                // State 0: when both GetABS_X() and GetABS_Y() are under 128 it switches to state
                // 5; otherwise it builds horizontal speed toward the target and then chooses to
                // climb or dive.
                case 0:
                    if (GetABS_X() < 128 & GetABS_Y() < 128)
                        TemplateActionPattern = 5;
                    else
                    {
                        // Target to the left: flight is requested while VectorX is still above
                        // -(LEVEL_SPEED + 4); once that speed is reached it goes straight to state
                        // 1. With LEVEL_SPEED 4 the limit is -8.
                        if (TargetBattler.X < MyBattler.X)
                        {
                            if (MyBattler.VectorX > -(LEVEL_SPEED + 4))
                                KeyFlight = true;
                            else
                                TemplateActionPattern = 1;
                        }
                        // Mirror of the check above; an equal X counts as "right" here, but the
                        // KeyRIGHT/KeyLEFT choice below uses a strict greater-than, so an equal X
                        // presses left.
                        if (TargetBattler.X >= MyBattler.X)
                        {
                            if (MyBattler.VectorX < LEVEL_SPEED + 4)
                                KeyFlight = true;
                            else
                                TemplateActionPattern = 1;
                        }
                        // The flight request only becomes a move once the gauge exceeds
                        // LEVEL_SPEED * 12.5 (50 when LEVEL_SPEED is 4); until then the state
                        // stays 0 and the next call tries again.
                        if (KeyFlight)
                        {
                            if (MyBattler.flightGageCount > (LEVEL_SPEED * 12.5))
                            {
                                if (TargetBattler.X > MyBattler.X)
                                    KeyRIGHT = true;
                                else
                                    KeyLEFT = true;
                                // A higher target leads to the climb state 1, otherwise to the
                                // dive state 3.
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
                                // KeyFlight is cleared once the move is chosen, so it stays true
                                // at the end of a call only while the gauge is below the
                                // threshold.
                                KeyFlight = false;
                            }
                        }
                    }
                    break;
                // State 1: holds up and flight; once the gauge allows, it pushes away from a
                // higher target or toward a lower one and moves to state 2.
                case 1:
                    KeyUP = true;
                    KeyFlight = true;
                    if (KeyFlight)
                    {
                        if (MyBattler.flightGageCount > (LEVEL_SPEED * 12.5))
                        {
                            if (isTargetHigh())
                            {
                                if (TargetBattler.X > MyBattler.X)
                                    KeyLEFT = true;
                                else
                                    KeyRIGHT = true;
                            }
                            else
                            {
                                if (TargetBattler.X < MyBattler.X)
                                    KeyLEFT = true;
                                else
                                    KeyRIGHT = true;
                            }
                            KeyFlight = false;
                            TemplateActionPattern = 2;
                        }
                    }
                    break;
                case 2:
                    if (TargetBattler.Y < MyBattler.Y)
                        TemplateActionPattern = 1;
                    if (MyBattler.VectorX == 0 || GetABS_X() < 320)
                        TemplateActionPattern = 0;
                    // Moving toward the target at one or more units per step, the dive is chosen
                    // when the target's Y exceeds MyBattler.Y + VectorX * 32; with VectorX 3 the
                    // target must be more than 96 greater in Y.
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
                        // Here VectorX is negative, so the margin falls below MyBattler.Y: with
                        // VectorX -3 any target Y above MyBattler.Y - 96 passes.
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
                // State 3: flight stays released. The three checks run in order and the last true
                // one wins, so GetABS_X() above 320 beats the Y check, which beats the switch to
                // state 4; e.g. GetABS_X() 100 with the target only 30 greater in Y ends in state
                // 1.
                case 3:
                    KeyFlight = false;
                    if (GetABS_X() < 128)
                        TemplateActionPattern = 4;
                    if (!(TargetBattler.Y > MyBattler.Y + 64))
                        TemplateActionPattern = 1;
                    if (GetABS_X() > 320)
                        TemplateActionPattern = 0;
                    break;
                // State 4: if VectorX points away from the target, down and flight are pressed to
                // turn back; once the gauge allows, it pushes toward the target.
                case 4:
                    if (TargetBattler.X < MyBattler.X)
                        if (MyBattler.VectorX > 0)
                        {
                            KeyDOWN = true;
                            KeyFlight = true;
                        }
                    if (TargetBattler.X >= MyBattler.X)
                        if (MyBattler.VectorX < 0)
                        {
                            KeyDOWN = true;
                            KeyFlight = true;
                        }
                    if (KeyFlight)
                    {
                        if (MyBattler.flightGageCount > (LEVEL_SPEED * 12.5))
                        {
                            if (TargetBattler.X > MyBattler.X)
                                KeyRIGHT = true;
                            else
                                KeyLEFT = true;
                            // Within 128 on GetABS_X() it keeps pressing down; otherwise it falls
                            // back to the dive state.
                            if (GetABS_X() < 128)
                                KeyDOWN = true;
                            else
                                TemplateActionPattern = 3;
                            KeyFlight = false;
                        }
                    }
                    // The Y margin is the target's chrTouchRect height, or 0 once its BalloonCount
                    // is 0; e.g. with a 48-high rect the target must be more than 48 greater in Y,
                    // or the AI returns to state 1.
                    int testHeight;
                    if (TargetBattler.GBalloon.BalloonCount == 0)
                        testHeight = 0;
                    else
                        testHeight = TargetBattler.chrTouchRect.Height;
                    if (!(TargetBattler.Y > MyBattler.Y + testHeight))
                        TemplateActionPattern = 1;
                    break;
                // State 5, close on both axes: pushes away from the target with flight, adds up
                // once the gauge allows, and returns to state 0.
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
                        if (MyBattler.flightGageCount > (LEVEL_SPEED * 12.5))
                        {
                            if (TargetBattler.X > MyBattler.X)
                                KeyLEFT = true;
                            else
                                KeyRIGHT = true;
                            KeyUP = true;
                            TemplateActionPattern = 0;
                            KeyFlight = false;
                        }
                    }
                    break;
            }
            // Attack rules start here; each one that fires returns, so earlier rules take
            // priority. With GetABS_Y() under 256 and the target within 128 of either map side
            // (e.g. X above 1152 on a 1280-wide map), it faces the target and presses Key4.
            if (GetABS_Y() < 256)
                if (TargetBattler.X < 128 || TargetBattler.X > BDF.Game_Map.Width - 128)
                {
                    // Both direction keys are written so that any opposite key the state machine
                    // set during this call is cancelled.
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
                    Key4 = true;
                    return;
                }
            // The & operator evaluates every operand. The dead checks keep Key3 and Key1 from
            // firing at a target with Status_Dead or Status_DeadFlight set.
            if (GetABS_X() > 256 & GetABS_Y() > 256)
            {
                if (!TargetBattler.Status_Dead & !TargetBattler.Status_DeadFlight)
                {
                    Key3 = true;
                    return;
                }
            }
            // Key1 needs GetABS_X() above 256, GetABS_Y() under 128 and isTargetHigh(); the Key3
            // rule before it needs GetABS_Y() above 256, so the two can never both match.
            if (GetABS_X() > 256 & GetABS_Y() < 128 & isTargetHigh())
            {
                if (!TargetBattler.Status_Dead & !TargetBattler.Status_DeadFlight)
                {
                    Key1 = true;
                    return;
                }
            }
            // Key2 fires for a target that is not high, with GetABS_Y() strictly between 64 and
            // 384, GetABS_X() under 128 and the target alive; it is the last rule, so nothing
            // follows it.
            if (!isTargetHigh() & GetABS_Y() < 384 & GetABS_Y() > 64)
            {
                if (GetABS_X() < 128)
                {
                    if (!TargetBattler.Status_Dead & !TargetBattler.Status_DeadFlight)
                    {
                        Key2 = true;
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Computer opponent with AI_Oyaji's movement states but its own attack rules: Key4 tied to
    /// VectorY, facing during special 4, a timed Key1, and Key2 or Key3 chosen by isTargetHigh().
    /// </summary>
    class AI_Riesu : Game_AIBase
    {
        public AI_Riesu(Game_Battler gb)
        {
            MyBattler = gb;
        }

        /// <summary>
        /// The switch below repeats AI_Oyaji's six movement states; only the rules after it differ.
        /// </summary>
        public override void ActionTemplate()
        {
            switch (TemplateActionPattern)
            {
                case 0:
                    if (GetABS_X() < 128 & GetABS_Y() < 128)
                        TemplateActionPattern = 5;
                    else
                    {
                        if (TargetBattler.X < MyBattler.X)
                        {
                            if (MyBattler.VectorX > -(LEVEL_SPEED + 4))
                                KeyFlight = true;
                            else
                                TemplateActionPattern = 1;
                        }
                        if (TargetBattler.X >= MyBattler.X)
                        {
                            if (MyBattler.VectorX < LEVEL_SPEED + 4)
                                KeyFlight = true;
                            else
                                TemplateActionPattern = 1;
                        }
                        if (KeyFlight)
                        {
                            if (MyBattler.flightGageCount > (LEVEL_SPEED * 12.5))
                            {
                                if (TargetBattler.X > MyBattler.X)
                                    KeyRIGHT = true;
                                else
                                    KeyLEFT = true;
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
                case 1:
                    KeyUP = true;
                    KeyFlight = true;
                    if (KeyFlight)
                    {
                        if (MyBattler.flightGageCount > (LEVEL_SPEED * 12.5))
                        {
                            if (isTargetHigh())
                            {
                                if (TargetBattler.X > MyBattler.X)
                                    KeyLEFT = true;
                                else
                                    KeyRIGHT = true;
                            }
                            else
                            {
                                if (TargetBattler.X < MyBattler.X)
                                    KeyLEFT = true;
                                else
                                    KeyRIGHT = true;
                            }
                            KeyFlight = false;
                            TemplateActionPattern = 2;
                        }
                    }
                    break;
                case 2:
                    if (TargetBattler.Y < MyBattler.Y)
                        TemplateActionPattern = 1;
                    if (MyBattler.VectorX == 0 || GetABS_X() < 320)
                        TemplateActionPattern = 0;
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
                case 3:
                    KeyFlight = false;
                    if (GetABS_X() < 128)
                        TemplateActionPattern = 4;
                    if (!(TargetBattler.Y > MyBattler.Y + 64))
                        TemplateActionPattern = 1;
                    if (GetABS_X() > 320)
                        TemplateActionPattern = 0;
                    break;
                case 4:
                    if (TargetBattler.X < MyBattler.X)
                        if (MyBattler.VectorX > 0)
                        {
                            KeyDOWN = true;
                            KeyFlight = true;
                        }
                    if (TargetBattler.X >= MyBattler.X)
                        if (MyBattler.VectorX < 0)
                        {
                            KeyDOWN = true;
                            KeyFlight = true;
                        }
                    if (KeyFlight)
                    {
                        if (MyBattler.flightGageCount > (LEVEL_SPEED * 12.5))
                        {
                            if (TargetBattler.X > MyBattler.X)
                                KeyRIGHT = true;
                            else
                                KeyLEFT = true;
                            if (GetABS_X() < 128)
                                KeyDOWN = true;
                            else
                                TemplateActionPattern = 3;
                            KeyFlight = false;
                        }
                    }
                    // Same balloon-dependent Y margin as in AI_Oyaji; with no balloons left, any
                    // target Y greater than MyBattler.Y keeps state 4.
                    int testHeight;
                    if (TargetBattler.GBalloon.BalloonCount == 0)
                        testHeight = 0;
                    else
                        testHeight = TargetBattler.chrTouchRect.Height;
                    if (!(TargetBattler.Y > MyBattler.Y + testHeight))
                        TemplateActionPattern = 1;
                    break;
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
                        if (MyBattler.flightGageCount > (LEVEL_SPEED * 12.5))
                        {
                            if (TargetBattler.X > MyBattler.X)
                                KeyLEFT = true;
                            else
                                KeyRIGHT = true;
                            KeyUP = true;
                            TemplateActionPattern = 0;
                            KeyFlight = false;
                        }
                    }
                    break;
            }
            // Key4 rule: GetABS_Y() under 128 and GetABS_X() under 512, plus a VectorY direction
            // that depends on the target's height.
            if (GetABS_Y() < 128)
            {
                if (GetABS_X() < 512)
                {
                    // & binds tighter than ||, so this reads as (target high and VectorY < 0) or
                    // (target not high and VectorY > 0); a VectorY of 0 never passes.
                    if (isTargetHigh() & MyBattler.VectorY < 0 || !isTargetHigh() & MyBattler.VectorY > 0)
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
                        Key4 = true;
                        return;
                    }
                }
            }
            // During special number 4 the AI only faces the target and does not return, so later
            // rules can still press an attack key.
            if (MyBattler.UseSpecailNo == 4 & MyBattler.isUseSpecail())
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
            // Key1 fires only on frames where framecount is a multiple of 300 (0, 300, 600, ...)
            // and Status_SpecialBonus is off; if the conditions fail on such a frame, the next
            // chance is 300 frames later.
            if (BDF.Game_System.framecount % 300 == 0 & !MyBattler.Status_SpecialBonus)
            {
                if (!TargetBattler.Status_DeadFlight)
                {
                    Key1 = true;
                    return;
                }
            }
            // Key2 for a target that is not high and Key3 for a high one share the 64 to 384 band
            // on GetABS_Y() and GetABS_X() under 128; isTargetHigh() splits them, so at most one
            // applies.
            if (!isTargetHigh() & GetABS_Y() < 384 & GetABS_Y() > 64)
            {
                if (GetABS_X() < 128)
                {
                    if (!TargetBattler.Status_Dead & !TargetBattler.Status_DeadFlight)
                    {
                        Key2 = true;
                        return;
                    }
                }
            }
            if (isTargetHigh() & GetABS_Y() < 384 & GetABS_Y() > 64)
            {
                if (GetABS_X() < 128)
                {
                    if (!TargetBattler.Status_Dead & !TargetBattler.Status_DeadFlight)
                    {
                        Key3 = true;
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Computer opponent with AI_Oyaji's movement states, whose attack rules are each gated by a
    /// GetRandomize160() result, so its Key1 to Key4 presses are occasional.
    /// </summary>
    class AI_Misshel : Game_AIBase
    {
        public AI_Misshel(Game_Battler gb)
        {
            MyBattler = gb;
        }

        /// <summary>
        /// The movement switch is the same as in AI_Oyaji; the randomized attack rules follow it.
        /// </summary>
        public override void ActionTemplate()
        {
            switch (TemplateActionPattern)
            {
                case 0:
                    if (GetABS_X() < 128 & GetABS_Y() < 128)
                        TemplateActionPattern = 5;
                    else
                    {
                        if (TargetBattler.X < MyBattler.X)
                        {
                            if (MyBattler.VectorX > -(LEVEL_SPEED + 4))
                                KeyFlight = true;
                            else
                                TemplateActionPattern = 1;
                        }
                        if (TargetBattler.X >= MyBattler.X)
                        {
                            if (MyBattler.VectorX < LEVEL_SPEED + 4)
                                KeyFlight = true;
                            else
                                TemplateActionPattern = 1;
                        }
                        if (KeyFlight)
                        {
                            if (MyBattler.flightGageCount > (LEVEL_SPEED * 12.5))
                            {
                                if (TargetBattler.X > MyBattler.X)
                                    KeyRIGHT = true;
                                else
                                    KeyLEFT = true;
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
                case 1:
                    KeyUP = true;
                    KeyFlight = true;
                    if (KeyFlight)
                    {
                        if (MyBattler.flightGageCount > (LEVEL_SPEED * 12.5))
                        {
                            if (isTargetHigh())
                            {
                                if (TargetBattler.X > MyBattler.X)
                                    KeyLEFT = true;
                                else
                                    KeyRIGHT = true;
                            }
                            else
                            {
                                if (TargetBattler.X < MyBattler.X)
                                    KeyLEFT = true;
                                else
                                    KeyRIGHT = true;
                            }
                            KeyFlight = false;
                            TemplateActionPattern = 2;
                        }
                    }
                    break;
                case 2:
                    if (TargetBattler.Y < MyBattler.Y)
                        TemplateActionPattern = 1;
                    if (MyBattler.VectorX == 0 || GetABS_X() < 320)
                        TemplateActionPattern = 0;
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
                case 3:
                    KeyFlight = false;
                    if (GetABS_X() < 128)
                        TemplateActionPattern = 4;
                    if (!(TargetBattler.Y > MyBattler.Y + 64))
                        TemplateActionPattern = 1;
                    if (GetABS_X() > 320)
                        TemplateActionPattern = 0;
                    break;
                case 4:
                    if (TargetBattler.X < MyBattler.X)
                        if (MyBattler.VectorX > 0)
                        {
                            KeyDOWN = true;
                            KeyFlight = true;
                        }
                    if (TargetBattler.X >= MyBattler.X)
                        if (MyBattler.VectorX < 0)
                        {
                            KeyDOWN = true;
                            KeyFlight = true;
                        }
                    if (KeyFlight)
                    {
                        if (MyBattler.flightGageCount > (LEVEL_SPEED * 12.5))
                        {
                            if (TargetBattler.X > MyBattler.X)
                                KeyRIGHT = true;
                            else
                                KeyLEFT = true;
                            if (GetABS_X() < 128)
                                KeyDOWN = true;
                            else
                                TemplateActionPattern = 3;
                            KeyFlight = false;
                        }
                    }
                    int testHeight;
                    if (TargetBattler.GBalloon.BalloonCount == 0)
                        testHeight = 0;
                    else
                        testHeight = TargetBattler.chrTouchRect.Height;
                    if (!(TargetBattler.Y > MyBattler.Y + testHeight))
                        TemplateActionPattern = 1;
                    break;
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
                        if (MyBattler.flightGageCount > (LEVEL_SPEED * 12.5))
                        {
                            if (TargetBattler.X > MyBattler.X)
                                KeyLEFT = true;
                            else
                                KeyRIGHT = true;
                            KeyUP = true;
                            TemplateActionPattern = 0;
                            KeyFlight = false;
                        }
                    }
                    break;
            }
            // Key3 rule: with GetABS_Y() under 128 and GetABS_X() under 512, it fires only when
            // GetRandomize160() returns above 150, and then faces the target.
            if (GetABS_Y() < 128)
            {
                if (GetABS_X() < 512)
                {
                    if (GetRandomize160() > 150)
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
                }
            }
            // Special number 3 only sets facing and falls through, like special 4 in AI_Riesu.
            if (MyBattler.UseSpecailNo == 3 & MyBattler.isUseSpecail())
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
            // Key1 needs a high target, GetABS_X() under 128, GetABS_Y() under 500, MyBattler.Y
            // above 384 and a result under 50; a dead target skips it without returning, so the
            // later rules still run.
            if (isTargetHigh())
                if (GetABS_X() < 128)
                    if (GetABS_Y() < 500 & MyBattler.Y > 384)
                    {
                        if (GetRandomize160() < 50)
                        {
                            if (!TargetBattler.Status_Dead & !TargetBattler.Status_DeadFlight)
                            {
                                Key1 = true;
                                return;
                            }
                        }
                    }
            // Each rule calls GetRandomize160() afresh, so a failed result above does not decide
            // this one. Key4 needs both GetABS values under 512 and a result above 150.
            if (GetABS_X() < 512 & GetABS_Y() < 512)
                if (GetRandomize160() > 150)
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
                    Key4 = true;
                    return;
                }
            // Key2, the last rule: a target that is not high, GetABS_X() under 256, and a result
            // above 158, a higher cut-off than the 150 used above.
            if (!isTargetHigh())
                if (GetABS_X() < 256)
                    if (GetRandomize160() > 158)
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
                        Key2 = true;
                    }
                    else
                        return;
                else
                    return;
        }
    }
}

/*
 * Runs the computer control for the battler in MyBattler. Each ActionTemplate call first advances
 * a movement state machine held in TemplateActionPattern, which sets direction, UP/DOWN and flight
 * keys from the two battlers' positions, VectorX and flightGageCount. It then tries attack rules
 * in a fixed order, and the first rule that matches sets one of Key1 to Key4 and returns.
 * TemplateActionPattern and the key flags live on the base class, so each call continues the state
 * left by the previous one. An attack rule can overwrite the horizontal keys the state machine
 * chose in the same call.
 */
namespace BDF2007
{
    internal class AI_Hotaru : Game_AIBase
    {
        public AI_Hotaru(Game_Battler gb)
        {
            this.MyBattler = gb;
        }
        public override void ActionTemplate()
        {
            switch (TemplateActionPattern)
            {
                case 0:
                    // State 0: when GetABS_X() and GetABS_Y() are both under 128 the state moves
                    // to 5. Otherwise it builds VectorX toward the target's side until its size
                    // reaches LEVEL_SPEED + 4 (8 when LEVEL_SPEED is 4), then moves to state 1.
                    if (GetABS_X() < 128 & GetABS_Y() < 128)
                    {
                        TemplateActionPattern = 5;
                    }
                    else
                    {
                        if (TargetBattler.X < this.MyBattler.X)
                        {
                            if (this.MyBattler.VectorX > -(LEVEL_SPEED + 4)) { KeyFlight = true; }
                            else { TemplateActionPattern = 1; }
                        }
                        if (TargetBattler.X >= this.MyBattler.X)
                        {
                            if (this.MyBattler.VectorX < (LEVEL_SPEED + 4)) { KeyFlight = true; }
                            else { TemplateActionPattern = 1; }
                        }
                        if (KeyFlight)
                        {
                            // The flight commits only when flightGageCount exceeds LEVEL_SPEED *
                            // 12.5 (50 when LEVEL_SPEED is 4). It then goes to state 1 if
                            // isTargetHigh() holds, or to state 3 otherwise, and clears KeyFlight
                            // so the next state starts without it.
                            if (this.MyBattler.flightGageCount > LEVEL_SPEED * 12.5)
                            {
                                if (TargetBattler.X > this.MyBattler.X) { KeyRIGHT = true; }
                                else { KeyLEFT = true; }
                                if (this.isTargetHigh())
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
                    // State 1 holds UP and flight on every call until the gauge passes the same
                    // threshold; it then picks a horizontal key and moves to state 2.
                    KeyUP = true;
                    KeyFlight = true;
                    if (KeyFlight)
                    {
                        if (this.MyBattler.flightGageCount > LEVEL_SPEED * 12.5)
                        {
                            if (isTargetHigh())
                            {
                                // When isTargetHigh() is true, the key points to the side away
                                // from the target's X (LEFT when the target has the larger X);
                                // otherwise it points toward the target.
                                if (TargetBattler.X > this.MyBattler.X) { KeyLEFT = true; }
                                else { KeyRIGHT = true; }
                            }
                            else
                            {
                                if (TargetBattler.X < this.MyBattler.X) { KeyLEFT = true; }
                                else { KeyRIGHT = true; }
                            }
                            KeyFlight = false;
                            TemplateActionPattern = 2;
                        }
                    }
                    break;
                case 2:
                    if (TargetBattler.Y < this.MyBattler.Y) { TemplateActionPattern = 1; }
                    if (MyBattler.VectorX == 0 || GetABS_X() < 320) { TemplateActionPattern = 0; }
                    if (TargetBattler.X > this.MyBattler.X)
                    {
                        // The margin scales with speed: with VectorX at 2, the target's Y must
                        // exceed MyBattler.Y + 64.
                        if (MyBattler.VectorX >= 1) { if (TargetBattler.Y > this.MyBattler.Y + MyBattler.VectorX * 32) { KeyFlight = false; TemplateActionPattern = 3; } }
                    }
                    else
                    {
                        if (MyBattler.VectorX <= -1) { if (TargetBattler.Y > this.MyBattler.Y + MyBattler.VectorX * 32) { KeyFlight = false; TemplateActionPattern = 3; } }
                    }
                    TemplateActionPattern = 0;
                    break;
                case 3:
                    // State 3 keeps flight released. It goes back to 1 unless the target's Y is
                    // more than 64 past MyBattler.Y, and to 0 when GetABS_X() is over 320; the
                    // later check wins when both apply.
                    KeyFlight = false;
                    if (!(TargetBattler.Y > this.MyBattler.Y + 64)) { TemplateActionPattern = 1; }
                    if (GetABS_X() > 320) { TemplateActionPattern = 0; }
                    break;
                case 5:
                    // State 5 is entered from state 0. It presses flight with the horizontal key
                    // on the side opposite the target's X, and once the gauge passes the threshold
                    // it adds UP and returns to state 0.
                    if (TargetBattler.X > this.MyBattler.X) { KeyLEFT = true; KeyFlight = true; }
                    else { KeyRIGHT = true; KeyFlight = true; }
                    if (KeyFlight)
                    {
                        if (this.MyBattler.flightGageCount > LEVEL_SPEED * 12.5)
                        {
                            if (TargetBattler.X > this.MyBattler.X) { KeyLEFT = true; }
                            else { KeyRIGHT = true; }
                            KeyUP = true;
                            TemplateActionPattern = 0;
                            KeyFlight = false;
                        }
                    }
                    break;
            }
            // The attack rules follow. Each rule that fires returns at once, so at most one of
            // Key1 to Key4 is set per call. Key4 needs GetABS_Y() under 96, GetABS_X() under 128,
            // and a target that is neither Status_Dead nor Status_DeadFlight; it faces the target
            // by X.
            if (GetABS_Y() < 96)
            {
                if (GetABS_X() < 128)
                {
                    if (!TargetBattler.Status_Dead & !TargetBattler.Status_DeadFlight)
                    {
                        if (TargetBattler.X > this.MyBattler.X)
                        {
                            KeyRIGHT = true;
                            KeyLEFT = false;
                        }
                        else
                        {
                            KeyRIGHT = false;
                            KeyLEFT = true;
                        }
                        this.Key4 = true;
                        return;
                    }
                }
            }
            // Key2 is the wide horizontal case: GetABS_Y() under 64 with GetABS_X() over 384.
            if (GetABS_Y() < 64)
            {
                if (GetABS_X() > 384)
                {
                    if (!TargetBattler.Status_Dead & !TargetBattler.Status_DeadFlight)
                    {
                        if (TargetBattler.X > this.MyBattler.X)
                        {
                            KeyRIGHT = true;
                            KeyLEFT = false;
                        }
                        else
                        {
                            KeyRIGHT = false;
                            KeyLEFT = true;
                        }
                        this.Key2 = true;
                        return;
                    }
                }
            }
            // Key1 needs isTargetHigh() false, GetABS_Y() strictly between 64 and 384, and
            // GetABS_X() under 128. flightGageCount is forced to 128 first, and the horizontal
            // keys left by the state machine are kept.
            if (!isTargetHigh() & GetABS_Y() < 384 & GetABS_Y() > 64)
            {
                if (GetABS_X() < 128)
                {
                    if (!TargetBattler.Status_Dead & !TargetBattler.Status_DeadFlight)
                    {
                        this.MyBattler.flightGageCount = 128;
                        this.Key1 = true;
                        return;
                    }
                }
            }
            // The last rule looks for any non-null, living battler of another team whose Y is
            // larger than MyBattler.Y and whose touch-rect corner falls in one of a chain of
            // 128-by-128 boxes.
            bool flag = false;
            foreach (Game_Battler gb in BDF.Game_Battlers.Battler)
            {
                if (gb != null)
                {
                    if(!gb.Status_Dead & gb.USER.TeamID!=this.MyBattler.USER.TeamID)
                    {
                        if(gb.Y>this.MyBattler.Y)
                        {
                            if (gb.X < this.MyBattler.X)
                            {
                                // Each step shifts the box by 64 on both axes, toward larger Y and
                                // toward gb's side in X, while j stays under the map height minus
                                // MyBattler.Y. For example, with j = 64 on the smaller-X side, the
                                // corner must have X in (MyBattler.X - 64, MyBattler.X + 64) and Y
                                // in (MyBattler.Y + 64, MyBattler.Y + 192). Neighbouring boxes
                                // overlap by half, so the chain has no gaps.
                                for (int j = 0; j < BDF.Game_Map.Height - this.MyBattler.Y; j += 64)
                                {
                                    if (gb.X + gb.chrTouchRect.Left > this.MyBattler.X - j & gb.X + gb.chrTouchRect.Left < this.MyBattler.X - j + 128)
                                    {
                                        if (gb.Y + gb.chrTouchRect.Top > this.MyBattler.Y + j & gb.Y + gb.chrTouchRect.Top < this.MyBattler.Y + (j + 128))
                                        {
                                            flag = true;
                                            // The break leaves only the inner loop; the flag is
                                            // handled below, still inside the foreach.
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                for (int j = 0; j < BDF.Game_Map.Height - this.MyBattler.Y; j += 64)
                                {
                                    if (gb.X + gb.chrTouchRect.Left > this.MyBattler.X + j & gb.X + gb.chrTouchRect.Left < this.MyBattler.X + (j + 128))
                                    {
                                        if (gb.Y + gb.chrTouchRect.Top > this.MyBattler.Y + j & gb.Y + gb.chrTouchRect.Top < this.MyBattler.Y + (j + 128))
                                        {
                                            flag = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // This check runs after each battler, so the first hit ends the method. Key3 is
                // aimed by TargetBattler's X, not by the battler that was found.
                if (flag)
                {
                    if (this.TargetBattler.X > this.MyBattler.X)
                    {
                        KeyLEFT = false;
                        KeyRIGHT = true;
                    }
                    else
                    {
                        KeyRIGHT = false;
                        KeyLEFT = true;
                    }
                    this.Key3 = true;
                    return;
                }
            }
        }   
    }
}

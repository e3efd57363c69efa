/*
 * Runs the computer control for MyBattler. The first step is a TemplateActionPattern state machine
 * with states 0, 1, 2, 3 and 5; any other value matches no case and sets no movement keys. It then
 * sets at most one attack key, chosen by bands of GetABS_X() and GetABS_Y(). The attack rules run
 * in a fixed order with early returns, so the first matching band wins. The state persists on the
 * base class between calls, and the direction keys it sets stay unless an attack rule rewrites
 * them.
 */
namespace BDF2007
{
    internal class AI_Pakkun : Game_AIBase
    {
        public AI_Pakkun(Game_Battler gb)
        {
            this.MyBattler = gb;
        }
        public override void ActionTemplate()
        {
            switch (TemplateActionPattern)
            {
                case 0:
                    // State 0: when both GetABS_X() and GetABS_Y() are under 128 it goes to 5.
                    // Otherwise it builds VectorX toward the target up to LEVEL_SPEED + 4, then
                    // commits flight once flightGageCount exceeds LEVEL_SPEED * 12.5 (50 when
                    // LEVEL_SPEED is 4).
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
                            if (this.MyBattler.flightGageCount > LEVEL_SPEED * 12.5)
                            {
                                if (TargetBattler.X > this.MyBattler.X) { KeyRIGHT = true; }
                                else { KeyLEFT = true; }
                                // The branch picks the follow-up: UP and state 1 when
                                // isTargetHigh() is true, DOWN and state 3 otherwise.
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
                    // State 1 holds UP and flight. When the gauge allows, it presses the
                    // horizontal key away from the target's X if isTargetHigh() is true, or toward
                    // it otherwise, and moves to state 2.
                    KeyUP = true;
                    KeyFlight = true;
                    if (KeyFlight)
                    {
                        if (this.MyBattler.flightGageCount > LEVEL_SPEED * 12.5)
                        {
                            if (isTargetHigh())
                            {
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
                        // With VectorX at 1, the target's Y must exceed MyBattler.Y + 32 before
                        // KeyFlight is cleared.
                        if (MyBattler.VectorX >= 1) { if (TargetBattler.Y > this.MyBattler.Y + MyBattler.VectorX * 32) { KeyFlight = false; TemplateActionPattern = 3; } }
                    }
                    else
                    {
                        if (MyBattler.VectorX <= -1) { if (TargetBattler.Y > this.MyBattler.Y + MyBattler.VectorX * 32) { KeyFlight = false; TemplateActionPattern = 3; } }
                    }
                    TemplateActionPattern = 0;
                    break;
                case 3:
                    // State 3 keeps flight off. It returns to 1 unless the target's Y is more than
                    // 64 past MyBattler.Y, and to 0 when GetABS_X() is over 320; the later test
                    // wins.
                    KeyFlight = false;
                    if (!(TargetBattler.Y > this.MyBattler.Y + 64)) { TemplateActionPattern = 1; }
                    if (GetABS_X() > 320) { TemplateActionPattern = 0; }
                    break;
                case 5:
                    // State 5 presses flight with the horizontal key opposite the target's X, and
                    // once the gauge allows, adds UP and goes back to state 0.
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
            // Key1 band: GetABS_Y() under 64 and GetABS_X() under 128, with a target that is
            // neither Status_Dead nor Status_DeadFlight. It faces the target by X.
            if (GetABS_Y() < 64)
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
                        this.Key1 = true;
                        return;
                    }
                }
            }
            // Key2 band: isTargetHigh() false, GetABS_Y() strictly between 64 and 384, and
            // GetABS_X() under 128, with a living target. No direction keys are set.
            if (!isTargetHigh() & GetABS_Y() < 384 & GetABS_Y() > 64)
            {
                if (GetABS_X() < 128)
                {
                    if (!TargetBattler.Status_Dead & !TargetBattler.Status_DeadFlight)
                    {
                        this.Key2 = true;
                        return;
                    }
                }
            }
            // After the two rules above, this Key3 rule fires for a living target with GetABS_X()
            // under 128 only when GetABS_Y() equals 64, or lies above 64 and under 128 with
            // isTargetHigh() true.
            if (GetABS_Y() < 128)
            {
                if (GetABS_X() < 128)
                {
                    if (!TargetBattler.Status_Dead & !TargetBattler.Status_DeadFlight)
                    {
                        // The keys point away from the target: RIGHT when the target has the
                        // smaller X, and DOWN when the target has the smaller Y.
                        if (TargetBattler.X < this.MyBattler.X)
                        {
                            KeyRIGHT = true;
                            KeyLEFT = false;
                        }
                        else
                        {
                            KeyRIGHT = false;
                            KeyLEFT = true;
                        }
                        if (TargetBattler.Y < this.MyBattler.Y)
                        {
                            KeyDOWN = true;
                            KeyUP = false;
                        }
                        else
                        {
                            KeyDOWN = false;
                            KeyUP = true;
                        }
                        this.Key3 = true;
                        return;
                    }
                }
            }
            // This is the fallback Key4, with no alive check and no horizontal limit. It is
            // reached with GetABS_Y() under 64 only when the first rule did not fire, meaning
            // GetABS_X() is 128 or more, or the target is Status_Dead or Status_DeadFlight.
            if (GetABS_Y() < 64)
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
            }
        }
    }
}

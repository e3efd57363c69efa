/*
 * Runs the computer control for MyBattler in two layers. First, a TemplateActionPattern state
 * machine steers flight and direction keys; it includes a state 4 that dives toward a target with
 * larger Y. Second, an attack section that can be skipped in easy mode tries Key1, Key1 again from
 * a battler scan, then Key3, Key2 and Key4. Each rule except the last returns as soon as it fires.
 * Some rules write flightGageCount or MonzetuGage directly just before setting their key, so those
 * values take effect in the same call. The state persists on the base class between calls.
 */
namespace BDF2007
{
    internal class AI_Maya : Game_AIBase
    {
        public AI_Maya(Game_Battler gb)
        {
            this.MyBattler = gb;
        }
        public override void ActionTemplate()
        {
            switch (TemplateActionPattern)
            {
                case 0:
                    // State 0: when both GetABS_X() and GetABS_Y() are under 128 the state jumps
                    // to 5. Otherwise it pushes VectorX toward the target until its size reaches
                    // LEVEL_SPEED + 4, then moves to state 1.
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
                        // Together with the test above, this covers every case exactly once; an
                        // equal X is handled here.
                        if (TargetBattler.X >= this.MyBattler.X)
                        {
                            if (this.MyBattler.VectorX < (LEVEL_SPEED + 4)) { KeyFlight = true; }
                            else { TemplateActionPattern = 1; }
                        }
                        if (KeyFlight)
                        {
                            // Committing needs flightGageCount above LEVEL_SPEED * 12.5; with
                            // LEVEL_SPEED at 2 that is 25. The next state is 1 when isTargetHigh()
                            // holds, or 3 when it does not.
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
                    // State 1 holds UP with flight. Once the gauge allows, it presses the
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
                        // With VectorX at 3, the target's Y must exceed MyBattler.Y + 96 for
                        // KeyFlight to be cleared here.
                        if (MyBattler.VectorX >= 1) { if (TargetBattler.Y > this.MyBattler.Y + MyBattler.VectorX * 32) { KeyFlight = false; TemplateActionPattern = 3; } }
                    }
                    else
                    {
                        if (MyBattler.VectorX <= -1) { if (TargetBattler.Y > this.MyBattler.Y + MyBattler.VectorX * 32) { KeyFlight = false; TemplateActionPattern = 3; } }
                    }
                    TemplateActionPattern = 0;
                    break;
                case 3:
                    KeyFlight = false;
                    // State 3 may pick 4 when GetABS_X() is under 128, but the checks below run
                    // afterwards and overwrite it. If the target's Y is not more than 64 past
                    // MyBattler.Y, the result is 1 instead.
                    if (GetABS_X() < 128) { TemplateActionPattern = 4; }
                    if (!(TargetBattler.Y > this.MyBattler.Y + 64)) { TemplateActionPattern = 1; }
                    if (GetABS_X() > 320) { TemplateActionPattern = 0; }
                    break;
                case 4:
                    // State 4 checks whether VectorX points away from the target: positive while
                    // the target has the smaller X, or negative while it has the larger X. In that
                    // case it presses DOWN and flight to turn back.
                    if (TargetBattler.X < this.MyBattler.X)
                    {
                        if (this.MyBattler.VectorX > 0) { KeyDOWN = true; KeyFlight = true; }
                    }
                    if (TargetBattler.X >= this.MyBattler.X)
                    {
                        if (this.MyBattler.VectorX < 0) { KeyDOWN = true; KeyFlight = true; }
                    }
                    if (KeyFlight)
                    {
                        // Once the gauge passes the threshold, it faces the target and keeps DOWN
                        // while GetABS_X() is under 128; at 128 or more it returns to state 3.
                        if (this.MyBattler.flightGageCount > LEVEL_SPEED * 12.5)
                        {
                            if (TargetBattler.X > this.MyBattler.X) { KeyRIGHT = true; }
                            else { KeyLEFT = true; }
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
                    int th;
                    // th is the margin for leaving the dive: 0 when the target's
                    // GBalloon.BalloonCount is 0, otherwise the target's touch-rect height. With a
                    // height of 48, state 1 follows unless the target's Y exceeds MyBattler.Y +
                    // 48.
                    if (TargetBattler.GBalloon.BalloonCount == 0)
                    { th = 0; }
                    else
                    { th = TargetBattler.chrTouchRect.Height; }
                    if (!(TargetBattler.Y > this.MyBattler.Y + th)) { TemplateActionPattern = 1; }
                    break;
                case 5:
                    // State 5 presses flight with the horizontal key opposite the target's X, and
                    // once the gauge allows, adds UP and returns to state 0.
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
            // In easy mode, the attack section runs only on calls where
            // BDF.Game_System.GetRandomize160() % 10 equals 1. On any other value, only the
            // movement keys set above apply.
            if (BDF.Game_System.bEasyMode && BDF.Game_System.GetRandomize160() % 10 != 1)
            {
                return;
            }
            // With GetABS_Y() under 128, the choice splits on GetABS_X(). Under 384, Key1 also
            // needs GetRandomize160() above 150, and a failed roll falls through to the later
            // rules. At 384 or more, it needs isTargetHigh() and first sets flightGageCount to 10.
            if (GetABS_Y() < 128)
            {
                if (GetABS_X() < 384)
                {
                    if (GetRandomize160() > 150)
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
                else
                {
                    if (isTargetHigh())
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
                        MyBattler.flightGageCount = 10;
                        this.Key1 = true;
                        return;
                    }
                }
            }
            // The scan looks at living battlers of other teams with a smaller Y than MyBattler. On
            // the smaller-X side, j starts at 64, the X window (MyBattler.X - j, MyBattler.X + j +
            // 128) widens with each step, and a 128-tall Y window slides toward smaller Y. With j
            // = 64, that gives X in (X - 64, X + 192) and Y in (Y - 64, Y + 64).
            bool flag = false;
            foreach (Game_Battler gb in BDF.Game_Battlers.Battler)
            {
                if (gb != null)
                {
                    if (!gb.Status_Dead & gb.USER.TeamID!=this.MyBattler.USER.TeamID)
                    {
                        if (gb.Y < this.MyBattler.Y)
                        {
                            if (gb.X < this.MyBattler.X)
                            {
                                // j must stay under MyBattler.Y, so when MyBattler.Y is 64 or
                                // less, this side runs no steps.
                                for (int j = 64; j < MyBattler.Y; j += 64)
                                {
                                    if (gb.X + gb.chrTouchRect.Left > this.MyBattler.X - j & gb.X + gb.chrTouchRect.Left < this.MyBattler.X + (j + 128))
                                    {
                                        if (gb.Y + gb.chrTouchRect.Top > this.MyBattler.Y - j & gb.Y + gb.chrTouchRect.Top < this.MyBattler.Y - j+128)
                                        {
                                            flag = true;
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // On the larger-X side, j starts at 0 and both windows are 256
                                // wide, sliding toward larger X and smaller Y. With j = 0, the
                                // corner must lie in (X, X + 256) by (Y, Y + 256).
                                for (int j = 0; j < MyBattler.Y; j += 64)
                                {
                                    if (gb.X + gb.chrTouchRect.Left > this.MyBattler.X + j & gb.X + gb.chrTouchRect.Left < this.MyBattler.X + (j + 256))
                                    {
                                        if (gb.Y + gb.chrTouchRect.Top > this.MyBattler.Y - j & gb.Y + gb.chrTouchRect.Top < this.MyBattler.Y - j + 256)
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
                // This check runs inside the foreach after each battler. On a hit it sets
                // flightGageCount to 128, presses the key toward the target without clearing the
                // opposite one, and fires Key1.
                if (flag)
                {
                    if (TargetBattler.X > this.MyBattler.X)
                    { KeyRIGHT = true; }
                    else
                    { KeyLEFT = true; }
                    this.MyBattler.flightGageCount = 128;
                    this.Key1 = true;
                    return;
                }
            }
            // Key3 needs isTargetHigh(), GetABS_X() under 128, GetRandomize160() under 50, and a
            // target that is neither Status_Dead nor Status_DeadFlight. It sets no direction keys.
            if (isTargetHigh())
            {
                if (GetABS_X() < 128)
                {
                    if (GetRandomize160() < 50)
                    {
                        if (!TargetBattler.Status_Dead & !TargetBattler.Status_DeadFlight)
                        {
                            this.Key3 = true;
                            return;
                        }
                    }
                }
            }
            // Key2 depends only on this battler: Status_Shadow must be false and BOSS_TotalDamage
            // must exceed BOSS_MAXHP / 3 by integer division. With 1000 max HP the limit is 333,
            // so 334 damage fires it, after MonzetuGage is set to 150.
            if (!MyBattler.Status_Shadow)
            {
                if (MyBattler.BOSS_TotalDamage > MyBattler.BOSS_MAXHP / 3)
                {
                    MyBattler.MonzetuGage = 150;
                    Key2 = true;
                    return;
                }
            }
            // Key4 is timed. It fires only on calls where framecount is a multiple of 1500, zero
            // included, while the target is not Status_DeadFlight and MyBattler is not
            // Status_Clockup. MonzetuGage is set to 300 first, and as the last rule it needs no
            // return.
            if (BDF.Game_System.framecount % 1500 == 0)
            {
                if (!TargetBattler.Status_DeadFlight)
                {
                    if (!MyBattler.Status_Clockup)
                    {
                        MyBattler.MonzetuGage = 300;
                        Key4 = true;
                    }
                }
            }
    }   
    }
}

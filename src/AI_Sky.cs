/*
 * Selects one frame of key presses for a computer-controlled battler; Game_AIBase.update clears
 * the keys, finds TargetBattler, calls this override and then writes the keys to the user.
 * TemplateActionPattern is the only state kept across frames, so the movement switch reads it as
 * the current phase and leaves the next one in it. The attack checks after the switch run in a
 * fixed order; each of the first three returns when it fires, and the last ends the method anyway.
 */
namespace BDF2007
{
    class AI_Sky : Game_AIBase
    {
        /// <summary>
        /// SetupAI still has to run afterwards; until then AI_MODE is false and update does
        /// nothing.
        /// </summary>
        public AI_Sky(Game_Battler gb)
        {
            MyBattler = gb;
        }

        public override void ActionTemplate()
        {
            switch (TemplateActionPattern)
            {
                case 0://上を通したり下をくぐったり
                    // Pattern 5 is chosen when the target is within 128 on both axes, and no
                    // movement keys are pressed this frame.
                    if (GetABS_X() < 128 && GetABS_Y() < 128)
                    { TemplateActionPattern = 5; break; }
                    if (TargetBattler.X < MyBattler.X){
                    // Flight is held until horizontal speed toward the target reaches LEVEL_SPEED
                    // + 4, then pattern 1 follows; at LEVEL_SPEED 2 with the target to the left,
                    // VectorX -5 still flies and -6 switches.
                    if (MyBattler.VectorX > -(this.LEVEL_SPEED + 4))
                    { KeyFlight = true; }
                    else{
                    TemplateActionPattern = 1;
                    }}
                    if (TargetBattler.X >= MyBattler.X)
                    {
                        if (MyBattler.VectorX < LEVEL_SPEED + 4)
                        { KeyFlight = true; }
                        else
                        {
                            TemplateActionPattern = 1;
                        }
                    }
                    if (KeyFlight)
                    {
                        // Nothing is steered until flightGageCount passes LEVEL_SPEED * 12.5,
                        // which is 25 at level 2; then the horizontal key points at the target and
                        // up or down follows its height.
                        if (MyBattler.flightGageCount > LEVEL_SPEED * 12.5)
                        {
                            if (TargetBattler.X > MyBattler.X)
                            { KeyRIGHT = true; }
                            else
                            { KeyLEFT = true; }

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
                    break;

                case 1://＼一定パターン
                    // Forcing both keys on leaves the gauge as the only exit from this state.
                    KeyUP = true;
                    KeyFlight = true;
                    if (KeyFlight)
                    {
                        if (MyBattler.flightGageCount > LEVEL_SPEED * 12.5)
                        {
                            // The key points away from a target at or above and toward one below.
                            if (isTargetHigh())
                            {
                                if (TargetBattler.X > MyBattler.X)
                                { KeyLEFT = true; }
                                else { KeyRIGHT = true; }
                            }
                            else
                            {
                                if (TargetBattler.X < MyBattler.X)
                                { KeyLEFT = true; }
                                else { KeyRIGHT = true; }
                            }
                            KeyFlight = false;
                            TemplateActionPattern = 2;
                        }
                    }
                    break;
                case 2://＼一定
                    if (TargetBattler.Y < MyBattler.Y)
                    {
                        TemplateActionPattern = 1;
                    }
                    if (MyBattler.VectorX == 0 || GetABS_X() < 320)
                    {
                        TemplateActionPattern = 0;
                    }
                    //移動速度よりたかい位置にいる場合反転する
                    if (TargetBattler.X > MyBattler.X)
                    {
                        if (MyBattler.VectorX >= 1)
                        {
                            // At VectorX 1 the target must be more than 32 larger in Y.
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
                    TemplateActionPattern = 0;
                    break;
                // The exit tests overwrite each other, so the last satisfied one decides; a
                // distance beyond 320 always returns to 0.
                case 3://下に降りる
                    KeyFlight = false;
                    if (GetABS_X() < 128)
                    {
                        TemplateActionPattern = 4;
                    }
                    if (!(TargetBattler.Y > MyBattler.Y + 64))
                    {
                        TemplateActionPattern = 1;
                    }
                    if (GetABS_X() > 320)
                    {
                        TemplateActionPattern = 0;
                    }
                    break;
                case 4://下ホバリング
                    // Down plus flight counters speed that carries the battler away from the
                    // target.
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
                    if (KeyFlight)
                    {
                        if (MyBattler.flightGageCount > LEVEL_SPEED * 12.5)
                        {
                            if (TargetBattler.X > MyBattler.X)
                            { KeyRIGHT = true; }
                            else
                            { KeyLEFT = true; }

                            // Close targets keep the dive going; farther ones send the AI back to
                            // the plain fall of pattern 3.
                            if (GetABS_X() < 128)
                            { KeyDOWN = true; }
                            else
                            { TemplateActionPattern = 3; }
                            KeyFlight = false;
                        }
                    }
                    // The target's touch height counts as clearance only while it still has
                    // balloons.
                    int taget_h = TargetBattler.GBalloon.BalloonCount == 0 ? 0 : TargetBattler.chrTouchRect.Height;
                    if (!(TargetBattler.Y > MyBattler.Y + taget_h))
                    { TemplateActionPattern = 1; }
                    break;
                case 5://垂直回避
                    // Flies horizontally away from the target until the gauge allows a climb back
                    // to pattern 0.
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
                            { KeyLEFT = true; }
                            else
                            { KeyRIGHT = true; }

                            KeyUP = true;
                            TemplateActionPattern = 0;
                            KeyFlight = false;
                        }
                    }
                    break;

            }

            //飛び道具
            if (GetABS_Y() < 128)
            {
                // Firing needs the target within 128 vertically and 512 horizontally, plus
                // vertical motion toward it: && binds before ||, so a target at or above needs
                // VectorY < 0 and a lower one VectorY > 0.
                if (GetABS_X() < 512)
                {
                    if (isTargetHigh() && MyBattler.VectorY < 0
                       || !isTargetHigh() && MyBattler.VectorY > 0)
                    {
                        // The battler faces the target before Key4, replacing any horizontal key
                        // from the switch.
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
            //波動
            if (GetABS_X() < 128 && GetABS_Y() < 128)
            {
                // Within 128 on both axes a living target is answered with Key2, which skips the
                // two checks below.
                if (!TargetBattler.Status_Dead && !TargetBattler.Status_DeadFlight)
                {
                    Key2 = true;
                    return;
                }
            }
            //爆破
            if (!isTargetHigh() && GetABS_Y() < 384 && GetABS_Y() > 64)
            {
                // Key3 is for a target below, 65 to 383 away vertically and under 128
                // horizontally; for example 100 below and 50 apart qualifies.
                if (GetABS_X() < 128)
                {
                    if (!TargetBattler.Status_Dead && !TargetBattler.Status_DeadFlight)
                    {
                        Key3 = true;
                        return;
                    }
                }
            }
            // Mirrors the check above for a target at or above, pressing Key1 instead;
            // isTargetHigh makes the two cases exclusive.
            if (isTargetHigh() && GetABS_Y() < 384 && GetABS_Y() > 64)
            {
                if (GetABS_X() < 128)
                {
                    if (!TargetBattler.Status_Dead && !TargetBattler.Status_DeadFlight)
                    {
                        Key1 = true;
                    }
                }
            }
        }
    }
}

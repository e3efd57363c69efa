/*
 * Chooses the virtual keys one computer-controlled battler holds this frame. AI_Riozu overrides
 * ActionTemplate of Game_AIBase, whose update first clears all key flags and picks the nearest
 * living enemy as TargetBattler, then calls this method and copies the flags into the user's key
 * array. Only TemplateActionPattern survives between frames, so the switch acts as a state machine
 * in which each case sets the state for the next frame. Afterwards, two battler scans and a frame
 * timer may press an attack key and return early.
 */
namespace BDF2007
{
    class AI_Riozu : Game_AIBase
    {
        /// <summary>
        /// Level values stay zero until SetupAI runs, and update returns at once while AI_MODE is
        /// false, which SetupAI is where the shown code sets it true.
        /// </summary>
        public AI_Riozu(Game_Battler gb)
        {
            MyBattler = gb;
        }

        public override void ActionTemplate()
        {
            switch (TemplateActionPattern)//対空設定
            {
                // Within 128 on both axes the state becomes 5 and the switch ends with no movement
                // keys, though the attack checks after it still run.
                case 0://上を通したり下をくぐったり
                    if (GetABS_X() < 128 && GetABS_Y() < 128)
                    { TemplateActionPattern = 5; break; }
                    // Flight is held while speed toward the target is below LEVEL_SPEED + 4, and
                    // reaching it hands over to pattern 1. Example with LEVEL_SPEED 4 and the
                    // target to the left: VectorX -5 keeps flying because -5 > -8, while -8
                    // switches.
                    if (TargetBattler.X < MyBattler.X){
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
                    // The gauge must exceed LEVEL_SPEED * 12.5, which is 50 at level 4. Then the
                    // AI steers toward the target (left on equal X), climbs into pattern 1 when
                    // the target is at or above, dives into pattern 3 otherwise, and lets go of
                    // flight.
                    if (KeyFlight)
                    {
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

                // Both keys are forced on, so only the gauge threshold ends this climb.
                case 1://＼一定パターン
                    KeyUP = true;
                    KeyFlight = true;
                    if (KeyFlight)
                    {
                        if (MyBattler.flightGageCount > LEVEL_SPEED * 12.5)
                        {
                            // A target at or above gets a horizontal key pointing away from it, a
                            // lower one a key pointing toward it.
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
                            // The required drop grows with speed: VectorX 2 needs the target more
                            // than 64 larger in Y.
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
                // Flight stays released. Later checks overwrite earlier ones, so distance beyond
                // 320 wins, then a target not more than 64 below gives 1, and only otherwise does
                // closeness under 128 give 4. Example: ABS_X 100 with the target 30 below ends in
                // 1.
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
                // Down and flight are pressed only while drifting away from the target, as when it
                // is on the left but VectorX is positive.
                case 4://下ホバリング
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

                            if (GetABS_X() < 128)
                            { KeyDOWN = true; }
                            else
                            { TemplateActionPattern = 3; }
                            KeyFlight = false;
                        }
                    }
                    // The clearance is the target's touch-rectangle height, or 0 once it has no
                    // balloons; when the target is no further below than that, pattern 1 restarts
                    // the climb. Example: height 40 and the target 30 below gives 1.
                    int taget_h = TargetBattler.GBalloon.BalloonCount == 0 ? 0 : TargetBattler.chrTouchRect.Height;
                    if (!(TargetBattler.Y > MyBattler.Y + taget_h))
                    { TemplateActionPattern = 1; }
                    break;
                case 5://垂直回避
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

            // The count is tested after each battler inside the loop, so the first qualifying
            // enemy presses the key and ends the frame; reaching the second scan means the count
            // is still 0.
            int balloon_n = 0;
            //自分が下段に型荷っとしていたらダッシュしてくるぞ
            foreach (Game_Battler cb in BDF.Game_Battlers.Battler)
            {
                if (cb != null)
                {
                    if (!cb.Status_Dead)
                    {
                        if (cb.USER.TeamID != MyBattler.USER.TeamID)
                        {
                            // An enemy qualifies when it is more than 512 away horizontally but
                            // within 256 vertically; only Status_Dead excludes it here, and
                            // same-team battlers, itself included, never count.
                            if (cb.X < MyBattler.X - 512 || cb.X > MyBattler.X + 512)
                                if (cb.Y > MyBattler.Y - 256 && cb.Y < MyBattler.Y + 256)
                                {
                                    balloon_n++;
                                }
                        }
                    }
                    // Facing the target replaces any horizontal key the switch chose.
                    if (balloon_n > 0)
                    {
                        if (TargetBattler.X > MyBattler.X)
                        { KeyLEFT = false; KeyRIGHT = true; }
                        else { KeyRIGHT = false; KeyLEFT = true; }
                        Key4 = true;
                        return;
                    }
                }
            }
            foreach (Game_Battler cb in BDF.Game_Battlers.Battler)
            {
                if (cb != null)
                {
                    if (!cb.Status_Dead)
                    {
                        if (cb.USER.TeamID != MyBattler.USER.TeamID)
                        {
                            // This scan counts any enemy within 128 vertically at any horizontal
                            // distance and answers with Key2.
                            if (cb.Y > MyBattler.Y - 128 && cb.Y < MyBattler.Y + 128)
                            {
                                balloon_n++;
                            }
                        }
                    }
                    if (balloon_n > 0)
                    {
                        if (TargetBattler.X > MyBattler.X)
                        { KeyLEFT = false; KeyRIGHT = true; }
                        else { KeyRIGHT = false; KeyLEFT = true; }
                        Key2 = true;
                        return;
                    }
                }
            }
            // Every 300th frame, unless this battler has Status_SpecialBonus or the target is in
            // dead flight, Key1 is pressed and the rest is skipped.
            if (BDF.Game_System.framecount % 300 == 0 && !MyBattler.Status_SpecialBonus)
            {
                //二四から緊急落下 
                if (!TargetBattler.Status_DeadFlight)
                {
                    Key1 = true;
                    return;
                }
            }
            //爆破
            if (isTargetHigh()){
                // Key3 needs the target at or above, within 128 horizontally, a GetRandomize160
                // result below 20 and a target neither dead nor in dead flight.
                if (GetABS_X() < 128)
                {
                    if (GetRandomize160() < 20)
                    {
                        if (!TargetBattler.Status_Dead && !TargetBattler.Status_DeadFlight)
                        {
                            Key3 = true;
                        }
                    }
                }
            }
        }
    }
}

/*
 * Picks this frame's key presses for a computer-controlled battler through the ActionTemplate
 * override that Game_AIBase.update calls after clearing the keys and choosing TargetBattler, and
 * before copying the keys to the user. The movement switch is a state machine kept only in
 * TemplateActionPattern; each case both presses keys and picks the next state. After it, a scan
 * near the bottom of the map, a frame timer and a closeness check can each add an attack key, and
 * the first two end the method early.
 */
namespace BDF2007
{
    class AI_Saireen : Game_AIBase
    {
        /// <summary>
        /// Only binds the battler; SetupAI must still run before update acts, since it is what
        /// turns AI_MODE on in the shown code.
        /// </summary>
        public AI_Saireen(Game_Battler gb)
        {
            MyBattler = gb;
        }

        public override void ActionTemplate()
        {
            switch (TemplateActionPattern)//対空設定
            {
                // Case 0 picks a first move: close on both axes leads to pattern 5, otherwise it
                // builds speed toward the target under flight.
                case 0://上を通したり下をくぐったり
                    if (GetABS_X() < 128 && GetABS_Y() < 128)
                    { TemplateActionPattern = 5; break; }
                    if (TargetBattler.X < MyBattler.X){
                    // Example with LEVEL_SPEED 3 and the target to the left: VectorX -6 still
                    // flies because -6 > -7, while -7 moves to pattern 1.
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
                        // At level 3 the gauge threshold is 37.5, so flightGageCount 38 is enough.
                        // The next state depends on height: 1 for a target at or above, 3 for one
                        // below.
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

                // Keys are set before the test, so KeyFlight is always true there and the gauge
                // alone decides when to switch to 2.
                case 1://＼一定パターン
                    KeyUP = true;
                    KeyFlight = true;
                    if (KeyFlight)
                    {
                        if (MyBattler.flightGageCount > LEVEL_SPEED * 12.5)
                        {
                            // A target above or level is turned away from; one below is turned
                            // toward.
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
                            // With VectorX 3 the target must be more than 96 larger in Y.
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
                // Flight stays released. The three tests run in order and the last true one wins:
                // for ABS_X 200 with the target 100 below none matches and the state stays 3,
                // while ABS_X 400 returns to 0.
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
                // Corrects drift: down and flight are pressed when horizontal speed points away
                // from the target.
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
                        // Once the gauge passes the threshold it steers toward the target, keeps
                        // pressing down when closer than 128 and otherwise falls back to 3.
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
                    // A target with no balloons counts as height 0, so the climb in pattern 1
                    // starts as soon as it is not below the battler at all.
                    int taget_h = TargetBattler.GBalloon.BalloonCount == 0 ? 0 : TargetBattler.chrTouchRect.Height;
                    if (!(TargetBattler.Y > MyBattler.Y + taget_h))
                    { TemplateActionPattern = 1; }
                    break;
                // Heads away horizontally under flight and, when the gauge allows, adds up and
                // resets to 0.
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

            int balloon_n = 0;
            //自分がしたにいたらダッシュ
            if (MyBattler.Y > BDF.Game_Map.Height - 128)
            {
                foreach (Game_Battler cb in BDF.Game_Battlers.Battler)
                {
                    if (cb != null)
                    {
                        if (!cb.Status_Dead)
                        {
                            if (cb.USER.TeamID != MyBattler.USER.TeamID)
                            {
                                // The first living enemy within 128 vertically triggers the dash,
                                // because the count is tested after every battler.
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
                            // An active special other than number 4 is cancelled by reinitialising
                            // the animation and clearing Status_UseSpecail before the gauges are
                            // set and Key4 is pressed.
                            if (MyBattler.UseSpecailNo != 4 && MyBattler.Status_UseSpecail) { MyBattler.GAnim.Initialize(); MyBattler.Status_UseSpecail = false; }

                            //100％取るよ☆窓
                            MyBattler.MonzetuGage = 200;
                            MyBattler.flightGageCount = 0;
                            Key4 = true;
                            return;
                        }
                    }
                }
            }
            // Every 300th frame, when this battler lacks Status_SpecialBonus and the target is not
            // in dead flight, Key1 is pressed and the closeness check is skipped.
            if (BDF.Game_System.framecount % 300 == 0 && !MyBattler.Status_SpecialBonus)
            {
                //二四から緊急落下 
                if (!TargetBattler.Status_DeadFlight)
                {
                    Key1 = true;
                    return;
                }
            }
            //波動
            if (GetABS_X() < 128 && GetABS_Y() < 128)
            {
                // Key2 is pressed when the target is within 128 on both axes and neither dead nor
                // in dead flight.
                if (!TargetBattler.Status_Dead && !TargetBattler.Status_DeadFlight)
                {
                    if (BDF.Game_Map.Height / 2 < MyBattler.Y)
                    { Key2 = true;}
                    else
                    {
                        Key2 = true; }
                }
            }
        }
    }
}

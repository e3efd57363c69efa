/*
 * Drives one airborne enemy with a five-state machine kept in TemplateActionPattern. Each
 * ActionTemplate call reads the positions, velocity, balloon count and flight gauge of MyBattler
 * and TargetBattler, sets some of the KeyUP, KeyDOWN, KeyLEFT, KeyRIGHT and KeyFlight flags, and
 * may move to another state. State 0 waits on ground or builds speed and steers, state 1 climbs
 * until the gauge passes a threshold, and state 2 coasts and chooses between climbing again,
 * restarting or diving. State 3 dives and state 4 brakes near the target. Several states assign
 * TemplateActionPattern more than once in one call, so the last matching assignment wins.
 */
namespace BDF2007
{
    class AI_WolfRed : Game_AIBase
    {
        /// <summary>
        /// The AI keeps the battler it controls; every later read of position, velocity, balloons
        /// and gauge goes through MyBattler.
        /// </summary>
        public AI_WolfRed(Game_Battler gb)
        {
            MyBattler = gb;//MyBattlerを設定してあげる（必ず）
        }
        public override void ActionTemplate()
        {
            switch (TemplateActionPattern)
            {
                case 0://向きが逆だったら向きなおし

                    // Standing on ground (a non-empty StandGroundList) is where the battler waits.
                    // The breaks below end the call before any steering, so it keeps holding DOWN
                    // and flight until their conditions fail.
                    if (MyBattler.StandGroundList.Count > 0)
                    {//安全地帯だ

                        //aheadXは320以上はなれていて(地面)
                        if (GetABS_X() > 320 || GetABS_Y() > 320)
                        {
                            // When far from the target (beyond 320 on either axis) with fewer
                            // balloons than MAX_BalloonCount, it stays down. With full balloons it
                            // falls through to steering even when far.
                            if(MyBattler.GBalloon.BalloonCount != MyBattler.MAX_BalloonCount)
                            {
                                //Yは320以上はなれていて(地面)
                                KeyDOWN = true;			//下に降りる
                                KeyFlight = true;		//フライトキーON
                                break;//ここまで beacuse wait地上
                            }
                            
                        }
                        
                        // With no balloons it waits on ground whatever the distance.
                        if(MyBattler.GBalloon.BalloonCount == 0)
                        {
                            KeyDOWN = true;			//下に降りる
                            KeyFlight = true;		//フライトキーON
                            break;//ここまで beacuse wait地上

                        }
                    }
                    
                    // In the air with no balloons, the state stays 0 and this branch presses no
                    // key.
                    if(MyBattler.GBalloon.BalloonCount == 0)
                    {
                        TemplateActionPattern = 0;
                    }else{

                        // Flight is held while speed toward the target is below LEVEL_SPEED + 3,
                        // and reaching that limit hands over to state 1. With LEVEL_SPEED 2 the
                        // limit is 5: with the target to the left, VectorX -4 keeps flight on and
                        // -5 switches to state 1. Equal X counts as the target being to the right.
                        if (TargetBattler.X < MyBattler.X)
                        {
                            if (MyBattler.VectorX > -(LEVEL_SPEED + 3))
                            {
                                KeyFlight = true;//フライトキーON
                            }
                            else
                            {
                                TemplateActionPattern = 1;//回転に切り替え
                            }
                        }
                        if (TargetBattler.X >= MyBattler.X)
                        {
                            if (MyBattler.VectorX < (LEVEL_SPEED + 3))
                            {
                                KeyFlight = true;//フライトキーON
                            }
                            else
                            {
                                TemplateActionPattern = 1;//回転に切り替え
                            }
                        }

                        if (KeyFlight)
                        {
                            // States 0, 1 and 4 share the gauge threshold LEVEL_SPEED * 12.5. With
                            // LEVEL_SPEED 2 the gauge must exceed 25 before the turn is made and
                            // flight is released.
                            if (MyBattler.flightGageCount > LEVEL_SPEED * 12.5)
                            {
                                if (TargetBattler.X > MyBattler.X)
                                {
                                    KeyRIGHT = true;//右へ方向転換
                                }
                                else
                                {
                                    KeyLEFT = true;//左へ方向転換
                                }
                                //上昇するなら直ちに体制をタテにしてあげる
                                if (isTargetHigh())
                                {
                                    KeyUP = true;//上昇するならV
                                    TemplateActionPattern = 1;//回転に切り替え
                                }
                                else
                                {
                                    KeyDOWN = true;//下へ方向転換
                                    TemplateActionPattern = 3;//水平回転に移行
                                }
                                KeyFlight = false;//フライトキーの初期化
                            }
                        }
                    }
                    break;
                case 1://ジェット噴射により上昇

                    KeyUP = true;//アップキーON
                    KeyFlight = true;

                    // KeyFlight was just set, so this test always passes. The state advances to 2
                    // only once the gauge exceeds LEVEL_SPEED * 12.5; until then UP and flight
                    // stay held.
                    if (KeyFlight)
                    {
                        if (MyBattler.flightGageCount > LEVEL_SPEED * 12.5)
                        {
                            KeyFlight = false;//フライトキーの初期化
                            TemplateActionPattern = 2;//砂時計による慣性及び加速に移行
                        }
                    }

                    break;
                case 2://加速あるいはもしくは溜まったし追いついてくるまで待つ

                    // These checks run in order and later ones override earlier ones. A target
                    // with smaller Y sends it to state 1, but stopping horizontally or coming
                    // within 320 in X resets it to 0, and the dive test below can still pick 3.
                    if (TargetBattler.Y < MyBattler.Y)
                    {
                        TemplateActionPattern = 1;//回転に切り替え
                    }
                    if (MyBattler.VectorX == 0 || GetABS_X() < 320)
                    {
                        TemplateActionPattern = 0;//飛行パターンを何も無し
                    }

                    if (GetABS_X() < 320)
                    {
                        if (TargetBattler.X > MyBattler.X)
                        {
                            if (MyBattler.VectorX >= 1)
                            {
                                // It dives when moving toward the target at speed 1 or more and
                                // the target's Y exceeds its own Y plus VectorX * 32. With Y 100
                                // and VectorX 2, the target's Y must be above 164.
                                if (TargetBattler.Y > MyBattler.Y + MyBattler.VectorX * 32)
                                {
                                    KeyFlight = false;//フライトキーの初期化
                                    TemplateActionPattern = 3;//水平回転に移行
                                }
                            }
                        }
                        else
                        {
                            if (MyBattler.VectorX <= -1)
                            {
                                // Here VectorX is negative, so the margin shrinks: with Y 100 and
                                // VectorX -2, any target Y above 36 triggers the dive.
                                if (TargetBattler.Y > MyBattler.Y + MyBattler.VectorX * 32)
                                {
                                    KeyFlight = false;//フライトキーの初期化
                                    TemplateActionPattern = 3;//水平回転に移行
                                }
                            }
                        }
                    }
                    break;
                case 3://急加速

                    KeyFlight = false;//フライトキーの初期化

                    // Priority goes by order, and the last match wins. Beyond 320 in X resets to
                    // 0; otherwise a target whose Y is not more than 64 greater than its own gives
                    // 1; otherwise being within 128 in X gives 4.
                    if (GetABS_X() < 128)
                    {
                        TemplateActionPattern = 4;//ターゲットに追いついてきて縦に回転を待つ
                    }

                    if (!(TargetBattler.Y > MyBattler.Y + 64))
                    {
                        TemplateActionPattern = 1;//回転に切り替え
                    }

                    if (GetABS_X() > 320)
                    {
                        TemplateActionPattern = 0;//飛行パターンを何も無し
                    }
                    break;
                case 4://こっちは縦だからー、ターゲットまで近くなったら

                    //ばらつきをなくすための工夫
                    if (TargetBattler.X < MyBattler.X)
                    {
                        // Flight is pressed only when moving away from the target (VectorX sign
                        // opposite to the target's side), so the burst acts as a brake. Zero
                        // velocity presses nothing.
                        if (MyBattler.VectorX > 0)
                        {
                            KeyFlight = true;//フライトキーON
                        }
                    }
                    if (TargetBattler.X >= MyBattler.X)
                    {
                        if (MyBattler.VectorX < 0)
                        {
                            KeyFlight = true;//フライトキーON
                        }
                    }

                    // Once the braking burst is charged past LEVEL_SPEED * 12.5, it steers toward
                    // the target, presses DOWN and returns to the dive state 3.
                    if (KeyFlight)
                    {
                        if (MyBattler.flightGageCount > LEVEL_SPEED * 12.5)
                        {

                            if (TargetBattler.X > MyBattler.X)
                            {
                                KeyRIGHT = true;//右へ方向転換
                            }
                            else
                            {
                                KeyLEFT = true;//左へ方向転換
                            }
                            KeyDOWN = true;
                            KeyFlight = false;//フライトキーの初期化
                            TemplateActionPattern = 3;//水平回転に移行

                        }
                    }

                    //Y軸が下降してきたらテンプレート１移行
                    if (!(TargetBattler.Y > MyBattler.Y))
                    {
                        // This check comes last, so once the target's Y is no longer greater than
                        // its own Y, the state becomes 1 even if 3 was just chosen.
                        TemplateActionPattern = 1;//回転に切り替え
                    }
                    break;
            }
        }
    }

}

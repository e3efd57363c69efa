/*
 * Runs the same six-pattern movement state machine as AI_Dan, then applies a different ranked set
 * of attack rules. A periodic random counterattack, a drop attack, an attack on a higher target
 * and a close spin attack each set one key and return. While special 1 or special 3 is active (per
 * MyBattler.UseSpecailNo and Status_UseSpecail), the AI keeps steering toward the target without
 * returning, so later rules can still add an attack. Keys set by the switch survive any return.
 */
using Yanesdk;
using Yanesdk.System;
using Yanesdk.Draw;
using System.Runtime;
using System.Windows.Forms;

namespace BDF2007
{
    /// <summary>
    /// Members used below but not declared here are inherited from Game_AIBase.
    /// </summary>
    class AI_Kana : Game_AIBase
    {
        /// <summary>
        /// Stores only the controlled battler. TargetBattler is read directly by ActionTemplate and
        /// has to be set before the first call.
        /// </summary>
        public AI_Kana(Game_Battler gb)
        {
            MyBattler = gb;

        }

        /// <summary>
        /// Sets key flags and never clears them, except KeyFlight in the switch and the opposite
        /// key of each pair in the special-move branches. The pattern chosen in the switch applies
        /// on the next call.
        /// </summary>
        public override void ActionTemplate()
        {
            // パターンとパターン別処理
            switch (TemplateActionPattern)
            {
                    // 移動せずumReq
                case 0:
                    //
                    // ターゲットと距離が近い場合は位置を移動
                    //
                    if (GetABS_X() < 128 && GetABS_Y() < 128)
                    {
                        // Both distances under 128: switch to the retreat pattern. The break exits
                        // only the switch, so the attack rules below are still evaluated.
                        TemplateActionPattern = 5;
                        break;
                    }

                    //
                    // 移動
                    //
                    if (TargetBattler.X < MyBattler.X)
                    {
                        // At LEVEL_SPEED 4 the leftward cap is -8. Flight is requested while
                        // VectorX is above -8, and reaching -8 hands over to pattern 1.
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
                            // Flight is requested while VectorX stays below the rightward cap, for
                            // example under 8 at LEVEL_SPEED 4. At or past it, the AI goes to
                            // pattern 1.
                            KeyFlight = true;
                        }
                        else
                        {
                            TemplateActionPattern = 1;
                        }
                    }

                    // 加速可能なら
                    if (KeyFlight == true)
                    {
                        // あるていど早くなれば上に腕を変える
                        if (MyBattler.flightGageCount > (LEVEL_SPEED * 125) / 10.0)
                        {
                            // 急加速
                            if (TargetBattler.X > MyBattler.X)
                            {
                                // Boost fires only when flightGageCount exceeds LEVEL_SPEED *
                                // 12.5, for example more than 50.0 at LEVEL_SPEED 4. It presses
                                // toward the target horizontally, then UP (pattern 1) or DOWN
                                // (pattern 3), and ends the call with KeyFlight false.
                                KeyRIGHT = true;
                            }
                            else
                            {
                                KeyLEFT = true;
                            }

                            //　相手の場所に応じて
                            if (isTargetHigh() == true)
                            {
                                // 上に上がる
                                KeyUP = true;
                                TemplateActionPattern = 1;
                            }
                            else
                            {
                                // 下に下がる
                                KeyDOWN = true;
                                TemplateActionPattern = 3;
                            }

                            // キーフラグ終わり
                            KeyFlight = false;

                        }
                    }


                    break;

                // 移動ななめUP
                case 1:
                    // UP and flight are forced true, so the KeyFlight test just below always
                    // passes here.
                    KeyUP = true;
                    KeyFlight = true;
                    // 加速可能なら
                    if (KeyFlight == true)
                    {

                        // あるていど早くなれば上に腕を変える
                        if (MyBattler.flightGageCount > (LEVEL_SPEED * 125) / 10.0)
                        {
                            // Target above: the horizontal key points away from it. Otherwise it
                            // points toward it. Once the gauge is over the threshold, the next
                            // call goes to pattern 2.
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
                
                // 上移動中
                case 2:
                    // 相手が上に居るならキーを放す
                    if (TargetBattler.Y < MyBattler.Y)
                    {
                        TemplateActionPattern = 1;
                    }

                    // VectorX exactly 0, or GetABS_X() below 320, also selects pattern 0.
                    if (MyBattler.VectorX == 0 || GetABS_X() < 320)
                    {
                        TemplateActionPattern = 0;
                    }

                    // 相手より右なら
                    if (TargetBattler.X > MyBattler.X)
                    {
                        // 右側に移動中で
                        if (MyBattler.VectorX >= 1)
                        {
                            // 相手のＹ座標が降りれるなら
                            if (TargetBattler.Y > MyBattler.Y + (MyBattler.VectorX * 32))
                            {
                                // At VectorX 3 the target's Y must exceed MyBattler.Y + 96 for the
                                // descent test to pass.
                                KeyFlight = false;
                                TemplateActionPattern = 3;
                            }
                        }
                    }
                    // 相手より左なら
                    else
                    {
                        // 左に移動中で
                        if (MyBattler.VectorX <= -1)
                        {
                            // 相手のY座標が降りれるなら
                            if (TargetBattler.Y > MyBattler.Y + (MyBattler.VectorX * 32))
                            {
                                // Moving left, VectorX is negative, so the offset lowers the bar.
                                // At VectorX -1, a target with Y as much as 31 smaller than
                                // MyBattler.Y still passes.
                                KeyFlight = false;
                                TemplateActionPattern = 3;
                            }
                        }
                    }
                    // Always overrides the choices above. This case ends every call with pattern
                    // 0, and only the KeyFlight clearing remains in effect.
                    TemplateActionPattern = 0;
                    break;


                // 移動ななめDOWN
                case 3:
                    // Later checks override earlier ones. For example, GetABS_X() 400 with the
                    // target 100 lower in Y ends as pattern 0.
                    KeyFlight = false;

                    // ある程度近づいて来たら次
                    if (GetABS_X() < 128)
                    {
                        TemplateActionPattern = 4;
                    }

                    // 相手のY座標が十分下でなければUPに戻る
                    if (TargetBattler.Y <= MyBattler.Y + 64)
                    {
                        TemplateActionPattern = 1;
                    }

                    if (GetABS_X() > 320)
                    {
                        TemplateActionPattern = 0;
                    }
                    break;

                // If VectorX points away from the target, DOWN and flight are held to reverse
                // direction.
                case 4:


                    //
                    // 移動
                    //
                    if (TargetBattler.X < MyBattler.X)
                    {
                        // 右に移動中なら
                        if (MyBattler.VectorX > 0)
                        {
                            // 左側に移動
                            KeyDOWN = true;
                            KeyFlight = true;
                        }
                    }
                    if (TargetBattler.X >= MyBattler.X)
                    {
                        // 左に移動中なら
                        if (MyBattler.VectorX < 0)
                        {
                            // 右側に移動
                            KeyDOWN = true;
                            KeyFlight = true;
                        }
                    }


                    // 加速可能なら
                    if (KeyFlight == true)
                    {
                        // あるていど早くなれば上に腕を変える
                        if (MyBattler.flightGageCount > (LEVEL_SPEED * 125) / 10.0)
                        {
                            // 急加速
                            if (TargetBattler.X > MyBattler.X)
                            {
                                KeyRIGHT = true;

                            }
                            else
                            {
                                KeyLEFT = true;
                            }

                            // 近づいたらＤＯＷＮへ
                            if (GetABS_X() < 128)
                            {
                                // Under 128 on X: hold DOWN and stay in pattern 4. Otherwise
                                // return to pattern 3.
                                KeyDOWN = true;
                            }
                            else
                            {
                                TemplateActionPattern = 3;
                            }

                            // キーフラグ終わり
                            KeyFlight = false;

                        }
                    }

                    // Margin is the target's touch-rect height while it has balloons, and 0
                    // without them. If TargetBattler.Y is not greater than MyBattler.Y plus this
                    // margin, the AI climbs again with pattern 1.
                    int height = 0;
                    if(TargetBattler.GBalloon.BalloonCount == 0){
                        height = 0;
                    }
                    else
                    {
                        height = TargetBattler.chrTouchRect.Height;
                    }
                    // 相手のＹが高いなら
                    if (TargetBattler.Y <= MyBattler.Y + height)
                    {
                        TemplateActionPattern = 1;
                    }
                    break;

                // Retreat: horizontal keys point away from the target while flight is held. After
                // the gauge threshold, UP is added and pattern 0 restarts the approach.
                case 5:

                    //
                    // 移動
                    //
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


                    // 加速可能なら
                    if (KeyFlight == true)
                    {
                        // あるていど早くなれば上に腕を変える
                        if (MyBattler.flightGageCount > (LEVEL_SPEED * 125) / 10.0)
                        {
                            // 急加速
                            if (TargetBattler.X > MyBattler.X)
                            {
                                KeyLEFT = true;

                            }
                            else
                            {
                                KeyRIGHT = true;
                            }

                            // とりあえず上へ
                            KeyUP = true;
                            TemplateActionPattern = 0;




                            KeyFlight = false;

                        }
                    }
                    break;
            }

            


            // 600フレームごとに確率で反撃
            // 成功確率：約1/6
            if (BDF.Game_System.framecount % 600 == 0)
            {
                if (!TargetBattler.Status_Dead && !TargetBattler.Status_DeadFlight)
                {
                    // Runs only on frames where framecount is a multiple of 600 (0, 600, 1200...),
                    // and only against a living target. Key2 fires when GetRandomize160() % 6 is
                    // 0. How often that happens depends on the distribution of GetRandomize160.
                    if ((BDF.Game_System.GetRandomize160() % 6) == 0)
                    {
                        Key2 = true;
                        return ;
                    }
                }
            }

            // 上に上がっているなら落下攻撃
            if (GetABS_Y() > 64)
            {
                // 近くに居るなら
                if (GetABS_X() < (64 * 6) && GetABS_X() > 128)
                {
                    // アタック
                    if (!TargetBattler.Status_Dead && !TargetBattler.Status_DeadFlight)
                    {
                        // Drop attack. It needs GetABS_Y() over 64 and GetABS_X() strictly between
                        // 128 and 384, and the target alive. It outranks the spin attack below.
                        Key1 = true;
                        return ;
                    }
                }

            }

            //  MyBattler.UseSpecailNo == 1   艦首下方超重力砲
            if (MyBattler.UseSpecailNo == 1 && MyBattler.Status_UseSpecail==true)
            {
                // While special 1 is active, the AI steers toward the target on both axes. Setting
                // the opposite key false keeps only one key of each pair held. There is no return,
                // so the attack rules below still run.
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

                if (TargetBattler.Y > MyBattler.Y)
                {
                    KeyDOWN = true;
                    KeyUP = false;
                }
                else
                {
                    KeyDOWN = false;
                    KeyUP = true;
                }
            }



            // 相手が上に居るのに地面にいるなら
            if (isTargetHigh() && GetABS_Y() > 64 * 2 && GetABS_Y() > 64 * 6)
            {
                // 近くに居るなら
                if (GetABS_X() < 128)
                {
                    // KEY3（下攻撃）をすれば地面から磁力線で攻撃できるのか・・・
                    Key3 = true;
                    // Reached only when the target is high, GetABS_Y() exceeds 384 (the 128 test
                    // is implied by the 384 one) and GetABS_X() is under 128. This attack does not
                    // check whether the target is dead.
                    return;
                }
            }

            // アインの特殊機能
            // MyBattler.UseSpecailNo == 3   真空バランサ：一定範囲の敵プレイヤーをその場に固定する。(3秒間)
            if (MyBattler.UseSpecailNo == 3 && MyBattler.Status_UseSpecail==true)
            {
                // While special 3 is active, the AI steers horizontally only. The vertical keys
                // keep whatever the switch set.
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
            }


            // それ以外では稀に特定攻撃をする
            // 回転攻撃
            if (GetABS_Y() < 128)
            {
                if (GetABS_X() < 128)
                {
                    if (!TargetBattler.Status_Dead && !TargetBattler.Status_DeadFlight)
                    {
                        // Spin attack, the last rule. It needs both distances under 128 and a
                        // living target. If no rule matches, only the switch's movement keys are
                        // set for this call.
                        Key4 = true;
                        return;
                    }
                }
            }
        }


    }
}

/*
 * Drives a computer-controlled battler by turning positions into key presses each time
 * ActionTemplate runs. A switch on TemplateActionPattern (0 to 5) works as a movement state
 * machine. Each case sets direction and flight flags from the relative position of MyBattler and
 * TargetBattler, the flight gauge and LEVEL_SPEED, and picks the pattern for the next call. After
 * the switch, ranked distance tests may add one attack key and return. Per call, the code sets at
 * most one of Key1, Key2, Key3 or Key4, with Key1 as the last choice.
 */
using Yanesdk;
using Yanesdk.System;
using Yanesdk.Draw;
using System.Runtime;
using System.Windows.Forms;

namespace BDF2007
{
    /// <summary>
    /// MyBattler, TargetBattler, LEVEL_SPEED, TemplateActionPattern, the key flags and the
    /// GetABS_X, GetABS_Y and isTargetHigh helpers are not declared here, so they come from
    /// Game_AIBase.
    /// </summary>
    class AI_Dan : Game_AIBase
    {
        /// <summary>
        /// Only the controlled battler is stored. ActionTemplate reads TargetBattler directly, so
        /// TargetBattler has to be set before the first call.
        /// </summary>
        public AI_Dan(Game_Battler gb)
        {
            MyBattler = gb;

        }

        /// <summary>
        /// Sets key flags but clears only KeyFlight and, in the final Key1 branch, the opposite
        /// direction key. Any other key must be released outside this method. A new
        /// TemplateActionPattern chosen here takes effect on the next call.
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
                        // Too close on both axes: pattern 5 backs away. The break leaves only the
                        // switch, so the attack checks after it still run in this call.
                        TemplateActionPattern = 5;
                        break;
                    }

                    //
                    // 移動
                    //
                    if (TargetBattler.X < MyBattler.X)
                    {
                        // Speed cap for flight. With LEVEL_SPEED 2 the limit is -6. Flight is
                        // requested while VectorX is above -6 (for example -5), and at -6 or
                        // faster the AI moves on to pattern 1.
                        if (MyBattler.VectorX > -(LEVEL_SPEED + 4))
                        {
                            // KeyFlight also serves as the "may accelerate" flag tested below. The
                            // boost only fires once flightGageCount exceeds LEVEL_SPEED * 125 /
                            // 10.0. At LEVEL_SPEED 3 that is 37.5, because 10.0 makes this a
                            // floating-point division with no truncation.
                            KeyFlight = true;
                        }
                        else
                        {
                            TemplateActionPattern = 1;
                        }
                    }
                    // This is not an else, but the two X conditions are complementary, so exactly
                    // one of the two blocks runs.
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

                            //　相手の場所に応じて
                            if (isTargetHigh() == true)
                            {
                                // 上に上がる
                                KeyUP = true;
                                // The vertical choice fixes the next pattern: climbing leads to 1,
                                // descending to 3. KeyFlight is cleared afterwards, so a boosted
                                // call ends with direction keys held and no flight key.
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
                    // Pattern 1 always holds UP and flight, so the KeyFlight test below is always
                    // true in this case.
                    KeyUP = true;
                    KeyFlight = true;
                    // 加速可能なら
                    if (KeyFlight == true)
                    {

                        // あるていど早くなれば上に腕を変える
                        if (MyBattler.flightGageCount > (LEVEL_SPEED * 125) / 10.0)
                        {
                            // With the target above, the horizontal key points away from it
                            // (target to the right gives LEFT). With the target level or below, it
                            // points toward it. Either way the next call runs pattern 2.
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

                    // A VectorX of exactly 0, or GetABS_X() under 320, also selects pattern 0.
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
                                // The descent test scales with speed. At VectorX 2,
                                // TargetBattler.Y must exceed MyBattler.Y + 64. Moving left at
                                // VectorX -2 the offset is -64, so a target with Y up to 63
                                // smaller still passes.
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
                                KeyFlight = false;
                                TemplateActionPattern = 3;
                            }
                        }
                    }
                    // This assignment is unconditional. Whatever pattern the checks above chose,
                    // this case always hands pattern 0 to the next call, and the only lasting
                    // effect of the descent checks is clearing KeyFlight.
                    TemplateActionPattern = 0;
                    break;


                // 移動ななめDOWN
                case 3:
                    // Descending: flight is released so the battler drops. The three checks run in
                    // order and the last true one wins. For example, GetABS_X() 100 with
                    // TargetBattler.Y only 40 greater sets 4 and then 1, so the next call climbs
                    // again.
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

                    // Beyond 320 on X the descent is abandoned and pattern 0 starts a new
                    // approach.
                    if (GetABS_X() > 320)
                    {
                        TemplateActionPattern = 0;
                    }
                    break;

                // Close-range descent. If VectorX points away from the target, DOWN and flight are
                // pressed to turn back toward it.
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
                                // Within 128 on X the pattern stays 4 and DOWN is held. Farther
                                // out it returns to descending pattern 3.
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

                    // The margin is the target's touch-rect height only while it still has
                    // balloons; with BalloonCount 0 it is 0. Example: height 48 and MyBattler.Y
                    // 200 switch to pattern 1 unless TargetBattler.Y is greater than 248.
                    int height = 0;
                    if (TargetBattler.GBalloon.BalloonCount == 0)
                    {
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

                // Retreat from close range. The horizontal keys point away from the target (target
                // to the right gives LEFT) with flight held. Once the gauge passes the threshold,
                // UP is added and pattern 0 resumes the approach.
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

            


            // 相手が上に居ない場合
            if (!isTargetHigh() && GetABS_Y() < 64 * 8 && GetABS_Y() > 64)
            {
                // 近くに居るなら
                if (GetABS_X() < 96)
                {
                    // 切り裂き
                    // 相手が死亡していない場合
                    if (!TargetBattler.Status_Dead && !TargetBattler.Status_DeadFlight)
                    {
                        // Slash. It needs the target not high, GetABS_Y() strictly between 64 and
                        // 512, GetABS_X() under 96 and a living target. The return skips every
                        // lower-priority attack, but movement keys from the switch stay set.
                        Key4 = true;
                        return;
                    }
                }
            }

            // 下攻撃
            // 地面にいて地面に相手が居る場合
            if (!isTargetHigh() && GetABS_Y() < (64 * 2) && TargetBattler.Y > (BDF.Game_Map.Height - (64 * 2)))
            {
                // 近くに居るなら
                if (GetABS_X() < (64 * 8))
                {
                    // アタック
                    if (!TargetBattler.Status_Dead && !TargetBattler.Status_DeadFlight)
                    {
                        // Ground attack. It needs GetABS_Y() under 128 and TargetBattler.Y within
                        // 128 of BDF.Game_Map.Height. With a map height of 1200 the target's Y
                        // must exceed 1072. GetABS_X() must also be under 512.
                        Key2 = true;
                        return;
                    }

                }
            }

            // 地面にいて上に相手が居る場合
            if (isTargetHigh() && GetABS_Y() < 64 * 6 && GetABS_Y() > 64)
            {
                // 近くに居るなら
                if (GetABS_X() > 64 * 2 && GetABS_X() < (64 * 4))
                {
                    // 相手が死亡していない場合
                    if (!TargetBattler.Status_Dead && !TargetBattler.Status_DeadFlight)
                    {
                        // Attack on a higher target, only inside a band: GetABS_Y() strictly
                        // between 64 and 384 and GetABS_X() strictly between 128 and 256.
                        Key3 = true;
                        return;
                    }
                }

            }

            // 通常
            if (GetABS_Y() < 128)
            {
                // Fallback when both GetABS_Y() is under 128 and GetABS_X() is under 384.
                if (GetABS_X() < (64 * 6))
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

                    // The AI faces the target, clears the opposite direction key and presses Key1.
                    // Unlike the attacks above, this branch does not check whether the target is
                    // dead.
                    Key1 = true;
                }
            }
        }


    }
}

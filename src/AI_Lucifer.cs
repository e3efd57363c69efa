/*
 * Drives a computer-controlled flier by setting virtual key flags on each call. ActionTemplate
 * runs a flight state machine keyed on TemplateActionPattern. It presses flight, direction and
 * up/down keys toward or away from TargetBattler, and releases flight whenever flightGageCount
 * passes 120. Each such call then hands over to SpecialUse, which adds attack and evasion choices
 * on top. SpecialUse scans Game_Battlers and the map's Shoot objects in a fixed priority order and
 * returns at the first match, so one call of it sets at most one of Key4, Key3, Key2 or Key1. The
 * two private fields keep their values between calls and gate a one-time move and a cooldown.
 */
namespace BDF2007
{
    /// <summary>
    /// AI controller for one battler. The state machine and SpecialUse share TemplateActionPattern:
    /// SpecialUse may switch it to 8.
    /// </summary>
    class AI_Lucifer : Game_AIBase
    {
        /// <summary>
        /// Binds the AI to the battler it steers; every read and write of MyBattler below refers to
        /// this object.
        /// </summary>
        public AI_Lucifer(Game_Battler gb)
        {
            MyBattler = gb;
        }
        /********************************スペシャル判定ルーチン******************************/
        bool bDragoonShoot = false;
        /// <summary>
        /// Cooldown for the near-floor Key4 move. It is set to 200 when the move fires and is
        /// decremented once per SpecialUse call that passes the easy-mode gate and reaches the else
        /// branch, so the move can repeat only after 200 such calls.
        /// </summary>
        int RakerutaCount = 0;

        /// <summary>
        /// Picks the special action for this call in priority order: the SEED burst, the near-floor
        /// Key4 move, the periodic Key4 move, a Key3 dodge, a Key2 regroup or shot dodge, and
        /// finally a Key1 return shot. Every path that acts ends with return, so a later check only
        /// runs when each earlier one found nothing.
        /// </summary>
        private void SpecialUse()
        {
            // In easy mode the method continues only when GetRandomize160() % 10 is 0, 1 or 2. Any
            // other remainder returns before any state changes, so RakerutaCount also does not
            // tick down on those calls.
            if (BDF.Game_System.bEasyMode == true)
            {
                if ((BDF.Game_System.GetRandomize160() % 10) < 3)
                {
                }
                else
                {
                    return;
                }
            }

            // First SEED call: latches bDragoonShoot, adds 200 to MonzetuGage, sets
            // flightGageCount to 128, then presses flight and Key4. Because the latch stays true,
            // every later call takes the else branch.
            if (MyBattler.Status_SEED == true && bDragoonShoot == false)
            {
                bDragoonShoot = true;
                MyBattler.MonzetuGage += 200;
                MyBattler.flightGageCount = 128;

                KeyFlight = true;
                Key4 = true;
            }
            else
            {

                // cnt counts matches within the current scan; hit marks that a scan found
                // something.
                int cnt = 0;
                bool hit = false;

                // Near-floor move. It needs MyBattler within 128 pixels of the map bottom (Y >
                // Height - 128), the cooldown at 0 and SEED active. Example with Height 1024: Y
                // 900 qualifies, Y 896 does not.
                if (MyBattler.Y > BDF.Game_Map.Height - 128 && RakerutaCount == 0 && MyBattler.Status_SEED == true)
                {
                    // Counts living battlers of another TeamID whose Y lies strictly within 128 of
                    // MyBattler.Y. The cnt test sits inside the loop, so the first such enemy
                    // triggers the move without scanning the rest.
                    foreach (Game_Battler gb in BDF.Game_Battlers.Battler)
                    {
                        {
                            Game_Battler tb = gb;
                            if (tb != null)
                            {
                                if ((tb.Status_Dead == false) && (tb.USER.TeamID != MyBattler.USER.TeamID))
                                {
                                    if ((tb.Y > MyBattler.Y - 128) && (tb.Y < MyBattler.Y + 128))
                                    {


                                        cnt++;
                                    }
                                }
                                if (cnt > 0)
                                {
                                    hit = true;

                                    // Faces TargetBattler, which need not be the enemy that was
                                    // counted.
                                    if (TargetBattler.X > MyBattler.X)
                                    {
                                        KeyLEFT = false;
                                        KeyRIGHT = true;
                                    }
                                    else
                                    {
                                        KeyRIGHT = false;
                                        KeyLEFT = true;
                                    }

                                    // If a special other than number 4 is still running, its
                                    // animation is reset and Status_UseSpecail cleared so the Key4
                                    // action can start.
                                    if (MyBattler.UseSpecailNo != 4 && MyBattler.Status_UseSpecail == true)
                                    {
                                        MyBattler.GAnim.Initialize();
                                        MyBattler.Status_UseSpecail = false;
                                    }

                                    // MonzetuGage is set to exactly 200 rather than added to, the
                                    // flight gauge is emptied, and the 200-call cooldown starts.
                                    MyBattler.MonzetuGage = 200;
                                    MyBattler.flightGageCount = 0;
                                    RakerutaCount = 200;
                                    Key4 = true;

                                    return;
                                }
                            }
                        }
                    }
                }

                // Cooldown tick; it stays at 0 once reached.
                if (RakerutaCount > 0)
                {
                    RakerutaCount--;
                }

                if (MyBattler.Status_SEED == true && bDragoonShoot == false)
                {
                    bDragoonShoot = true;
                    MyBattler.MonzetuGage += 200;
                    MyBattler.flightGageCount = 128;
                    Key4 = true;
                }
                else
                {
                    // Periodic Key4. It fires only on calls where framecount is an exact multiple
                    // of 600 (for example 600 or 1200), TargetBattler is not in Status_DeadFlight
                    // and SEED is active. In easy mode the random gate can return first, so a
                    // multiple can pass without firing.
                    if (BDF.Game_System.framecount % 600 == 0)
                    {
                        if (TargetBattler.Status_DeadFlight == false)
                        {
                            if (MyBattler.Status_SEED == true)
                            {
                                if (MyBattler.UseSpecailNo != 4 && MyBattler.Status_UseSpecail == true)
                                {
                                    MyBattler.GAnim.Initialize();
                                    MyBattler.Status_UseSpecail = false;
                                }

                                // Unlike the near-floor move, this leaves the flight gauge at 128
                                // and does not touch RakerutaCount.
                                MyBattler.flightGageCount = 128;
                                MyBattler.MonzetuGage = 200;

                                Key4 = true;
                                return;
                            }
                        }
                    }

                    //近くにキャラがいたら下方向に回避しつつ射撃を行う！
                    foreach (Game_Battler gb in BDF.Game_Battlers.Battler)
                    {
                        {
                            // For each enemy below MyBattler, sweeps 128x128 boxes down the
                            // diagonal on the enemy's side, stepping 64 pixels while the step is
                            // less than the distance from MyBattler.Y to the map bottom. A hit
                            // means the top-left corner of the enemy's chrTouchRect falls strictly
                            // inside one box.
                            Game_Battler tb = gb;
                            if (tb != null)
                            {
                                if ((tb.Status_Dead == false) && (tb.USER.TeamID != MyBattler.USER.TeamID))
                                {
                                    if (tb.Y > MyBattler.Y)
                                    {
                                        if (tb.X < MyBattler.X)
                                        {
                                            int i = 0;
                                            // Example: MyBattler at (500, 300) with map Height
                                            // 800, so i runs 0, 64, ..., 448. At i = 64 the box
                                            // spans X 436..564 and Y 364..492, so an enemy whose
                                            // rect corner sits at (450, 400) sets hit.
                                            while (i < BDF.Game_Map.Height - MyBattler.Y)
                                            {
                                                if (tb.X + tb.chrTouchRect.Left > MyBattler.X - i && tb.X + tb.chrTouchRect.Left < MyBattler.X - i + 128)
                                                {
                                                    if (tb.Y + tb.chrTouchRect.Top > MyBattler.Y + i && tb.Y + tb.chrTouchRect.Top < MyBattler.Y + (i + 128))
                                                    {
                                                        hit = true;
                                                        // break leaves only the while loop; the hit test
                                                        // after the enemy's block decides the outcome.
                                                        break;
                                                    }
                                                }
                                                i += 64;
                                            }
                                        }
                                        else
                                        {
                                            int i = 0;
                                            // Mirror sweep for enemies at or right of MyBattler.X:
                                            // the box's left edge is MyBattler.X + i, so the boxes
                                            // move right and down together.
                                            while (i < BDF.Game_Map.Height - MyBattler.Y)
                                            {
                                                if (tb.X + tb.chrTouchRect.Left > MyBattler.X + i && tb.X + tb.chrTouchRect.Left < MyBattler.X + (i + 128))
                                                {
                                                    if (tb.Y + tb.chrTouchRect.Top > MyBattler.Y + i && tb.Y + tb.chrTouchRect.Top < MyBattler.Y + (i + 128))
                                                    {
                                                        hit = true;
                                                        break;
                                                    }
                                                }
                                                i += 64;
                                            }
                                        }
                                    }
                                }
                            }
                            // Tested after each battler, null entries included, so the first enemy
                            // found on a diagonal ends the scan.
                            if (hit == true)
                            {
                                // Turns toward TargetBattler, not toward the enemy that was
                                // detected.
                                if (TargetBattler.X > MyBattler.X)
                                {
                                    KeyLEFT = false;
                                    KeyRIGHT = true;
                                }
                                else
                                {
                                    KeyRIGHT = false;
                                    KeyLEFT = true;
                                }

                                // When the target's class_name equals this one string, the state
                                // machine switches to pattern 8, its dedicated evasion, and a
                                // console message is written.
                                if (TargetBattler.class_name == "殺意の波動に目覚めた佐藤一郎")
                                {
                                    TemplateActionPattern = 8;
                                    System.Console.Write("佐藤一郎回避モード開始 \r\n");
                                }

                                // Presses Key3 and ends the call, so the object, regroup and
                                // return-fire checks are skipped.
                                Key3 = true;
                                return;
                            }
                        }
                    }

                    //オブジェクトが近くにあったらそれも回避！
                    foreach (Game_Object go in BDF.Game_Map.map_objcts)
                    {
                        {
                            Game_Object go2 = go;

                            // Only Shoot objects with an owner other than MyBattler are
                            // considered; owners' teams are not compared here, unlike the battler
                            // scan.
                            if (go2.OwnerBattler != null && go2.OwnerBattler != MyBattler)
                            {
                                if (go2.objectType == Game_Object.objType.Shoot)
                                {
                                    if (go2.Y > MyBattler.Y)
                                    {
                                        if (go2.X < MyBattler.X)
                                        {
                                            int i = 0;
                                            // Same 64-pixel diagonal sweep as the battler scan,
                                            // testing the top-left corner of objTouchRect instead.
                                            while (i < BDF.Game_Map.Height - MyBattler.Y)
                                            {
                                                if (go2.X + go2.objTouchRect.Left > MyBattler.X - i && go2.X + go2.objTouchRect.Left < MyBattler.X - i + 128)
                                                {
                                                    if (go2.Y + go2.objTouchRect.Top > MyBattler.Y + i && go2.Y + go2.objTouchRect.Top < MyBattler.Y + (i + 128))
                                                    {
                                                        hit = true;
                                                        break;
                                                    }
                                                }
                                                i += 64;
                                            }
                                        }
                                        else
                                        {
                                            int i = 0;
                                            while (i < BDF.Game_Map.Height - MyBattler.Y)
                                            {
                                                if (go2.X + go2.objTouchRect.Left > MyBattler.X + i && go2.X + go2.objTouchRect.Left < MyBattler.X + (i + 128))
                                                {
                                                    if (go2.Y + go2.objTouchRect.Top > MyBattler.Y + i && go2.Y + go2.objTouchRect.Top < MyBattler.Y + (i + 128))
                                                    {
                                                        hit = true;
                                                        break;
                                                    }
                                                }
                                                i += 64;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Checked after each object. On a hit it faces the object itself (go)
                        // rather than TargetBattler.
                        if (hit == true)
                        {
                            if (go.X > MyBattler.X)
                            {
                                KeyLEFT = false;
                                KeyRIGHT = true;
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

                    cnt = 0;

                    //下方向に敵が多くいたら自分も集合！
                    if (MyBattler.Y < BDF.Game_Map.Height - 256)
                    {
                        // Regroup, reached only while MyBattler is more than 256 pixels above the
                        // map bottom. It counts living enemies more than 512 pixels away
                        // horizontally but within 256 vertically. Example: with MyBattler at X
                        // 1000, enemies at X 400 or 1600 qualify and one at X 700 does not.
                        foreach (Game_Battler gb in BDF.Game_Battlers.Battler)
                        {
                            {
                                Game_Battler tb = gb;
                                if (tb != null)
                                {
                                    if ((tb.Status_Dead == false) && (tb.USER.TeamID != MyBattler.USER.TeamID))
                                    {
                                        if ((tb.X < MyBattler.X - 512) || (tb.X > MyBattler.X + 512))
                                        {
                                            if ((tb.Y > MyBattler.Y - 256) && (tb.Y < MyBattler.Y + 256))
                                            {
                                                cnt++;
                                            }
                                        }
                                    }

                                    if (cnt > 0)
                                    {
                                        hit = true;
                                        if (TargetBattler.X > MyBattler.X)
                                        {
                                            KeyLEFT = false;
                                            KeyRIGHT = true;
                                        }
                                        else
                                        {
                                            KeyRIGHT = false;
                                            KeyLEFT = true;
                                        }

                                        // The flight gauge is refilled to 128 only when
                                        // GetRandomize160() returns more than 120; Key2 is pressed
                                        // either way.
                                        if (GetRandomize160() > 120)
                                        {
                                            MyBattler.flightGageCount = 128;
                                        }


                                        Key2 = true;
                                        return;
                                    }
                                }
                            }
                        }


                        //オブジェクト下回避
                        foreach (Game_Object go in BDF.Game_Map.map_objcts)
                        {
                            {
                                Game_Object go2 = go;

                                if (go2.OwnerBattler != null && go2.OwnerBattler != MyBattler)
                                {
                                    if (go2.objectType == Game_Object.objType.Shoot)
                                    {
                                        // Shot dodge inside the same height band: a foreign Shoot
                                        // object with both X and Y strictly within 256 of
                                        // MyBattler triggers Key2, facing the object.
                                        if (go2.X > MyBattler.X - 256 && go2.X < MyBattler.X + 256)
                                        {
                                            if (go2.Y > MyBattler.Y - 256 && go2.Y < MyBattler.Y + 256)
                                            {
                                                cnt++;
                                            }
                                        }

                                        if (cnt > 0)
                                        {
                                            hit = true;
                                            if (go.X > MyBattler.X)
                                            {
                                                KeyLEFT = false;
                                                KeyRIGHT = true;
                                            }
                                            else
                                            {
                                                KeyRIGHT = false;
                                                KeyLEFT = true;
                                            }

                                            // Raises MonzetuGage to a floor of 80; higher values
                                            // are kept.
                                            if (MyBattler.MonzetuGage < 80) MyBattler.MonzetuGage = 80;
                                            MyBattler.flightGageCount = 128;

                                            Key2 = true;
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    //近くに狙われていたら、射撃を返す
                    if (GetABS_Y() < 128)
                    {
                        // Return fire at the target: needs |dy| < 128 and |dx| < 1000 to
                        // TargetBattler, plus GetRandomize160() above 150, so many in-range calls
                        // pass without shooting.
                        if (GetABS_X() < 1000)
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

                                Key1 = true;
                                return;
                            }
                        }
                    }

                    //オブジェクトに狙われていたら射撃を返す
                    foreach (Game_Object go in BDF.Game_Map.map_objcts)
                    {
                        {
                            Game_Object go2 = go;

                            // Last check: any foreign Shoot object roughly level with MyBattler
                            // (|dy| < 128) and within 1000 pixels horizontally makes it face the
                            // object and press Key1, with no random gate.
                            if (go2.OwnerBattler != null && go2.OwnerBattler != MyBattler)
                            {
                                if (go2.objectType == Game_Object.objType.Shoot)
                                {
                                    if (System.Math.Abs(go2.Y - MyBattler.Y) < 128)
                                    {
                                        if (System.Math.Abs(go2.X - MyBattler.X) < 1000)
                                        {
                                            if (go2.X > MyBattler.X)
                                            {
                                                KeyRIGHT = true;
                                                KeyLEFT = false;
                                            }
                                            else
                                            {
                                                KeyRIGHT = false;
                                                KeyLEFT = true;
                                            }

                                            Key1 = true;
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /********************************************************************************************/
        public override void ActionTemplate()
        {
            // FuzzyTime is acted on only at exactly 0. That call presses flight and moves
            // FuzzyTime to -1, skipping the state machine and SpecialUse. Any other value,
            // including negatives, runs both. The patterns below set FuzzyTime to 10, 15, 20 or 25
            // when they release flight.
            if (FuzzyTime == 0)
            {
                KeyFlight = true;
                FuzzyTime--;
            }
            else
            {
                // Pattern meanings: 0 chase, 1 climb, 2 glide, 3/4 flap toward the target, 5
                // evade, 6 and 7 turn at the right and left map edges, 8 the evasion chosen in
                // SpecialUse. Several cases assign the pattern more than once; the last assignment
                // in a call wins.
                switch (TemplateActionPattern)
                {
                    // Tests run in order. Within 256 on both axes, or within 128 horizontally, it
                    // evades (5). Beyond 512 on both axes it flaps toward the target (4).
                    // Otherwise it chases. Example: dx 200 with dy 300 fails both evade tests and
                    // the far test, so it chases.
                    case 0:
                        //旋回中心が近づけばルシフェルもよけてくれる。
                        //この場合は空中衝突を起こすので回避する
                        if (GetABS_X() < 256 && GetABS_Y() < 256)
                        {
                            TemplateActionPattern = 5;
                        }
                        else if (GetABS_X() < 128)
                        {
                            TemplateActionPattern = 5;
                        }
                        else if (GetABS_X() > 512 && GetABS_Y() > 512)
                        {
                            TemplateActionPattern = 4;
                        }
                        else
                        {
                            //プレイヤーにくっつくようにする
                            if (TargetBattler.X < MyBattler.X)
                            {
                                //左方飛行
                                if (MyBattler.VectorX > -(LEVEL_SPEED + 4))
                                {
                                    // Flight is pressed only while speed toward the target is
                                    // under LEVEL_SPEED + 4. Example: with LEVEL_SPEED 4, a
                                    // VectorX of -8 or lower stops flapping and switches to
                                    // climbing (1).
                                    KeyFlight = true;
                                }
                                else
                                {
                                    TemplateActionPattern = 1;
                                }
                            }
                            // The two direction conditions are complementary, so exactly one of
                            // these blocks runs.
                            if (TargetBattler.X >= MyBattler.X)
                            {
                                //右方飛行
                                if (MyBattler.VectorX < (LEVEL_SPEED + 4))
                                {
                                    KeyFlight = true;
                                }
                                else
                                {
                                    TemplateActionPattern = 1;
                                }
                            }

                            // Once the flight gauge exceeds 120 while flight is held, it gives one
                            // horizontal input toward the target and goes up or down by
                            // isTargetHigh. It then releases flight, moves to pattern 1 and sets
                            // FuzzyTime 20.
                            if (KeyFlight == true)
                            {
                                //進行方向が一定の場合飛行ゲージが120を超えていたら上に飛ぶ
                                if (MyBattler.flightGageCount > 120)
                                {
                                    if (TargetBattler.X > MyBattler.X)
                                    {
                                        KeyRIGHT = true;
                                    }
                                    else
                                    {
                                        KeyLEFT = true;
                                    }

                                    if (isTargetHigh())
                                    {
                                        KeyUP = true;
                                        TemplateActionPattern = 1;
                                    }
                                    else
                                    {
                                        KeyDOWN = true;
                                        TemplateActionPattern = 1;
                                    }
                                    KeyFlight = false;
                                    FuzzyTime = 20;
                                }
                            }
                        }
                        break;
                    // Climb: holds up and flight until the gauge passes 120, then sets a
                    // horizontal direction and moves to gliding (2) with FuzzyTime 25. A higher
                    // target makes it steer away horizontally; otherwise it steers toward the
                    // target.
                    case 1:
                        {
                            //上方向に移動する
                            KeyUP = true;
                            KeyFlight = true;
                            if (KeyFlight == true)
                            {
                                if (MyBattler.flightGageCount > 120)
                                {
                                    //プレイヤーの逆方向に進む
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
                                    FuzzyTime = 25;
                                }
                            }
                            break;
                        }
                    // Glide: presses nothing unless a dive is chosen. A target above returns it to
                    // climbing (1), but zero horizontal speed then resets it to 0, which wins.
                    case 2:
                        {
                            //プレイヤーが高かったら前のパターンに戻る
                            if (TargetBattler.Y < MyBattler.Y)
                            {
                                TemplateActionPattern = 1;
                            }
                            if (MyBattler.VectorX == 0)
                            {
                                TemplateActionPattern = 0;
                            }

                            //プレイヤーと自分のX方向の差が320ピクセル以下の場合
                            if (GetABS_X() < 320)
                            {
                                if (TargetBattler.X > MyBattler.X)
                                {
                                    if (MyBattler.VectorX >= 1)
                                    {
                                        if (TargetBattler.Y > (MyBattler.Y + (MyBattler.VectorX * 32)))
                                        {
                                            KeyFlight = false;
                                            TemplateActionPattern = 4;
                                        }
                                    }
                                }
                                else
                                {
                                    if (MyBattler.VectorX <= -1)
                                    {
                                        if (TargetBattler.Y > (MyBattler.Y + (MyBattler.VectorX * 32)))
                                        {
                                            KeyFlight = false;
                                            TemplateActionPattern = 4;
                                        }
                                    }
                                }
                            }
                            break;
                        }
                    // Flap toward the target. Flight is held until the gauge passes 120, then it
                    // gives one horizontal input toward the target and up or down by isTargetHigh,
                    // releasing flight with FuzzyTime 20. It returns to chasing (0) only when
                    // within 256 on both axes.
                    case 3:
                    case 4:
                        {
                            KeyFlight = true;
                            if (KeyFlight == true)
                            {
                                if (MyBattler.flightGageCount > 120)
                                {
                                    if (TargetBattler.X > MyBattler.X)
                                    {
                                        KeyRIGHT = true;
                                    }
                                    else
                                    {
                                        KeyLEFT = true;
                                    }

                                    if (isTargetHigh())
                                    {
                                        KeyUP = true;
                                    }
                                    else
                                    {
                                        KeyDOWN = true;
                                    }
                                    FuzzyTime = 20;
                                    KeyFlight = false;
                                    if (GetABS_Y() < 256 && GetABS_X() < 256)
                                    {
                                        TemplateActionPattern = 0;
                                    }
                                }
                            }
                            break;
                        }
                    // Evade: climbs away from the target horizontally. Leaving 384 on both axes
                    // returns to 0. The edge checks run afterward, so within 384 of either side
                    // edge pattern 6 or 7 wins, and this case sets no direction keys on that call.
                    case 5:
                        {
                            //旋回中心に近付いたら旋回
                            if (GetABS_X() > 384 && GetABS_Y() > 384)
                            {
                                TemplateActionPattern = 0;
                            }
                            if (MyBattler.X > BDF.Game_Map.Width - 384)
                            {
                                TemplateActionPattern = 6;
                            }
                            else if (MyBattler.X < 384)
                            {
                                TemplateActionPattern = 7;
                            }
                            else
                            {
                                if (TargetBattler.X > MyBattler.X)
                                {
                                    KeyLEFT = true;
                                    KeyFlight = true;
                                    KeyUP = true;
                                }
                                else
                                {
                                    KeyRIGHT = true;
                                    KeyFlight = true;
                                    KeyUP = true;
                                }
                            }
                            if (KeyFlight == true)
                            {
                                // Releasing flight keeps pattern 5 and sets FuzzyTime 10, the
                                // shortest pause this class uses.
                                if (MyBattler.flightGageCount > 120)
                                {
                                    TemplateActionPattern = 5;
                                    FuzzyTime = 10;
                                    KeyFlight = false;
                                }
                            }
                            break;
                        }
                    // Right-edge turn: moves left with flight held. It presses down when MyBattler
                    // is within 192 of the top and the target within 192 vertically, up otherwise.
                    // Once X drops below Width - 384 the next call evades again (5), but this
                    // call's inputs still apply.
                    case 6:
                        {
                            if (MyBattler.X < BDF.Game_Map.Width - 384)
                            {
                                TemplateActionPattern = 5;
                            }

                            KeyLEFT = true;
                            KeyFlight = true;
                            if (MyBattler.Y < 192)
                            {
                                if (GetABS_Y() < 192)
                                {
                                    KeyDOWN = true;
                                }
                            }
                            if (!KeyDOWN) KeyUP = true;

                            // Still in the edge band, with the target to the left and within 192
                            // horizontally. If roughly level (|dy| < 128), it reverses to the
                            // right and moves vertically away from the target. Otherwise it
                            // presses down when Y < 512 and up at 512 or more, clearing the
                            // opposite key.
                            if (MyBattler.X >= BDF.Game_Map.Width - 384)
                            {
                                if (isTargetLeft())
                                {
                                    if (GetABS_X() < 192)
                                    {
                                        if (GetABS_Y() < 128)
                                        {
                                            KeyRIGHT = true;
                                            KeyLEFT = false;
                                            if (isTargetHigh())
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
                                        else
                                        {
                                            if (MyBattler.Y < 512)
                                            {
                                                KeyUP = false;
                                                KeyDOWN = true;
                                            }
                                            else
                                            {
                                                KeyUP = true;
                                                KeyDOWN = false;
                                            }
                                        }
                                    }
                                }
                            }
                            // Releases flight at gauge 120 with FuzzyTime 15 and leaves the
                            // pattern unchanged.
                            if (KeyFlight == true)
                            {
                                if (MyBattler.flightGageCount > 120)
                                {
                                    KeyFlight = false;
                                    FuzzyTime = 15;
                                }
                            }
                            break;
                        }
                    // Mirror of pattern 6 for the left edge. It moves right and applies the same
                    // vertical rules when the target is to the right and within 192. It returns to
                    // 5 once X exceeds 384.
                    case 7:
                        {
                            if (MyBattler.X > 384)
                            {
                                TemplateActionPattern = 5;
                            }
                            KeyRIGHT = true;
                            KeyFlight = true;
                            if (MyBattler.Y < 192)
                            {
                                if (GetABS_Y() < 192)
                                {
                                    KeyDOWN = true;
                                }
                            }
                            if (!KeyDOWN) KeyUP = true;

                            if (MyBattler.X < 384)
                            {
                                if (!isTargetLeft())
                                {
                                    if (GetABS_X() < 192)
                                    {
                                        if (GetABS_Y() < 128)
                                        {
                                            KeyRIGHT = false;
                                            KeyLEFT = true;
                                            if (isTargetHigh())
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
                                        else
                                        {
                                            if (MyBattler.Y < 512)
                                            {
                                                KeyUP = false;
                                                KeyDOWN = true;
                                            }
                                            else
                                            {
                                                KeyUP = true;
                                                KeyDOWN = false;
                                            }
                                        }
                                    }
                                }
                            }
                            if (KeyFlight == true)
                            {
                                if (MyBattler.flightGageCount > 120)
                                {
                                    KeyFlight = false;
                                    FuzzyTime = 15;
                                }
                            }
                            break;
                        }
                    // Dives away from the target horizontally with flight held. When the gauge
                    // passes 120 it logs the end of the evasion and hands over to gliding (2) with
                    // FuzzyTime 15.
                    case 8:
                        {
                            //特定キャラ専用回避パターン
                            KeyDOWN = true;
                            if (isTargetLeft())
                            {
                                KeyRIGHT = true;
                                KeyLEFT = false;
                            }
                            else
                            {
                                KeyRIGHT = false;
                                KeyLEFT = true;
                            }

                            KeyFlight = true;
                            if (KeyFlight == true)
                            {
                                if (MyBattler.flightGageCount > 120)
                                {
                                    System.Console.Write("佐藤一郎回避運動終了\r\n");
                                    TemplateActionPattern = 2;
                                    KeyFlight = false;
                                    FuzzyTime = 15;
                                }
                            }

                            break;
                        }
                }

                // SpecialUse runs after the pattern has set its keys, so on calls where it acts
                // its horizontal choice replaces the pattern's. A switch to pattern 8 it makes
                // takes effect on the next call.
                SpecialUse();
            }
        }
    }
}

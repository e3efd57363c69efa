/*
 * Drives one computer-controlled battler by turning game state into simulated key presses each
 * time ActionTemplate runs. A switch on TemplateActionPattern acts as a state machine whose value
 * survives between calls, so each case sets movement and flight keys and chooses the case to run
 * next. After the movement step, a chain of attack checks may override the left and right keys,
 * press one of Key1 to Key4 and return at once. The checks run in a fixed priority order.
 * MyBattler, TargetBattler, the key flags and the helper measurements all come from Game_AIBase.
 */
using Yanesdk;
using Yanesdk.Draw;
using Yanesdk.System;

namespace BDF2007
{
    class AI_SOmori : Game_AIBase
    {
        public AI_SOmori(Game_Battler gb)
        {
            this.MyBattler = gb;
        }

        public override void ActionTemplate()
        {
            // While BDF.Game_Screen.b_LUCIFER_CUTIN is true, no keys are touched and the state
            // does not advance.
            if (BDF.Game_Screen.b_LUCIFER_CUTIN == true) return;

            switch (this.TemplateActionPattern) {
                case 0: {

                        // When both GetABS_X and GetABS_Y are under 128, movement is handed to
                        // case 5 instead.
                        if (this.GetABS_X() < 128 && this.GetABS_Y() < 128) {
                            this.TemplateActionPattern = 5;

                        } else {
                            //動作開始
                            if (TargetBattler.X < MyBattler.X) {
                                // The limit is LEVEL_SPEED + 4 toward the target's side. With the
                                // target on the left, flight is requested until VectorX reaches
                                // -(LEVEL_SPEED + 4) or below, and from then on case 1 is chosen.
                                // The next block mirrors this for a target to the right or at the
                                // same X.
                                if (MyBattler.VectorX > -(LEVEL_SPEED + 4)) {
                                    this.KeyFlight = true;
                                } else {
                                    this.TemplateActionPattern = 1;
                                }
                            }
                            if (!(TargetBattler.X < MyBattler.X)) {
                                if (MyBattler.VectorX < (LEVEL_SPEED + 4)) {
                                    this.KeyFlight = true;
                                } else {
                                    this.TemplateActionPattern = 1;
                                }
                            }
                            //飛翔！
                            if (KeyFlight) {
                                // A flap only happens once flightGageCount exceeds LEVEL_SPEED *
                                // 12.5; with LEVEL_SPEED 4 the gauge must be above 50. Until then
                                // the flap waits for a later call.
                                if (MyBattler.flightGageCount > LEVEL_SPEED * 12.5d) {
                                    if (TargetBattler.X > MyBattler.X) {
                                        this.KeyRIGHT = true;
                                    } else {
                                        this.KeyLEFT = true;
                                    }
                                    // A higher target leads to UP and case 1; otherwise DOWN is
                                    // pressed and case 3 follows.
                                    if (this.isTargetHigh()) {
                                        this.KeyUP = true;
                                        this.TemplateActionPattern = 1;

                                    } else {
                                        this.KeyDOWN = true;
                                        this.TemplateActionPattern = 3;

                                    }
                                    this.KeyFlight = false;
                                }
                            }
                        }
                        break;
                    }
                case 1: {
                        // UP and flight are requested on every call, and the state stays 1 until
                        // the gauge allows the flap below.
                        KeyUP = true;
                        this.KeyFlight = true;
                        //飛翔！
                        if (KeyFlight) {
                            if (MyBattler.flightGageCount > LEVEL_SPEED * 12.5d) {
                                // With a higher target the horizontal key points away from it,
                                // otherwise toward it. For example, a target above and to the
                                // right yields KeyLEFT.
                                if (this.isTargetHigh()) {
                                    if (TargetBattler.X > MyBattler.X) {
                                        KeyLEFT = true;
                                    } else {
                                        KeyRIGHT = true;
                                    }
                                } else {
                                    if (TargetBattler.X < MyBattler.X) {
                                        KeyLEFT = true;
                                    } else {
                                        KeyRIGHT = true;
                                    }
                                }
                                this.KeyFlight = false;
                                this.TemplateActionPattern = 2;
                            }
                        }
                        break;
                    }
                case 2: {

                        if (TargetBattler.Y < MyBattler.Y) {
                            this.TemplateActionPattern = 1;
                        }
                        if (MyBattler.VectorX == 0d || GetABS_X() < 320) {
                            this.TemplateActionPattern = 0;
                        }
                        if (this.TargetBattler.X > this.MyBattler.X) {
                            if (this.MyBattler.VectorX >= 1f) {
                                // The bar grows with speed. At VectorX 2, the target's Y must
                                // exceed MyBattler.Y + 64 before KeyFlight is cleared and case 3
                                // is chosen.
                                if (this.TargetBattler.Y > this.MyBattler.Y + this.MyBattler.VectorX * 32f) {
                                    this.KeyFlight = false;
                                    this.TemplateActionPattern = 3;
                                }
                            }
                        } else {
                            // Here VectorX is -1 or less, so the offset is negative. At VectorX
                            // -2, the target's Y only has to exceed MyBattler.Y - 64.
                            if (this.MyBattler.VectorX <= -1f) {
                                if (this.TargetBattler.Y > this.MyBattler.Y + this.MyBattler.VectorX * 32f) {
                                    this.KeyFlight = false;
                                    this.TemplateActionPattern = 3;
                                }
                            }
                        }

                        // Case 2 always hands control back to case 0 for the next call.
                        this.TemplateActionPattern = 0;
                        break;
                    }
                case 3: {
                        // Case 3 never requests flight and only picks the next state; the checks
                        // run in order, so the last match wins. GetABS_X 100 with TargetBattler.Y
                        // at MyBattler.Y + 10 first selects case 4, then case 1 replaces it.
                        this.KeyFlight = false;
                        if (GetABS_X() < 128) {
                            this.TemplateActionPattern = 4;
                        }

                        if (!(TargetBattler.Y > MyBattler.Y + 64)) {
                            TemplateActionPattern = 1;
                        }
                        if (GetABS_X() > 320) {
                            this.TemplateActionPattern = 0;

                        }
                        break;

                    }

                case 4: {
                        int target_y2;

                        // DOWN and flight are requested only when VectorX points away from the
                        // target's side, such as a positive VectorX with the target on the left. A
                        // VectorX of zero requests nothing.
                        if (TargetBattler.X < MyBattler.X) {
                            if (MyBattler.VectorX > 0d) {
                                this.KeyDOWN = true;
                                this.KeyFlight = true;
                            }
                        }
                        if (!(TargetBattler.X < MyBattler.X)) {
                            if (MyBattler.VectorX < 0d) {
                                this.KeyDOWN = true;
                                this.KeyFlight = true;
                            }
                        }
                        //飛翔！
                        if (KeyFlight) {
                            if (MyBattler.flightGageCount > LEVEL_SPEED * 12.5d) {
                                if (TargetBattler.X > MyBattler.X) {
                                    KeyRIGHT = true;
                                } else {
                                    KeyLEFT = true;
                                }
                                if (GetABS_X() < 128) {
                                    KeyDOWN = true;
                                } else {
                                    this.TemplateActionPattern = 3;
                                }
                                this.KeyFlight = false;
                            }
                        }

                        // The vertical margin is 0 when the target has no balloons, otherwise its
                        // chrTouchRect height. If the target's Y does not exceed MyBattler.Y plus
                        // that margin, case 1 overrides any choice made above.
                        if (TargetBattler.GBalloon.BalloonCount == 0) {
                            target_y2 = 0;
                        } else {
                            target_y2 = TargetBattler.chrTouchRect.Height;
                        }

                        if (!(TargetBattler.Y > MyBattler.Y + target_y2)) {
                            TemplateActionPattern = 1;
                        }
                        break;
                    }
                case 5: {
                        //動作開始
                        if (TargetBattler.X > MyBattler.X) {
                            // Case 5 presses the key pointing away from the target and requests
                            // flight. While the gauge is at or below LEVEL_SPEED * 12.5, nothing
                            // more happens and the state stays 5.
                            this.KeyLEFT = true;
                            this.KeyFlight = true;
                        } else {
                            this.KeyRIGHT = true;
                            this.KeyFlight = true;
                        }
                        //飛翔！
                        if (KeyFlight) {
                            // The flap adds UP to the same away-from-target key and hands control
                            // back to case 0.
                            if (MyBattler.flightGageCount > LEVEL_SPEED * 12.5d) {
                                if (TargetBattler.X > MyBattler.X) {
                                    this.KeyLEFT = true;
                                } else {
                                    this.KeyRIGHT = true;
                                }
                                this.KeyUP = true;
                                this.TemplateActionPattern = 0;
                                this.KeyFlight = false;
                            }
                        }
                        break;
                    }
            }
            // In easy mode the attack checks run only when BDF.Game_System.GetRandomize160() % 10
            // equals 1; otherwise the movement keys chosen above are the whole result. Outside
            // easy mode they always run.
            if (BDF.Game_System.bEasyMode && !(BDF.Game_System.GetRandomize160() % 10 == 1)) {

                //ガントレットタックル
            } else {
                // While special 4 is in use, the horizontal keys are forced toward the target,
                // replacing what the state machine pressed.
                if (MyBattler.UseSpecailNo == 4 && MyBattler.isUseSpecail()) {
                    if (TargetBattler.X > MyBattler.X) {
                        KeyLEFT = false;
                        KeyRIGHT = true;
                    } else {
                        KeyRIGHT = false;
                        KeyLEFT = true;
                    }
                }
                // Key4 has first priority. It needs GetABS_Y under 256, GetABS_X under 500 and
                // MonzetuGage strictly above SPECIAL_COST[4], and the return skips every later
                // check.
                if (GetABS_Y() < 256) {
                    if (GetABS_X() < 500) {
                        if (MyBattler.MonzetuGage > MyBattler.SPECIAL_COST[4]) {
                            this.Key4 = true;
                            return;
                        }
                    }
                }

                //むちうちアタック
                if (GetABS_Y() < 64) {
                    if (GetABS_X() < 500) {
                        // Key3 needs this.GetRandomize160() above 150, with direction 1 when the
                        // target is to the right and 0 when it is to the left. The opposite key
                        // and flight are cleared, so only the key toward the target and Key3
                        // remain.
                        if (this.GetRandomize160() > 150) {
                            if (TargetBattler.X > this.MyBattler.X) {
                                if (MyBattler.direction == 1) {
                                    this.KeyRIGHT = true;
                                    this.KeyLEFT = false;
                                    this.KeyFlight = false;
                                    this.Key3 = true;

                                    return;
                                }
                            } else {
                                if (this.MyBattler.direction == 0) {
                                    this.KeyRIGHT = false;
                                    this.KeyLEFT = true;
                                    this.KeyFlight = false;
                                    this.Key3 = true;

                                    return;
                                }
                            }
                        }
                    }
                }
                //撃墜アタック
                if (isTargetHigh()) {
                    // Key1 needs isTargetHigh, GetABS_X under 128, this.GetRandomize160() below
                    // 50, and a target whose Status_Dead and Status_DeadFlight are both false.
                    if (GetABS_X() < 128) {
                        if (GetRandomize160() < 50) {
                            if ((TargetBattler.Status_Dead == false) & (TargetBattler.Status_DeadFlight == false)) {
                                Key1 = true;
                                return;
                            }
                        }
                    }
                }

                //キリカス＆ユキカス
                bool pilot_find = false;

                // Key2 comes from scanning every non-null battler for a living one of another team
                // with Y below MyBattler.Y. Its position plus chrTouchRect.Left and Top is tested
                // against a series of windows 256 high.
                foreach (Game_Battler GBattler in BDF.Game_Battlers.Battler) {
                    if (GBattler != null) {

                        if (GBattler.Status_Dead == false) {
                            if (GBattler.USER.TeamID != MyBattler.USER.TeamID) {

                                if (GBattler.Y < MyBattler.Y) {
                                    int yn;
                                    // For a battler on the left, yn starts at 64. The X span runs
                                    // from MyBattler.X - yn to MyBattler.X + yn + 256, widening
                                    // both ways each step, and the Y span runs from MyBattler.Y -
                                    // yn to that plus 256. When MyBattler.Y is 64 or less, no
                                    // window is tested.
                                    if (GBattler.X < MyBattler.X) {
                                        yn = 64;
                                        while (yn < MyBattler.Y) {

                                            //敵が近づいてきた
                                            if (GBattler.X + GBattler.chrTouchRect.Left > MyBattler.X - yn && GBattler.X + GBattler.chrTouchRect.Left < MyBattler.X + (yn + (256))) {

                                                if (GBattler.Y + GBattler.chrTouchRect.Top > MyBattler.Y - yn && GBattler.Y + GBattler.chrTouchRect.Top < MyBattler.Y - yn + (256)) {
                                                    pilot_find = true;
                                                    // This break leaves only the while loop; the
                                                    // pilot_find check below then ends the method.
                                                    break;
                                                }
                                            }

                                            yn += 64;
                                        }
                                    } else {
                                        // Otherwise the window stays 256 wide and slides right and
                                        // up by 64 per step from yn 0. With MyBattler at (400,
                                        // 300), the second window covers X 464 to 720 and Y 236 to
                                        // 492, bounds exclusive.
                                        yn = 0;
                                        while (yn < MyBattler.Y) {

                                            //敵が近づいてきた
                                            if (GBattler.X + GBattler.chrTouchRect.Left > MyBattler.X + yn && GBattler.X + GBattler.chrTouchRect.Left < MyBattler.X + (yn + (256))) {

                                                if (GBattler.Y + GBattler.chrTouchRect.Top > MyBattler.Y - yn && GBattler.Y + GBattler.chrTouchRect.Top < MyBattler.Y - yn + (256)) {
                                                    pilot_find = true;
                                                    break;
                                                }
                                            }

                                            yn += 64;
                                        }

                                    }
                                }
                            }
                        }

                        // The flag is tested after each battler, so the first match returns. The
                        // key pressed points toward TargetBattler, which need not be the battler
                        // found.
                        if (pilot_find) {
                            if (TargetBattler.X > MyBattler.X) {
                                KeyRIGHT = true;
                            } else {
                                KeyLEFT = true;
                            }
                            this.Key2 = true;
                            return;
                        }
                    }
                }

            }
        }
    };
}

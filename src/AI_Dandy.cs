/*
 * Drives one computer-controlled battler by pressing virtual keys each time ActionTemplate is
 * called, steering MyBattler relative to TargetBattler. A switch on TemplateActionPattern, a value
 * kept between calls, runs one of six movement states that flap, climb, glide, dive or back away
 * and pick the next state. After movement it may press Key1 on every 300th frame, or Key2 when
 * within 128 of the target on both axes. It presses Key3 and returns when a living opponent sits
 * above inside a stepped scan window. Otherwise, while still that close, it sets MonzetuGage to
 * 200, empties the flight gauge and presses Key4.
 */
namespace BDF2007
{
    /// <summary>
    /// Holds no state of its own beyond the base class; the constructor only binds the battler it
    /// will steer.
    /// </summary>
    class AI_Dandy : Game_AIBase
    {
        public AI_Dandy(  Game_Battler gb )
        {
            MyBattler = gb;
        }
        /// <summary>
        /// The key flags set here are the only output, and the early returns after Key1 and Key3
        /// mean the later checks in that call are skipped.
        /// </summary>
        public override void ActionTemplate()
        {
            // Vertical margin used by state 4: zero when the target has no balloons, otherwise the
            // height of the target's touch rectangle.
            int t = 0;
            switch (TemplateActionPattern)
            {
                // State 0 builds horizontal speed toward the target by flapping until VectorX
                // reaches LEVEL_SPEED + 4 in that direction; with LEVEL_SPEED 4 it keeps flapping
                // while VectorX is above -8 for a target on the left, then moves to state 1.
                case 0:
                {
                    // Being within 128 on both axes takes priority and switches to state 5, which
                    // backs away from the target.
                    if (this.GetABS_X() < 128 & this.GetABS_Y() < 128)
                    {
                        TemplateActionPattern = 5;
                    }
                    else
                    {
                        if (TargetBattler.X < this.MyBattler.X)
                        {
                            if (this.MyBattler.VectorX > -(LEVEL_SPEED + 4))
                            {
                                this.KeyFlight = true;
                            }
                            else
                            {
                                TemplateActionPattern = 1;
                            }
                        }
                        // The negated test makes this the exact complement of the branch above, so
                        // only one direction is handled per call.
                        if (!(TargetBattler.X < this.MyBattler.X))
                        {
                            if (this.MyBattler.VectorX < (LEVEL_SPEED + 4))
                            {
                                this.KeyFlight = true;
                            }
                            else
                            {
                                TemplateActionPattern = 1;
                            }
                        }
                        if (  this.KeyFlight )
                        {
                            // A flap is spent only when the gauge exceeds LEVEL_SPEED * 12.5, for
                            // example 50 at LEVEL_SPEED 4; below that the state stays 0 and the
                            // check repeats on the next call.
                            if (this.MyBattler.flightGageCount > LEVEL_SPEED * 12.5)
                            {
                                if (TargetBattler.X > this.MyBattler.X)
                                {
                                    this.KeyRIGHT = true;
                                }
                                else
                                {
                                    this.KeyLEFT = true;
                                }
                                // Climbs and heads to state 1 when the target is high, otherwise
                                // presses down and heads to the glide state 3.
                                if (isTargetHigh())
                                {
                                    this.KeyUP = true;
                                    TemplateActionPattern = 1;
                                }
                                else
                                {
                                    this.KeyDOWN = true;
                                    TemplateActionPattern = 3;
                                }
                                this.KeyFlight = false;
                            }
                        }
                    }
                    break;
                }
                // State 1 climbs: it always presses up and flight, and once the gauge passes the
                // threshold it steers away from a high target or toward a low one before moving to
                // state 2.
                case 1:
                    {
                        this.KeyUP = true;
                        this.KeyFlight = true;
                        if (this.KeyFlight)
                        {
                            if (MyBattler.flightGageCount > LEVEL_SPEED * 12.5)
                            {
                                if (isTargetHigh())
                                {
                                    if (TargetBattler.X > MyBattler.X)
                                    {
                                        this.KeyLEFT = true;
                                    }
                                    else
                                    {
                                        this.KeyRIGHT = true;
                                    }
                                }
                                else
                                {
                                    if (TargetBattler.X < MyBattler.X)
                                    {
                                        this.KeyLEFT = true;
                                    }
                                    else
                                    {
                                        this.KeyRIGHT = true;
                                    }
                                }
                                this.KeyFlight = false;
                                TemplateActionPattern = 2;
                            }
                        }

                        break;
                    }
                // State 2 judges a descent from the current horizontal speed: the target counts as
                // below when its Y exceeds MyBattler.Y + VectorX * 32, so VectorX 2 gives a margin
                // of 64 pixels and VectorX -2 a margin of -64.
                case 2:
                    {
                            if (TargetBattler.Y < MyBattler.Y)
                            {
                                TemplateActionPattern = 1;
                            }
                            if (MyBattler.VectorX == 0 || GetABS_X() < 320)
                            {
                                TemplateActionPattern = 0;
                            }

                            if (TargetBattler.X > MyBattler.X)
                            {
                                if (MyBattler.VectorX >= 1)
                                {
                                    if (TargetBattler.Y > MyBattler.Y + (MyBattler.VectorX * 32))
                                    {
                                        this.KeyFlight = false;
                                        TemplateActionPattern = 3;
                                    }
                                }
                            }
                            else
                            {
                                if (MyBattler.VectorX <= -1 )
                                {
                                    if (TargetBattler.Y > MyBattler.Y + (MyBattler.VectorX * 32))
                                    {
                                        this.KeyFlight = false;
                                        TemplateActionPattern = 3;
                                    }
                                }
                            }
                            TemplateActionPattern = 0;
                        break;
                    }
                // State 3 glides with flight released; the checks run in order and later ones win,
                // so with GetABS_X() at 400 the state becomes 0 even when the target is not far
                // below.
                case 3:
                    {
                        this.KeyFlight = false;
                        if (GetABS_X() < 128)
                        {
                            TemplateActionPattern = 4;
                        }
                        // A target no more than 64 pixels below, or above, sends the battler back
                        // to climbing in state 1.
                        if (!(TargetBattler.Y > MyBattler.Y + 64))
                        {
                            TemplateActionPattern = 1;
                        }
                        if (GetABS_X() > 320)
                        {
                            TemplateActionPattern = 0;
                        }
                        break;
                    }
                // State 4 dives: when VectorX points away from the target it presses down with
                // flight to turn, and after a paid flap it keeps pressing down only while
                // GetABS_X() is under 128, otherwise it returns to gliding in state 3.
                case 4:
                    {
                        if (TargetBattler.X < MyBattler.X)
                        {
                            if (MyBattler.VectorX > 0)
                            {
                                    this.KeyDOWN = true;
                                    this.KeyFlight = true;
                            }
                        }
                        if (!(TargetBattler.X < MyBattler.X))
                        {
                            if (MyBattler.VectorX < 0)
                            {
                                    this.KeyDOWN = true;
                                    this.KeyFlight = true;
                            }
                        }

                        if (this.KeyFlight)
                        {
                            if (MyBattler.flightGageCount > LEVEL_SPEED * 12.5)
                            {
                                if (TargetBattler.X > this.MyBattler.X)
                                {
                                        this.KeyRIGHT = true;
                                }
                                else
                                {
                                        this.KeyLEFT = true;
                                }
                                if (GetABS_X() < 128)
                                {
                                    this.KeyDOWN = true;
                                }
                                else
                                {
                                    TemplateActionPattern = 3;
                                }
                                this.KeyFlight = false;
                            }
                        }
                        // The target's balloons widen the margin by its touch height; a target
                        // with none sends this battler back to state 1 as soon as the target is no
                        // lower than MyBattler.
                        if (TargetBattler.GBalloon.BalloonCount == 0)
                        {
                            t = 0;
                        }
                        else
                        {
                            t = TargetBattler.chrTouchRect.Height;
                        }
                            if (!(TargetBattler.Y > MyBattler.Y + t))
                            {
                                TemplateActionPattern = 1;
                            }
                        break;
                    }
                // State 5 backs away: it presses the key opposite the target with flight, and
                // after a paid flap adds up and returns to state 0.
                case 5:
                    {
                        if (TargetBattler.X > MyBattler.X)
                        {
                            this.KeyLEFT = true;
                            this.KeyFlight = true;
                        }
                        else
                        {
                            this.KeyRIGHT = true;
                            this.KeyFlight = true;
                        }

                        if (this.KeyFlight)
                        {
                            if (MyBattler.flightGageCount > LEVEL_SPEED * 12.5)
                            {
                                if (TargetBattler.X > this.MyBattler.X)
                                {
                                    this.KeyLEFT = true;
                                }
                                else
                                {
                                    this.KeyRIGHT = true;
                                }
                                this.KeyUP = true;
                                TemplateActionPattern = 0;
                                this.KeyFlight = false;
                            }
                        }
                        break;
                    }
            }

            //300フレームに一回ポイント取得
            if ((BDF.Game_System.framecount % 300 == 0) & !MyBattler.Status_SpecialBonus)
            {
                // Key1 is pressed only on frame counts divisible by 300, such as 300 or 600,
                // without the special bonus status and while the target is not in dead-flight
                // status; returning skips the Key2, Key3 and Key4 checks for this call.
                if (!TargetBattler.Status_DeadFlight)
                {
                    this.Key1 = true;
                    return;
                }
            }//ポイント取得

            //モンゼツ判定
            if (GetABS_X() < 128 & GetABS_Y() < 128)
            {
                //殺せるとき
                if (!TargetBattler.Status_Dead & !TargetBattler.Status_DeadFlight)
                {
                    // Key2 set here can still be withdrawn by the scan below.
                    this.Key2 = true;
                }
            }//モンゼツ判定
            

            #region 壁判定
            //モンズゼツフラグ 壁判定リセット用
            bool bMonzetuReset = false;

            //壁判定 コードに入る前に高い位置にいる時用
            foreach( Game_Battler _battler in BDF.Game_Battlers.Battler )
            {
                // Empty battler slots are null and skipped; only living battlers of another team
                // are scanned.
                if( _battler != null )
                {
                    if( !_battler.Status_Dead && _battler.USER.TeamID != MyBattler.USER.TeamID )
                    {
                        //自分より高い位置の判定範囲に入っているかどうか
                        if( _battler.Y < MyBattler.Y && GetABS_Y() < 256)
                        {
                            // Only battlers above MyBattler are scanned, and only while GetABS_Y()
                            // is under 256.
                            if( _battler.X < MyBattler.X )
                            {
                                // For an opponent on the left the window starts at step 64 and
                                // grows by 64 per pass while i stays below MyBattler.Y; with
                                // MyBattler at (500, 300) and i at 64 it spans X 436 to 820 and Y
                                // 236 to 492, tested against the opponent's touch-rectangle
                                // corner.
                                int i = 64;
                                while( i < MyBattler.Y)
                                {
                                    if( _battler.X + _battler.chrTouchRect.Left > MyBattler.X - i
                                        & _battler.X + _battler.chrTouchRect.Left < MyBattler.X + ( i + 256 ) )
                                    {
                                        if( _battler.Y + _battler.chrTouchRect.Top > MyBattler.Y - i
                                            & _battler.Y + _battler.chrTouchRect.Top < MyBattler.Y - i + 256)
                                        {
                                            bMonzetuReset = true;
                                            // The break only leaves this while loop; the foreach
                                            // keeps running but the flag stays set.
                                            break;
                                        }
                                    }

                                    i += 64;
                                }
                            }//自分より左にいるCPU
                            else
                            {
                                // For an opponent on the right the window starts at step 0 and
                                // shifts right by i instead of widening left, so at i 0 it spans X
                                // from MyBattler.X to MyBattler.X + 256.
                                int i = 0;
                                while( i < MyBattler.Y )
                                {
                                    if( _battler.X + _battler.chrTouchRect.Left > MyBattler.X + i
                                        & _battler.X + _battler.chrTouchRect.Left < MyBattler.X + ( i + 256 ) )
                                    {
                                        if( _battler.Y + _battler.chrTouchRect.Top > MyBattler.Y - i
                                            & _battler.Y + _battler.chrTouchRect.Top < MyBattler.Y - i + 256 )
                                        {
                                            bMonzetuReset = true;
                                            break;
                                        }
                                    }

                                    i += 64;
                                }
                            }//自分より右にいるCPU
                        }//自分より高い位置の判定に入っているかどうか
                    }
                }
            }

            //リセットフラグが立っていたら風船モンゼツに行かない
            if(bMonzetuReset)
            {
                // When an opponent was found, the battler moves toward the target, Key2 from above
                // is withdrawn in favour of Key3, and the call ends before the gauge changes
                // below.
                if( TargetBattler.X > MyBattler.X )
                {
                    this.KeyRIGHT = true;
                }
                else
                {
                    this.KeyLEFT = true;
                }
                this.Key2 = false;
                this.Key3 = true;
                return;
            }
            #endregion

            //モンゼツ防止 ゲージ減らして
            if (GetABS_X() < 128 & GetABS_Y() < 128)
            {
                //死んでいるときと風船割られているとき以外は殺されます
                if (!TargetBattler.Status_Dead & !TargetBattler.Status_DeadFlight)
                {
                    // A special move other than number 4 is cancelled first by resetting its
                    // animation and clearing the in-use status.
                    if (MyBattler.UseSpecailNo != 4 & MyBattler.Status_UseSpecail)
                    {
                        MyBattler.GAnim.Initialize();
                        MyBattler.Status_UseSpecail = false;
                    }
                    // This runs on every call that reaches here while within 128 of a live target,
                    // together with Key4.
                    MyBattler.MonzetuGage = 200f; //ゲージ減らして
                    MyBattler.flightGageCount = 0;
                    this.Key4 = true;
                }//死んでいるときと風船割られているとき以外は殺されます
            }
        }
    }
}

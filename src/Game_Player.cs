/*
 * Runs the per-frame movement and collision passes for all battlers in BDF.Game_Battlers, plus
 * scoring queries over BDF.Game_Users. VectorUpdate adds velocity and a decaying force to each
 * battler's X/Y, keeps it inside the map's left, right and top edges, and kills it once it falls
 * past the bottom. While the clock-up field is on, battlers outside the clocked-up set move at a
 * third of their speed. The collision methods build Rects from a position plus offset rectangles
 * and pass them to Game_Object.isTouchObject; a nonzero result triggers SpecailDamage,
 * TouchCharacterExec or TouchObjectExec. The team queries return 99999 when no user qualifies.
 */
using System;
using System.Collections.Generic;

namespace BDF2007
{
    /// <summary>
    /// Apart from the two scratch rectangles, every method reads and writes the shared BDF
    /// collections rather than state of its own.
    /// </summary>
    class Game_Player
    {
        // 当たり判定 用長方形
        Rect rc_chr;
        /// <summary>
        /// touch_MapObjects writes rc_chr and rc_obj on each pass, and GetObjectPoint reads them to
        /// turn an isTouchObject result code into a corner point, so they only mean something
        /// inside that call sequence.
        /// </summary>
        Rect rc_obj;

        /// <summary>
        /// クロックアップ中のプレイヤーがいるチームを取得
        /// </summary>
        /// <returns></returns>
        private bool[] GetClockUpTeam()
        {
            // Indexed by TeamID, so every TeamID must lie in 0..3. Several clocked-up battlers on
            // one team just set the same slot to true.
            bool[] bTeams = new bool[4];
            foreach (Game_Battler gb in BDF.Game_Battlers.Battler)
            {
                if (gb != null)
                {
                    if (gb.Status_Clockup)
                    {
                        bTeams[gb.USER.TeamID] = true;
                    }
                }
            }
            return bTeams;
        }

        /// <summary>
        /// ベクトル計算
        /// </summary>
        public void VectorUpdate()
        {
            bool bFlagCUF = BDF.Game_System.bClockUpField;
            // When the field is off, this array stays all false and is never read, because every
            // scaled branch below sits inside if (bFlagCUF).
            bool[] bFlagCUFBattler = new bool[4];
            if (bFlagCUF)
            {
                bFlagCUFBattler = GetClockUpTeam();
            }

            foreach (Game_Battler gb in BDF.Game_Battlers.Battler)
            {
                if (gb != null)
                {
                    if (bFlagCUF)
                    {
                        // In Game_Style 5, speed depends on each battler's own Status_Clockup. In
                        // other styles it depends on whether any battler of its team is clocked
                        // up, so teammates of a clocked-up battler also move at full speed.
                        if (BDF.BDFPacket.Game_Style == 5)
                        {
                            if (gb.Status_Clockup)
                            {
                                gb.X += (int)gb.VectorX;
                                gb.Y += (int)gb.VectorY;
                                gb.X += (int)gb.VectorForceX;
                                gb.Y += (int)gb.VectorForceY;
                            }
                            else
                            {
                                // The cast binds before the division, so each value is truncated
                                // to int and then divided toward zero. VectorX 8 moves 2 and -8
                                // moves -2, and any component with magnitude under 3 moves
                                // nothing.
                                gb.X += (int)gb.VectorX / 3;
                                gb.Y += (int)gb.VectorY / 3;
                                gb.X += (int)gb.VectorForceX / 3;
                                gb.Y += (int)gb.VectorForceY / 3;
                            }
                        }
                        else
                        {
                            if (bFlagCUFBattler[gb.USER.TeamID])
                            {
                                gb.X += (int)gb.VectorX;
                                gb.Y += (int)gb.VectorY;
                                gb.X += (int)gb.VectorForceX;
                                gb.Y += (int)gb.VectorForceY;
                            }
                            else
                            {
                                gb.X += (int)gb.VectorX / 3;
                                gb.Y += (int)gb.VectorY / 3;
                                gb.X += (int)gb.VectorForceX / 3;
                                gb.Y += (int)gb.VectorForceY / 3;
                            }
                        }
                    }
                    else
                    {
                        gb.X += (int)gb.VectorX;
                        gb.Y += (int)gb.VectorY;
                        gb.X += (int)gb.VectorForceX;
                        gb.Y += (int)gb.VectorForceY;
                    }

                    // The force decays by one per frame toward zero and is snapped to zero once
                    // its magnitude is 1 or less. A force of 10 pushes 10, 9, ... 2 on successive
                    // frames (before any clock-up scaling) and is then cleared.
                    if (gb.VectorForceX != 0)
                    {
                        if (gb.VectorForceX > 0) gb.VectorForceX-=1;
                        if (gb.VectorForceX < 0) gb.VectorForceX+=1; ;

                        if (System.Math.Abs(gb.VectorForceX) <= 1)
                        {
                            gb.VectorForceX = 0;
                        }
                    }

                    if (gb.VectorForceY != 0)
                    {
                        if (gb.VectorForceY > 0) gb.VectorForceY-=1;
                        if (gb.VectorForceY < 0) gb.VectorForceY+=1;

                        if (System.Math.Abs(gb.VectorForceY) <= 1)
                        {
                            gb.VectorForceY = 0;
                        }
                    }

                    // The test treats X as the horizontal centre of chrTouchRect. On crossing the
                    // left edge, the velocity is reversed and halved (VectorX -9 becomes 4), a
                    // rightward force of 10 is applied, and X is placed one pixel inside.
                    if (gb.X - gb.chrTouchRect.Width / 2 < 0)
                    {
                        gb.VectorX = -((int)gb.VectorX / 2);
                        gb.VectorForceX = 10;
                        gb.X = gb.chrTouchRect.Width / 2 + 1;
                    }

                    // Mirrors the left edge: force -10, reversed halved velocity, and X placed one
                    // pixel left of the map width minus half the touch width.
                    if (gb.X + gb.chrTouchRect.Width / 2 > BDF.Game_Map.Width)
                    {
                        gb.VectorForceX = -10;
                        gb.VectorX = -((int)gb.VectorX / 2);
                        gb.X = BDF.Game_Map.Width - gb.chrTouchRect.Width / 2 - 1;
                    }

                    // At the top edge, Y is reset to half of chrBaseRect's height, and both the Y
                    // force and Y velocity are set to 10. That is the same sign the fall check
                    // below treats as moving toward the map bottom.
                    if (gb.Y - gb.chrTouchRect.Height / 2 < 0)
                    {
                        gb.Y = gb.chrBaseRect.Height / 2;
                        gb.VectorForceY = 10;
                        gb.VectorY = 10;
                    }

                    // Battlers in Status_DeadFlight skip the fall check. Otherwise, once Y passes
                    // the map height minus the touch height plus 256, a battler not already dead
                    // gets a team message, is marked Status_Dead, has DeadPlayerCount raised, and
                    // is passed to RecoveryPlayer.
                    if (!gb.Status_DeadFlight)
                    {
                        if (gb.Y > BDF.Game_Map.Height - gb.chrTouchRect.Height + 256)
                        {
                            if (!gb.Status_Dead)
                            {
                                if (!gb.Status_DeadFlight) BDF.Game_System.SetTeamMessage(gb.USER.TeamID, gb.USER.PLAYER_NAME + " が 奈落の底に落ちて死亡");
                                gb.Status_Dead = true;
                                gb.USER.DeadPlayerCount++;
                                BDF.Game_System.RecoveryPlayer(gb);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 海の生物と武器の当たり判定
        /// </summary>
        public void attack_SeaMonsters() {
            Rect rc_atk, rc_def;
            int result = 0;

            // Nothing runs when the map has no sea monsters. Each living battler's body rect (from
            // X2/Y2) is tested against every monster's SeaAttackRect, offset from that monster's
            // position. Each overlap calls the monster's TouchObjectExec, so touching two monsters
            // triggers both.
            if (BDF.Game_Map.map_seaMonsters.Count > 0) {
                foreach (Game_Battler gb in BDF.Game_Battlers.Battler) {
                    if (gb != null) {
                        if (!gb.Status_Dead) {
                            foreach (Game_SeaMonster gsm in BDF.Game_Map.map_seaMonsters) {
                                rc_def = new Rect(gsm.X + gsm.SeaAttackRect.Left, gsm.Y + gsm.SeaAttackRect.Top, gsm.X + gsm.SeaAttackRect.Left + gsm.SeaAttackRect.Width, gsm.Y + gsm.SeaAttackRect.Top + gsm.SeaAttackRect.Height);
                                rc_atk = getChrTouchRect(gb, true);
                                result = Game_Object.isTouchObject(rc_atk, rc_def);
                                if (result > 0) {
                                    gsm.TouchObjectExec(gb);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 特殊技などの、当たり判定
        /// </summary>
        public void attack_Character()
        {
            Rect rc_atk, rc_def;
            int result = 0;

            foreach (Game_Battler gb in BDF.Game_Battlers.Battler)
            {
                if (gb != null)
                {
                    // Only a battler with a special active and a non-empty attack rect attacks.
                    // Its rect comes from X/Y rather than the X2/Y2 used by getChrTouchRect.
                    if (gb.isUseSpecail())
                    {
                        if (gb.chrAttackRect.Width != 0 && gb.chrAttackRect.Width != 0)
                        {
                            rc_atk = GetAttackChrRect(gb);

                            foreach (Game_Battler gb2 in BDF.Game_Battlers.Battler)
                            {
                                if (gb2 != null)
                                {
                                    // The single & operators evaluate every operand. The target
                                    // must be another player, alive, with InvincibleCount 0, and
                                    // on another team unless Game_Style is 5, where teams are
                                    // ignored.
                                    if (gb.PLAYER_ID != gb2.PLAYER_ID &
                                        !gb2.Status_Dead &
                                        gb2.InvincibleCount == 0 &
                                        (gb.USER.TeamID != gb2.USER.TeamID || 5 == BDF.BDFPacket.Game_Style))
                                    {
                                        // A target that is itself using a special cannot be hit
                                        // unless bExtreme is set.
                                        if (!gb2.isUseSpecail() || BDF.Game_System.bExtreme)
                                        {
                                            rc_def = new Rect(gb2.X + gb2.chrTouchRect.Left, gb2.Y + gb2.chrTouchRect.Top,
                                                gb2.X + gb2.chrTouchRect.Left + gb2.chrTouchRect.Width, gb2.Y + gb2.chrTouchRect.Top + gb2.chrTouchRect.Height);
                                            result = Game_Object.isTouchObject(rc_atk, rc_def);
                                            if (result != 0) // 0 なら当たってないよ
                                            {
                                                // SpecailDamage receives the attacker's current
                                                // UseSpecailNo. Any nonzero isTouchObject code
                                                // counts as a hit.
                                                gb.SpecailDamage(gb2, gb.UseSpecailNo);
                                            }

                                            #region 残像処理

                                            // With Status_Shadow, each ShadowXY node is one more
                                            // attack position. The same chrAttackRect offsets are
                                            // applied to the shadow's X/Y and tested against the
                                            // same target rect, so one frame can deal damage once
                                            // for the battler and once per overlapping shadow.
                                            // InvincibleCount is read again before each shadow, so
                                            // any change an earlier SpecailDamage call makes to it
                                            // is seen here.
                                            if (gb.Status_Shadow) {
                                                for (LinkedListNode<Game_Shadow> p = gb.ShadowXY.First; p != null; p = p.Next) {
                                                    rc_atk = new Rect(p.Value.X + gb.chrAttackRect.Left, p.Value.Y + gb.chrAttackRect.Top,
                                                        p.Value.X + gb.chrAttackRect.Left + gb.chrAttackRect.Width, p.Value.Y + gb.chrAttackRect.Top + gb.chrAttackRect.Height);
                                                    if (gb2.InvincibleCount == 0) {
                                                        result = Game_Object.isTouchObject(rc_atk, rc_def);
                                                        if (result == 0) continue; // 当たってないよ
                                                        gb.SpecailDamage(gb2, gb.UseSpecailNo);
                                                    }
                                                }
                                            }

                                            #endregion
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 攻撃判定長方形用の Rect を 取得
        /// </summary>
        /// <param name="gb"></param>
        /// <returns></returns>
        private Rect GetAttackChrRect(Game_Battler gb) {
            // The third and fourth arguments are the right and bottom edges, offsets from X/Y. X
            // 100 with Left -20 and Width 40 gives left 80 and right 120.
            return new Rect(gb.X + gb.chrAttackRect.Left, gb.Y + gb.chrAttackRect.Top,
                gb.X + gb.chrAttackRect.Left + gb.chrAttackRect.Width, gb.Y + gb.chrAttackRect.Top + gb.chrAttackRect.Height);
        }

        /// <summary>
        /// マップオブジェクトとの当たり判定
        /// </summary>
        public void attack_CharacterToMapObjects()
        {
            Rect rc_atk, rc_def;
            int result = 0;

            foreach (Game_Battler gb in BDF.Game_Battlers.Battler)
            {
                if (gb != null)
                {
                    if (gb.chrAttackRect.Width != 0 && gb.chrAttackRect.Width != 0)
                    {
                        // Only a battler with a special active and a non-empty attack rect can
                        // destroy objects. The object must have another OwnerBattler, not be
                        // bDead, and report isObjectDestroy.
                        if (gb.isUseSpecail())
                        {
                            foreach (Game_Object o in BDF.Game_Map.map_objcts)
                            {
                                if (o.OwnerBattler != gb && !o.bDead && o.isObjectDestroy())
                                {
                                    rc_def = o.GetTouchObjectRect();
                                    rc_atk = new Rect(gb.X + gb.chrAttackRect.Left, gb.Y + gb.chrAttackRect.Top,
                                        gb.X + gb.chrAttackRect.Left + gb.chrAttackRect.Width, gb.Y + gb.chrAttackRect.Top + gb.chrAttackRect.Height);
                                    result = Game_Object.isTouchObject(rc_atk, rc_def);
                                    if (result == 0) continue; // 当たってないよ
                                    // bDead is set at once, so later battlers in this same pass
                                    // skip the object through the !o.bDead test, and
                                    // EffectObjectOut runs once per object here.
                                    o.bDead = true;
                                    o.EffectObjectOut();
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// キャラ同士の当たり判定
        /// </summary>
        public void touch_Character()
        {
            Rect rc_1, rc_2;
            int result = 0;
            // ht lives for one call. It records each unordered pair as the smaller and larger
            // PLAYER_ID joined by "-" (IDs 3 and 1 give "1-3"), so the body test runs once per
            // pair even though the loops visit both orders.
            System.Collections.Hashtable ht = new System.Collections.Hashtable();
            bool bCheckMarol, bCheckTheCharacter;
            
            foreach (Game_Battler gb1 in BDF.Game_Battlers.Battler)
            {
                if (gb1 != null)
                {
                    if (!gb1.Status_Dead)
                    {
                        foreach (Game_Battler gb2 in BDF.Game_Battlers.Battler)
                        {
                            if (gb2 != null)
                            {
                                bCheckMarol = false;
                                bCheckTheCharacter = true;
                                // A pair is skipped when both are the same battler, when either is
                                // using a special, or when gb2 is dead. gb1 was already required
                                // to be alive.
                                if (gb1 != gb2 & !gb1.isUseSpecail() & !gb2.isUseSpecail()
                                    & !gb2.Status_Dead)
                                {
                                    // & binds tighter than &&, so this reads (both AI) && same
                                    // team: two AI battlers on one team never touch each other.
                                    if (gb1.AI.AI_MODE & gb2.AI.AI_MODE
                                        && gb1.USER.TeamID == gb2.USER.TeamID)
                                    {
                                        continue;
                                    }
                                    // At most two passes run. Pass one (bCheckTheCharacter true,
                                    // only for a new pair) tests body against body. Pass two tests
                                    // gb1's body against gb2's balloon. For players 1 and 2, order
                                    // 1,2 adds "1-2" and runs both passes; order 2,1 finds the key
                                    // and runs only pass two. So each battler is tested once
                                    // against the other's balloon.
                                    while (!bCheckMarol)
                                    {
                                        string pairKey = System.Math.Min(gb1.PLAYER_ID, gb2.PLAYER_ID) + "-" + System.Math.Max(gb1.PLAYER_ID, gb2.PLAYER_ID);
                                        if (ht.ContainsKey(pairKey)) bCheckTheCharacter = false;
                                        if (bCheckTheCharacter) ht.Add(pairKey, true);
                                        if (!bCheckTheCharacter)
                                        {
                                            // Pass two is abandoned for teammates outside
                                            // Game_Style 5, and when gb2 has no balloons left.
                                            // break leaves the while loop and ends this pair.
                                            if (5 != BDF.BDFPacket.Game_Style && gb1.USER.TeamID == gb2.USER.TeamID)
                                            {
                                                break;
                                            }
                                            else if (gb2.GBalloon.BalloonCount == 0)
                                            {
                                                break;
                                            }
                                        }
                                        rc_1 = getChrTouchRect(gb1, true);
                                        rc_2 = getChrTouchRect(gb2, bCheckTheCharacter);
                                        // rc_1 is always gb1's body. In the balloon pass its Top
                                        // is raised to Bottom - 8, so only its lowest 8 pixels can
                                        // touch gb2's balloon, while rc_2 follows the pass.
                                        if(!bCheckTheCharacter) rc_1.Top = rc_1.Bottom - 8;

                                        result = Game_Object.isTouchObject(rc_1, rc_2);
                                        if (result != 0) // 0 なら当たってないよ
                                        {
                                            // The third argument tells TouchCharacterExec whether
                                            // this was the body pass or the balloon pass.
                                            gb2.TouchCharacterExec(gb1, gb2, bCheckTheCharacter);
                                        }

                                        #region 残像処理

                                        // Shadows only join the balloon pass. For each ShadowXY
                                        // node, a rect is built from gb1's balloon offsets at the
                                        // shadow's X/Y, using the same formula as getChrTouchRect
                                        // with false, and tested against gb2's balloon rect. Each
                                        // overlap calls TouchCharacterExec again.
                                        if (!bCheckTheCharacter & gb1.Status_Shadow) {
                                            for (LinkedListNode<Game_Shadow> p = gb1.ShadowXY.First; p != null; p = p.Next) {
                                                rc_1 = new Rect(p.Value.X + gb1.chrBaseRect.Width / 2 - gb1.GBalloon.BalloonBaseRect.Width / 2 + gb1.GBalloon.BalloonTouchRect.Left, 
                                                    p.Value.Y - gb1.GBalloon.BalloonBaseRect.Height + gb1.GBalloon.BalloonTouchRect.Top,
                                                    p.Value.X + gb1.chrBaseRect.Width / 2 - gb1.GBalloon.BalloonBaseRect.Width / 2 + gb1.GBalloon.BalloonTouchRect.Left +
                                                    gb1.GBalloon.BalloonTouchRect.Width, p.Value.Y - gb1.GBalloon.BalloonBaseRect.Height + gb1.GBalloon.BalloonTouchRect.Top +
                                                    gb1.GBalloon.BalloonTouchRect.Height);

                                                result = Game_Object.isTouchObject(rc_1, rc_2);
                                                if (result == 0) continue; // 当たってないよ
                                                gb2.TouchCharacterExec(gb1, gb2, bCheckTheCharacter);
                                            }
                                        }

                                        #endregion

                                        // After pass one the loop switches to pass two; after pass
                                        // two, bCheckMarol is set, which ends the loop.
                                        if (bCheckTheCharacter)
                                        {
                                            bCheckTheCharacter = false;
                                        }
                                        else
                                        {
                                            bCheckMarol = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// マップオブジェクトへの当たり判定
        /// </summary>
        public void attack_MapObjects()
        {
            Rect rc_atk, rc_def;
            int result = 0;

            foreach (Game_Battler gb in BDF.Game_Battlers.Battler)
            {
                if (gb != null)
                {
                    foreach (Game_Object o in BDF.Game_Map.map_objcts)
                    {
                        // isCheckAttackObject drops objects that cannot hit this battler. The
                        // object's attack rect is then tested against the battler's body rect.
                        if (isCheckAttackObject(o, gb))
                        {
                            rc_def = o.GetAttackObjectRect();
                            rc_atk = getChrTouchRect(gb, true);
                            result = Game_Object.isTouchObject(rc_atk, rc_def);
                            if (result > 0)
                            {
                                // For laser objects, the rectangle overlap only admits a
                                // candidate, and isAttackLaserObject makes the decision. Every hit
                                // here passes direction 0 to TouchObjectExec.
                                if (o.bLaserAttack)
                                {
                                    // 線判定
                                    if (isAttackLaserObject(rc_atk, rc_def, o))
                                        o.TouchObjectExec(0, gb, true);
                                }
                                else
                                {
                                    o.TouchObjectExec(0, gb, true);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// レーザーの線と対象の長方形の交差判定
        /// </summary>
        public bool isAttackLaserObject(Rect rc_Target, Rect rc_Attackobj, Game_Object o)
        {
            bool bResult = false;
            // The laser is taken as a diagonal of the object's attack rect, by default from
            // top-left to bottom-right.
            int x1 = rc_Attackobj.Left;
            int y1 = rc_Attackobj.Top;
            int x2 = rc_Attackobj.Right;
            int y2 = rc_Attackobj.Bottom;

            // LaserDirection 1 or 5 swaps the x ends, so the line runs from top-right to
            // bottom-left.
            if (o.LaserDirection == 1 || o.LaserDirection == 5)
            {
                x1 = rc_Attackobj.Right;
                x2 = rc_Attackobj.Left;
            }


            // The line is tested against the target's four edges in the order top, left, right,
            // bottom. It returns true at the first crossing and false only when none crosses.
            bResult = Game_Object.CheckLineCrossing(x1, y1, x2, y2,
                                rc_Target.Left, rc_Target.Top, rc_Target.Right, rc_Target.Top);
            if (bResult) return true;
            else
            {
                bResult = Game_Object.CheckLineCrossing(x1, y1, x2, y2,
                                    rc_Target.Left, rc_Target.Top, rc_Target.Left, rc_Target.Bottom);
                if (bResult) return true;
                else
                {
                    bResult = Game_Object.CheckLineCrossing(x1, y1, x2, y2,
                                        rc_Target.Right, rc_Target.Top, rc_Target.Right, rc_Target.Bottom);
                    if (bResult) return true;
                    else
                    {
                        bResult = Game_Object.CheckLineCrossing(x1, y1, x2, y2,
                                            rc_Target.Left, rc_Target.Bottom, rc_Target.Right, rc_Target.Bottom);
                        if (bResult) return true;
                        else
                        {
                            return false;
                        }
                    }
                }
            }

        } 
        /// <summary>
        /// マップオブジェクトとの当たり判定
        /// </summary>
        public void touch_MapObjects()
        {
            int result = 0;
            int _direction;
            bool bCheckTheCharacter, bCheckMarol;

            foreach (Game_Battler gb in BDF.Game_Battlers.Battler)
            {
                if (gb != null)
                {
                    foreach (Game_Object o in BDF.Game_Map.map_objcts)
                    {
                        if (isCheckTouchObject(o, gb))
                        {
                            // Only battlers that pass isCheckTouchObject and are in view of the
                            // object according to Game_Screen.isBattlerView are tested.
                            if(BDF.Game_Screen.isBattlerView(gb, o))
                            {
                                bCheckTheCharacter = false;
                                bCheckMarol = false;
                                // The first pass uses the balloon rect (false). It starts with the
                                // body instead (true) when the battler has no balloons or the
                                // object's bCheckTheBalloon is false.
                                if (gb.GBalloon.BalloonCount == 0 || !o.bCheckTheBalloon) bCheckTheCharacter = true;

                                // rc_obj is built once per object and rc_chr once per pass.
                                // GetObjectPoint reads both, so they must be current before
                                // GetDirection_ChrToObj is called.
                                rc_obj = new Rect(o.X + o.objTouchRect.Left, o.Y + o.objTouchRect.Top,
                                                o.X + o.objTouchRect.Right, o.Y + o.objTouchRect.Bottom);

                                while (true)
                                {
                                    rc_chr = getChrTouchRect(gb, bCheckTheCharacter);
                                    result = Game_Object.isTouchObject(rc_chr, rc_obj);	// 当たっているかどうか
                                    if (result == 0) // 当たってないよ
                                    {
                                        if (bCheckTheCharacter)
                                        {
                                            // A body miss removes the object from StandGroundList
                                            // and TouchGroundList. A balloon miss leaves both
                                            // lists unchanged.
                                            if (gb.StandGroundList.Contains(o)) gb.StandGroundList.Remove(o);
                                            if (gb.TouchGroundList.Contains(o)) gb.TouchGroundList.Remove(o);
                                        }
                                    }
                                    else
                                    {
                                        // The result code picks the corner point that
                                        // GetDirection_ChrToObj uses to return a direction for
                                        // this pass.
                                        _direction = o.GetDirection_ChrToObj(GetObjectPoint(result), gb, bCheckTheCharacter, result);
                                        // Type 2 objects execute on every direction. For other
                                        // objects, direction 4 never executes in either pass:
                                        // exit_marol rejects it in the body pass, and the next
                                        // test rejects it in the balloon pass.
                                        if (o.objectType == 2 || !exit_marol(_direction, bCheckTheCharacter))
                                        {
                                            if (_direction != 4 || o.objectType == 2)
                                            {
                                                o.TouchObjectExec(_direction, gb, bCheckTheCharacter);
                                                bCheckMarol = true;
                                            }
                                        }
                                    }
                                    // A balloon pass that did not execute falls through to one
                                    // body pass. Any executed pass, or the body pass itself, ends
                                    // the loop, so a handled balloon touch skips the body test.
                                    if (!bCheckTheCharacter && !bCheckMarol)
                                    {
                                        bCheckTheCharacter = true;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

        }

        private Yanesdk.Draw.Point GetObjectPoint(int result)
        {
            // Codes 1 to 4 give the corners of rc_chr (top-left, top-right, bottom-left,
            // bottom-right). Codes 5 to 7 give corners of rc_obj. Code 8 and any other value fall
            // to default, rc_obj's bottom-right.
            switch (result)
            {
                case 1: return new Yanesdk.Draw.Point(rc_chr.Left, rc_chr.Top);
                case 2: return new Yanesdk.Draw.Point(rc_chr.Left + rc_chr.Width, rc_chr.Top);
                case 3: return new Yanesdk.Draw.Point(rc_chr.Left, rc_chr.Top + rc_chr.Height);
                case 4: return new Yanesdk.Draw.Point(rc_chr.Left + rc_chr.Width, rc_chr.Top + rc_chr.Height);

                case 5: return new Yanesdk.Draw.Point(rc_obj.Left, rc_obj.Top);
                case 6: return new Yanesdk.Draw.Point(rc_obj.Left + rc_obj.Width, rc_obj.Top);
                case 7: return new Yanesdk.Draw.Point(rc_obj.Left, rc_obj.Top + rc_obj.Height);
                default: return new Yanesdk.Draw.Point(rc_obj.Left + rc_obj.Width, rc_obj.Top + rc_obj.Height);
            }
        }

        private bool exit_marol(int _direction, bool _checkTheCharacter) {
            // Returns true only for direction 4 in the body pass; every other combination returns
            // false.
            if (_direction == 4 & _checkTheCharacter)
                return true;
            else if (_direction == 4 & !_checkTheCharacter)
                return false;
            else
                return false;
        }

        /// <summary>
        /// キャラクター接触に使われてる Rect を 返す
        /// </summary>
        /// <param name="gb"></param>
        /// <param name="checkTheCharacter"></param>
        /// <returns></returns>
        public Rect getChrTouchRect(Game_Battler gb, bool checkTheCharacter)
        {
            // The balloon base is centred over the character base width and placed directly above
            // Y2, then offset by BalloonTouchRect. With X2 100, chrBaseRect.Width 32,
            // BalloonBaseRect.Width 24, and BalloonTouchRect Left 2 and Width 20, left is
            // 100+16-12+2 = 106 and right is 126.
            if (!checkTheCharacter)
            {
                return new Rect(gb.X2 + gb.chrBaseRect.Width / 2 - gb.GBalloon.BalloonBaseRect.Width / 2 + gb.GBalloon.BalloonTouchRect.Left, 
                    gb.Y2 - gb.GBalloon.BalloonBaseRect.Height + gb.GBalloon.BalloonTouchRect.Top,
                    gb.X2 + gb.chrBaseRect.Width / 2 - gb.GBalloon.BalloonBaseRect.Width / 2 + gb.GBalloon.BalloonTouchRect.Left + gb.GBalloon.BalloonTouchRect.Width,
                    gb.Y2 - gb.GBalloon.BalloonBaseRect.Height + gb.GBalloon.BalloonTouchRect.Top + gb.GBalloon.BalloonTouchRect.Height);
            }
            else
            {
                // The body rect applies chrTouchRect offsets to X2/Y2, not to the X/Y that
                // VectorUpdate moves.
                return new Rect(gb.X2 + gb.chrTouchRect.Left, gb.Y2 + gb.chrTouchRect.Top,
                    gb.X2 + gb.chrTouchRect.Left + gb.chrTouchRect.Width, gb.Y2 + gb.chrTouchRect.Top + gb.chrTouchRect.Height);
            }
        }

        #region 以下 旧メソッド 

        /// <summary>
        /// 必殺技を使っているかどうかをキャラクターがチェック
        /// </summary>
        /// <param name="gb"></param>
        /// <returns></returns>
        public bool isAttackCheck(Game_Battler gb)
        {
            // Returns true when no special is active, or when the attack rect has both zero width
            // and zero height. An active special with only one zero dimension returns false.
            if (!gb.isUseSpecail()) return true;
            else if (gb.chrAttackRect.Width == 0 & gb.chrAttackRect.Height == 0) return true;
            return false;
        }

        /// <summary>
        /// 攻撃時に、オブジェクトをチェックする条件
        /// </summary>
        /// <param name="o"></param>
        /// <param name="gb"></param>
        /// <returns></returns>
        private bool isCheckAttackObject(Game_Object o, Game_Battler gb)
        {
            // A dead battler is still checked, but only against objects with objectNumber 118.
            if (gb.Status_Dead & o.objectNumber != 118) return false;                                                // 死んでる
            if (o.isCanThrough(gb.PLAYER_ID)) return false;
            if (o.objAttackRect.Width == 0 || o.objAttackRect.Height == 0) return false;                                   // 攻撃判定を持たない
            if (o.objectType == 6 && o.OwnerBattler == gb) return false;                                                   // 爆弾の持ち主に反応しない
            // Objects owned by a teammate are skipped unless Game_Style is 5 or the object is
            // number 118. A battler's own object passes here, except type 6, which was rejected
            // above.
            if (o.OwnerBattler != null) {
                if (o.OwnerBattler != gb) { // 味方が操者の場合、反応しない
                    if (o.OwnerBattler.USER.TeamID == gb.USER.TeamID && 5 != BDF.BDFPacket.Game_Style && o.objectNumber != 118)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// マップオブジェクトの接触判定を行うかどうか
        /// </summary>
        /// <param name="o"></param>
        /// <param name="gb"></param>
        /// <returns></returns>
        private bool isCheckTouchObject(Game_Object o, Game_Battler gb)
        {
            // Dead-flight and dead battlers, objects they can pass through, and objects without a
            // touch rect are never tested.
            if (gb.Status_DeadFlight) return false;
            if (gb.Status_Dead) return false;
            if (o.isCanThrough(gb.PLAYER_ID)) return false;															// すり抜け可能か
            if (o.objTouchRect.Width == 0 || o.objTouchRect.Height == 0) return false;                                   // 接触判定を持たない
            return true;
        }


        #endregion


        /// <summary>
        /// チームが使っているプレイヤーをカウント (アクティブ・非アクティブ)
        /// </summary>
        /// <param name="TeamType"></param>
        /// <returns></returns>
        public int GetTeamCount(int TeamType)
        {
            // Counts connected users (ConnectionOut false) on the team, alive or dead.
            int count = 0;
            foreach (Game_User gu in BDF.Game_Users.User) {
                if (!gu.ConnectionOut) {
                    if (gu.TeamID == TeamType) {
                        count++;
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// チームが使っているプレイヤーをカウント (アクティブのみ)
        /// </summary>
        /// <param name="TeamType"></param>
        /// <returns></returns>
        public int GetTeamAliveCount(int TeamType) {
            int count = 0;
            foreach (Game_User gu in BDF.Game_Users.User) {
                if (!gu.ConnectionOut) {
                    if (gu.TeamID == TeamType) {
                        // Battler is indexed by PLAYER_ID, so every connected user on this team
                        // needs an entry there.
                        if(!BDF.Game_Battlers.Battler[gu.PLAYER_ID].Status_Dead)
                        count++;
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// チームのエースのID
        /// </summary>
        /// <param name="TeamType"></param>
        /// <returns></returns>
        public int GetAceBattlerID(int TeamType) {
            // Picks the highest AcePoint among connected team users that have a battler; dead
            // battlers are left out only when Game_Mode is 2. The strict > keeps the earliest user
            // on ties, and starting at -9999 means scores at or below it never win.
            int AcePoint = -9999;
            int tempID = 99999;
            foreach (Game_User gu in BDF.Game_Users.User) {
                if (!gu.ConnectionOut & BDF.Game_Battlers.Battler[gu.PLAYER_ID] != null) {
                    if (gu.TeamID == TeamType) {
                        if (!BDF.Game_Battlers.Battler[gu.PLAYER_ID].Status_Dead || BDF.BDFPacket.Game_Mode != 2 /* 勝利者決定戦 */) {
                            if (gu.AcePoint > AcePoint) {
                                AcePoint = gu.AcePoint;
                                // GetTeamCount gives the same value for every user in this loop,
                                // so a team of one always returns 99999, even though AcePoint
                                // still rises.
                                if (GetTeamCount(gu.TeamID) > 1) {      // 1人しかいないならエースにしない。
                                    tempID = gu.PLAYER_ID;
                                }
                            }
                        }
                    }
                }
            }
            return tempID;
        }

        /// <summary>
        /// チームのエースのID
        /// </summary>
        /// <param name="TeamType"></param>
        /// <returns></returns>
        public int GetAceBattlerSecondID(int TeamType) {
            int AcePoint = -9999;
            int tempID = 99999;
            // The ace found by GetAceBattlerID is excluded; if that was 99999, nothing is
            // excluded. This search checks neither for a battler nor for death.
            int exceptionID = GetAceBattlerID(TeamType);
            foreach (Game_User gu in BDF.Game_Users.User) {
                if (!gu.ConnectionOut) {
                    if (gu.TeamID == TeamType) {
                        if (gu.PLAYER_ID != exceptionID) {
                            if (gu.AcePoint > AcePoint) {
                                AcePoint = gu.AcePoint;
                                if (GetTeamCount(gu.TeamID) > 1) {      // 1人しかいないならエースにしない。
                                    tempID = gu.PLAYER_ID;
                                }
                            }
                        }
                    }
                }
            }
            return tempID;
        }

        /// <summary>
        /// チームの最弱のID
        /// </summary>
        /// <param name="TeamType"></param>
        /// <returns></returns>
        public int GetWorsteBattlerID(int TeamType)
        {
            // Mirrors the ace search for the lowest AcePoint. Starting at 9999 means a score of
            // 9999 or more is never chosen, and ties keep the earliest user.
            int AcePoint = 9999;
            int tempID = 99999;
            foreach (Game_User gu in BDF.Game_Users.User) {
                if (!gu.ConnectionOut) {
                    if (gu.TeamID == TeamType) {
                        if (gu.AcePoint < AcePoint) {
                            AcePoint = gu.AcePoint;
                            if (GetTeamCount(gu.TeamID) > 1) {      // 1人しかいないなら対象にしない。
                                tempID = gu.PLAYER_ID;
                            }
                        }
                    }
                }
            }
            return tempID;
        }

        /// <summary>
        /// チームの最弱のID
        /// </summary>
        /// <param name="TeamType"></param>
        /// <returns></returns>
        public int GetWorsteBattlerSecondID(int TeamType) {
            int AcePoint = 9999;
            int tempID = 99999;
            // The weakest user found by GetWorsteBattlerID is excluded, so this returns the next
            // lowest AcePoint on the team.
            int exceptionID = GetWorsteBattlerID(TeamType);
            foreach (Game_User gu in BDF.Game_Users.User) {
                if (!gu.ConnectionOut) {
                    if (gu.TeamID == TeamType) {
                        if (gu.PLAYER_ID != exceptionID) {
                            if (gu.AcePoint < AcePoint) {
                                AcePoint = gu.AcePoint;
                                if (GetTeamCount(gu.TeamID) > 1) {      // 1人しかいないなら対象にしない。
                                    tempID = gu.PLAYER_ID;
                                }
                            }
                        }
                    }
                }
            }
            return tempID;
        }

        /// <summary>
        /// チームで最も死亡数の多いプレイヤーのID
        /// </summary>
        /// <param name="TeamType"></param>
        /// <returns></returns>
        public int GetTopDeadBattlerID(int TeamType) {
            // Picks the highest DeadPlayerCount; ties keep the earliest user, and a team of one
            // returns 99999.
            int DeadPoint = -9999;
            int tempID = 99999;
            foreach (Game_User gu in BDF.Game_Users.User) {
                if (!gu.ConnectionOut) {
                    if (gu.TeamID == TeamType) {
                        if (gu.DeadPlayerCount > DeadPoint) {
                            DeadPoint = gu.DeadPlayerCount;
                            if (GetTeamCount(gu.TeamID) > 1) {      // 1人しかいないなら対象にしない。
                                tempID = gu.PLAYER_ID;
                            }
                        }
                    }
                }
            }
            return tempID;
        }

        /// <summary>
        /// チームで最も味方を倒したプレイヤーのID
        /// </summary>
        /// <param name="TeamType"></param>
        /// <returns></returns>
        public int GetWorsteKillFriendBattlerID(int TeamType) {
            int KFCount = -9999;
            int tempID = 99999;
            foreach (Game_User gu in BDF.Game_Users.User) {
                if (!gu.ConnectionOut) {
                    if (gu.TeamID == TeamType) {
                        if (gu.TotalKillFriendCount > KFCount) {
                            KFCount = gu.TotalKillFriendCount;
                            // A user is chosen only with a positive count, so a team where nobody
                            // has TotalKillFriendCount above 0 returns 99999, even though KFCount
                            // rises to 0.
                            if (GetTeamCount(gu.TeamID) > 1 & KFCount > 0) {	// 1人しかいないなら対象にしない。
                                tempID = gu.PLAYER_ID;
                            }
                        }
                    }
                }
            }
            return tempID;
        }

    }
}

/*
 * Draws one frame of the battle scene on each call to update, layer by layer from back to front.
 * The layers are: background map panels scrolled to follow a chosen battler, map objects behind
 * the battlers, HUD and cut-ins, sea monsters, battlers with their balloons and names, map objects
 * in front, then the front HUD. Draw_BackGround must run first, because it publishes
 * Screen_X/Screen_Y and sets the edge flags that MapObjcectDraw, Draw_Monster and Draw_Battler
 * then read. Draw_Battler leaves centerX/centerY for the rock-on calls that come later in the
 * frame. Fields such as rc and gb are scratch values that every drawing step overwrites. Every 300
 * frames, two teammates' statistics are also written into the window caption.
 */
using System.Collections.Generic;
using System.Linq;

using Yanesdk.Draw;

namespace BDF2007
{
    /// <summary>
    /// Holds the per-frame camera and scratch state for battle drawing; update finishes by calling
    /// the Update it gets from Sprite_Master.
    /// </summary>
    class Sprite_Battle : BDF2007.Sprite_Master
    {
        /// <summary>Object numbers of Oyaji's effects, as Game_Object's switch knows them.</summary>
        public enum Battle_Object_Number
        {
            /// <summary>
            /// The members have explicit values, so reordering them or adding new ones never
            /// changes an existing number.
            /// </summary>
            EFFECT_WINDPUNCH = 43, EFFECT_BROWNBOM = 44, EFFECT_BROOM = 45, EFFECT_NUKENOMIKO = 46,
            EFFECT_EXSTASY = 112, EFFECT_WINDHIT = 113, EFFECT_HYPERNUKENOMIKO = 114,
        }
        /// <summary>
        /// Position among the local team's battlers where the next caption starts; WriteInfomation
        /// moves it forward by two each time and returns it to 0 once it reaches the team size.
        /// </summary>
        int NextUserCount = 0;
        /// <summary>
        /// Top-left corner of the visible map area in map pixels, clamped by Draw_BackGround so the
        /// view stays inside Game_Map.Width/Height.
        /// </summary>
        int DrawPoint_X;
        int DrawPoint_Y;

        /// <summary>
        /// Set during clamping: X/Y when the view hit the left/top edge, X2/Y2 when it hit the
        /// right/bottom edge; reset every frame and read by Draw_Battler.
        /// </summary>
        bool bScrollInner_X = false;
        bool bScrollInner_Y = false;
        bool bScrollInner_X2 = false;
        bool bScrollInner_Y2 = false;
        /// <summary>
        /// Battler the camera follows this frame; chosen again in both Draw_BackGround and
        /// Draw_Battler.
        /// </summary>
        Game_Battler gb;
        /// <summary>
        /// Cursor over the radar's player-id list, walked in Draw_SystemGraphic.
        /// </summary>
        LinkedListNode<int> node;
        /// <summary>
        /// Shared source rectangle, reassigned before nearly every blit; no value carries meaning
        /// from one draw step to the next.
        /// </summary>
        Rect rc;
        Size sz;
        /// <summary>
        /// Row-major indexes into Game_Map.Name2 of the up to four 640x480 panels that cover the
        /// view: top-left, top-right, bottom-left, bottom-right.
        /// </summary>
        int mapA, mapB, mapC, mapD;
        /// <summary>
        /// Map-pixel origin of the screen, computed in Draw_Battler; battler positions subtract it,
        /// and the rock-on cursor and distance calls receive it.
        /// </summary>
        public int centerX, centerY;
        /// <summary>
        /// Rotation and scale values that the kill message hands to BltRotate; they are recomputed
        /// each frame while that message is shown.
        /// </summary>
        int rad = 0;
        float rate = 0f;

        /// <summary>
        /// No setup is needed here; every field gets its value during the first update.
        /// </summary>
        public Sprite_Battle()
        {
        }

        /// <summary>
        /// Forwards to Dispose, so callers can use the same lower-case naming as update.
        /// </summary>
        public void dispose()
        {
            this.Dispose();
        }


        public void update()
        {
            // Draw_BackGround must be the first drawing step, because it sets Screen_X/Screen_Y
            // and the scroll flags that the later steps read. The two MapObjcectDraw passes put
            // objects behind or in front of the battlers, depending on each object's DrawForward.
            BDF.Game_Screen.Screen.Select();
            
            BDF.Game_Screen.Screen.BlendSrcAlpha(); //αブレンド
       
            //背景の描写
            Draw_BackGround();
            //表示リストのオブジェクトの描写(BGの次にする事（キャラの後ろに描写されるので）
            MapObjcectDraw(false);
            //システム的に必要なグラフィックの表示
            Draw_SystemGraphic(false);
            //HELP画像などの表示（マンションの後ろに隠れるように表示して消す）
            Draw_CUTIN(false);
            
            //海獣(前に表示されるべきか後ろに表示されるべきかは微妙)ただ影は後ろに描写するべきだけど
            Draw_Monster();
            //キャラの描写
            Draw_Battler();
            //表示リストのオブジェクトの描写
            MapObjcectDraw(true);
            //プレイヤーに必要な情報の表示(レーダ：得点など)
            Draw_SystemGraphic(true);

            // Changes only the window caption, not the screen, so its place in the drawing order
            // does not matter.
            WriteInfomation();
            //HELP画像などの表示（マンションの前に表示して消す）
            Draw_CUTIN(true);

            // Debug and sound updates run once per frame, after all drawing; the inherited Update
            // is called last.
            BDF.Debug.Update();
            //音
            BDF.Game_Sound.UpdateSound();
            Update();
            
        }

        /// <summary>
        /// Rotates through the local team's statistics in the window caption, two battlers at a
        /// time. For example, with five teammates the caption shows numbers 0–1, then 2–3, then 4
        /// alone; after that, NextUserCount becomes 6, and 5 &lt;= 6 sends it back to 0.
        /// </summary>
        private void WriteInfomation()
        {

            // Runs only on frames that are multiples of 300, frame 0 included, so the caption
            // changes every 300 frames.
            if (BDF.Game_System.framecount % 300 == 0)
            {

                int iMyTeam= BDF.Game_Users.MyUser.TeamID;
                
                string InfoMsg="";

                // LastCount counts every teammate seen, including skipped ones; RoopCount counts
                // only the teammates written into the caption.
                int LastCount = 0;
                int RoopCount = 0;            
                foreach (Game_Battler x in BDF.Game_Battlers.Battler)
                {
                    // Empty slots in the Battler array are skipped and do not count toward either
                    // counter.
                    if (x != null)
                    {
                        if (x.USER.TeamID == iMyTeam)
                        {
                            // Teammates before position NextUserCount are counted but not written,
                            // which is how later captions start further down the team.
                            if (LastCount >= NextUserCount)
                            {
                                InfoMsg = InfoMsg + x.PLAYER_NAME + "(" + x.PLAYER_ID + ") " + "ACEP:" + x.USER.AcePoint + " Kill:" + x.USER.TotalKillPlayerCount + " Crash:" + x.USER.CrashBalloonCount + " Dead:" + x.USER.DeadPlayerCount;
                                
                                // The battler with PLAYER_ID 0 also gets the percentage from
                                // optimiza.DebugParsent appended to its entry.
                                if (x.PLAYER_ID == 0)
                                {
                                    InfoMsg = InfoMsg + " OP:"+BDF.BDFPacket.optimiza.DebugParsent()+"%";
                                }
                                
                                // A full-width space separates the two entries.
                                InfoMsg = InfoMsg + "　";

                                RoopCount++;
                            }
                            LastCount++;

                            // Stops after two written entries; later battlers are not visited at
                            // all in this round.
                            if (RoopCount == 2) { break; }
                        }
                    }

                }

                NextUserCount = NextUserCount + 2;
                // GetTeamCount decides the wrap; a team of exactly four goes 0 → 2 → 4, and since
                // 4 <= 4 the next start is 0.
                if (BDF.Game_Player.GetTeamCount(iMyTeam) <= NextUserCount) { NextUserCount = 0; }
              

                // The caption is replaced on every 300th frame, whether one or two entries were
                // written.
                BDF.Game_Screen.window.SetCaption(InfoMsg);

            }
        }

        /// <summary>
        /// 背景の描写
        /// </summary>
        //----------------------------------------------------------------------------
        private void Draw_BackGround()
        {

            // Picks the battler to follow: if the local user is dead and has no MyMisoTukkomi, the
            // camera follows CorrectUser_PLAYERID; otherwise it follows ScreenCenterID. The single
            // & evaluates both sides.
            if (BDF.Game_Battlers.MyUser.Status_Dead & BDF.Game_Battlers.MyUser.MyMisoTukkomi == null)
            {
                gb = BDF.Game_Battlers.Battler[BDF.Game_Battlers.MyUser.USER.CorrectUser_PLAYERID];
            }
            else
            {
                gb = BDF.Game_Battlers.Battler[BDF.Game_Screen.ScreenCenterID];
            }
            // The flags are cleared before clamping, so they describe only this frame's view.
            bScrollInner_X2 = false;
            bScrollInner_X = false;
            bScrollInner_Y2 = false;
            bScrollInner_Y = false;

            // A battler with MyMisoTukkomi is centered on that object's position instead of its
            // own X2/Y2. The origin is the character's center minus half the screen: X2 1000 with
            // width 64 on a 640-wide screen gives 1000 + 32 - 320 = 712.
            if (gb.MyMisoTukkomi != null)
            {
                DrawPoint_X = gb.MyMisoTukkomi.X + gb.chrBaseRect.Width / 2;
                DrawPoint_X = DrawPoint_X - BDF.Game_Screen.Screen.Width / 2;
                DrawPoint_Y = gb.MyMisoTukkomi.Y + gb.chrBaseRect.Height / 2;
                DrawPoint_Y = DrawPoint_Y - BDF.Game_Screen.Screen.Height / 2;
            }
            else
            {
                DrawPoint_X = gb.X2 + gb.chrBaseRect.Width / 2;
                DrawPoint_X = DrawPoint_X - BDF.Game_Screen.Screen.Width / 2;
                DrawPoint_Y = gb.Y2 + gb.chrBaseRect.Height / 2;
                DrawPoint_Y = DrawPoint_Y - BDF.Game_Screen.Screen.Height / 2;
            }
            
            // Clamps the origin into [0, map size − screen size] and records which edge stopped
            // it. For example, an unclamped X of −100 becomes 0 and sets bScrollInner_X.
            if (DrawPoint_X < 0)
            {
                DrawPoint_X = 0;
                bScrollInner_X = true; ;
            }
            if (DrawPoint_X > BDF.Game_Map.Width - BDF.Game_Screen.Screen.Width)
            {
                DrawPoint_X = BDF.Game_Map.Width - BDF.Game_Screen.Screen.Width;
                bScrollInner_X2 = true;
            }
            if (DrawPoint_Y < 0)
            {
                DrawPoint_Y = 0;
                bScrollInner_Y = true;
            }
            if (DrawPoint_Y > BDF.Game_Map.Height - BDF.Game_Screen.Screen.Height)
            {
                DrawPoint_Y = BDF.Game_Map.Height - BDF.Game_Screen.Screen.Height;
                bScrollInner_Y2 = true;
            }

            // Publishes the origin so MapObjcectDraw, Draw_Monster and other code can convert
            // world positions by subtracting Screen_X/Screen_Y.
            BDF.Game_Screen.Screen_X = DrawPoint_X;
            BDF.Game_Screen.Screen_Y = DrawPoint_Y;
            
            //画像の描写を行う。矩形もプレイヤーの場所から求める
            rc = new Rect((float)DrawPoint_X, (float)DrawPoint_Y, (float)(DrawPoint_X + BDF.Game_Screen.Screen.Width), (float)(DrawPoint_Y + BDF.Game_Screen.Screen.Height));

            //640×480にする
            rc = new Rect(0, 0, 640, 480);
            
            // dx/dy are the offset of the view origin inside its top-left 640x480 panel. The first
            // value given to dx is always overwritten below. For X below 640 the two branches give
            // the same result, and X 1500 gives dx 220.
            int dx = DrawPoint_X/640;
            int dy;
                        
            
            if (DrawPoint_X < 640)
            {
                dx = DrawPoint_X;
            }
            else
            {
                dx = DrawPoint_X % 640;
            }

            if (DrawPoint_Y < 480)
            {
                dy = DrawPoint_Y;
            }
            else
            {
                dy = DrawPoint_Y % 480;
            }
                       

            // Panel index = column (X/640) + row (Y/480) × W_PanelCount. With X 1500, Y 500 and 4
            // panels per row, mapA = 2 + 1×4 = 6, mapB = 7, mapC = 2 + 2×4 = 10, mapD = 11.
            mapA = DrawPoint_X / 640 + (DrawPoint_Y / 480) * BDF.Game_Map.W_PanelCount;
            mapB = mapA + 1;
            mapC = DrawPoint_X / 640 + (DrawPoint_Y / 480 + 1) * BDF.Game_Map.W_PanelCount;
            mapD = mapC + 1;

            // In clock-up state, the panels that follow are blitted with a tinted color.
            if (BDF.Game_System.bClockUpField)
            {
                BDF.Game_Screen.Screen.SetColor(81, 60, 0, 220);
            }

            // Panel A is drawn at −dx,−dy, so its part left of or above the view falls off-screen.
            // With dx 220 it covers screen x 0–419, and panel B starts at 640 − 220 = 420.
            BDF.Game_Screen.Screen.Blt(BDF.Game_Cache.ReadCache(BDF.Game_Map.Name2[mapA], false), -dx, -dy, rc);
            // Panel B is skipped when the view is in the last panel column, where index mapA+1
            // would be the first panel of the next row, or when DrawPoint_X is 0 and panel A
            // already covers the full width.
            if ((DrawPoint_X / 640 != BDF.Game_Map.W_PanelCount - 1) & (DrawPoint_X > 0))
            {
                BDF.Game_Screen.Screen.Blt(BDF.Game_Cache.ReadCache(BDF.Game_Map.Name2[mapB], false), 640 - dx, -dy, rc);
            }
            // Panel C below follows the same rule vertically, using the last row and DrawPoint_Y.
            if ((DrawPoint_Y / 480 != BDF.Game_Map.H_PanelCount - 1) & (DrawPoint_Y > 0))
            {
                BDF.Game_Screen.Screen.Blt(BDF.Game_Cache.ReadCache(BDF.Game_Map.Name2[mapC], false), -dx, 480 - dy, rc);
            }
            // Panel D, the diagonal one, is drawn only when both the right-side test and the
            // lower-side test pass.
            if ((DrawPoint_X / 640 != BDF.Game_Map.W_PanelCount - 1) & (DrawPoint_X > 0))
            {
                if ((DrawPoint_Y / 480 != BDF.Game_Map.H_PanelCount - 1) & (DrawPoint_Y > 0))
                BDF.Game_Screen.Screen.Blt(BDF.Game_Cache.ReadCache(BDF.Game_Map.Name2[mapD], false), 640 - dx, 480 - dy, rc);
            }

            //霧状態
            if (BDF.Game_System.bCrisisTeam[BDF.Game_Users.MyUser.TeamID])
            {
                // While the local team is in crisis, that team's CrisisField picture is laid over
                // the whole screen at alpha 120, and the color is then set back to 255.
                BDF.Game_Screen.Screen.SetColor(255, 255, 255, 120);
                
                BDF.Game_Screen.Screen.Blt(BDF.Game_Cache.ReadCache(BDF.Game_System.CrisisField_pictuerName[BDF.Game_Users.MyUser.TeamID], false), 0, 0);
                BDF.Game_Screen.Screen.SetColor(255);
            }

        }



        /// <summary>
        /// マップのオブジェクトを表示する
        /// 現状ではフォグ（透明化）を利用して作りました。
        /// 色で塗りつぶす方法も可能ですが、SetColorには2種類あって（αブレンドを塗ると塗られない）
        /// 何度も塗りなおすと思ったよりも重くて使えませんでした。
        /// とりあえず透明化で我慢してください。
        /// キャラの後ろにいる時のみに見えなくなるようなオブジェクト（建物など）はマップチップで作るように
        /// したほうが軽くて良いです
        /// </summary>
        /// <param name="Forward"></param>
        private void MapObjcectDraw(bool Forward)
        {
            //マップクリア（オブジェクトを表示しない）
            if (BDF.Game_Screen.b_SEED_CUTIN)
                return;

            // Returns before drawing any object while b_SEED_CUTIN is set. Otherwise each object
            // is drawn in exactly one of the two passes, the one whose Forward matches its
            // DrawForward.
            foreach (Game_Object x in BDF.Game_Map.map_objcts)
            {
                // Dragoon objects are drawn even when isObjectView is false.
                if (x.isObjectView() || x.bDragoon) //画面上に見えていて透明ではない？
                {
                    if (x.DrawForward == Forward)
                    {
                        // The source rectangle is the object's objBaseRect; the destination size
                        // is scaled by rateX/rateY, so a width of 100 with rateX 1.5 is drawn 150
                        // wide.
                        rc = new Rect((float)x.objBaseRect.Left, (float)x.objBaseRect.Top, (float)x.objBaseRect.Right, (float)x.objBaseRect.Bottom);
                        sz = new Size((float)x.rateX * x.objBaseRect.Width, (float)x.rateY * x.objBaseRect.Height);

                        // Objects with bfog are drawn fully opaque; all others use their own
                        // alpha.
                        if (x.bfog)
                        {
                            BDF.Game_Screen.Screen.SetColor(255, 255, 255, 255);
                        }
                        else
                        {
                            BDF.Game_Screen.Screen.SetColor(255, 255, 255, x.alpha);
                        }

                        // The object's top-left in world pixels is turned into a screen position
                        // by subtracting the origin that Draw_BackGround published.
                        BDF.Game_Screen.Screen.Blt(BDF.Game_Cache.ReadCache(x.PictuerName, x.colorkey),
                                               x.X - BDF.Game_Screen.Screen_X,
                                               x.Y - BDF.Game_Screen.Screen_Y,rc,sz);

                        // The color is set back to 255 before the laser pass, so the object's
                        // alpha does not carry into it.
                        BDF.Game_Screen.Screen.SetColor(255);

                        //ドラゴンをここで描く
                        if (x.bDragoon & x.bLaserAttack & (x.objAttackRect.Width > 0) & (x.objAttackRect.Height > 0))
                        {
                            // The dragoon texture for this direction is rebuilt when IsLost
                            // reports it gone, before it is blitted.
                            if (BDF.Game_Screen.DragoonTexture[x.DragoonDirection].IsLost)
                            {
                                BDF.Game_Screen.CreateDragoonTexture(x.DragoonDirection);
                            }

                            // Draws a laser of five texture copies, 200 px apart, starting from
                            // the object's center. LaserDirection 0–7 chooses the axis in screen
                            // coordinates, where y grows downward. Other values draw nothing.
                            switch (x.LaserDirection)
                            {
                                // Direction 0: steps to the right from the center, y unchanged.
                                case 0:
                                    for (int j = 0; j < 5; j++)
                                    {
                                        BDF.Game_Screen.Screen.Blt(BDF.Game_Screen.DragoonTexture[x.DragoonDirection]
                                                            , x.X + 200 * j - BDF.Game_Screen.Screen_X + x.objBaseRect.Width / 2
                                                            , x.Y - BDF.Game_Screen.Screen_Y + x.objBaseRect.Height / 2);
                                    }
                                    break;
                                // Direction 1: x grows by 200·j and y shrinks by 200 + 200·j, so
                                // the first copy sits 200 above the center; at j = 2 the offset is
                                // (400, −600).
                                case 1:
                                    for (int j = 0; j < 5; j++)
                                    {
                                        BDF.Game_Screen.Screen.Blt(BDF.Game_Screen.DragoonTexture[x.DragoonDirection]
                                                            , x.X + 200 * j - BDF.Game_Screen.Screen_X + x.objBaseRect.Width / 2
                                                            , x.Y - 200 - 200 * j - BDF.Game_Screen.Screen_Y + x.objBaseRect.Height / 2);
                                    }
                                    break;
                                // Direction 2: straight up, starting 200 above the center.
                                case 2:
                                    for (int j = 0; j < 5; j++)
                                    {
                                        BDF.Game_Screen.Screen.Blt(BDF.Game_Screen.DragoonTexture[x.DragoonDirection]
                                                            , x.X - BDF.Game_Screen.Screen_X + x.objBaseRect.Width / 2
                                                            , x.Y - 200 - 200 * j - BDF.Game_Screen.Screen_Y + x.objBaseRect.Height / 2);
                                    }
                                    break;
                                // Direction 3: up and left, each copy 200 further along both axes;
                                // at j = 2 the offset is (−600, −600).
                                case 3:
                                    for (int j = 0; j < 5; j++)
                                    {
                                        BDF.Game_Screen.Screen.Blt(BDF.Game_Screen.DragoonTexture[x.DragoonDirection]
                                                            , x.X - 200 - 200 * j - BDF.Game_Screen.Screen_X + x.objBaseRect.Width / 2
                                                            , x.Y - 200 - 200 * j - BDF.Game_Screen.Screen_Y + x.objBaseRect.Height / 2);
                                    }
                                    break;
                                // Direction 4: to the left, starting 200 left of the center.
                                case 4:
                                    for (int j = 0; j < 5; j++)
                                    {
                                        BDF.Game_Screen.Screen.Blt(BDF.Game_Screen.DragoonTexture[x.DragoonDirection]
                                                            , x.X - 200 - 200 * j - BDF.Game_Screen.Screen_X + x.objBaseRect.Width / 2
                                                            , x.Y - BDF.Game_Screen.Screen_Y + x.objBaseRect.Height / 2);
                                    }
                                    break;
                                // Direction 5: x shrinks by 200 + 200·j and y grows by 200·j,
                                // giving (−200, 0), (−400, 200) and so on.
                                case 5:
                                    for (int j = 0; j < 5; j++)
                                    {
                                        BDF.Game_Screen.Screen.Blt(BDF.Game_Screen.DragoonTexture[x.DragoonDirection]
                                                            , x.X - 200 - 200 * j - BDF.Game_Screen.Screen_X + x.objBaseRect.Width / 2
                                                            , x.Y + 200 * j - BDF.Game_Screen.Screen_Y + x.objBaseRect.Height / 2);
                                    }
                                    break;
                                // Direction 6: straight down from the center.
                                case 6:
                                    for (int j = 0; j < 5; j++)
                                    {
                                        BDF.Game_Screen.Screen.Blt(BDF.Game_Screen.DragoonTexture[x.DragoonDirection]
                                                            , x.X - BDF.Game_Screen.Screen_X + x.objBaseRect.Width / 2
                                                            , x.Y + 200 * j - BDF.Game_Screen.Screen_Y + x.objBaseRect.Height / 2);
                                    }
                                    break;
                                // Direction 7: down and right from the center, (200·j, 200·j).
                                case 7:
                                    for (int j = 0; j < 5; j++)
                                    {
                                        BDF.Game_Screen.Screen.Blt(BDF.Game_Screen.DragoonTexture[x.DragoonDirection]
                                                            , x.X + 200 * j - BDF.Game_Screen.Screen_X + x.objBaseRect.Width / 2
                                                            , x.Y + 200 * j - BDF.Game_Screen.Screen_Y + x.objBaseRect.Height / 2);
                                    }
                                    break;
                            }

                        }
                    }
                }
            }
        }


        /// <summary>
        /// Draws every sea monster's SeaBaseRect region at its world position minus the screen
        /// origin; no visibility test is applied.
        /// </summary>
        private void Draw_Monster()
        {
            foreach (Game_SeaMonster x in BDF.Game_Map.map_seaMonsters)
            {
                rc = new Rect((float)x.SeaBaseRect.Left, (float)x.SeaBaseRect.Top, (float)x.SeaBaseRect.Right, (float)x.SeaBaseRect.Bottom);
                BDF.Game_Screen.Screen.Blt(BDF.Game_Cache.ReadCache(x.SeaPictuer_name),
                                       x.X - BDF.Game_Screen.Screen_X,
                                       x.Y - BDF.Game_Screen.Screen_Y, rc);
            }
        }

        private void Draw_Battler()
        {
            // An axis whose clamp stopped at the left or top edge keeps the 0 set here, which
            // matches the clamped DrawPoint of 0.
            centerX = 0;
            centerY = 0;
            
            
            // This choice tests Status_Dead alone when picking between CorrectUser_PLAYERID and
            // ScreenCenterID.
            if (BDF.Game_Battlers.MyUser.Status_Dead)
            {
                gb = BDF.Game_Battlers.Battler[BDF.Game_Battlers.MyUser.USER.CorrectUser_PLAYERID];
            }
            else
            {
                gb = BDF.Game_Battlers.Battler[BDF.Game_Screen.ScreenCenterID];
            }

            // Recomputes the unclamped center the same way Draw_BackGround did, unless the top
            // edge was hit. For example, map height 1440, screen 480, Y2 1400 and height 64 give
            // 1192; bScrollInner_Y2 then replaces it with 1440 − 480 = 960.
            if (!bScrollInner_Y)
            {
                if (gb.MyMisoTukkomi == null)
                {
                    centerY = gb.Y2 + gb.chrBaseRect.Height / 2 - BDF.Game_Screen.Screen.Height / 2;
                }
                else
                {
                    centerY = gb.MyMisoTukkomi.Y + gb.chrBaseRect.Height / 2 - BDF.Game_Screen.Screen.Height / 2;
                }
            }
            if (bScrollInner_Y2) centerY = BDF.Game_Map.Height - BDF.Game_Screen.Screen.Height;

            // The horizontal center follows the same rule, using the left-edge and right-edge
            // flags.
            if (!bScrollInner_X)
            {
                if (gb.MyMisoTukkomi == null)
                {
                    centerX = gb.X2 + gb.chrBaseRect.Width / 2 - BDF.Game_Screen.Screen.Width / 2;
                }
                else
                {
                    centerX = gb.MyMisoTukkomi.X + gb.chrBaseRect.Width / 2 - BDF.Game_Screen.Screen.Width / 2;
                }
            }
            if (bScrollInner_X2) centerX = BDF.Game_Map.Width - BDF.Game_Screen.Screen.Width;


            
            
            // Null slots are skipped. Each remaining battler passes four tests before its sprite
            // is drawn: alive, not sys_invisible, not Status_Invisible, and in view according to
            // isBattlerView.
            foreach (Game_Battler x in BDF.Game_Battlers.Battler)
            {
                if (x != null)
                {
                    if (!x.Status_Dead)
                    {
                        //非表示対象ならば
                        if (!x.sys_invisible)
                        {
                            if (!x.Status_Invisible)
                            {
                                if (BDF.Game_Screen.isBattlerView(x, centerX, centerY))
                                {
                                    // Battler X/Y is treated as the sprite's center, so half the
                                    // chrBaseRect size is subtracted when blitting.
                                    rc = new Rect((float)x.chrBaseRect.Left, (float)x.chrBaseRect.Top, (float)x.chrBaseRect.Right, (float)x.chrBaseRect.Bottom);

                                    // Shadow positions are drawn oldest first with alpha
                                    // 255/(Count − i2): with four nodes that is 63, 85, 127 and
                                    // 255, so the last node is opaque. Count − i2 stays at least 1
                                    // inside the loop.
                                    if (x.Status_Shadow)
                                    {
                                        LinkedListNode<Game_Shadow> node2 = x.ShadowXY.First;
                                        int i2 = 0;
                                        while (node2 != null)
                                        {
                                            BDF.Game_Screen.Screen.SetColor(255, 255, 255, (byte)(255 / (x.ShadowXY.Count - i2)));
                                            BDF.Game_Screen.Screen.Blt(BDF.Game_Cache.ReadCache(x.pictuer_name), node2.Value.X - centerX - x.chrBaseRect.Width / 2, node2.Value.Y - centerY - x.chrBaseRect.Height / 2, rc);
                                            node2 = node2.Next;
                                            i2++;
                                        }
                                        BDF.Game_Screen.Screen.SetColor(255);

                                    }

                                    //自機の表示
                                    BDF.Game_Screen.Screen.Blt(BDF.Game_Cache.ReadCache(x.pictuer_name),
                                                           x.X - centerX - x.chrBaseRect.Width / 2,
                                                           x.Y - centerY - x.chrBaseRect.Height / 2, rc);


                                    // Balloons are drawn while BalloonCount is above 0 or
                                    // Status_BombCount is between 1 and 9, and never during
                                    // Status_DeadFlight. They sit above the sprite, raised by the
                                    // balloon height and lowered by chrTouchRect.Top.
                                    rc = x.GBalloon.BalloonViewRect;
                                    //風船の表示
                                    if ((x.GBalloon.BalloonCount > 0) || (x.Status_BombCount > 0 & x.Status_BombCount < 10))
                                    {
                                        if (!x.Status_DeadFlight)
                                        {
                                            // In Game_Style 5 every battler uses balloon picture
                                            // 4; in other styles the picture is indexed by TeamID.
                                            if (BDF.BDFPacket.Game_Style == 5)
                                            {
                                                BDF.Game_Screen.Screen.Blt(BDF.Game_Cache.ReadCache(x.GBalloon.pictuer_name[4]),
                                                                 x.X - centerX - x.GBalloon.BalloonBaseRect.Width / 2,
                                                                 x.Y - centerY - x.chrBaseRect.Height / 2 - x.GBalloon.BalloonBaseRect.Height + x.chrTouchRect.Top, rc);
                                            }
                                            else
                                            {
                                                BDF.Game_Screen.Screen.Blt(BDF.Game_Cache.ReadCache(x.GBalloon.pictuer_name[x.USER.TeamID]),
                                                                 x.X - centerX - x.GBalloon.BalloonBaseRect.Width / 2,
                                                                 x.Y - centerY - x.chrBaseRect.Height / 2 - x.GBalloon.BalloonBaseRect.Height + x.chrTouchRect.Top, rc);
                                            }
                                        }
                                    }
                                    //風船製造中の表示
                                    if (x.Status_CreateBalloon)
                                    {
                                        // The balloon-making icon sits 32 px left of the sprite
                                        // and 32 px above its bottom edge, with the same per-style
                                        // choice of picture.
                                        rc = x.GBalloon.BalloonMakeViewRect;
                                        if (BDF.BDFPacket.Game_Style == 5)
                                        {
                                            BDF.Game_Screen.Screen.Blt(BDF.Game_Cache.ReadCache(x.GBalloon.pictuer_name[4]),
                                                        x.X - centerX - x.chrBaseRect.Width / 2 - 32,
                                                        x.Y - centerY - x.chrBaseRect.Height / 2 + (x.chrBaseRect.Height - 32), rc);
                                        }
                                        else
                                        {
                                            BDF.Game_Screen.Screen.Blt(BDF.Game_Cache.ReadCache(x.GBalloon.pictuer_name[x.USER.TeamID]),
                                                        x.X - centerX - x.chrBaseRect.Width / 2 - 32,
                                                        x.Y - centerY - x.chrBaseRect.Height / 2 + (x.chrBaseRect.Height - 32), rc);

                                        }
                                    }



                                    //userの名前の表示
                                    if (x.USER.TeamID == 0)        //赤  部隊
                                        BDF.Game_System.DrawUserName(x, x.X - centerX, x.Y - centerY + 40, (float)0.6, new Color4ub((byte)255, (byte)0, (byte)0, (byte)255));
                                    // Team IDs 0–3 each get a fixed name color, and the name is
                                    // drawn 40 px below the center at scale 0.6; a TeamID outside
                                    // 0–3 draws no name.
                                    if (x.USER.TeamID == 1)        //緑　部隊
                                        BDF.Game_System.DrawUserName(x, x.X - centerX, x.Y - centerY + 40, (float)0.6, new Color4ub((byte)0, (byte)255, (byte)0, (byte)255));
                                    if (x.USER.TeamID == 2)        //青　部隊
                                        BDF.Game_System.DrawUserName(x, x.X - centerX, x.Y - centerY + 40, (float)0.6, new Color4ub((byte)0, (byte)50, (byte)255, (byte)255));
                                    if (x.USER.TeamID == 3)        //黒　部隊
                                        BDF.Game_System.DrawUserName(x, x.X - centerX, x.Y - centerY + 40, (float)0.6, new Color4ub((byte)0, (byte)0, (byte)0, (byte)255));
                                    //エースパイロットがいる所にはエースの称号

                                    if (BDF.BDFPacket.Game_Style == 5 || BDF.BDFPacket.Game_Style == 3)
                                    { }
                                    else
                                        //エースだったら必要
                                        if (x.USER.PLAYER_ID == BDF.Game_Player.GetAceBattlerID(x.USER.TeamID))
                                        {
                                            // Styles 3 and 5 never show the ace label. In other
                                            // styles it is drawn for the battler that
                                            // GetAceBattlerID reports for its own team.
                                            rc = BDF.Game_System.rc_AceMsg;
                                            BDF.Game_Screen.Screen.Blt(BDF.Game_Cache.ReadCache(BDF.Game_System.SystemMsgPictuer),
                                                                   x.X - centerX - x.GBalloon.BalloonBaseRect.Width / 2,
                                                                   x.Y - centerY - x.chrBaseRect.Height / 2 - x.GBalloon.BalloonBaseRect.Height + 16, rc);
                                        }

                                    //ボスだったら必要（足りない部分は紛らわしいのでやめておく）
                                    if (x.bBossFlag & !x.Status_Dead & !x.Status_DeadFlight)
                                    {
                                        // Boss gauge: the 80x8 background comes from row 0 of
                                        // LifeGage, and the fill from row 8 is (1 − damage/max HP)
                                        // × 80 wide. For example, 300 damage against 1200 HP gives
                                        // 60 px.
                                        rc = new Rect(0, 0, 80, 8);
                                        BDF.Game_Screen.Screen.Blt(BDF.Game_Cache.ReadCache(BDF.Game_System.LifeGage, false), x.X2 - centerX - x.GBalloon.BalloonBaseRect.Width / 2, x.Y - centerY + x.GBalloon.BalloonBaseRect.Height, rc);
                                        rc = new Rect(0, 8, (float)(1.0 - (float)x.BOSS_TotalDamage / (float)x.BOSS_MAXHP) * 80, 16);
                                        BDF.Game_Screen.Screen.Blt(BDF.Game_Cache.ReadCache(BDF.Game_System.LifeGage, false), x.X2 - centerX - x.GBalloon.BalloonBaseRect.Width / 2, x.Y - centerY + x.GBalloon.BalloonBaseRect.Height, rc);
                                    }

                                }
                            }
                            
                        }
                    }
                                                
                        #region ここからは体当たりされているユーザーの表示
                        // Drawn outside the alive and visibility tests, so a battler with
                        // MyMisoTukkomi gets a name tag 32 px right and 72 px below that object's
                        // position even when its own sprite was skipped. Team 3 uses dark grey
                        // here.
                        if (x.MyMisoTukkomi != null)
                        {
                            if (x.USER.TeamID == 0)        //赤  部隊
                                BDF.Game_System.DrawUserName(x, x.MyMisoTukkomi.X - centerX + 32, x.MyMisoTukkomi.Y - centerY + 72, (float)0.6, new Color4ub((byte)255, (byte)0, (byte)0, (byte)255));
                            if (x.USER.TeamID == 1)        //緑　部隊
                                BDF.Game_System.DrawUserName(x, x.MyMisoTukkomi.X - centerX + 32, x.MyMisoTukkomi.Y - centerY + 72, (float)0.6, new Color4ub((byte)0, (byte)255, (byte)0, (byte)255));
                            if (x.USER.TeamID == 2)        //青　部隊
                                BDF.Game_System.DrawUserName(x, x.MyMisoTukkomi.X - centerX + 32, x.MyMisoTukkomi.Y - centerY + 72, (float)0.6, new Color4ub((byte)0, (byte)50, (byte)255, (byte)255));
                            if (x.USER.TeamID == 3)        //黒　部隊
                                BDF.Game_System.DrawUserName(x, x.MyMisoTukkomi.X - centerX + 32, x.MyMisoTukkomi.Y - centerY + 72, (float)0.6, new Color4ub((byte)50, (byte)50, (byte)50, (byte)255));
                        }
                     #endregion

                        //マウスカーソルの表示
                        Draw_MouseCursor(x);

                }
            }

            //ロックオン距離表示
            BDF.Game_Battlers.MyUser.GRockon.DrawRockonDelta(centerX, centerY);


        }

        
        #region マウスカーソルの表示
        /// <summary>
        /// マウスカーソルの表示
        /// </summary>
        /// <param name="gb"></param>
        private void Draw_MouseCursor(Game_Battler gb)
        {
            // Draw_Battler calls this for every non-null battler; only the local player's battler
            // gets a cursor. The gb parameter hides the field of the same name.
            if (BDF.Game_Users.MY_ID == gb.PLAYER_ID)
            {
                int px = 0, py = 0;


                // MouseDirection 0–7 runs clockwise from up, with an 80 px offset on each axis: 0
                // is (0, −80), 2 is (80, 0), 4 is (0, 80), 6 is (−80, 0), and the odd values are
                // the diagonals.
                if (BDF.Game_Input.MouseDirection == 0)
                {
                    px = 0;
                    py = -80;
                }
                if (BDF.Game_Input.MouseDirection == 1)
                {
                    px = 80;
                    py = -80;
                }
                if (BDF.Game_Input.MouseDirection == 2)
                {
                    px = 80;
                    py = 0;
                }
                if (BDF.Game_Input.MouseDirection == 3)
                {
                    px = 80;
                    py = 80;
                }
                if (BDF.Game_Input.MouseDirection == 4)
                {
                    px = 0;
                    py = 80;
                }
                if (BDF.Game_Input.MouseDirection == 5)
                {
                    px = -80;
                    py = 80;
                }
                if (BDF.Game_Input.MouseDirection == 6)
                {
                    px = -80;
                    py = 0;
                }
                if (BDF.Game_Input.MouseDirection == 7)
                {
                    px = -80;
                    py = -80;
                }

                // The cursor is drawn at alpha 160.
                BDF.Game_Screen.Screen.SetColor(255, 255, 255, 160);

                //ミソ状態
                if (gb.MyMisoTukkomi != null)
                {
                    // With MyMisoTukkomi the offset starts 16 px from that object's top-left;
                    // otherwise it starts 16 px up-left of the battler's center. A dead battler
                    // without MyMisoTukkomi gets no cursor.
                    BDF.Game_Screen.Screen.Blt(BDF.Game_Cache.ReadCache(BDF.Game_System.iflightCPictuer[BDF.Game_Input.MouseDirection], true),
                    gb.MyMisoTukkomi.X - centerX + 16 + px, gb.MyMisoTukkomi.Y - centerY + 16 + py);
                }
                else
                {
                    if (!gb.Status_Dead)
                        BDF.Game_Screen.Screen.Blt(BDF.Game_Cache.ReadCache(BDF.Game_System.iflightCPictuer[BDF.Game_Input.MouseDirection], true),
                                                gb.X - centerX - 16 + px, gb.Y - centerY - 16 + py);
                }

                // Full opacity is restored after the cursor.
                BDF.Game_Screen.Screen.SetColor(255, 255, 255, 255);
            }
        }
        #endregion



        #region システム情報の表示
        /// <summary>
        /// システム情報の表示(forwardの時には透明の下に描写されるべき内容(風船表示)などで、showの時には
        /// 前面に描写されるべき内容を描くためのものです
        /// </summary>
        public void Draw_SystemGraphic(bool ForwardDraw)
        {
            // update calls this twice per frame: with false before the battlers are drawn and with
            // true after them. Each block below checks ForwardDraw to choose its pass.
            Game_Battler myGameBattler = BDF.Game_Battlers.MyUser;
            if (ForwardDraw)
            {
                //使い捨てボムメッセージ表示
                if (BDF.Game_System.bVariableReadyTeam[myGameBattler.USER.TeamID]) //ボム装備チーム(1,2,3)か？
                {
                    //点滅
                    rc = BDF.Game_System.rc_VariableString;
                    // The ready message pulses: its alpha is Time % 200 + 50, so it ramps from 50
                    // to 249 and then drops back.
                    BDF.Game_Screen.Screen.SetColor(255, 255, 255, BDF.Game_System.GameTimer.Time % 200 + 50);
                    BDF.Game_Screen.Screen.Blt(BDF.Game_Cache.ReadCache(BDF.Game_System.SystemMsgPictuer, true), 16, 400, rc);
                    BDF.Game_Screen.Screen.SetColor(255, 255, 255, BDF.Game_System.GameTimer.Time / 2 % 256);
                }
            }

            if (ForwardDraw)
            {
                //キル時メッセージ表示
                if (BDF.Game_Screen.bKillPlayerMsgShow)
                {

                    // The kill message's rate starts at 6 and falls by 1 every 5 counts, stopping
                    // at 1 from count 25 on. Until count 25, rad is count × 20; after that it is
                    // 0.
                    rate = 6 - (float)BDF.Game_Screen.KillPlayerMsgCount / 5;
                    if (rate < 1) rate = 1;
                    if (BDF.Game_Screen.KillPlayerMsgCount < 25)
                    {
                        rad = BDF.Game_Screen.KillPlayerMsgCount * 20;
                    }
                    else
                    {
                        rad = 0;
                    }

                    rc = BDF.Game_Screen.GetPlayerKillMsgRect();
                    // Alpha is 255 − count/2 with integer division, so count 50 gives 230. From
                    // count 100 on it stays at 205.
                    BDF.Game_Screen.Screen.SetColor(255, 255, 255, BDF.Game_Screen.KillPlayerMsgCount < 100 ? (int)(255 - BDF.Game_Screen.KillPlayerMsgCount / 2) : (int)205);
                    // With rate 1 the x position reduces to 636 − width. For example, a 200-wide
                    // message lands at 436; at rate 6 it starts at −64. The y position 240 −
                    // height/2 × rate is the same expression for every rate.
                    BDF.Game_Screen.Screen.BltRotate(BDF.Game_Cache.ReadCache(BDF.Game_System.SystemMsgPictuer, true), 620 - (int)(rc.Width) + (int)(rc.Width / 2 + 16) - (int)(rc.Width / 2 * rate), 240 - (int)(rc.Height / 2 * rate), rc, rad, rate,(int)(rc.Width/2),(int)(rc.Height));
                    // Each forward pass while the message is shown moves the count up by one; this
                    // method never clears bKillPlayerMsgShow.
                    BDF.Game_Screen.Screen.SetColor(255); //元に戻す
                    //キルカウント増加
                    BDF.Game_Screen.KillPlayerMsgCount++;
                }
            }

            //トークログを流す
            if (!ForwardDraw)
            {
                // The team talk log is not shown in Game_Style 0, 3 or 4.
                if (!(BDF.BDFPacket.Game_Style == 4 | BDF.BDFPacket.Game_Style == 3 | BDF.BDFPacket.Game_Style == 0))
                {
                    BDF.Game_Screen.Screen.SetColor(255, 255, 255, 200);

                    for (int i = 0; i < 4; i++)
                    {
                        // Every non-empty team queue ages each frame, not only the local team's.
                        // The oldest message is dropped once the counter reaches 300 − 10 × queue
                        // length, so one queued message lasts 290 frames and five last 250 frames
                        // each.
                        if (BDF.Game_System.TEAM_MESSAGE[i].Count > 0)
                        {
                            BDF.Game_System.TEAM_MESSAGE_ViewCount[i]++; //表示時間管理
                            if (BDF.Game_System.TEAM_MESSAGE_ViewCount[i] >= (300 - BDF.Game_System.TEAM_MESSAGE[i].Count * 10))
                            {
                                BDF.Game_System.TEAM_MESSAGE[i].RemoveFirst();
                                BDF.Game_System.TEAM_MESSAGE_ViewCount[i] = 0;
                            }

                            // Only the local team's messages are drawn, starting at y 128 with 32
                            // px between lines, at scale 0.8 in an orange-red color.
                            if (i == BDF.Game_Users.MyUser.TeamID)  //自分のチームのみ描く（全部描くと読めない）
                            {
                                LinkedListNode<GlTexture> node3 = BDF.Game_System.TEAM_MESSAGE[i].First;
                                int y3 = 128;
                                while (node3 != null)
                                {
                                    BDF.Game_Screen.Screen.SetColor(200, 50, 0);
                                    BDF.Game_Screen.Screen.BltRotate(node3.Value, 16, y3, 0, (float)0.8, 0);
                                    node3 = node3.Next;
                                    y3 = y3 + 32;
                                }
                            }
                        }
                    }
                }
                BDF.Game_Screen.Screen.SetColor(255); //元に戻す


            }

            #region 録画・再生の表示

            if (ForwardDraw)
            {
                if (myGameBattler.GRecordMgr.bRecording)
                {
                    // Time / 256 % 2 shows the indicator for 256 ticks and hides it for the next
                    // 256. Recording and playback both draw at (32, 32).
                    if (BDF.Game_System.GameTimer.Time / 256 % 2 == 0)
                    {
                        BDF.Game_Screen.Screen.SetColor(255, 255, 255, 200);
                        BDF.Game_Screen.Screen.Blt(BDF.Game_Cache.ReadCache(BDF.Game_System.Recording_pictuerName), 32, 32);
                    }

                }
                if (myGameBattler.GRecordMgr.bPlayBack)
                {
                    if (BDF.Game_System.GameTimer.Time / 256 % 2 == 0)
                    {
                        BDF.Game_Screen.Screen.SetColor(255, 255, 255, 200);
                        BDF.Game_Screen.Screen.Blt(BDF.Game_Cache.ReadCache(BDF.Game_System.PlayBack_pictuerName), 32, 32);
                    }
                }
            }
            #endregion


            #region ここからは体当たりしているユーザーの表示
            if (ForwardDraw)
            {
                // The ram gauge frame is drawn at (608, 320).
                BDF.Game_Screen.Screen.SetColor(255, 255, 255, 160);
                //体当たりゲージ表示
                BDF.Game_Screen.Screen.Blt(BDF.Game_Cache.ReadCache(BDF.Game_System.flightGagePictuer1, true), 608, 320);

                // The fill takes the bottom flightGageCount rows of a 128-tall picture and draws
                // them ending at y 448, so it grows upward. A count of 40 draws rows 88–128 at y
                // 408.
                rc = new Rect(0, 128 - myGameBattler.flightGageCount, 16, 128);
                BDF.Game_Screen.Screen.Blt(BDF.Game_Cache.ReadCache(BDF.Game_System.flightGagePictuer2, true), 608, 448 - myGameBattler.flightGageCount, rc);

                BDF.Game_Screen.Screen.SetColor(255); //元に戻す
            }
            #endregion

            #region コスト表示
            if (!ForwardDraw)
            {
                // The cost display is not shown in Game_Style 3 or 5.
                if (!(BDF.BDFPacket.Game_Style == 3 | BDF.BDFPacket.Game_Style == 5))
                {
                    #region アンカー
                    // The anchor message blinks only when the local battler's team has more than
                    // one member, exactly one of them alive, and the local battler itself is not
                    // dead.
                    if (myGameBattler.isTeamMateCount() > 1 & myGameBattler.isTeamMateLifeCount() == 1 & !myGameBattler.Status_Dead)
                    {
                        BDF.Game_Screen.Screen.SetColor(255, 255, 255, BDF.Game_System.GameTimer.Time / 2 % 256);
                        //アンカー表示（チームが二人いる時に片方が死んでいる状態作り出す）
                        rc = BDF.Game_System.rc_Anchor;
                        BDF.Game_Screen.Screen.Blt(BDF.Game_Cache.ReadCache(BDF.Game_System.SystemMsgPictuer), 0, 32, rc);
                        BDF.Game_Screen.Screen.SetColor(255, 255, 255, 255);
                    }
                    #endregion

                    #region チームコスト表示
                    //チームメモリ表示
                    rc = BDF.Game_System.rc_CostStringRed;
                    // Each of the four teams gets a label, then either the game-over text when
                    // GetTeamCount is 0, or a base gauge, a fill and the numeric cost. The teams
                    // sit at fixed x positions across the top row.
                    BDF.Game_Screen.Screen.Blt(BDF.Game_Cache.ReadCache(BDF.Game_System.SystemMsgPictuer), 16, 16, rc);

                    if (BDF.Game_Player.GetTeamCount(0) == 0)
                    {
                        Draw_GameOverString(54, 16);
                    }
                    else
                    {
                        rc = BDF.Game_System.rc_CostGageBase;
                        BDF.Game_Screen.Screen.Blt(BDF.Game_Cache.ReadCache(BDF.Game_System.CostGagePictuer, true), 48, 16, rc);
                        rc = BDF.Game_System.rc_CostGageRed;
                        // The fill width is cost / TOTAL_COST × 100 and is capped at 100. With
                        // Left 0, a cost of 300 out of 600 gives Right 50.
                        rc.Right = (int)(rc.Left + (float)BDF.Game_System.TeamCostValue[0] / (float)BDF.Game_System.TOTAL_COST * 100);
                        if (rc.Right > 100) rc.Right = 100;
                        BDF.Game_Screen.Screen.Blt(BDF.Game_Cache.ReadCache(BDF.Game_System.CostGagePictuer, true), 48, 16, rc);

                        BDF.Game_System.CountWrite(BDF.Game_System.TeamCostValue[0], 70, 16, Game_System.COUNT_TYPE.RED, 1);
                    }


                    rc = BDF.Game_System.rc_CostStringGreen;
                    BDF.Game_Screen.Screen.Blt(BDF.Game_Cache.ReadCache(BDF.Game_System.SystemMsgPictuer), 160, 16, rc);
                    if (BDF.Game_Player.GetTeamCount(1) == 0)
                    {
                        Draw_GameOverString(215, 16);
                    }
                    else
                    {
                        rc = BDF.Game_System.rc_CostGageBase;
                        BDF.Game_Screen.Screen.Blt(BDF.Game_Cache.ReadCache(BDF.Game_System.CostGagePictuer, true), 210, 16, rc);
                        rc = BDF.Game_System.rc_CostGageGreen;
                        rc.Right = (int)(rc.Left + (float)BDF.Game_System.TeamCostValue[1] / (float)BDF.Game_System.TOTAL_COST * 100);
                        if (rc.Right > 100) rc.Right = 100;
                        BDF.Game_Screen.Screen.Blt(BDF.Game_Cache.ReadCache(BDF.Game_System.CostGagePictuer, true), 210, 16, rc);

                        BDF.Game_System.CountWrite(BDF.Game_System.TeamCostValue[1], 232, 16, Game_System.COUNT_TYPE.GREEN, 1);
                    }


                    rc = BDF.Game_System.rc_CostStringBlue;
                    BDF.Game_Screen.Screen.Blt(BDF.Game_Cache.ReadCache(BDF.Game_System.SystemMsgPictuer), 320, 16, rc);
                    if (BDF.Game_Player.GetTeamCount(2) == 0)
                    {
                        Draw_GameOverString(365, 16);
                    }
                    else
                    {
                        rc = BDF.Game_System.rc_CostGageBase;
                        BDF.Game_Screen.Screen.Blt(BDF.Game_Cache.ReadCache(BDF.Game_System.CostGagePictuer, true), 360, 16, rc);
                        rc = BDF.Game_System.rc_CostGageBlue;
                        rc.Right = (int)(rc.Left + (float)BDF.Game_System.TeamCostValue[2] / (float)BDF.Game_System.TOTAL_COST * 100);
                        if (rc.Right > 100) rc.Right = 100;
                        BDF.Game_Screen.Screen.Blt(BDF.Game_Cache.ReadCache(BDF.Game_System.CostGagePictuer, true), 360, 16, rc);

                        BDF.Game_System.CountWrite(BDF.Game_System.TeamCostValue[2], 382, 16, Game_System.COUNT_TYPE.BLUE, 1);
                    }


                    rc = BDF.Game_System.rc_CostStringBlack;
                    BDF.Game_Screen.Screen.Blt(BDF.Game_Cache.ReadCache(BDF.Game_System.SystemMsgPictuer), 470, 16, rc);
                    if (BDF.Game_Player.GetTeamCount(3) == 0)
                    {
                        Draw_GameOverString(525, 16);
                    }
                    else
                    {
                        rc = BDF.Game_System.rc_CostGageBase;
                        BDF.Game_Screen.Screen.Blt(BDF.Game_Cache.ReadCache(BDF.Game_System.CostGagePictuer, true), 518, 16, rc);
                        rc = BDF.Game_System.rc_CostGageBlack;
                        rc.Right = (int)(rc.Left + (float)BDF.Game_System.TeamCostValue[3] / (float)BDF.Game_System.TOTAL_COST * 100);
                        if (rc.Right > 100) rc.Right = 100;
                        BDF.Game_Screen.Screen.Blt(BDF.Game_Cache.ReadCache(BDF.Game_System.CostGagePictuer, true), 518, 16, rc);

                        BDF.Game_System.CountWrite(BDF.Game_System.TeamCostValue[3], 540, 16, Game_System.COUNT_TYPE.BLACK, 1);

                    }

                    // Leaves alpha 160 set for the blits that follow.
                    BDF.Game_Screen.Screen.SetColor(255, 255, 255, 160);
                }
                #endregion
            }
            #endregion




            #region モンゼツゲージ表示
            //モンゼツゲージ表示
            if (ForwardDraw)
            {
                // The back bar is drawn first; the front bar's Right is MonzetuGage itself, so one
                // gauge point is one pixel of width.
                BDF.Game_Screen.Screen.SetColor(255, 255, 255, 240);
                rc = BDF.Game_System.rc_MonzetuGageB;
                BDF.Game_Screen.Screen.Blt(BDF.Game_Cache.ReadCache(BDF.Game_System.MonzetuGage, true), 32, 448, rc);

                rc = BDF.Game_System.rc_MonzetuGageF;
                rc.Right = (int)(myGameBattler.MonzetuGage);
                BDF.Game_Screen.Screen.Blt(BDF.Game_Cache.ReadCache(BDF.Game_System.MonzetuGage, true), 32, 448, rc);
                //モンゼツリミット表示

                if (myGameBattler.MonzetuLimitGage == 500)
                {
                    //カーソル表示しないよ
                }
                else
                {
                    // A limit of 500 hides the limit cursor; any other value draws it at x = limit
                    // + 23.
                    BDF.Game_Screen.Screen.Blt(BDF.Game_Cache.ReadCache(BDF.Game_System.MonzetuLimitCursor_pictuerName, true), myGameBattler.MonzetuLimitGage + 23, 444, BDF.Game_System.rc_MonzetuLimitCursor);
                }

                //モンゼツコンボ表示
                BDF.Game_Screen.Screen.SetColor(255);

                // The combo label appears only from a count of 2 upward.
                if (myGameBattler.MonzetuComboCount > 1)
                {
                    BDF.Game_Screen.Screen.BltRotate(BDF.Game_Cache.ReadCache(BDF.Game_System.SystemMsgPictuer, true), 128, 80, BDF.Game_System.rc_MonzetuComboCount[10], 0,1.0f, 96, 32);

                    int dx = 0;

                    // The x offset depends on the number of digits: 1 → −340, 2 → −240, 3 → −120,
                    // 4 → 0. Five or more digits also keep 0.
                    if (myGameBattler.MonzetuComboCount.ToString().Length == 1) dx = -340;
                    if (myGameBattler.MonzetuComboCount.ToString().Length == 2) dx = -240;
                    if (myGameBattler.MonzetuComboCount.ToString().Length == 3) dx = -120;
                    if (myGameBattler.MonzetuComboCount.ToString().Length == 4) dx = 0;

                    // While MonzetuComboViewUpValue is above 0, the number is drawn at (dx, 0)
                    // with 4 as the last argument; otherwise it is drawn at (0, 80) with 1.
                    BDF.Game_System.CountWrite(myGameBattler.MonzetuComboCount, myGameBattler.MonzetuComboViewUpValue > 0 ? dx : 0, myGameBattler.MonzetuComboViewUpValue > 0 ? 0 : 80, Game_System.COUNT_TYPE.MONZETU, myGameBattler.MonzetuComboViewUpValue > 0 ? 4 : 1);
                }
            }
            #endregion
            #region ステージカウント表示
            if (ForwardDraw)
            {
                // The stage number is shown only in Game_Style 0 and 1.
                if (BDF.BDFPacket.Game_Style == 0 || BDF.BDFPacket.Game_Style == 1) //コースセレクト方のみ
                {
                    if (BDF.BDFPacket.Game_Style == 0 || BDF.BDFPacket.Game_Style == 1)
                    {
                        //ステージ表示
                        rc = BDF.Game_System.rc_StageMsg;
                        BDF.Game_Screen.Screen.Blt(BDF.Game_Cache.ReadCache(BDF.Game_System.SystemMsgPictuer), 8, 432, rc);
                        BDF.Game_System.CountWrite(BDF.Game_Stage.GameStageCount, 32, 428, Game_System.COUNT_TYPE.WHITE, 1);
                    }
                }
            }
            #endregion
            #region 死亡での表示
            if (ForwardDraw)
            {
                // The dead message is shown in every style except 3.
                if (!(BDF.BDFPacket.Game_Style == 3))
                {
                    if (myGameBattler.Status_Dead)
                    {
                        BDF.Game_Screen.Screen.BltRotate(BDF.Game_Cache.ReadCache(BDF.Game_System.DeadMsgPictuer, true), 16, 380, 0, (float)0.3, 0);
                    }
                }
            }
            #endregion

            #region コンディション表示
            if (ForwardDraw)
            {
                
                // Each team in crisis gets its own gauge, stacked 16 px apart from y 32. Team i's
                // fill comes from source rows 12(i+1) to 12(i+2) and is 500 × count / 2000 wide,
                // so a count of 1000 fills 250 px.
                int CrisisFieldMsgCount = 0; 
                for (int i = 0; i < 4; i++)
                {
                    if (BDF.Game_System.bCrisisTeam[i])
                    {
                        BDF.Game_Screen.Screen.SetColor(255, 255, 255, 160);
                        //カウンタ表示背景ゲージ
                        rc = new Rect(0,0,500,12);
                        BDF.Game_Screen.Screen.Blt(BDF.Game_Cache.ReadCache(BDF.Game_System.CrisisFieldGage_pictuerName,false),16,32+CrisisFieldMsgCount*16,rc);
                        //カウンタ表示
                        switch (i)
                        {
                            case 0:
                                rc = new Rect(0, 12, (float)500 * ((float)BDF.Game_System.CrisisFieldCount[i] / 2000), 24);
                                break;
                            case 1:
                                rc = new Rect(0, 24, (float)500 * ((float)BDF.Game_System.CrisisFieldCount[i] / 2000), 36);
                                break;
                            case 2:
                                rc = new Rect(0, 36, (float)500 * ((float)BDF.Game_System.CrisisFieldCount[i] / 2000), 48);
                                break;
                            case 3:
                                rc = new Rect(0, 48, (float)500 * ((float)BDF.Game_System.CrisisFieldCount[i] / 2000), 60);
                                break;
                        }
                        BDF.Game_Screen.Screen.Blt(BDF.Game_Cache.ReadCache(BDF.Game_System.CrisisFieldGage_pictuerName,false), 16,32+CrisisFieldMsgCount*16,rc);

                        CrisisFieldMsgCount++;

                    }
                }
                


                //ジャスティスシード
                if (myGameBattler.Status_SEED)
                {
                    // SEED takes priority over Bonus; only one of the two messages is shown,
                    // pulsing with alpha Time/2 % 256.
                    BDF.Game_Screen.Screen.SetColor(255, 255, 255, BDF.Game_System.GameTimer.Time / 2 % 256);
                    rc = new Rect(192, 0, 288, 32);
                    BDF.Game_Screen.Screen.Blt(BDF.Game_Cache.ReadCache(BDF.Game_System.SystemMsgPictuer), 528, 432, rc);
                }
                else if (myGameBattler.Status_Bonus)
                {
                    BDF.Game_Screen.Screen.SetColor(255, 255, 255, BDF.Game_System.GameTimer.Time / 2 % 256);
                    rc = new Rect(48, 261, 222, 284);
                    BDF.Game_Screen.Screen.Blt(BDF.Game_Cache.ReadCache(BDF.Game_System.SystemMsgPictuer), 466, 448, rc);

                }
            }
            #endregion
            #region スコア表示
            // Styles 3 and 4 draw the score in both passes, since this block does not check
            // ForwardDraw. GameScore follows framecount until bGameOver freezes it, and the bonus
            // is added only when displaying.
            if (BDF.BDFPacket.Game_Style == 3 || BDF.BDFPacket.Game_Style == 4)
            {
                if (!BDF.Game_System.bGameOver)
                {
                    BDF.Game_System.GameScore = BDF.Game_System.framecount;
                }
                BDF.Game_Screen.Screen.DrawString("SCORE " + (BDF.Game_System.GameScore + BDF.Game_System.GameBonusScore), 4, 4, 16);
            }
            #endregion

            #region レーダー表示
            // The radar is drawn only in the back pass, under the battlers.
            if (!ForwardDraw)
            {
                //レーダー
                BDF.Game_Screen.Screen.SetColor(255, 255, 255, BDF.Game_System.Game_Radar.radar_alpha);
                BDF.Game_Screen.Screen.Blt(BDF.Game_Cache.ReadCache(BDF.Game_System.Game_Radar.radar_pictuer, false), BDF.Game_System.Game_Radar.DrawX, BDF.Game_System.Game_Radar.DrawY);
                BDF.Game_Screen.Screen.SetColor(255);


                node = BDF.Game_System.Game_Radar.onPlayerID.First;
                int px = 0;
                int py = 0;



                // The blips' reference point is X2 + 320 and Y2 + 240 while the local battler is
                // dead, and its X/Y while it is alive.
                if (BDF.Game_Battlers.MyUser.Status_Dead)
                {
                    px = BDF.Game_Battlers.MyUser.X2 + 320;
                }
                else
                {
                    px = BDF.Game_Battlers.MyUser.X;
                }

                if (BDF.Game_Battlers.MyUser.Status_Dead)
                {
                    py = BDF.Game_Battlers.MyUser.Y2 + 240;
                }
                else
                {
                    py = BDF.Game_Battlers.MyUser.Y;
                }

                // A blip's position is the radar center (DrawX + 80) minus 2, plus the distance
                // divided by 20 with integer division. An enemy 400 px to the right lands at DrawX
                // + 98.
                while (node != null)
                {
                    if (BDF.Game_Battlers.Battler[node.Value] != null)
                    {
                        if (!BDF.Game_Battlers.Battler[node.Value].Status_Dead)
                        {
                            // The same id indexes both Battler and Game_Users.User. Teammates, the
                            // current rock-on target and all other enemies each get their own blip
                            // picture; dead battlers get none.
                            if (myGameBattler.isTeamMate(BDF.Game_Users.User[node.Value].TeamID))
                            {
                                BDF.Game_Screen.Screen.Blt(BDF.Game_Cache.ReadCache(BDF.Game_System.Game_Radar.radar_teammate_pictuer, false),
                                                    BDF.Game_System.Game_Radar.DrawX - 2 + 80 - (px - BDF.Game_Battlers.Battler[node.Value].X) / 20,
                                                    BDF.Game_System.Game_Radar.DrawY - 2 + 80 - (py - BDF.Game_Battlers.Battler[node.Value].Y) / 20);
                            }
                            else
                            {
                                if (BDF.Game_Battlers.MyUser.GRockon.isRockonTargetBattler(node.Value))
                                {
                                    BDF.Game_Screen.Screen.Blt(BDF.Game_Cache.ReadCache(BDF.Game_System.Game_Radar.radar_rockonTarget_pictuer, false),
                                                    BDF.Game_System.Game_Radar.DrawX - 2 + 80 - (px - BDF.Game_Battlers.Battler[node.Value].X) / 20,
                                                    BDF.Game_System.Game_Radar.DrawY - 2 + 80 - (py - BDF.Game_Battlers.Battler[node.Value].Y) / 20);
                                }
                                else
                                {
                                    BDF.Game_Screen.Screen.Blt(BDF.Game_Cache.ReadCache(BDF.Game_System.Game_Radar.radar_enemy_pictuer, false),
                                                    BDF.Game_System.Game_Radar.DrawX - 2 + 80 - (px - BDF.Game_Battlers.Battler[node.Value].X) / 20,
                                                    BDF.Game_System.Game_Radar.DrawY - 2 + 80 - (py - BDF.Game_Battlers.Battler[node.Value].Y) / 20);
                                }
                            }

                        }
                    }
                    node = node.Next;
                }

                LinkedListNode<Game_Object> node2;
                // Attack-object blips are placed relative to MyUser.X/Y directly, and objects with
                // bDead set are not drawn.
                node2 = BDF.Game_System.Game_Radar.onObjectID.First;
                while (node2 != null)
                {
                    if (!node2.Value.bDead)
                    {
                        BDF.Game_Screen.Screen.Blt(BDF.Game_Cache.ReadCache(BDF.Game_System.Game_Radar.radar_attackobject_pictuer, false),
                                                BDF.Game_System.Game_Radar.DrawX - 2 + 80 - (BDF.Game_Battlers.MyUser.X - node2.Value.X) / 20,
                                                BDF.Game_System.Game_Radar.DrawY - 2 + 80 - (BDF.Game_Battlers.MyUser.Y - node2.Value.Y) / 20);
                    }
                    node2 = node2.Next;
                }
            }
            // The color is set back to 255 at the end of both passes.
            BDF.Game_Screen.Screen.SetColor(255);
            #endregion

            #region  ロックオンカーソル表示
            // Uses the centerX/centerY that Draw_Battler set earlier in the same frame.
            if (ForwardDraw)
            {
                //ロックオンカーソルと名前を表示する。
                BDF.Game_Battlers.MyUser.GRockon.DrawRockonCursor(centerX, centerY);
            }
            #endregion
            
        }


        /// <summary>
        /// Draws the game-over message at the given screen position, in the spot a team's cost
        /// gauge would otherwise take.
        /// </summary>
        private void Draw_GameOverString(int x, int y)
        {
            rc = BDF.Game_System.rc_GameOverMsg;
            BDF.Game_Screen.Screen.Blt(BDF.Game_Cache.ReadCache(BDF.Game_System.SystemMsgPictuer), x, y, rc);
        }
        #endregion

    }
}

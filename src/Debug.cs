/*
 * Draws collision rectangles of battlers and map objects onto a debug form's picture box, and adds
 * computer-run users for testing. Update clears the canvas, then draws each battler's balloon and
 * body rectangles and each visible object's touch and attack rectangles, shifted by the battle
 * camera centre from centerX and centerY. Nothing is drawn unless DebugingLineForm is set and
 * visible.
 */
using System.Windows.Forms;
using System.Drawing;

namespace BDF2007
{
    class Debug
    {
        /// <summary>
        /// Form that receives the overlay; while it is null, Update draws nothing.
        /// </summary>
        public frmLineDebug DebugingLineForm = null;

        /// <summary>
        /// Camera offset subtracted from world positions; it is 0 when no battle scene exists, so
        /// positions are then drawn unshifted.
        /// </summary>
        public int centerX
        {
            get
            {
                if (BDF.Scene_Battle_Object == null)
                    return 0;
                return BDF.Scene_Battle_Object.Sprite_Battle.centerX;
            }
        }

        public int centerY
        {
            get
            {
                if (BDF.Scene_Battle_Object == null)
                    return 0;
                return BDF.Scene_Battle_Object.Sprite_Battle.centerY;
            }
        }

        /// <summary>
        /// Appends users named Mr.CPU, each taking the current user count as its ID, a battler
        /// choice cycling 0 to 15 and a team cycling 0 to 2, marked ready and switched to AI mode.
        /// </summary>
        public void AddDummyUser(int number)
        {
            for(int index = 0; index < number; index ++)
            {
                int max = BDF.Game_Users.GetUsersCount();
                // The count is re-read on every pass and the loop stops once it exceeds number;
                // e.g. with 2 users and number 3, users 2 and 3 are added and the third pass
                // returns, leaving 4.
                if (max > number)
                    return;
                BDF.Game_Users.User.Add(new Game_User("Mr.CPU", max, false, false, false));
                BDF.Game_Users.User[max].ChooseBattlerNumber = index % 16;
                BDF.Game_Battlers.Battler.Add(BDF.Game_Battlers.GetBattler(BDF.Game_Users.User[max].ChooseBattlerNumber, max));
                BDF.Game_Users.User[max].SystemDebugSwitch = true;
                BDF.Game_Users.User[max].bResult_Ready = true;
                BDF.Game_Users.User[max].TeamID = index % 3;
                BDF.Game_Battlers.Battler[BDF.Game_Users.User[max].PLAYER_ID].AI.AI_MODE = true;
            }
        }

        public void Update()
        {
            debugDrawClear();
            if(DebugingLineForm == null)
                return;
            foreach (Game_Battler gb in BDF.Game_Battlers.Battler)
            {
                if (gb != null)
                {
                    // Blue rectangle, the balloon's touch area: horizontally it centres
                    // BalloonBaseRect on chrBaseRect and adds the touch offset; e.g. X2 300,
                    // centerX 100, widths 64 and 32, left 4 gives 300 - 100 + 32 - 16 + 4 = 220.
                    debugDrawRC(new Rect(
                    gb.X2 - (int)centerX + gb.chrBaseRect.Width / 2 - gb.GBalloon.BalloonBaseRect.Width / 2 + gb.GBalloon.BalloonTouchRect.Left,
                    gb.Y2 - (int)centerY - gb.GBalloon.BalloonBaseRect.Height + gb.GBalloon.BalloonTouchRect.Top,
                    gb.X2 - (int)centerX + gb.chrBaseRect.Width / 2 - gb.GBalloon.BalloonBaseRect.Width / 2 + gb.GBalloon.BalloonTouchRect.Left + gb.GBalloon.BalloonTouchRect.Width,
                    gb.Y2 - (int)centerY - gb.GBalloon.BalloonBaseRect.Height + gb.GBalloon.BalloonTouchRect.Top + gb.GBalloon.BalloonTouchRect.Height
                    ), new Pen(Color.Blue, 1));
                    // Red is chrTouchRect offset from X2, Y2; below, green and purple use
                    // objTouchRect and objAttackRect, only for objects whose isObjectView() is
                    // true.
                    debugDrawRC(new Rect(gb.X2 - (int)centerX + gb.chrTouchRect.Left, gb.Y2 - (int)centerY + gb.chrTouchRect.Top, gb.X2 - (int)centerX + gb.chrTouchRect.Right, gb.Y2 - (int)centerY + gb.chrTouchRect.Bottom), new Pen(Color.Red, 1));
                }
            }
            foreach (Game_Object go in BDF.Game_Map.map_objcts)
            {
                if (go.isObjectView())
                {
                    debugDrawRC(new Rect(go.X - (int)centerX + go.objTouchRect.Left, go.Y - (int)centerY + go.objTouchRect.Top, go.X - (int)centerX + go.objTouchRect.Right, go.Y - (int)centerY + go.objTouchRect.Bottom), new Pen(Color.Green, 1));
                    debugDrawRC(new Rect(go.X - (int)centerX + go.objAttackRect.Left, go.Y - (int)centerY + go.objAttackRect.Top, go.X - (int)centerX + go.objAttackRect.Right, go.Y - (int)centerY + go.objAttackRect.Bottom), new Pen(Color.Purple, 1));
                }
            }
        }

        private void debugDrawClear()
        {
            if(DebugingLineForm != null)
            {
                if(DebugingLineForm.Visible)
                {
                    Graphics g = DebugingLineForm.pictureBox1.CreateGraphics();
                    g.Clear(Color.White);
                    Pen pen = new Pen(Color.Black, 1);
                    // The canvas is cleared to white and a 640 by 480 frame is outlined in black
                    // before any rectangles are drawn.
                    g.DrawRectangle(pen, 0, 0, 640, 480);
                    pen.Dispose();
                    g.Dispose();
                }
            }
        }

        private void debugDrawRC(Rect rc1, Pen p)
        {
            if (DebugingLineForm != null)
            {
                if (DebugingLineForm.Visible)
                {
                    Graphics g = DebugingLineForm.pictureBox1.CreateGraphics(); 
                    g.DrawRectangle(p, rc1.Left, rc1.Top, rc1.Width, rc1.Height);
                    g.Dispose();
                    // The pen passed in is disposed here, which is why Update creates a new Pen
                    // for every rectangle.
                    p.Dispose();
                }
            }
        }
    }
}

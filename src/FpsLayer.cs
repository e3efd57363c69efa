/*
 * Draws the timer's measured frame rate as white text at the given position and restores the
 * screen's previous drawing color; with no FpsTimer set, OnDraw draws nothing.
 */
using System;
using Yanesdk.Draw;
using Yanesdk.System;
using Yanesdk.Timer;

namespace BDF2007
{
    /// <summary>
    /// FPSの表示を行うクラス
    /// </summary>
    public class FpsLayer : IDrawLayer
    {
        ///<summary>FPS Timerを指定して初期化する</summary>
        public FpsLayer(FpsTimer fpstimer_)
        {
            this.fpstimer = fpstimer_;
            this.size = 16;
        }

        /// <summary>既定値コンストラクタ</summary>
        public FpsLayer()
        {
            this.size = 16;
        }

        /// <summary>FPS Timerを設定する</summary>
        public FpsTimer FpsTimer
        {
            set
            {
                this.fpstimer = value;
            }

            get
            {
                return fpstimer;
            }
        }

        /// <summary>フォントサイズを指定する</summary>
        public int FontSize
        {
            set
            {
                this.size = value;
            }
            get
            {
                return size;
            }
        }

        //--------------------------------------------------

        public void OnDraw(Screen2DGl screen, int x, int y)
        {
            if (fpstimer == null)
                return;

            int fps = (int)fpstimer.Fps;

            int nlFps = fpstimer.RealFpsInt;
            // Line width grows with font size: the default 16 gives 16 / 6 + 1 = 3.
            screen.SetLineWidth(((int)size / 6) + 1);
            // The text comes from RealFpsInt, not from the Fps value read above.
            String str = StringConv.ToDecZeroSuppress(nlFps, 6) + "FPS";

            int r, g, b;
            // The current color is saved first and restored after drawing, so later layers keep
            // their color.
            screen.GetColor(out r, out g, out b);

            screen.SetColor(255, 255, 255);
            screen.DrawString(str, x, y, size);

            screen.SetColor(r, g, b);
        }

        //--------

        private FpsTimer fpstimer;
        private int size;
    }
}

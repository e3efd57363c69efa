// Stand-in for Yanesdk (the game SDK, not to be had): the frame timer.
using System.Diagnostics;
using System.Threading;

namespace Yanesdk.Timer
{
    /// <summary>Paces frames at Fps, measures the real rate and says when a frame is behind.</summary>
    public class FpsTimer
    {
        readonly Stopwatch clock = Stopwatch.StartNew();
        double next;
        double secondStart;
        int framesThisSecond;

        public float Fps { get; set; }
        public int RealFpsInt { get; private set; }

        public FpsTimer() { Fps = 60; }

        double FrameMs { get { return 1000.0 / Fps; } }

        bool skipping;

        /// <summary>True while the loop runs more than a frame behind its schedule: the loop then skips its frame.</summary>
        public bool ToBeSkip { get { skipping = clock.Elapsed.TotalMilliseconds > next + FrameMs; return skipping; } }

        /// <summary>Sleeps to the next frame's time; a skipped frame does not sleep, nor count in RealFpsInt.</summary>
        public void WaitFrame()
        {
            double now = clock.Elapsed.TotalMilliseconds;
            if (!skipping) framesThisSecond++;
            if (now - secondStart >= 1000)
            {
                RealFpsInt = (int)(framesThisSecond * 1000 / (now - secondStart));
                framesThisSecond = 0;
                secondStart = now;
            }
            next += FrameMs;
            if (next < now - FrameMs * 10) next = now;   // far behind: start the schedule again
            double wait = next - clock.Elapsed.TotalMilliseconds;
            if (wait > 0) Thread.Sleep((int)wait);
        }
    }
}

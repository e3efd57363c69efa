// Stand-in for Yanesdk (the game SDK, not to be had): keyboard and mouse of the game's window,
// keys under SDL 1.2 key codes.
using System.Collections.Generic;
using System.Windows.Forms;
using Yanesdk.Draw;

namespace Yanesdk.Input
{
    /// <summary>The keys held down in the game's window, by SDL key code.</summary>
    public class KeyBoardInput
    {
        static readonly HashSet<int> down = new HashSet<int>();

        /// <summary>SDL key code of a WinForms key, or -1.</summary>
        public static int ToSdl(Keys k)
        {
            if (k >= Keys.A && k <= Keys.Z) return 'a' + (k - Keys.A);
            if (k >= Keys.D0 && k <= Keys.D9) return '0' + (k - Keys.D0);
            if (k >= Keys.NumPad0 && k <= Keys.NumPad9) return 256 + (k - Keys.NumPad0);
            if (k >= Keys.F1 && k <= Keys.F12) return 282 + (k - Keys.F1);
            switch (k)
            {
                case Keys.Back: return 8;
                case Keys.Tab: return 9;
                case Keys.Return: return 13;
                case Keys.Escape: return 27;
                case Keys.Space: return 32;
                case Keys.Up: return 273;
                case Keys.Down: return 274;
                case Keys.Right: return 275;
                case Keys.Left: return 276;
                case Keys.PageUp: return 280;
                case Keys.PageDown: return 281;
            }
            return -1;
        }

        internal static void SetKey(Keys k, bool isDown)
        {
            int code = ToSdl(k);
            if (isDown) down.Add(code); else down.Remove(code);
        }

        public bool IsPress(int keyCode) { return down.Contains(keyCode); }
    }

    /// <summary>Virtual key slots, each pressed by any of the device keys added to it.</summary>
    public class VirtualKey
    {
        readonly List<KeyBoardInput> devices = new List<KeyBoardInput>();
        readonly Dictionary<int, List<int[]>> keys = new Dictionary<int, List<int[]>>();
        HashSet<int> now = new HashSet<int>();
        HashSet<int> before = new HashSet<int>();

        public void AddDevice(KeyBoardInput device) { devices.Add(device); }

        public void AddKey(int virtualKeyNo, int deviceNo, int keyCode)
        {
            if (!keys.ContainsKey(virtualKeyNo)) keys[virtualKeyNo] = new List<int[]>();
            keys[virtualKeyNo].Add(new[] { deviceNo, keyCode });
        }

        /// <summary>Reads the devices; IsPush compares with the read before this one.</summary>
        public void Update()
        {
            before = now;
            now = new HashSet<int>();
            foreach (KeyValuePair<int, List<int[]>> slot in keys)
                foreach (int[] key in slot.Value)
                    if (devices[key[0]].IsPress(key[1])) now.Add(slot.Key);
        }

        public bool IsPress(int virtualKeyNo) { return now.Contains(virtualKeyNo); }
        public bool IsPush(int virtualKeyNo) { return now.Contains(virtualKeyNo) && !before.Contains(virtualKeyNo); }
    }

    /// <summary>The pointer in window coordinates and its buttons.</summary>
    public class MouseInput
    {
        public enum Button { Left, Right }

        static bool left, right;
        bool nowLeft, nowRight, beforeLeft, beforeRight;

        internal static void SetButton(MouseButtons b, bool isDown)
        {
            if (b == MouseButtons.Left) left = isDown;
            if (b == MouseButtons.Right) right = isDown;
        }

        public void Update()
        {
            beforeLeft = nowLeft; beforeRight = nowRight;
            nowLeft = left; nowRight = right;
        }

        public bool IsPress(Button b) { return b == Button.Left ? nowLeft : nowRight; }
        public bool IsPush(Button b) { return b == Button.Left ? nowLeft && !beforeLeft : nowRight && !beforeRight; }

        public void GetPos(out int x, out int y)
        {
            global::System.Drawing.Point p = Cursor.Position;
            if (SDLWindow2DGl.Current != null) p = SDLWindow2DGl.Current.PointToClient(p);
            x = p.X; y = p.Y;
        }

        public void SetPos(int x, int y)
        {
            global::System.Drawing.Point p = new global::System.Drawing.Point(x, y);
            if (SDLWindow2DGl.Current != null) p = SDLWindow2DGl.Current.PointToScreen(p);
            Cursor.Position = p;
        }

        public void Hide() { Cursor.Hide(); }
    }
}

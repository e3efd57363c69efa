/*
 * Owns the 640x480 SDL/OpenGL game window and the screen-wide effects drawn on it: centering the
 * window and confining the mouse through Win32 calls, a one-step screenshot countdown,
 * screen-shake draw offsets, and a timed cut-in state machine. CutinStart picks one cut-in flag
 * plus three lock flags and zeroes ScreenCutInCount; callers then advance that count, and its
 * setter ends each active cut-in once the count passes that type's limit, clearing its flag, locks
 * and user list. State is shared through the static BDF fields: the constructor reads
 * BDF.Game_Battlers and BDF.Game_System, and other methods read BDF.Game_Users and BDF.Game_Stage.
 * InitializeSurfaceLoad must run before Dispose, which disposes all four dragoon textures.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Yanesdk;
using Yanesdk.Draw;
using Yanesdk.Sound;
using Yanesdk.Input;

using System.Windows;
using System.Windows.Forms;
using System.Web;
using System.Runtime.InteropServices;

namespace BDF2007
{
    class Game_Screen : IDisposable
    {
        /// <summary>
        /// Win32 calls used to find this game's own window by its title, center it on the desktop,
        /// set its z-order and confine the mouse cursor to it.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        private static extern IntPtr GetDesktopWindow();

        [DllImport("user32.dll")]
        static extern int GetWindowText(IntPtr hWnd, StringBuilder sWndTitle, int cLen);
 
        [DllImport("user32.dll")]
        static extern int GetWindowTextLength(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern bool GetWindowRect(IntPtr hwnd, out RECT lpRect);

        [DllImport("user32.dll")]
        private static extern bool GetClientRect(IntPtr hwnd, out RECT lpRect);

        /// <summary>
        /// SetWindowCenter passes SWP_NOSIZE, so Windows ignores the -1 width and height it also
        /// passes and changes only position and z-order.
        /// </summary>
        private const int SWP_NOMOVE = 2;
        private const int SWP_NOSIZE = 1;

        [DllImport("user32.dll")]
        private static extern bool SetWindowPos(IntPtr hwnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, uint nFlags);

        /// <summary>
        /// Field order mirrors the Win32 RECT (left, top, right, bottom as four ints) because the
        /// struct is marshalled field by field; reordering would swap coordinates.
        /// </summary>
        public struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }

        [DllImport("user32.dll")]
        private static extern bool ClipCursor(out RECT lpRect);

        /// <summary>
        /// All drawing, surface grabs and shake offsets go through the screen owned by the window
        /// field below.
        /// </summary>
        public Yanesdk.Draw.Screen2DGl Screen { get { return window.Screen; } }
        public Yanesdk.Draw.SDLWindow2DGl window = new SDLWindow2DGl();
        public Yanesdk.Draw.SmartTextureLoader smartTextureLoader = new SmartTextureLoader();
        public TextureLoader TextureLoader = new TextureLoader();

        /// <summary>
        /// Screenshot countdown: setting bScreenShot to true resets ScreenShotCount to 0; when a
        /// caller then sets the count to ScreenShotLimit (1), the setter grabs the surface into
        /// ScreenShot and clears bScreenShot instead of storing the value, so the capture lands one
        /// step after the request.
        /// </summary>
        public const int ScreenShotLimit = 1;
        public Surface ScreenShot;
        private int _ScreenShotCount; //スクリーンショットまでのカウント
        private bool _bScreenShot; //スリーンショットを撮る
        public int ScreenShotCount
        {
            get { return _ScreenShotCount; }
            set 
            {
                // Only exact equality with the limit captures; a jump from 0 to 2 is stored as-is
                // and never takes a screenshot. On capture _ScreenShotCount keeps its previous
                // value (0 after a fresh request).
                if (value == ScreenShotLimit)
                {
                    //スクリーンショットを撮る
                    BDF.Game_Screen.ScreenShot = BDF.Game_Screen.Screen.GetSurface();
                    bScreenShot = false;
                }
                else
                {
                    _ScreenShotCount = value;

                }
            }
        }

        /// <summary>
        /// Writing true restarts the countdown even if a capture is already pending; writing false
        /// only clears the flag.
        /// </summary>
        public bool bScreenShot
        {
            get { return _bScreenShot; }
            set 
            {
                //撮る場合はカウントを０から開始する
                if (value) ScreenShotCount = 0;
                _bScreenShot = value;
            }
        }
        public int Screen_X = 0;
        public int Screen_Y = 0;
        
        // 画面の大きさ
        public const int Screen_Width = 640;
        /// <summary>
        /// These sizes match the video mode set in the constructor and the fixed 640x480 cursor
        /// clip in SetWindowCenter.
        /// </summary>
        public const int Screen_Height = 480;
        /// <summary>BltRotate's anchor for a picture drawn centred on its point.</summary>
        public static class BLEND_MODE { public const int ALPHA = 4; }

        //フラッシュのON/OFF
        public bool ScreenFlash_Blue = false;
        public bool ScreenFlash_Red = false;
        public bool ScreenFlash_Yellow = false;
        public bool ScreenFlash_White = false;

        /// <summary>
        /// Cached window handle; stays IntPtr.Zero until GetBDFWindowHandle finds the game window,
        /// and after that it is reused without further checks.
        /// </summary>
        public IntPtr BDFWindowHwnd;

        /// <summary>
        /// Identifies the game window by reading the title of whatever window is in the foreground
        /// and comparing it with the caption the constructor sets. It only succeeds while the game
        /// window has focus; otherwise it returns false and SetWindowCenter does nothing.
        /// </summary>
        private bool GetBDFWindowHandle()
        {
            IntPtr hWnd = GetForegroundWindow();    //アクティブウィンドウのハンドルを取得
            //自ウィンドウの文字列を取得する
            int nLen = GetWindowTextLength(hWnd);
            // A title length of 0 skips the lookup; the buffer gets nLen + 1 characters because
            // GetWindowText's length argument includes the terminating null.
            if (nLen > 0)
            {
                //文字列格納用のバッファを確保する
                StringBuilder sb = new StringBuilder("", nLen + 1);
                int nRet = GetWindowText(hWnd, sb, sb.Capacity);
                // Exact, case-sensitive match with the caption passed to SetCaption in the
                // constructor; the two strings must change together.
                if (sb.ToString() == "BalloonDeFight'2007 -Final Legend-")
                {
                    BDFWindowHwnd = hWnd;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The topmost flag is cleared before recentering because SetWindowCenter reads it to
        /// choose the insert-after handle.
        /// </summary>
        public void ClearTopMostWindow()
        {
            BDF.Game_System.BDFWindowTopMost = false;
            BDF.Game_Screen.SetWindowCenter();
        }

        /// <summary>
        /// Centers the game window on the desktop's client area, applies the z-order chosen by
        /// BDF.Game_System.BDFWindowTopMost, then confines the cursor to a 640x480 box placed at
        /// the new window position.
        /// </summary>
        public void SetWindowCenter()
        {
            bool getHwnd = false;
            // Looks the handle up only when none is cached yet; a failed lookup leaves it zero so
            // a later call tries again.
            if (BDFWindowHwnd == IntPtr.Zero)
            {
                if (GetBDFWindowHandle()) getHwnd = true;
            }
            else
            {
                getHwnd = true;
            }

            if (getHwnd)
            {

                IntPtr hWnd = BDFWindowHwnd;
                //自ウィンドウの大きさを取得
                RECT WindowRect;
                GetWindowRect(hWnd, out WindowRect);
                RECT DesktopRect;
                IntPtr DesctopHwnd = GetDesktopWindow();
                GetClientRect(DesctopHwnd, out DesktopRect);
                // Desktop center minus half the window size. Example: desktop 1920x1080, window
                // rect 646x509 gives new_x = 960 - 323 = 637 and new_y = 540 - 254 = 286 (integer
                // division drops the half pixel).
                int new_x = (DesktopRect.left + DesktopRect.right) / 2 - (WindowRect.right - WindowRect.left) / 2;
                int new_y = (DesktopRect.top + DesktopRect.bottom) / 2 - (WindowRect.bottom - WindowRect.top) / 2;
                // Insert-after handle -1 is the Win32 HWND_TOPMOST value and 0 is HWND_TOP.
                if (BDF.Game_System.BDFWindowTopMost)
                {
                    SetWindowPos(hWnd, (IntPtr)(-1), new_x, new_y, -1, -1, SWP_NOSIZE);
                }
                else
                {
                    SetWindowPos(hWnd, (IntPtr)(0), new_x, new_y, -1, -1, SWP_NOSIZE);
                }
                //カーソル制限
                DesktopRect.left = new_x;
                // The desktop rect is reused as the cursor clip. In windowed mode the clip starts
                // 22 pixels below the window's top edge; in full-screen mode it starts at the top
                // edge. Continuing the example: windowed clip is left 637, top 308, right 1277,
                // bottom 788.
                if (!BDF.Game_System.bFullScreenMode)
                {
                    DesktopRect.top = new_y + 22;
                }
                else
                {
                    DesktopRect.top = new_y;
                }
                // Clip size is fixed at 640x480 whatever size GetWindowRect reported.
                DesktopRect.right = DesktopRect.left + 640;
                DesktopRect.bottom = DesktopRect.top + 480;
                SetClipCursor(DesktopRect);
            }
        }
        /// <summary>
        /// Records which of SetClipCursor and ReleaseClipCursor ran last; bWindowClip reports this
        /// flag and does not ask Windows for the current clip.
        /// </summary>
        private bool _bClip = false;
        public bool bWindowClip { get { return _bClip; } }
        public void SetClipCursor(RECT lpRect)
        {
            ClipCursor(out lpRect);
            _bClip = true;
        }
        public void ReleaseClipCursor()
        {
            RECT lpRect = new RECT();
            ClipCursor(out lpRect);
            _bClip = false;
        }

        /// <summary>
        /// Player ID whose hits shake the screen (see the two-argument SetScreenShake); starts at
        /// -1 until the constructor sets it to BDF.Game_Battlers.MY_ID.
        /// </summary>
        public int ScreenCenterID = -1;

        /// <summary>
        /// 150 serves three roles in this class: kill-message lifetime, the length of each user's
        /// slot in the Special cut-in, and the clock cut-in duration.
        /// </summary>
        public const int MAX_KILLMSG_COUNT = 150;
        private int _KillPlayerMsgCount = 0;
        /// <summary>
        /// Once the count reaches 150 the message is hidden, but the count itself is kept; to show
        /// the message again a caller must lower the count as well, or the next write hides it at
        /// once.
        /// </summary>
        public int KillPlayerMsgCount
        {
            get { return _KillPlayerMsgCount; }
            set 
            {
                _KillPlayerMsgCount = value;
                if (_KillPlayerMsgCount >= MAX_KILLMSG_COUNT) bKillPlayerMsgShow = false;
            }
        }
        public bool bKillPlayerMsgShow = false;
        /// <summary>
        /// Maps the player's kill count for this stage to a message rectangle. Index 3 is never
        /// returned. A negative count returns an empty rect.
        /// </summary>
        public Rect GetPlayerKillMsgRect()
        {
            int n = BDF.Game_Users.MyUser.StageKillPlayerCount;
            // Example: 4 kills returns rc_KillPlayerMsg[1], 7 returns [4], 12 returns [5]. The
            // single & evaluates both comparisons, which gives the same result as && here.
            if (n >= 0 & n <= 2) { return BDF.Game_System.rc_KillPlayerMsg[0]; }
            if (n >= 3 & n <= 4) { return BDF.Game_System.rc_KillPlayerMsg[1]; }
            if (n >= 5 & n <= 6) { return BDF.Game_System.rc_KillPlayerMsg[2]; }
            if (n >= 7 & n <= 8) { return BDF.Game_System.rc_KillPlayerMsg[4]; }
            if (n >= 9 ) { return BDF.Game_System.rc_KillPlayerMsg[5]; }
            return new Rect();
        }

        //Cutinのフラグ
        public bool b_SCREEN_CUTIN = false;//何かのカットインが発動しているか？
        /// <summary>
        /// One flag per cut-in type. CutinStart raises one of them, and the ScreenCutInCount setter
        /// lowers it when that type's time runs out; b_SCREEN_CUTIN stays set while any cut-in
        /// runs.
        /// </summary>
        public bool b_Crisis_CUTIN = false;
        public bool b_Special_CUTIN = false;
        public bool b_SEED_CUTIN = false;
        public bool b_READYGO_CUTIN = false;
        public bool b_BATTLEOVER_CUTIN = false;
        public bool b_GAMEOVER_CUTIN = false;
        public bool b_BALLOONTRIP_CUTIN = false;
        public bool b_FEEDOUT_CUTIN1 = false;
        public bool b_LUCIFER_CUTIN = false;
        public bool b_LUCIFER2_CUTIN = false;
        public bool b_LUCIFER3_CUTIN = false;
        public bool b_AOJIRU_CUTIN = false;
        public bool b_HERECOMES_CUTIN = false;
        public bool b_OMORI_CUTIN = false;
        public bool b_MAYA_CUTIN = false;
        public bool b_BERU_CUTIN = false;
        public bool b_BERU2_CUTIN = false;
        public bool b_CLOCK_UP = false;
        public bool b_CLOCK_OVER = false;
        public bool b_VARIABLE_OK = false;
        /// <summary>
        /// Lock flags set per cut-in type by CutinStart and cleared by the setter when the cut-in
        /// ends; some end branches leave b_LOCK_CONTROL untouched.
        /// </summary>
        public bool b_LOCK_CONTROL = false;
        public bool b_LOCK_SPECIAL = false;
        public bool b_LOCK_GAME = false;
        public const int DRAGOON_RANGE = 1000;

        /// <summary>
        /// Remaining Shake calls with a non-zero offset; set to twice the requested level.
        /// </summary>
        private int ShakeCount = 0;
        /// <summary>
        /// Four background image paths, indexed 0 to 3.
        /// </summary>
        public string[] cutinBK_pictuer_name = {
        				"./dat/special/cutin_bk1.png",
        				"./dat/special/cutin_bk2.png",
        				"./dat/special/cutin_bk3.png",
        				"./dat/special/cutin_bk4.png" };
        /// <summary>
        /// Public backing field: writing it directly skips the setter, so no cut-in is ended and
        /// the Special clamp is not applied.
        /// </summary>
        public int _ScreenCutInCount = 0;
        /// <summary>
        /// IDs of users shown in the current cut-in, without duplicates; for the Special cut-in its
        /// count sets the total length.
        /// </summary>
        public List<int> ScreenCutInUsers = new List<int>();
        public string ClockUp_pictuerName = "./dat/system/clockup.png";
        public string ClockOver_pictuerName = "./dat/system/clockover.png";

        public string Ready_pictuer_name = "./dat/system/ready.png";
        public string Go_pictuer_name = "./dat/system/go.png";
        public string BattleOver_pictuer_name = "./dat/system/battleover.png";
        public string GameOver_pictuer_name = "./dat/system/gameover.png";
        public string BalloonTrip_pictuer_name = "./dat/system/balloontrip.png";

        /// <summary>
        /// Clears every cut-in and lock flag, then zeroes the count and the user list. The flags
        /// are cleared before the count is reset, so the setter sees no active cut-in and simply
        /// stores 0.
        /// </summary>
        public void Initialize()
        {
            b_FEEDOUT_CUTIN1 = false;
            b_SCREEN_CUTIN = false;
            b_Crisis_CUTIN = false;
            b_Special_CUTIN = false;
            b_SEED_CUTIN = false;
            b_BALLOONTRIP_CUTIN = false;
            b_READYGO_CUTIN = false;
            b_BATTLEOVER_CUTIN = false;
            b_GAMEOVER_CUTIN = false;
            b_FEEDOUT_CUTIN1 = false;
            b_LOCK_CONTROL = false;
            b_LOCK_SPECIAL = false;
            b_LOCK_GAME = false;
            b_LUCIFER_CUTIN = false;
            b_LUCIFER2_CUTIN = false;
            b_LUCIFER3_CUTIN = false;
            b_AOJIRU_CUTIN = false;
            b_OMORI_CUTIN = false;
            b_MAYA_CUTIN = false;
            b_CLOCK_OVER = false;
            b_CLOCK_UP = false;
            b_BERU_CUTIN = false;
            b_BERU2_CUTIN = false;
            b_HERECOMES_CUTIN = false;
            b_VARIABLE_OK = false;

            ScreenCutInCount = 0;
            ScreenCutInUsers.Clear();
        }

        /// <summary>
        /// These values are the case labels in CutinStart's integer switch, so renumbering one
        /// breaks its case. A value outside 1 to 20 matches no case but still sets b_SCREEN_CUTIN
        /// and resets the count.
        /// </summary>
        public enum CUTIN_TYPE
        {
            SPECIAL = 1, //けものカットイン
            CRISIS = 2,//ウォーニング
            SEED = 3, //プレイヤー登場
            READY_GO = 4, //ReadyGo
            BATTLE_OVER = 5, //BattleOver
            GAME_OVER = 6, //GameOver
            BALLOON_TRIP = 7, //バルーントリップ
            FEED_OUT1 = 8, //撃破！カットイン
            LUCIFER_MSG =9, //ルシファー覚醒メッセージ
            HERE_COMES = 10, //来るぞ！(サイバンターボス用アナウンス）
            SOMORI_MSG = 11, //たすけてサモリパンチ神(サモリ戦直前）
            MAYA_MSG = 12, //おいたわしや…(マヤさん戦闘直前
            CLOCK_UP = 13, //クロック発動メッセージ
            CLOCK_OVER = 14, //クロック終了メッセージ
            BERU_MSG = 15, //…我が名はベルーナル…(ベルーナル１戦闘直前)
            BERU2_MSG = 16, //待たせたな…(ベルーナル2戦闘直前)
            LUCIFER2_MSG=17,
            LUCIFER3_MSG = 18,
            AOJIRU_MSG = 19, //なべあおじるがあらわれた！"
            VARIABLE_OK = 20,

        }
        /// <summary>
        /// Builds this session's textures between Screen.Select and Screen.Unselect: loads the
        /// 24-point font, renders each connected user's name into a texture, caches two images and
        /// creates the four dragoon textures. Users with ConnectionOut set keep whatever
        /// Surface_Name they had before.
        /// </summary>
        public void InitializeSurfaceLoad()
        {
            BDF.Game_Screen.Screen.Select();
            font24.Load(Yanesdk.Draw.FontKind.MSP_GOTHIC, 24);
            font24.SetColor(255, 255, 255);
            foreach (Game_User gu in BDF.Game_Users.User)
            {
                if (!gu.ConnectionOut)
                {
                    gu.Surface_Name = new GlTexture();
                    gu.Surface_Name.SetSurface(font24.DrawBlendedUnicode(gu.PLAYER_NAME));
                }
            }
            BDF.Game_Cache.CreateCache("./dat/chr/tukkomi_king.png");
            for (int i = 0; i < 4; i++)
            {
                CreateDragoonTexture(i);
            }
            BDF.Game_Cache.CreateCache(BDF.Game_System.SystemMsgPictuer, true);
            BDF.Game_Screen.Screen.Unselect();
        }
        /// <summary>
        /// Most types call Initialize first, which cancels any cut-in already running. SPECIAL,
        /// CLOCK_UP and CLOCK_OVER skip it, so they can run alongside another cut-in and their end
        /// checks run independently in the setter. SPECIAL indexes BDF.Game_Users.User with UserID,
        /// so it needs a real ID rather than the -1 default.
        /// </summary>
        public void CutinStart(CUTIN_TYPE type , int UserID = -1)
        {
            switch ((int)type)
            {
                // Resets the requesting user's SpecialCutinCount and locks only special moves for
                // this cut-in; control and game stay unlocked.
                case 1: //けものカットイン
                    //狂モードの情報をリセットしておく
                    BDF.Game_Users.User[UserID].SpecialCutinCount = 0; 
                    b_Special_CUTIN = true;
                    b_LOCK_CONTROL = false;
                    b_LOCK_GAME = false;
                    b_LOCK_SPECIAL = false;
                    break;
                case 2: //ウォーニングカットイン
                    Initialize();
                    b_Crisis_CUTIN = true;
                    b_LOCK_CONTROL = false;
                    b_LOCK_GAME = true;
                    b_LOCK_SPECIAL = true;
                    break;
                case 3: //プレイヤー登場
                    Initialize();
                    b_SEED_CUTIN = true;
                    b_LOCK_CONTROL = true;
                    b_LOCK_GAME = true;
                    b_LOCK_SPECIAL = true;
                    break;
                case 4: //READY-GO
                    Initialize();
                    b_READYGO_CUTIN = true;
                    b_LOCK_CONTROL = false;
                    b_LOCK_GAME = false;
                    b_LOCK_SPECIAL = true;
                    break;
                case 5: //Battle Over
                    Initialize();
                    b_BATTLEOVER_CUTIN = true;
                    b_LOCK_CONTROL = true;
                    b_LOCK_GAME = true;
                    b_LOCK_SPECIAL = true;
                    break;
                case 6: //GameOver
                    Initialize();
                    b_GAMEOVER_CUTIN = true;
                    b_LOCK_CONTROL = true;
                    b_LOCK_GAME = true;
                    b_LOCK_SPECIAL = true;
                    break;
                case 7: //バルーントリップ
                    Initialize();
                    b_BALLOONTRIP_CUTIN = true;
                    b_LOCK_CONTROL = false;
                    b_LOCK_GAME = false;
                    b_LOCK_SPECIAL = true;
                    break;
                case 8: //撃破！
                    Initialize();
                    b_Special_CUTIN = false;
                    b_FEEDOUT_CUTIN1 = true;
                    b_LOCK_CONTROL = true;
                    b_LOCK_GAME = true;
                    b_LOCK_SPECIAL = true;
                    break;
                case 9: //ルシファー覚醒
                    Initialize();
                    b_LUCIFER_CUTIN = true;
                    b_LOCK_CONTROL = false;
                    b_LOCK_GAME = false;
                    b_LOCK_SPECIAL = true;
                    break;
                case 10: //来るぞ！(サイバンターボス用アナウンス）
                    Initialize();
                    b_HERECOMES_CUTIN = true;
                    b_LOCK_CONTROL = true;
                    b_LOCK_GAME = true;
                    b_LOCK_SPECIAL = true;
                    break;
                case 11: //たすけてサモリパンチ神(サモリ戦直前）
                    Initialize();
                    b_OMORI_CUTIN = true;
                    b_LOCK_CONTROL = false;
                    b_LOCK_GAME = false;
                    b_LOCK_SPECIAL = true;
                    break;
                case 12: //おいたわしや…(マヤさん戦闘直前
                    Initialize();
                    b_MAYA_CUTIN = true;
                    b_LOCK_CONTROL = false;
                    b_LOCK_GAME = false;
                    b_LOCK_SPECIAL = true;
                    break;
                case 13: //クロック発動メッセージ
                    //クロック発動メッセージはとりあえずカットインシーンは使わない
                    b_CLOCK_UP = true;
                    b_LOCK_CONTROL = false;
                    b_LOCK_GAME = false;
                    b_LOCK_SPECIAL = true;
                    break;
                case 14: //クロック終了メッセージ
                    b_CLOCK_OVER = true;
                    b_LOCK_CONTROL = false;
                    b_LOCK_GAME = false;
                    b_LOCK_SPECIAL = true;
                    break;
                case 15: //…我が名はベルーナル…(ベルーナル１戦闘直前)
                    Initialize();
                    b_BERU_CUTIN = true;
                    b_LOCK_CONTROL = false;
                    b_LOCK_GAME = false;
                    b_LOCK_SPECIAL = true;
                    break;
                case 16: //待たせたな…(ベルーナル2戦闘直前)
                    Initialize();
                    b_BERU2_CUTIN = true;
                    b_LOCK_CONTROL = true;
                    b_LOCK_GAME = true;
                    b_LOCK_SPECIAL = true;
                    break;
                case 17: //…ルシファー復活…(ルシファー2戦闘直前)
                    Initialize();
                    b_LUCIFER2_CUTIN = true;
                    b_LOCK_CONTROL = true;
                    b_LOCK_GAME = true;
                    b_LOCK_SPECIAL = true;
                    break;
                case 18: //身の程を知らない愚かさを教えてやる…(ルシファー3戦闘直前)
                    Initialize();
                    b_LUCIFER3_CUTIN = true;
                    b_LOCK_CONTROL = true;
                    b_LOCK_GAME = true;
                    b_LOCK_SPECIAL = true;
                    break;
                case 19: //なべあおじるがあらわれた！
                    Initialize();
                    b_AOJIRU_CUTIN = true;
                    b_LOCK_CONTROL = false;
                    b_LOCK_GAME = false;
                    b_LOCK_SPECIAL = true;
                    break;
                case 20: //開幕速攻！WIN！
                    Initialize();
                    b_VARIABLE_OK = true;
                    b_LOCK_CONTROL = false;
                    b_LOCK_GAME = false;
                    b_LOCK_SPECIAL = true;
                    break;
            }
            // The user is added after the switch, so repeated SPECIAL starts by different users
            // each add one 150-count slot to the same running cut-in; a repeat by the same user
            // adds nothing.
            if (UserID > -1)
            {
                if (!ScreenCutInUsers.Contains(UserID)) ScreenCutInUsers.Add(UserID);
            }
            // Goes through the setter, so with SPECIAL active the 0 is clamped. Example: 2 users
            // gives 2*150 - 150 = 150, and the cut-in ends once the count exceeds 300, so each new
            // user restarts the count at the beginning of the newest slot.
            b_SCREEN_CUTIN = true;
            ScreenCutInCount = 0;



        }
        /// <summary>
        /// Every active cut-in flag checks the incoming value against its own limit, and any number
        /// of them can fire in one write. When one ends it clears the user list, its flags and some
        /// locks. The nested ScreenCutInCount = 0 calls re-enter this setter while the ending flag
        /// is still set; the outer call then continues with the original value, which the last line
        /// stores. Nothing in this setter ends FEED_OUT1; only Initialize clears that flag.
        /// </summary>
        public int ScreenCutInCount
        {
            get { return _ScreenCutInCount; }
            set 
            {
                //SEEDカットイン処理（2009/02/10)
                if (b_SEED_CUTIN)
                {
                    // SEED ends once the count passes 120.
                    if (value > 120)
                    {
                        ScreenCutInUsers.Clear();
                        // This nested call runs before b_SEED_CUTIN is cleared, so it re-checks
                        // every active branch with value 0.
                        ScreenCutInCount = 0;
                        b_SCREEN_CUTIN = false;
                        b_SEED_CUTIN = false;
                        b_LOCK_CONTROL = false;
                        b_LOCK_GAME = false;
                        b_LOCK_SPECIAL = false;
                    }
                
                }
                //ゲームオーバーカットイン処理
                if (b_GAMEOVER_CUTIN)
                {
                    // GAME_OVER ends after 315.
                    if (value > 315)
                    {
                        ScreenCutInUsers.Clear();
                        ScreenCutInCount = 0;
                        b_SCREEN_CUTIN = false;
                        b_GAMEOVER_CUTIN = false;
                        b_LOCK_CONTROL = false;
                        b_LOCK_GAME = false;
                        b_LOCK_SPECIAL = false;
                    }
                }
                //バトルオーバーカットイン処理
                if (b_BATTLEOVER_CUTIN)
                {
                    // BATTLE_OVER lasts past 170 on ordinary stages and past 340 on the last boss
                    // stage.
                    if (BDF.Game_Stage.GameStageCount != BDF.Game_Stage.LastBossStageCount)
                    {
                        if (value > 170)
                        {
                            //カットイン終了
                            ScreenCutInUsers.Clear();
                            ScreenCutInCount = 0;
                            b_SCREEN_CUTIN = false;
                            b_BATTLEOVER_CUTIN = false;
                            b_LOCK_CONTROL = false;
                            b_LOCK_GAME = false;
                            b_LOCK_SPECIAL = false;
                        }
                    }
                    else
                    {
                        if (value > 340)
                        {
                            //カットイン終了
                            ScreenCutInUsers.Clear();
                            ScreenCutInCount = 0;
                            b_SCREEN_CUTIN = false;
                            b_BATTLEOVER_CUTIN = false;
                            b_LOCK_CONTROL = false;
                            b_LOCK_GAME = false;
                            b_LOCK_SPECIAL = false;
                        }
                    }
                }
                //READY-GOとBALLOONTRIPカットインの処理
                if (b_READYGO_CUTIN || b_BALLOONTRIP_CUTIN)
                {
                    // READY_GO and BALLOON_TRIP share a limit of 340 and are ended together.
                    if (value > 340)
                    {
                        //カットイン終了
                        ScreenCutInUsers.Clear();
                        ScreenCutInCount = 0;
                        b_SCREEN_CUTIN = false;
                        b_READYGO_CUTIN = false;
                        b_BALLOONTRIP_CUTIN = false;
                        b_LOCK_SPECIAL = false;
                        b_LOCK_CONTROL = false;
                        b_LOCK_GAME = false;
                    }
                }
                //FEED_OUT_CUTIN1(DEFLOG用やっつけ)
                if (b_FEEDOUT_CUTIN1)
                {
                }
                //けものカットイン
                if (b_Special_CUTIN)
                {
                    //プレイヤー要求ボイスと合っていないと速くなってしまう
                    if (value < ScreenCutInUsers.Count * MAX_KILLMSG_COUNT - MAX_KILLMSG_COUNT)
                    {
                        // Clamps the count up to the start of the last user's slot. With 3 users,
                        // any value below 300 becomes 300; the stored value then starts from
                        // there.
                        value = ScreenCutInUsers.Count * MAX_KILLMSG_COUNT - MAX_KILLMSG_COUNT;
                    }
                    // Ends after count * 150, e.g. past 450 with 3 users. b_LOCK_CONTROL is not
                    // touched here because CutinStart leaves it false for SPECIAL.
                    if (value > ScreenCutInUsers.Count * MAX_KILLMSG_COUNT)
                    {
                        ScreenCutInUsers.Clear();
                        ScreenCutInCount = 0;
                        b_READYGO_CUTIN = false;
                        b_SCREEN_CUTIN = false;
                        b_Special_CUTIN = false;
                        b_LOCK_SPECIAL = false;
                        //けものモードの場合はコントロール制御はしない
                        b_LOCK_GAME = false;
                    }
                }
                //ウォーニングカットイン
                if (b_Crisis_CUTIN)
                {
                    // CRISIS ends after 80; it clears LOCK_SPECIAL and LOCK_GAME, and CutinStart
                    // already left b_LOCK_CONTROL false for this type.
                    if (value > 80)
                    {
                        //カットイン終了
                        ScreenCutInUsers.Clear();
                        ScreenCutInCount = 0;
                        b_SCREEN_CUTIN = false;
                        b_Special_CUTIN = false;
                        //けものモードの場合はコントロール制御はしない
                        b_LOCK_SPECIAL = false;
                        b_LOCK_GAME = false;
                        b_Crisis_CUTIN = false;
                    }
                }
                //ルシファー覚醒カットイン
                if (b_LUCIFER_CUTIN)
                {
                    // The first two LUCIFER cut-ins end past 800; LUCIFER3 below runs until past
                    // 1000.
                    if (value > 800)
                    {
                        ScreenCutInUsers.Clear();
                        ScreenCutInCount = 0;
                        b_SCREEN_CUTIN = false;
                        b_LUCIFER_CUTIN = false;
                        b_LOCK_SPECIAL = false;
                        b_LOCK_CONTROL = false;
                        b_LOCK_GAME = false;
                    }
                }
                //ルシファー覚醒2カットイン
                if (b_LUCIFER2_CUTIN)
                {
                    if (value > 800)
                    {
                        ScreenCutInUsers.Clear();
                        ScreenCutInCount = 0;
                        b_SCREEN_CUTIN = false;
                        b_LUCIFER2_CUTIN = false;
                        b_LOCK_SPECIAL = false;
                        b_LOCK_CONTROL = false;
                        b_LOCK_GAME = false;
                    }
                }
                 //ルシファー覚醒3カットイン
                if (b_LUCIFER3_CUTIN)
                {
                    if (value > 1000)
                    {
                        ScreenCutInUsers.Clear();
                        ScreenCutInCount = 0;
                        b_SCREEN_CUTIN = false;
                        b_LUCIFER3_CUTIN = false;
                        b_LOCK_SPECIAL = false;
                        b_LOCK_CONTROL = false;
                        b_LOCK_GAME = false;
                    }
                }
                //なべあおじるカットイン
                if (b_AOJIRU_CUTIN)
                {
                    // AOJIRU ends after 800.
                    if (value > 800)
                    {
                        ScreenCutInUsers.Clear();
                        ScreenCutInCount = 0;
                        b_SCREEN_CUTIN = false;
                        b_AOJIRU_CUTIN = false;
                        b_LOCK_SPECIAL = false;
                        b_LOCK_CONTROL = false;
                        b_LOCK_GAME = false;
                    }
                }
                //来るぞ！カットイン
                if (b_HERECOMES_CUTIN)
                {
                    // Before ending, HERE_COMES schedules the boss appearance for the next stage,
                    // then sets the exit flag.
                    if (value > 850) //さくっと終了したいのでカウントを低めで終了、
                    {
                        // Each boss whose base stage equals the current stage gets its appear
                        // stage set to the next one. Example: GameStageCount 5 and
                        // MayaBossBASE_StageCount 5 sets MayaBossAppear_StageCount to 6. Several
                        // bosses can match in the same call.
                        if (BDF.Game_Stage.AojiruBossBASE_StageCount == BDF.Game_Stage.GameStageCount)
                        {
                            BDF.Game_Stage.AojiruBossAppear_StageCount = BDF.Game_Stage.GameStageCount + 1;
                        }
                        if (BDF.Game_Stage.MayaBossBASE_StageCount == BDF.Game_Stage.GameStageCount)
                        {
                            BDF.Game_Stage.MayaBossAppear_StageCount = BDF.Game_Stage.GameStageCount + 1;
                        }
                        if (BDF.Game_Stage.MiddleBossBASE_StageCount == BDF.Game_Stage.GameStageCount)
                        {
                            BDF.Game_Stage.MiddleBossAppear_StageCount = BDF.Game_Stage.GameStageCount + 1;
                        }
                        //ベルーナルだけ例外処理
                        if (BDF.Game_Stage.GameStageCount != BDF.Game_Stage.BerunaruBossStageCount)
                            BDF.Game_Stage.MiddleBossStageExitFlag = true;
                        // The exit flag is set just above on every stage except the Berunaru boss
                        // stage.
                        ScreenCutInUsers.Clear();
                        ScreenCutInCount = 0;
                        b_SCREEN_CUTIN = false;
                        b_HERECOMES_CUTIN = false;
                        b_LOCK_SPECIAL = false;
                        b_LOCK_CONTROL = false;
                        b_LOCK_GAME = false;
                    }
                }
                //さあ次はだれか…カットイン
                if (b_OMORI_CUTIN)
                {
                    // SOMORI ends after 900, MAYA after 800, BERU after 1100 and BERU2 after 500.
                    if (value > 900) //さくっと終了したいのでカウントを低めで終了、
                    {
                        ScreenCutInUsers.Clear();
                        ScreenCutInCount = 0;
                        b_OMORI_CUTIN = false;
                        b_SCREEN_CUTIN = false;
                        b_LOCK_SPECIAL = false;
                        b_LOCK_CONTROL = false;
                        b_LOCK_GAME = false;
                    }
                }
                //おいたわしや…カットイン
                if (b_MAYA_CUTIN)
                {
                    if (value > 800) //さくっと終了したいのでカウントを低めで終了、
                    {
                        ScreenCutInUsers.Clear();
                        ScreenCutInCount = 0;
                        b_MAYA_CUTIN = false;
                        b_SCREEN_CUTIN = false;
                        b_LOCK_SPECIAL = false;
                        b_LOCK_CONTROL = false;
                        b_LOCK_GAME = false;
                    }
                }
                //…我が名はベルーナル カットイン
                if (b_BERU_CUTIN)
                {
                    if (value > 1100) //さくっと終了したいのでカウントを低めで終了、
                    {
                        ScreenCutInUsers.Clear();
                        ScreenCutInCount = 0;
                        b_BERU_CUTIN = false;
                        b_SCREEN_CUTIN = false;
                        b_LOCK_SPECIAL = false;
                        b_LOCK_CONTROL = false;
                        b_LOCK_GAME = false;
                    }
                }
                //待たせたな… カットイン
                if (b_BERU2_CUTIN)
                {
                    if (value > 500) //さくっと終了したいのでカウントを低めで終了、
                    {
                        ScreenCutInUsers.Clear();
                        ScreenCutInCount = 0;
                        b_BERU2_CUTIN = false;
                        b_SCREEN_CUTIN = false;
                        b_LOCK_SPECIAL = false;
                        b_LOCK_CONTROL = false;
                        b_LOCK_GAME = false;
                    }
                }
                //クロック発動メッセージ カットイン
                if (b_CLOCK_OVER || b_CLOCK_UP)
                {
                    // Both clock messages end past 150 and are cleared together; b_LOCK_CONTROL is
                    // left alone, and CutinStart sets it false for both types.
                    if (value > MAX_KILLMSG_COUNT) //さくっと終了したいのでカウントを低めで終了、
                    {
                        ScreenCutInUsers.Clear();
                        ScreenCutInCount = 0;
                        b_SCREEN_CUTIN = false;
                        b_CLOCK_UP = false;
                        b_CLOCK_OVER = false;
                        b_LOCK_SPECIAL = false;
                        b_LOCK_GAME = false;
                    }
                }
                //Variable OK カットイン
                if (b_VARIABLE_OK)
                {
                    // VARIABLE_OK ends after 75; like the clock branch it clears only the special
                    // and game locks.
                    if (value > 75) //さくっと終了したいのでカウントを低めで終了、
                    {
                        ScreenCutInUsers.Clear();
                        ScreenCutInCount = 0;
                        b_VARIABLE_OK = false;
                        b_SCREEN_CUTIN = false;

                        b_LOCK_SPECIAL = false;
                        b_LOCK_GAME = false;
                    }
                }
                // Stores the value after any Special clamp, even when a branch above has just
                // ended its cut-in.
                _ScreenCutInCount = value; 
            }
        }

        /// <summary>
        /// The setter changes only the flag; it does not reset the count, the user list or the
        /// locks.
        /// </summary>
        public bool ScreenCutIN
        {
            get { return b_SCREEN_CUTIN; }
            set { b_SCREEN_CUTIN = value; }
        }
        public void CreateDragoonTexture(int direction)
        {
            // Builds the texture only when the slot is empty or its texture is lost, so repeated
            // calls reuse the existing one. direction must be 0 to 3, the array's size.
            if (DragoonTexture[direction] == null ||
                DragoonTexture[direction].IsLost)
            {
                //常に一つしかないので、しょりを分担するために、ここでビットマップを用意する
                DragoonTexture[direction] = new GlTexture();
                // Direction 2 gets a different color-key setting from directions 0, 1 and 3; the
                // key is set before Load.
                switch (direction)
                {
                    case 0:
                    case 1:
                    case 3:
                        DragoonTexture[direction].ColorKey.SetColorKey(0, 0);
                        break;
                    case 2:
                        DragoonTexture[2].ColorKey.SetColorKey(0, 100);
                        break;
                }
                // Example: direction 2 loads "./dat/special/dragoon02.png".
                DragoonTexture[direction].Load("./dat/special/dragoon0" + direction + ".png");
            }
        }

        /// <summary>
        /// Must be loaded (InitializeSurfaceLoad does this) before DrawBlendedUnicode renders the
        /// name textures.
        /// </summary>
        public Yanesdk.Draw.Font font24 = new Yanesdk.Draw.Font(); //Seed用フォント
        /// <summary>
        /// Filled by CreateDragoonTexture; Dispose calls Dispose on all four entries, so an empty
        /// slot would throw a NullReferenceException there.
        /// </summary>
        public Yanesdk.Draw.GlTexture[] DragoonTexture = new Yanesdk.Draw.GlTexture[4];

        /// <summary>
        /// The caption must be set before SetWindowCenter, because the handle lookup matches the
        /// window title. The color-depth argument is 32 in full-screen mode and 0 in windowed mode.
        /// </summary>
        public Game_Screen()
        {
            ScreenCenterID = BDF.Game_Battlers.MY_ID;
            window.SetCaption("BalloonDeFight'2007 -Final Legend-");
            if (BDF.Game_System.bFullScreenMode)
            {
                window.SetVideoMode(640, 480,32); 
            }
            else
            {
                window.SetVideoMode(640, 480, 0); 
            }
            SetWindowCenter();
        }

        /// <summary>
        /// Level 3 gives ShakeCount 6, i.e. six Shake calls with an offset and then a reset to
        /// zero.
        /// </summary>
        public void SetScreenShake(int shake_level)
        {
            ShakeCount = shake_level * 2;
        }
        /// <summary>
        /// Shakes only when the hit battler belongs to the player in ScreenCenterID; other players'
        /// hits are ignored.
        /// </summary>
        public void SetScreenShake(Game_Battler target, int shake_level)
        {
            if (target.USER.PLAYER_ID == ScreenCenterID)
            {
                ShakeCount = shake_level * 2;
            }
        }
        /// <summary>
        /// Each call picks a diagonal offset of twice the remaining count and counts down; once it
        /// reaches 0, each later call resets both offsets to 0.
        /// </summary>
        public void Shake()
        {
            if (ShakeCount > 0)
            {
                // Sign pattern by ShakeCount % 4: 0 is (-,-), 1 is (+,-), 2 is (+,+), 3 is (-,+).
                // Example: count 6 gives (+12,+12), then count 5 gives (+10,-10).
                int offsetX = ShakeCount * 2;
                int offsetY = ShakeCount * 2;
                switch (ShakeCount % 4)
                {
                    case 0:
                        offsetX *= -1;
                        offsetY *= -1;
                        break;
                    case 1:
                        offsetY *= -1;
                        break;
                    case 2:
                        break;
                        case 3:
                        offsetX *= -1;
                        break;
                }
                // Offsets are divided by Screen_Width (640) on both axes, so 12 pixels becomes
                // 0.01875.
                Screen.DrawContext.OffsetX = (float)offsetX / Screen_Width;
                Screen.DrawContext.OffsetY = (float)offsetY / Screen_Width;
                ShakeCount--;
            }
            else
            {
                Screen.DrawContext.OffsetX = 0;
                Screen.DrawContext.OffsetY = 0;
            }
        }
        public bool isBattlerView(Game_Battler gb, Game_Object o)
        {
            return true;
        }

        /// <summary>
        /// 指定キャラクターがウインドウ内に含まれているか？(指定座標とのみチェック）
        /// </summary>
        public bool isBattlerView(Game_Battler gb, int x, int y)
        {
            // Treats the battler as visible when, on each axis, at least one edge of its touch
            // rect lies within the view widened by the battler's base size on both sides. Example:
            // x 100, screen width 640 and base width 32 accept horizontal positions 68 to 772.
            bool Rx = false;
            bool Ry = false;
            // A negative view origin is clamped to 0 before the range test.
            if (x < 0) x = 0; //マイナス予防
            if (y < 0) y = 0; //マイナス予防
            if (gb.X2 + gb.chrTouchRect.Left >= x - gb.chrBaseRect.Width &
                gb.X2 + gb.chrTouchRect.Left <= x + BDF.Game_Screen.Screen.Width + gb.chrBaseRect.Width) Rx = true;
            if (gb.X2 + gb.chrTouchRect.Right >= x - gb.chrBaseRect.Width &
                gb.X2 + gb.chrTouchRect.Right <= x + BDF.Game_Screen.Screen.Width + gb.chrBaseRect.Width) Rx = true;
            if (gb.Y2 + gb.chrTouchRect.Top >= y - gb.chrBaseRect.Height &
                gb.Y2 + gb.chrTouchRect.Top <= y + BDF.Game_Screen.Screen.Height + gb.chrBaseRect.Height) Ry = true;
            if (gb.Y2 + gb.chrTouchRect.Bottom >= y - gb.chrBaseRect.Height &
                gb.Y2 + gb.chrTouchRect.Bottom <= y + BDF.Game_Screen.Screen.Height + gb.chrBaseRect.Height) Ry = true;
            // Both axes must pass; an overlap on only one axis returns false.
            if (Rx & Ry) return true; else return false;
        }


        /// <summary>
        /// Textures are disposed before the window that owns the screen they were created on.
        /// </summary>
        public void Dispose()
        {
            DragoonTexture[3].Dispose();
            DragoonTexture[2].Dispose();
            DragoonTexture[1].Dispose();
            DragoonTexture[0].Dispose();
            window.Dispose();
        }
    }
}

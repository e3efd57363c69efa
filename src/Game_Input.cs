/*
 * Turns keyboard and mouse input into the local user's eleven on/off key flags, and moves those
 * flags to and from strings of '0' and '1' that are sent between players. BDFKey maps keyboard
 * keys to flag slots, and ConvertNetworkKey copies them into the local user's PressKey and encodes
 * the result in NetworkKeyData. MouseInterfaceUpdate clamps the cursor and finds which of nine
 * cells it is in. MouseToKeyConvert then turns that cell's direction into the arrow slots plus the
 * left-button state. KeyInfomation_All and ResolveKeyInfo encode and decode the flags of several
 * users, skipping AI-controlled and disconnected ones.
 */
using System;
using System.Windows.Forms;
using Yanesdk;
using Yanesdk.Input;
using Yanesdk.Draw;

namespace BDF2007
{
    class Game_Input : IDisposable
    {
        /// <summary>
        /// Number of key slots each user has: the length of PressKey that is read, and the length
        /// of every encoded key string.
        /// </summary>
        public const int MAXKEYLIST = 11;
        /// <summary>Menu keys of the select screen, as BDFKey slots.</summary>
        public static class KEY
        {
            /// <summary>
            /// Slots 5 and 10 have no name here, but they are still read, encoded and bound in
            /// BDFKey.
            /// </summary>
            public const int CIRCLE = 0, UP = 1, DOWN = 2, LEFT = 3, RIGHT = 4, CROSS = 6, BTN_L = 7, BTN_R = 8, TRIANGLE = 9;
        }
        /// <summary>
        /// Last encoded state of the local user, one character per slot, with slot 0 first; starts
        /// as eleven '0's.
        /// </summary>
        public string NetworkKeyData;
        private int mx;
        private int my;
        private int MousePointerCell;
        private int _MousePointerFinnalyCell;
        /// <summary>
        /// Setting a cell also sets MouseDirection, clockwise from up: 2→0, 3→1, 6→2, 9→3, 8→4,
        /// 7→5, 4→6, 1→7. Any other value, such as 5, leaves the direction as it was.
        /// </summary>
        private int MousePointerFinnalyCell
        {
            get { return (_MousePointerFinnalyCell); }
            set
            {
                if (value == 2) MouseDirection = 0;
                if (value == 3) MouseDirection = 1;
                if (value == 6) MouseDirection = 2;
                if (value == 9) MouseDirection = 3;
                if (value == 8) MouseDirection = 4;
                if (value == 7) MouseDirection = 5;
                if (value == 4) MouseDirection = 6;
                if (value == 1) MouseDirection = 7;
                _MousePointerFinnalyCell = value;
            }
        }
        public int initX;
        public int initY;
        private Rect CliptMouseRect;
        public MouseInput mouse = new MouseInput();
        public BDFKey PlayerKey = new BDFKey();

        public bool RockonKeyPress = false;

        /// <summary>
        /// Size of the area the cursor is held in, centred on (initX, initY).
        /// </summary>
        public int MouseSensitive = 0;
        private bool[,] PermissionCell = new bool[16, 16];
        public int MouseDirection = 0;
        public Game_Input()
        {
            //取得キー情報配列を作る
            string k = "";
            for (int i = 0; i < MAXKEYLIST; i++)
            {
                k += "0";
            }
            this.NetworkKeyData = k;

            this.MouseSensitive = 240;
            this.initX = 320;
            this.initY = 240;
            // With the defaults (320, 240, 240) the values passed are 200, 120, 440, 360: half of
            // MouseSensitive on each side of the centre.
            this.CliptMouseRect = new Rect(this.initX - this.MouseSensitive / 2, this.initY - this.MouseSensitive / 2, this.initX + this.MouseSensitive / 2, this.initY + this.MouseSensitive / 2);

            this.MouseDirection = 0;
            this.MousePointerCell = 2;
            // Set through the property so that MouseDirection is also set from cell 2, which gives
            // 0 (up).
            this.MousePointerFinnalyCell = 2;
        }
        public void Dispose()
        {

        }

        //マウスベクター情報をキー入力処理に変換する
        public void MouseToKeyConvert()
        {
            Game_User g_user = BDF.Game_Users.MyUser;
            // AI-driven players get no mouse input at all, not even the button states below.
            if (BDF.Game_Battlers.Battler[g_user.PLAYER_ID].AI.AI_MODE) return;
            // Only sets flags to true and never clears them, so direction slots are 1 up, 2 down,
            // 3 left and 4 right, with diagonals setting two. For example, direction 3 (cell 9,
            // bottom-right) sets slots 2 and 4.
            switch (this.MouseDirection)
            {
                case 0:
                    g_user.PressKey[1] = true;
                    break;
                case 1:
                    g_user.PressKey[1] = true;
                    g_user.PressKey[4] = true;
                    break;
                case 2:
                    g_user.PressKey[4] = true;
                    break;
                case 3:
                    g_user.PressKey[2] = true;
                    g_user.PressKey[4] = true;
                    break;
                case 4:
                    g_user.PressKey[2] = true;
                    break;
                case 5:
                    g_user.PressKey[2] = true;
                    g_user.PressKey[3] = true;
                    break;
                case 6:
                    g_user.PressKey[3] = true;
                    break;
                case 7:
                    g_user.PressKey[1] = true;
                    g_user.PressKey[3] = true;
                    break;
            }

            // Slot 5 follows the left mouse button on every call, overwriting the keyboard value
            // for that slot.
            g_user.PressKey[5] = mouse.IsPress(MouseInput.Button.Left);

            // IsPush, not IsPress, so RockonKeyPress is true only on calls where the right button
            // counts as newly pushed.
            if (this.mouse.IsPush(MouseInput.Button.Right))
            {
                this.RockonKeyPress = true;
            }
            else
            {
                this.RockonKeyPress = false;
            }

        }

        //マウスカーソルが同じコマに入っていることを確認する
        private void MouseCursolOver(int cell)
        {
        }
        private void SetFinnalyCell(int cell)
        {
            this.MousePointerFinnalyCell = cell;
        }
        //マウスが入っているコマ番号を調べる
        private void GetPointerCell()
        {
            // The area is split into a 3×3 grid numbered like a keypad read from the top: 1 2 3 /
            // 4 5 6 / 7 8 9. The top and bottom rows use columns of 1/6, 4/6 and 1/6 of the width.
            // The middle row uses thirds of the width and the band from 1/6 to 5/6 of the height.
            if (this.mx >= this.CliptMouseRect.Left & this.mx <= this.CliptMouseRect.Left + this.CliptMouseRect.Width / 6)
            {
                if (this.my >= this.CliptMouseRect.Top & this.my <= this.CliptMouseRect.Top + this.CliptMouseRect.Height / 3)
                {
                    this.MousePointerCell = 1;
                    SetFinnalyCell(this.MousePointerCell);
                    return;
                }
            }
            if (this.mx >= this.CliptMouseRect.Left + this.CliptMouseRect.Width / 6 & this.mx <= this.CliptMouseRect.Left + this.CliptMouseRect.Width / 6 * 5)
            {
                if (this.my >= this.CliptMouseRect.Top & this.my <= this.CliptMouseRect.Top + this.CliptMouseRect.Height / 3)
                {
                    this.MousePointerCell = 2;
                    SetFinnalyCell(this.MousePointerCell);
                    return;
                }
            }
            if (this.mx >= this.CliptMouseRect.Left + this.CliptMouseRect.Width / 6 * 5 & this.mx <= this.CliptMouseRect.Left + this.CliptMouseRect.Width / 6 * 6 + 1)
            {
                if (this.my >= this.CliptMouseRect.Top & this.my <= this.CliptMouseRect.Top + this.CliptMouseRect.Height / 3)
                {
                    this.MousePointerCell = 3;
                    SetFinnalyCell(this.MousePointerCell);
                    return;
                }
            }

            // The middle row's band overlaps the top and bottom rows. Because the checks run in
            // order and each match returns, the top row wins where they overlap above. For
            // example, with a height of 240, a y of 60 above Top is in cell 1, 2 or 3, not 4, 5 or
            // 6.
            if (this.mx >= this.CliptMouseRect.Left & this.mx <= this.CliptMouseRect.Left + this.CliptMouseRect.Width / 3)
            {
                if (this.my >= this.CliptMouseRect.Top + this.CliptMouseRect.Height / 6 & this.my <= this.CliptMouseRect.Top + this.CliptMouseRect.Height / 6 * 5)
                {
                    this.MousePointerCell = 4;
                    SetFinnalyCell(this.MousePointerCell);
                    return;
                }
            }
            if (this.mx >= this.CliptMouseRect.Left + this.CliptMouseRect.Width / 3 & this.mx <= this.CliptMouseRect.Left + this.CliptMouseRect.Width / 3 * 2)
            {
                if (this.my >= this.CliptMouseRect.Top + this.CliptMouseRect.Height / 6 & this.my <= this.CliptMouseRect.Top + this.CliptMouseRect.Height / 6 * 5)
                {
                    // The centre cell does not pass through SetFinnalyCell, so the last direction
                    // stays in effect while the cursor rests in the middle.
                    this.MousePointerCell = 5;
                    return;
                }
            }
            if (this.mx >= this.CliptMouseRect.Left + this.CliptMouseRect.Width / 3 * 2 & this.mx <= this.CliptMouseRect.Left + this.CliptMouseRect.Width / 3 * 3 + 1)
            {
                if (this.my >= this.CliptMouseRect.Top + this.CliptMouseRect.Height / 6 & this.my <= this.CliptMouseRect.Top + this.CliptMouseRect.Height / 6 * 5)
                {
                    this.MousePointerCell = 6;
                    SetFinnalyCell(this.MousePointerCell);
                    return;
                }
            }

            if (this.mx >= this.CliptMouseRect.Left & this.mx <= this.CliptMouseRect.Left + this.CliptMouseRect.Width / 6)
            {
                if (this.my >= this.CliptMouseRect.Top + this.CliptMouseRect.Height / 3 * 2 & this.my <= this.CliptMouseRect.Top + this.CliptMouseRect.Height / 3 * 3 + 1)
                {
                    this.MousePointerCell = 7;
                    SetFinnalyCell(this.MousePointerCell);
                    return;
                }
            }
            if (this.mx >= this.CliptMouseRect.Left + this.CliptMouseRect.Width / 6 & this.mx <= this.CliptMouseRect.Left + this.CliptMouseRect.Width / 6 * 5)
            {
                if (this.my >= this.CliptMouseRect.Top + this.CliptMouseRect.Height / 3 * 2 & this.my < this.CliptMouseRect.Top + this.CliptMouseRect.Height / 3 * 3 + 1)
                {
                    this.MousePointerCell = 8;
                    SetFinnalyCell(this.MousePointerCell);
                    return;
                }
            }
            if (this.mx >= this.CliptMouseRect.Left + this.CliptMouseRect.Width / 6 * 5 & this.mx <= this.CliptMouseRect.Left + this.CliptMouseRect.Width / 6 * 6 + 1)
            {
                if (this.my >= this.CliptMouseRect.Top + this.CliptMouseRect.Height / 3 * 2 & this.my <= this.CliptMouseRect.Top + this.CliptMouseRect.Height / 3 * 3 + 1)
                {
                    this.MousePointerCell = 9;
                    SetFinnalyCell(this.MousePointerCell);
                    return;
                }
            }
        }
        //マウスの位置情報を取得して、3*3の範囲内に収める
        public void MouseCriptUpdate()
        {
            // Reads the cursor of the shared BDF.Game_Input instance, clamps it to the edges of
            // the area, and writes it back so the pointer itself cannot leave the area.
            BDF.Game_Input.mouse.GetPos(out this.mx, out this.my);
            if (this.mx < this.CliptMouseRect.Left)
            {
                this.mx = this.CliptMouseRect.Left;
            }
            if (this.mx > this.CliptMouseRect.Left + this.CliptMouseRect.Width)
            {
                this.mx = this.CliptMouseRect.Left + this.CliptMouseRect.Width;
            }
            if (this.my < this.CliptMouseRect.Top)
            {
                this.my = this.CliptMouseRect.Top;
            }
            if (this.my > this.CliptMouseRect.Top + this.CliptMouseRect.Height)
            {
                this.my = this.CliptMouseRect.Top + this.CliptMouseRect.Height;
            }
            BDF.Game_Input.mouse.SetPos(this.mx, this.my);
        }
        public void MouseInterfaceUpdate()
        {
            // Clamping must run first so that GetPointerCell only ever tests points inside the
            // grid.
            MouseCriptUpdate();
            GetPointerCell();
        }
        /// <summary>
        /// 全てのユーザーのキー情報を取得します。
        /// </summary>
        public string KeyInfomation_All
        {
            get
            {
                string information = "";
                // Users are taken in index order, and entries are comma-separated with no trailing
                // comma. For example, a single human user holding slots 0 and 5 gives
                // "10000100000". Slots with no battler, and AI battlers, add nothing.
                for (int i = 0; BDF.Game_Users.GetUsersCount() > i; i++)
                {
                    if (BDF.Game_Battlers.Battler[i] != null)
                    {
                        if (!BDF.Game_Battlers.Battler[i].AI.AI_MODE)
                        {
                            if (information != "") information += ",";
                            for (int j = 0; j < MAXKEYLIST; j++)
                            {
                                if (BDF.Game_Users.User[i].PressKey[j])
                                {
                                    information += "1";
                                }
                                else
                                {
                                    information += "0";
                                }
                            }
                        }
                    }
                }
                return information;
            }
        }
        public void ConvertNetworkKey()
        {
            Game_User g_user = BDF.Game_Users.MyUser;
            string k = "";
            for (int i = 0; i < MAXKEYLIST; i++)
            {
                // While a battle scene exists, slots 1–5 (directions and slot 5) keep their
                // current values, such as those set from the mouse, instead of being read from the
                // keyboard. All other slots, and every slot outside battle, come from PlayerKey.
                if (BDF.Scene_Battle_Object == null || !(i >= 1 & i <= 5))
                {
                    g_user.PressKey[i] = BDF.Game_Input.PlayerKey.IsPress(i);
                }
                k += (g_user.PressKey[i] ? "1" : "0");
            }
            this.NetworkKeyData = k;
        }
        /// <summary>
        /// Encodes PressKey as it stands, without reading the keyboard, so flags set elsewhere are
        /// carried into NetworkKeyData unchanged.
        /// </summary>
        public void ConvertRecord_to_NetworkKey()
        {
            Game_User g_user = BDF.Game_Users.MyUser;
            string k = "";
            for (int i = 0; i < MAXKEYLIST; i++)
            {
                k += (g_user.PressKey[i] ? "1" : "0");
            }
            this.NetworkKeyData = k;
        }
        public void SetUserKey(Game_User gu, string press_keys)
        {
            for (int i = 0; i < MAXKEYLIST; i++)
            {
                // Needs at least MAXKEYLIST characters, or Substring throws. Any character other
                // than '1' becomes false.
                gu.PressKey[i] = (press_keys.Substring(i, 1) == "1" ? true : false);
            }
        }
        public void ResolveKeyInfo(string ResolveKey)
        {
            string[] s_key;
            string info = ResolveKey;
            // Pieces are taken as '|'-separated, one per connected user in user order.
            s_key = info.Split('|');
            int minus = 0;
            for (int i = 0; BDF.Game_Users.GetUsersCount() > i; i++)
            {
                // minus counts the disconnected users up to and including this one, so i - minus
                // is this user's piece index. For example, if user 1 of 0–2 is disconnected, user
                // 0 reads piece 0 and user 2 reads piece 1.
                if (BDF.Game_Users.User[i].ConnectionOut) minus += 1;

                for (int l = 0; l < MAXKEYLIST; l++)
                {
                    if (BDF.Game_Users.User[i].ConnectionOut == false)
                    {
                        if (BDF.Game_Battlers.Battler[i].AI.AI_MODE == false)
                        {
                            // AI users are not written but still use up their piece index, because
                            // minus counts only disconnected users.
                            BDF.Game_Users.User[i].PressKey[l] = (s_key[i - minus].Substring(l, 1) == "1" ? true : false);
                        }
                    }
                }
            }
        }

    }
}
/// <summary>
/// Keyboard binding used by Game_Input.PlayerKey: each AddKey call links one key code on device 0,
/// the keyboard added first, to a slot. Slots 1–4 each get two keys, so IsPress(i) on those slots
/// reflects either key.
/// </summary>
public class BDFKey : Yanesdk.Input.VirtualKey
{
    /// <summary>
    /// キー情報設定
    /// </summary>
    public BDFKey()
    {
        Yanesdk.Input.KeyBoardInput key_board = new Yanesdk.Input.KeyBoardInput();
        this.AddDevice(key_board); // 入力デバイス

        this.AddKey(0, 0, 122); // Z
        this.AddKey(1, 0, 264); // テンキー8
        this.AddKey(1, 0, 273); // 上
        this.AddKey(2, 0, 258); // テンキー2
        this.AddKey(2, 0, 274); // 下
        this.AddKey(3, 0, 260); // テンキー4
        this.AddKey(3, 0, 276); // 左
        this.AddKey(4, 0, 262); // テンキー6
        this.AddKey(4, 0, 275); // 右
        this.AddKey(5, 0, 32); // Space
        this.AddKey(6, 0, 120); // X
        this.AddKey(7, 0, 97); // A
        this.AddKey(8, 0, 115); // S
        this.AddKey(9, 0, 99); // C
        this.AddKey(10, 0, 118); // V
    }
}

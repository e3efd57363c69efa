/*
 * Runs the lobby form, whose three paths all end in StartGame. Offline play builds a single user
 * with ID 0 at once. Hosting opens a session on PORT; every 100 ms it accepts joins, reads
 * packets, drops the entries of closed connections and resends the member list when it changes.
 * Joining connects to the typed address and, on the same timer, watches for loss, a kick or the
 * host's start signal. The host's start applies the form's settings, fixes the style, builds the
 * game users and sends the start packet.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BDF2007
{
    /// <summary>
    /// The lobby. Offline play (single, balloon trip) starts at once; a host opens a session and
    /// lists who joins, then starts with the chosen style and settings; a client joins a host and
    /// starts when the host does. Every start hands over to Scene_Main, which ends the program.
    /// </summary>
    public class frmRobby : Form
    {
        /// <summary>
        /// Kept as text because both session calls take the port as a string.
        /// </summary>
        public const string PORT = "5974";

        private TextBox txtName;
        private TextBox txtAddress;
        private ComboBox cmbStyle;
        private NumericUpDown numStage;
        private NumericUpDown numBaseCost;
        private NumericUpDown numMultiCost;
        private NumericUpDown numSyncSpeed;
        private CheckBox chkFullScreen;
        private CheckBox chkTopMost;
        private CheckBox chkEasy;
        private CheckBox chkChaos;
        private CheckBox chkMiso;
        private CheckBox chkExtreme;
        private CheckBox chkDebug;
        private Button btnSingle;
        private Button btnTrip;
        private Button btnHost;
        private Button btnJoin;
        private Button btnStart;
        private ListBox lstMembers;
        private Label lblStatus;
        private Timer timer1;

        /// <summary>The lobby list as last shown and sent.</summary>
        private string shownList = "";

        public frmRobby()
        {
            InitializeComponent();
        }

        #region フォーム

        /// <summary>
        /// Places the controls top to bottom, moving y down one row at a time. The check boxes go
        /// two per row, so seven take four rows of 24 within the 100-pixel step. The member list on
        /// the right is sized from the final y, and Start stays disabled until hosting begins.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtName = new TextBox();
            this.txtAddress = new TextBox();
            this.cmbStyle = new ComboBox();
            this.numStage = new NumericUpDown();
            this.numBaseCost = new NumericUpDown();
            this.numMultiCost = new NumericUpDown();
            this.numSyncSpeed = new NumericUpDown();
            this.chkFullScreen = new CheckBox();
            this.chkTopMost = new CheckBox();
            this.chkEasy = new CheckBox();
            this.chkChaos = new CheckBox();
            this.chkMiso = new CheckBox();
            this.chkExtreme = new CheckBox();
            this.chkDebug = new CheckBox();
            this.btnSingle = new Button();
            this.btnTrip = new Button();
            this.btnHost = new Button();
            this.btnJoin = new Button();
            this.btnStart = new Button();
            this.lstMembers = new ListBox();
            this.lblStatus = new Label();
            this.timer1 = new Timer();
            this.SuspendLayout();

            int y = 12;
            AddLabel("名前", 12, y); this.txtName.SetBounds(110, y, 160, 20);
            y += 28;
            AddLabel("ホストのアドレス", 12, y); this.txtAddress.SetBounds(110, y, 160, 20);
            this.txtAddress.Text = "127.0.0.1";
            y += 28;
            AddLabel("スタイル", 12, y); this.cmbStyle.SetBounds(110, y, 160, 20);
            this.cmbStyle.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbStyle.Items.AddRange(new object[] { "MULTI", "VSMODE", "SURVIVAL", "DEATHMATCH" });
            this.cmbStyle.SelectedIndex = 0;
            y += 28;
            AddNumber("開始ステージ", this.numStage, 1, 21, 1, y); y += 28;
            AddNumber("コスト(VS)", this.numBaseCost, 100, 9999, 1000, y); y += 28;
            AddNumber("コスト(MULTI)", this.numMultiCost, 100, 9999, 1000, y); y += 28;
            AddNumber("同期速度", this.numSyncSpeed, 1, 10, 1, y); y += 28;

            CheckBox[] checks = { chkFullScreen, chkTopMost, chkEasy, chkChaos, chkMiso, chkExtreme, chkDebug };
            string[] names = { "フルスクリーン", "最前面", "イージー", "カオス", "ミソツッコミ", "エクストリーム", "当たり判定デバッグ" };
            for (int i = 0; i < checks.Length; i++)
            {
                checks[i].Text = names[i];
                checks[i].SetBounds(12 + (i % 2) * 140, y + (i / 2) * 24, 136, 22);
                this.Controls.Add(checks[i]);
            }
            y += 100;

            this.btnSingle.Text = "SINGLE PLAY";
            this.btnSingle.SetBounds(12, y, 125, 26);
            this.btnSingle.Click += new EventHandler(this.btnSingle_Click);
            this.btnTrip.Text = "BALLOON TRIP";
            this.btnTrip.SetBounds(145, y, 125, 26);
            this.btnTrip.Click += new EventHandler(this.btnTrip_Click);
            y += 32;
            this.btnHost.Text = "ホスト";
            this.btnHost.SetBounds(12, y, 80, 26);
            this.btnHost.Click += new EventHandler(this.btnHost_Click);
            this.btnJoin.Text = "参加";
            this.btnJoin.SetBounds(100, y, 80, 26);
            this.btnJoin.Click += new EventHandler(this.btnJoin_Click);
            this.btnStart.Text = "開始";
            this.btnStart.SetBounds(190, y, 80, 26);
            this.btnStart.Enabled = false;
            this.btnStart.Click += new EventHandler(this.btnStart_Click);

            this.lstMembers.SetBounds(290, 12, 180, y + 14);
            y += 34;
            this.lblStatus.SetBounds(12, y, 458, 20);

            this.timer1.Interval = 100;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);

            this.ClientSize = new Size(482, y + 28);
            this.Controls.AddRange(new Control[] { txtName, txtAddress, cmbStyle, btnSingle, btnTrip, btnHost, btnJoin, btnStart, lstMembers, lblStatus });
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmRobby";
            this.Text = "ロビー";
            this.ResumeLayout(false);
        }

        private void AddLabel(string text, int x, int y)
        {
            Label l = new Label();
            l.Text = text;
            // Moved down 3 pixels so the text lines up with the box beside it.
            l.SetBounds(x, y + 3, 96, 20);
            this.Controls.Add(l);
        }

        /// <summary>
        /// Minimum and Maximum are set before Value because NumericUpDown refuses a value outside
        /// its range, and its default maximum of 100 would reject 1000.
        /// </summary>
        private void AddNumber(string text, NumericUpDown n, int min, int max, int value, int y)
        {
            AddLabel(text, 12, y);
            n.Minimum = min;
            n.Maximum = max;
            n.Value = value;
            n.SetBounds(110, y, 160, 20);
            this.Controls.Add(n);
        }

        #endregion

        /// <summary>An empty name is refused.</summary>
        private bool CheckName()
        {
            // The text is trimmed, so a name of spaces alone counts as empty.
            if (txtName.Text.Trim().Length > 0) return true;
            MessageBox.Show("名前を入力してください。", "BDF2007");
            return false;
        }

        /// <summary>The settings that Scene_Main reads and GOSELECT carries to the clients.</summary>
        private void ApplySettings()
        {
            // Only offline play and the host's start call this; a client that joins never copies
            // its own boxes into Game_System.
            BDF.Game_System.bFullScreenMode = chkFullScreen.Checked;
            BDF.Game_System.BDFWindowTopMost = chkTopMost.Checked;
            BDF.Game_System.GameStageInitialCount = (int)numStage.Value;
            BDF.Game_System.BASE_COST = (int)numBaseCost.Value;
            BDF.Game_System.MULTI_BASE_COST = (int)numMultiCost.Value;
            BDF.Game_System.NETWORK_SYNC_SPEED = (int)numSyncSpeed.Value;
            BDF.Game_System.bSysEasyMode = chkEasy.Checked;
            BDF.Game_System.bSysChaosMode = chkChaos.Checked;
            BDF.Game_System.bSysMisoTukkomi = chkMiso.Checked;
            BDF.Game_System.bSysExtreme = chkExtreme.Checked;
        }

        private string MyEntry()
        {
            // The entry has the form name@flag@flag@flag, each flag printed as True or False;
            // ShowList shows only the part before the first @.
            return txtName.Text.Trim() + "@" + BDF.Game_System.GetLuciferFlag + "@" + BDF.Game_System.GetBerunaruFlag + "@" + BDF.Game_System.GetMelvirixFlag;
        }

        #region オフライン

        private void btnSingle_Click(object sender, EventArgs e)
        {
            StartOffline(BDFPacket.GameStyle.SingleMode);
        }

        private void btnTrip_Click(object sender, EventArgs e)
        {
            StartOffline(BDFPacket.GameStyle.BalloonTrip);
        }

        private void StartOffline(BDFPacket.GameStyle style)
        {
            if (!CheckName()) return;
            ApplySettings();
            BDF.BDFPacket.Game_Style = (int)style;
            // The only user, ID 0, carries the same unlock flags that MyEntry would send.
            BDF.Game_Users.User.Add(new Game_User(txtName.Text.Trim(), 0, BDF.Game_System.GetLuciferFlag, BDF.Game_System.GetBerunaruFlag, BDF.Game_System.GetMelvirixFlag));
            BDF.Game_Users.MY_ID = 0;
            StartGame();
        }

        #endregion

        #region ホスト

        private void btnHost_Click(object sender, EventArgs e)
        {
            if (!CheckName()) return;
            BDFResult res = BDF.BDFPacket.CreateServerSession(PORT);
            if (res != BDFResult.NoError)
            {
                lblStatus.Text = "ホストを開けません: " + res;
                return;
            }
            // Key 0 is the host's own entry; HostUpdate prunes only keys above 0, so it is never
            // removed.
            BDF.BDFPacket.RobbyList.Add(0, MyEntry());
            // Joins are accepted only in this mode (BDFPacket's CtoS_ROBBY_CONNECT_INFO).
            BDF.BDFPacket.Game_Mode = (int)BDFPacket.GameMode.BattleMode;
            // Locks the name, offline, host and join controls; Start is enabled only on this host
            // path.
            LockButtons(true);
            btnStart.Enabled = true;
            lblStatus.Text = "ホスト中: ポート " + PORT + " で参加を待っています";
            ShowList();
            timer1.Start();
        }

        private void HostUpdate()
        {
            // Accepts waiting joins first, then reads the packets that have arrived.
            BDF.BDFPacket.ListenUpdate();
            try
            {
                BDF.BDFPacket.GetPacketData();
            }
            catch (ArgumentOutOfRangeException)
            {
                // A client left while no game users exist yet: its entry is dropped below.
            }
            // Keys are gathered first and removed afterwards, because the list can't be changed
            // while its keys are being enumerated.
            List<long> gone = new List<long>();
            foreach (long key in BDF.BDFPacket.RobbyList.Keys)
                if (key > 0 && !BDF.BDFPacket.cntHandlesList.Contains(key)) gone.Add(key);
            foreach (long key in gone) BDF.BDFPacket.RobbyList.Remove(key);
            // Sends only when the list differs from the one last shown, so clients don't get the
            // same list on every tick.
            if (ShowList()) SendList();
        }

        private void SendList()
        {
            BDF.BDFPacket.Send(BDF.BDFPacket.CreatePacket(BDFPacket.PacketInfo.StoC_ROBBY_FLASH_INFO, string.Join(",", BDF.BDFPacket.RobbyList.Values)));
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            // HostUpdate stops first, so no join can land after the game users are built.
            timer1.Stop();
            ApplySettings();
            // Combo indexes 0 to 3 map to multi, VS, survival and death match; single and trip are
            // started only from the offline buttons.
            BDF.BDFPacket.Game_Style = cmbStyle.SelectedIndex == 0 ? (int)BDFPacket.GameStyle.MultiMode
                : cmbStyle.SelectedIndex == 1 ? (int)BDFPacket.GameStyle.VSMode
                : cmbStyle.SelectedIndex == 2 ? (int)BDFPacket.GameStyle.Survival
                : (int)BDFPacket.GameStyle.DeathMatch;
            // The final list goes out before the users are built and before the start packet that
            // carries the style number.
            SendList();
            BDF.BDFPacket.CreateGameUsers();
            BDF.BDFPacket.Send(BDF.BDFPacket.CreatePacket(BDFPacket.PacketInfo.StoC_ROBBY_GOSELECT_SCENE, BDF.BDFPacket.Game_Style.ToString()));
            StartGame();
        }

        #endregion

        #region クライアント

        private void btnJoin_Click(object sender, EventArgs e)
        {
            if (!CheckName()) return;
            lblStatus.Text = "接続中...";
            // Paints the status text now, since the form won't repaint until this handler returns.
            lblStatus.Refresh();
            BDFResult res = BDF.BDFPacket.CreateClientSession(txtAddress.Text.Trim(), PORT);
            if (res != BDFResult.NoError)
            {
                lblStatus.Text = "接続できません: " + res;
                MessageBox.Show("ホストに接続できませんでした。(" + res + ")", "BDF2007");
                return;
            }
            BDF.BDFPacket.Send(BDF.BDFPacket.CreatePacket(BDFPacket.PacketInfo.CtoS_ROBBY_CONNECT_INFO, txtName.Text.Trim()));
            LockButtons(true);
            lblStatus.Text = "参加しました。ホストの開始を待っています";
            timer1.Start();
        }

        private void ClientUpdate()
        {
            bool lost;
            try
            {
                lost = BDF.BDFPacket.GetPacketData();
            }
            catch (NullReferenceException)
            {
                // GetPacketData clears the game window's topmost state, which the lobby doesn't have yet.
                lost = true;
            }
            // On a loss or a kick: stop polling, close the session, clear the kick flag and the
            // list, and unlock the buttons so the user can try again.
            if (lost || BDF.BDFPacket.bServerKick)
            {
                timer1.Stop();
                BDF.BDFPacket.DISCONNECT();
                BDF.BDFPacket.bServerKick = false;
                BDF.BDFPacket.RobbyList.Clear();
                ShowList();
                LockButtons(false);
                lblStatus.Text = "ホストから切断されました";
                MessageBox.Show(lost ? "ホストとの接続が切れました。" : "ホストに参加を断られました。", "BDF2007");
                return;
            }
            ShowList();
            // The host's start signal moves this client into the game without calling
            // ApplySettings.
            if (BDF.BDFPacket.bGO_SELECT_SCENE) StartGame();
        }

        #endregion

        private void timer1_Tick(object sender, EventArgs e)
        {
            // bServerMode decides whether this tick runs the host or the client side.
            if (BDF.BDFPacket.bServerMode) HostUpdate();
            else ClientUpdate();
        }

        private void LockButtons(bool locked)
        {
            // btnStart isn't set here; only btnHost_Click enables it.
            txtName.Enabled = btnSingle.Enabled = btnTrip.Enabled = btnHost.Enabled = btnJoin.Enabled = !locked;
        }

        /// <summary>Shows RobbyList; true when it changed since last shown.</summary>
        private bool ShowList()
        {
            // Compares the joined entries with the last text shown, so the ListBox is rebuilt only
            // on a change; the same result tells the host whether to resend.
            string now = string.Join(",", BDF.BDFPacket.RobbyList.Values);
            if (now == shownList) return false;
            shownList = now;
            lstMembers.Items.Clear();
            foreach (string entry in BDF.BDFPacket.RobbyList.Values) lstMembers.Items.Add(entry.Split('@')[0]);
            return true;
        }

        /// <summary>
        /// Hands over to the game on this thread: the lobby is hidden and its timer stopped first,
        /// because the game's loops pump no lobby events and its message boxes would fire the timer.
        /// </summary>
        private void StartGame()
        {
            timer1.Stop();
            this.Hide();
            // The hit-check debug window opens only when its box is ticked, and it is handed to
            // BDF.Debug.
            if (chkDebug.Checked)
            {
                frmLineDebug debugForm = new frmLineDebug();
                debugForm.Show();
                BDF.Debug.DebugingLineForm = debugForm;
            }
            BDF.Scene_Main_Object = new Scene_Main();
            // The game runs inside this call, on the lobby's thread.
            BDF.Scene_Main_Object.Run();
        }
    }
}

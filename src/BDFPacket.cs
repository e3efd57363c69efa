/*
 * Builds, parses and acts on the text packets a server and its clients exchange from lobby through
 * character select, battle and results, and runs the blocking waits that keep them in step.
 * CreatePacket mostly puts a scene code, command code and byte count before the payload.
 * GetPacketData reads pending packets and hands each to AnalyzePacket, which parses that header,
 * updates game state and may reply. The wait methods loop on GetPacketData until handler-set flags
 * or SyncUserCount show the other side answered. In battle, clients send keys each sync frame, the
 * server returns everyone's keys with a position checksum, and a mismatch brings a full state
 * snapshot.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.Windows.Forms;


namespace BDF2007
{
    /// <summary>
    /// Holds both sides of the protocol in one object. The inherited bServerMode and bClientMode
    /// flags choose which branches of the send, receive and wait methods run. The code reaches the
    /// live instance through BDF.BDFPacket as well as through this.
    /// </summary>
    class BDFPacket : BDFSkyNet
    {
        /// <summary>
        /// 同期信号再構築を行うのは？
        /// </summary>
        public bool bServerSyncOut = false;        //同期再構築が生じた場合
        /// <summary>
        /// サーバ側が同期済みであることを保持するフラグ
        /// </summary>
        public bool bServerReadyLock = false;      //サーバ側が同期済みであることを保持するフラグ

        /// <summary>
        /// ロビー番組表
        /// </summary>
        public Dictionary<long, string> RobbyList = new Dictionary<long, string>();
        /// <summary>
        /// RobbyList values have the form field@flag@flag@flag. On the server they are keyed by
        /// connection handle, plus the server's own entry under a key of 0 or below, as
        /// CreateGameUsers expects. On a client they are keyed by list position after
        /// StoC_ROBBY_FLASH_INFO. FlushRobbyList is reset at the start of every AnalyzePacket call
        /// and is set only when a join or a list refresh changed RobbyList during that call.
        /// </summary>
        public bool FlushRobbyList = false;

        /// <summary>
        /// 同期信号の再構築を行った回数
        /// </summary>
        /// <remarks>
        /// #20を超えると再構成タイムが出現する。
        /// </remarks>
        public int SyncOutCount = 0;                //同期信号の再構築を行った回数
        /// <summary>
        /// Once SyncOutCount exceeds 20, on the 21st snapshot exchange, the code flags
        /// SyncOutReStartGame, drops the battle scene and sets GoSceneBattle on the main scene. On
        /// the server this happens when the request arrives; on a client, when the snapshot
        /// arrives.
        /// </summary>
        private const int MAXSyncOutLimit = 20;     //どんだけ通信落ち込むねん

        /// <summary>
        /// ローカル処理、ネットワーク送信において、同期が出来なかった為ゲームを停止した事を表す
        /// </summary>
        private bool SyncOut = false;               //ローカル処理、
        
        /// <summary>
        /// Per-round counter of client acknowledgements. AnalyzePacket increments it and adds the
        /// sender to SyncPlayerIDList for CtoS_BATTLE_MODE_OK, CtoS_SENDMAP, CtoS_STAFFROLL_END and
        /// the first current-frame key packet from each player. The server wait loops compare it
        /// with cntHandlesList.Count and then reset both.
        /// </summary>
        public int SyncUserCount = 0;               //通信状況把握用
        /// <summary>
        /// Only the key-data handler consults this list, so a client's repeated key resends for the
        /// same frame are counted once.
        /// </summary>
        public List<int> SyncPlayerIDList = new List<int>();     //通信状況把握用

        /// <summary>
        /// 配信限界回数
        /// </summary> 
        public int SyncWaitLimit = 0;               //配信限界回数

        /// <summary>
        /// クライアント側の同期済みフラグ
        /// </summary>
        public bool bClient_SyncInitializeDataStopper = false;    //クライアント側の同期済みフラグ

        /// <summary>
        /// Raised after a client has applied the StoC_ROBBY_GOSELECT_SCENE settings and created its
        /// user list; nothing in this class clears it.
        /// </summary>
        public bool bGO_SELECT_SCENE;               //セレクトシーンにいったかどうかのフラグ

        /// <summary>
        /// Holds a GameStyle value as an int. The server sends it first in
        /// StoC_ROBBY_GOSELECT_SCENE and appends it again to StoC_RESULT_DECIDE, and clients
        /// overwrite their copy from both.
        /// </summary>
        public int Game_Style;                      //ゲームスタイル
        /// <summary>
        /// Holds a GameMode value. AnalyzePacket accepts lobby joins only while it is BattleMode.
        /// </summary>
        public int Game_Mode;
        /// <summary>
        /// Number of passes between resends of the last key broadcast: passes of 4 ms in
        /// ServerSyncStopper and of 16 ms in ServerSyncBattleWait.
        /// </summary>
        public int RE_SEND_SERVER = 45;
        /// <summary>
        /// Number of passes in ClientSyncStopper between resends of this client's keys.
        /// ClientSyncStopper may adjust it after a round, keeping it between 1 and 10.
        /// </summary>
        public int RE_SEND_CLIENT = 3;

        /// <summary>
        /// Cleared at the start of each ClientSyncStopper round. It is set once the server's key
        /// packet for the current frame has been applied, which ends that round's wait.
        /// </summary>
        public bool bClient_SyncStopper;

        /// <summary>
        /// Set when the server announces the end of the game. A connection loss that GetPacketData
        /// notices afterwards then shows no message and does not return true.
        /// </summary>
        public bool bExitService = false;

        /// <summary>
        /// Progress marker written while a snapshot is applied, included in the
        /// NullReferenceException report of AnalyzePacket. It is -1 until the first snapshot and
        /// keeps its last value between packets.
        /// </summary>
        private int debugPoint = -1;

        //最適化シリーズ
        public NetworkOptimiza optimiza = new NetworkOptimiza();
	    /// <summary>
	    /// Created anew each time the server builds StoC_SENDMAP. The seed drawn from it, 0 to
	    /// 4999, is stored in ServerRandomSeed and sent along, so server and receiving clients
	    /// share it.
	    /// </summary>
	    private System.Random r;


        /// <summary>
        /// Last key payload the server broadcast, in the form keys/checksum/frame, which
        /// StoC_ReSendKeys repeats unchanged. Until the first broadcast it is empty, and clients
        /// ignore an empty StoC_SYNC_SET_KEYDATAS.
        /// </summary>
        private string BeforeSendKeyData = "";
        private Game_Battler gb;

        /// <summary>
        /// Values run from 0 to 5 in declaration order. The Game_Style == 0 checks in the server
        /// key senders therefore mean SingleMode, in which no key broadcast is made.
        /// </summary>
        public enum GameStyle : int
        {
            SingleMode,
            MultiMode,
            VSMode,
            BalloonTrip,
            Survival,
            DeathMatch,
        }

        /// <summary>Game_Mode values the scenes set: 1 select, 2 battle (the lobby accepts joins in 2).</summary>
        public enum GameMode : int
        {
            /// <summary>
            /// GetPacketData broadcasts StoC_SELECT_CLIENT_CLOSE for a lost client in RobbyMode and
            /// StoC_SYNC_CLIENT_OUT in BattleMode.
            /// </summary>
            RobbyMode = 1,
            BattleMode = 2,
        }

        /// <summary>The styles in which the sea hunter appears.</summary>
        public enum GAMESTYLE : int
        {
            /// <summary>
            /// These alias GameStyle members, so ALBATROSU equals 2 and LANPAKU equals 5 when
            /// compared with Game_Style.
            /// </summary>
            ALBATROSU = GameStyle.VSMode,
            LANPAKU = GameStyle.DeathMatch,
        }

        /// <summary>
        /// Each command is one character written right after the scene code. CreatePacket switches
        /// on the command alone, so codes must stay distinct across all scenes. AnalyzePacket looks
        /// for each command under the scene code it was sent with.
        /// </summary>
        public class PacketInfo
        {
            public const string CtoS_ROBBY_CONNECT_INFO = "0";
            public const string StoC_ROBBY_FLASH_INFO = "1";
            public const string StoC_ROBBY_GOSELECT_SCENE = "2";
            public const string StoC_SELECT_GOBATTLE_SCENE = "3";
            public const string StoC_ROBBY_OUT = "4";
            public const string StoC_SEND_PLAYER_ID = "5";
            //*********************同期****************************
            public const string CtoS_SYNC_SEND_KEYDATAS = "8";
            public const string StoC_SYNC_SET_KEYDATAS = "9";
            public const string StoC_SYNC_CLIENT_OUT = "A";
            public const string CtoS_SYNC_CLIENT_OUT = "B";
            public const string StoC_EXIT_GAME = "C";
            public const string StoC_RESULT_CLIENT_OUT = "D";
            //*****************************************************
            public const string CtoS_SELECT_CHOOSE_CHR = "E";
            public const string StoC_SELECT_CHOOSE_CHR = "F";
            public const string CtoS_SELECT_CLIENT_CLOSE = "G";
            public const string StoC_SELECT_CLIENT_CLOSE = "H";
            public const string CtoS_SELECT_DECIDE_CHR = "I";
            public const string StoC_SELECT_DECIDE_CHR = "J";
            public const string CtoS_JOIN_USER = "K";
            public const string StoC_JOIN_USER = "L";
            /// <summary>
            /// ゲームマップ決定コマンド
            /// </summary>
            public const string StoC_SENDMAP = "M";
            public const string CtoS_SENDMAP = "N";
            public const string CtoS_SELECT_CANCEL_CHR = "O";
            public const string StoC_SELECT_CANCEL_CHR = "P";
            public const string CtoS_RESULT_DECIDE = "Q";
            public const string StoC_RESULT_DECIDE = "R";
            public const string StoC_RESULT_GOSELECT_SCENE = "S";
            public const string CtoS_STAFFROLL_END = "Y";
            public const string CtoS_RESULT_CLIENT_CLOSE = "T";
            public const string StoC_RESULT_CLIENT_CLOSE = "U";
            //ゲーム実行内同期信号
            public const string CtoS_BATTLE_SYNC_OVER = "V";
            public const string StoC_BATTLE_SYNC_OVER = "W";
            public const string StoC_BATTLE_SERVERREADY = "X";
            public const string CtoS_BATTLE_MODE_OK = "Z";
        }
        //****************シーンコード*************
        /// <summary>
        /// ロビーシーン
        /// </summary>
        public const string PACKET_SCENEROBBY = "1";
        /// <summary>
        /// セレクトシーン
        /// </summary>
        public const string PACKET_SCENESELECT = "2";
        /// <summary>
        /// ゲーム同期シーン
        /// </summary>
        public const string PACKET_SYNC = "3";
        /// <summary>
        /// リザルトシーン
        /// </summary>
        public const string PACKET_SCENERESULT = "4";
        /// <summary>
        /// ゼロ
        /// </summary>
        public const string PACKET_ZERO = "0";
        /// <summary>
        /// Server-side state snapshot, rebuilt by CreateSyncInfomation at the end of each server
        /// key round. StoC_BATTLE_SYNC_OVER sends the copy from the latest round.
        /// </summary>
        public string SyncInfomation;

        /// <summary>
        /// Writes each non-null battler as 16 underscore-separated fields and joins battlers with
        /// '/'. The field order must match indexes 0 to 15 that the StoC_BATTLE_SYNC_OVER handler
        /// reads. For example, a record starting '2_120_80' and ending '_3' is player 2 at X 120, Y
        /// 80 with chosen battler 3.
        /// </summary>
        private void CreateSyncInfomation()
        {
            SyncInfomation = "";
            foreach (Game_Battler gb in BDF.Game_Battlers.Battler)
            {
                if (gb != null)
                {
                    // The separator is added before every record except the first, so the text has
                    // no leading or trailing '/'.
                    if (SyncInfomation != "") SyncInfomation += "/";
                    SyncInfomation = SyncInfomation
                                + gb.PLAYER_ID                      //0
                                + "_" + gb.X
                                + "_" + gb.Y
                                + "_" + gb.VectorX
                                + "_" + gb.VectorY
                                + "_" + gb.VectorForceX
                                + "_" + gb.VectorForceY
                                + "_" + gb.GBalloon.BalloonCount
                                + "_" + gb.Status_Damage
                                + "_" + gb.Damage_Value
                                + "_" + gb.Status_PIYORI
                                + "_" + gb.PIYORI_Value
                                + "_" + gb.Status_Dead
                                + "_" + gb.Status_DeadFlight
                                + "_" + gb.MonzetuGage
                                + "_" + gb.USER.ChooseBattlerNumber;                 //15
                }
                // A NUL character anywhere after the first position aborts with an exception
                // carrying the frame count and the text. The check runs after each record is
                // appended, and nothing here catches it.
                if (SyncInfomation.IndexOf('\0') > 0)
                {
                    throw new Exception("不正な同期データです。 FC:" + BDF.Game_System.framecount +  "\r\n" + SyncInfomation);
                }
            }
        }

        /// <summary>
        /// バトル中にユーザが一人になってしまって強制ゲーム終了する必要があるかどうか
        /// </summary>
        /// <returns></returns>
        public bool chkDisableGameContinue()
        {
            // Looks only at the current user count. MultiMode, VSMode and DeathMatch end when
            // exactly one user remains, Survival only when none remain, and SingleMode and
            // BalloonTrip never end through this check.
            bool res = false;
            if (BDF.BDFPacket.Game_Style == (int)GameStyle.MultiMode)
            {
                if (BDF.Game_Users.GetUsersCount() == 1)
                {
                    res = true;
                }
            }

            if (BDF.BDFPacket.Game_Style == (int)GameStyle.Survival)
            {
                if (BDF.Game_Users.GetUsersCount() == 0)
                {
                    res = true;
                }
            }

            if (BDF.BDFPacket.Game_Style == (int)GameStyle.VSMode)
            {
                if (BDF.Game_Users.GetUsersCount() == 1)
                {
                    res = true;
                }
            }

            if (BDF.BDFPacket.Game_Style == (int)GameStyle.DeathMatch)
            {
                if (BDF.Game_Users.GetUsersCount() == 1)
                {
                    res = true;
                }
            }
            //バグらしき動作が見られるので最難関ボタン
            if (res)
            {
               // A true result also clears the top-most window before the caller acts on it.
               BDF.Game_Screen.ClearTopMostWindow();
            }
            return res;
        }

        /// <summary>
        /// 與えられた16進数文字列を圧縮する
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public string HexCompress(string data)
        {
            // Maps 40 fixed lowercase hex strings to the single letters G to Z and g to z. None of
            // these letters is a hex digit, so compressed and uncompressed values can share one
            // field. Any other input comes back unchanged: '200' becomes 'G', while '1f' stays
            // '1f'.
            string res = data;
            switch (data)
            {
                case "200": res = "G"; break;
                case "40": res = "H"; break;
                case "280": res = "I"; break;
                case "80": res = "J"; break;
                case "120": res = "K"; break;
                case "240": res = "L"; break;
                case "2a0": res = "M"; break;
                case "140": res = "N"; break;
                case "100": res = "O"; break;
                case "220": res = "P"; break;
                case "a0": res = "Q"; break;
                case "60": res = "R"; break;
                case "260": res = "S"; break;
                case "180": res = "T"; break;
                case "160": res = "U"; break;
                case "1a0": res = "V"; break;
                case "202": res = "W"; break;
                case "222": res = "X"; break;
                case "480": res = "Y"; break;
                case "242": res = "Z"; break;
                case "440": res = "g"; break;
                case "600": res = "h"; break;
                case "282": res = "i"; break;
                case "500": res = "j"; break;
                case "81": res = "k"; break;
                case "680": res = "l"; break;
                case "208": res = "m"; break;
                case "42": res = "n"; break;
                case "62": res = "o"; break;
                case "290": res = "p"; break;
                case "90": res = "q"; break;
                case "a2": res = "r"; break;
                case "48": res = "s"; break;
                case "41": res = "t"; break;
                case "201": res = "u"; break;
                case "250": res = "v"; break;
                case "281": res = "w"; break;
                case "82": res = "x"; break;
                case "262": res = "y"; break;
                case "204": res = "z"; break;
                default: break;
            }
            return res;
        }

        public string HexDeCompress(string data)
        {
            // Exact inverse of the HexCompress table. Anything that is not one of the 40 mapped
            // letters, plain hex included, is returned as is, so an uncompressed value still
            // parses.
            string res = data;
            switch (data)
            {
                case "G": res = "200"; break;
                case "H": res = "40"; break;
                case "I": res = "280"; break;
                case "J": res = "80"; break;
                case "K": res = "120"; break;
                case "L": res = "240"; break;
                case "M": res = "2a0"; break;
                case "N": res = "140"; break;
                case "O": res = "100"; break;
                case "P": res = "220"; break;
                case "Q": res = "a0"; break;
                case "R": res = "60"; break;
                case "S": res = "260"; break;
                case "T": res = "180"; break;
                case "U": res = "160"; break;
                case "V": res = "1a0"; break;
                case "W": res = "202"; break;
                case "X": res = "222"; break;
                case "Y": res = "480"; break;
                case "Z": res = "242"; break;
                case "g": res = "440"; break;
                case "h": res = "600"; break;
                case "i": res = "282"; break;
                case "j": res = "500"; break;
                case "k": res = "81"; break;
                case "l": res = "680"; break;
                case "m": res = "208"; break;
                case "n": res = "42"; break;
                case "o": res = "62"; break;
                case "p": res = "290"; break;
                case "q": res = "90"; break;
                case "r": res = "a2"; break;
                case "s": res = "48"; break;
                case "t": res = "41"; break;
                case "u": res = "201"; break;
                case "v": res = "250"; break;
                case "w": res = "281"; break;
                case "x": res = "82"; break;
                case "y": res = "262"; break;
                case "z": res = "204"; break;
                default: break;
            }
            return res;
        }

		/// <summary>
		/// キーを圧縮する
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
        public string KeyCompress(string key)
        {
            // Each comma-separated part is a string of binary digits. It is parsed in base 2,
            // written as lowercase hex, passed through HexCompress and rejoined with commas.
            // Example: '01000000000' is 512, hex '200', sent as 'G'. A part with non-binary digits
            // throws FormatException to the caller.
            string res = "";
            if (key.IndexOf(',') > 0)
            {
                string[] dataList = key.Split(',');
                for (int cnt = 0; cnt < dataList.Length; cnt++)
                {
                    if (res != "") res += ",";
                    res += HexCompress(Convert.ToString(Convert.ToInt32(dataList[cnt], 2), 16));
                }
            }
            else
            {
                res = HexCompress(Convert.ToString(Convert.ToInt32(key, 2), 16));
            }

            // Only server output goes through optimiza.ConvertKeyset, and only a client's
            // KeyDeCompress runs AnalyzeOptimiza. That transform therefore applies to
            // server-to-client key packets alone.
            if (bServerMode)
            {
                res = optimiza.ConvertKeyset(res);
            }

            return res;
        }

		/// <summary>
		/// キーを解凍する
		/// </summary>
		/// <param name="key">キーデータ</param>
		/// <returns>解凍されたキーデータが返る</returns>
        public string KeyDeCompress(string key)
        {

            // Reverses KeyCompress. Each part is expanded by HexDeCompress, parsed as hex and
            // written back as binary left-padded to 11 digits: 'G' gives '200', then 512, then
            // '01000000000'. Parts are rejoined with '|' rather than ','.
            string res = "";
            if (bClientMode)
            {
                key = optimiza.AnalyzeOptimiza(key);
            }

            try
            {
                if (key.IndexOf(',') > 0)
                {
                    var dataList = key.Split(',');
                    for (int cnt = 0; cnt < dataList.Length; cnt++)
                    {
                        if (res != "") res += "|";
                        var a = Convert.ToString(Convert.ToInt32(HexDeCompress(dataList[cnt]), 16), 2);
                        res += a.PadLeft(11, '0');
                    }
                }
                else
                {
                    res = Convert.ToString(Convert.ToInt32(HexDeCompress(key), 16), 2);
                    res = res.PadLeft(11, '0');
                }
                // SetKeyset receives the key as it was after AnalyzeOptimiza, and only when every
                // part parsed, because a FormatException jumps past it.
                if (bClientMode)
                {
                    optimiza.SetKeyset(key);
                }
            }
            catch (FormatException e)
            {
                // A part that is not hex is shown in a message box. The parts decoded before it
                // are still returned, joined as usual, and a single bad key yields an empty
                // string.
                MessageBox.Show(e.Message + "\n" + key, "FormatException KeyDeCompress");
            }

            return res;
        }
	
        /// <summary>
        /// パケット作成メソッド
        /// </summary>
        public string CreatePacket(string packet, string data)
        {
            // Builds scene code, command and a two-character byte count, then appends the payload.
            // Several commands first extend the payload with values the receiving handler reads by
            // position, and the byte count covers the extended payload. Payloads over 9999
            // characters throw before anything is built.
            if (data.Length > 9999) throw new Exception();
            string res = "";
            switch (packet)
            {
                //ROBBY_CONNECT_INFO
                case PacketInfo.CtoS_ROBBY_CONNECT_INFO:
                    // Appends 16 and three local flags. The server's handler compares field 1 with
                    // 16, quotes it in its protocol error, and stores fields 0, 2, 3 and 4 in
                    // RobbyList.
                    data = data + "@" + 16 + "@" + BDF.Game_System.GetLuciferFlag + "@" + BDF.Game_System.GetBerunaruFlag + "@" + BDF.Game_System.GetMelvirixFlag;
                    res = PACKET_SCENEROBBY + PacketInfo.CtoS_ROBBY_CONNECT_INFO + GetStringLength(data);
                    break;

                case PacketInfo.StoC_ROBBY_FLASH_INFO:
                    res = PACKET_SCENEROBBY + PacketInfo.StoC_ROBBY_FLASH_INFO + GetStringLength(data);
                    break;

                case PacketInfo.StoC_ROBBY_GOSELECT_SCENE:
                    // The receiver reads split[0], the game style passed in as data, through
                    // split[8], the sync speed. The order of the appended values must match the
                    // parse in AnalyzePacket.
                    data = data + "@" + BDF.Game_System.BASE_COST + "@" + BDF.Game_System.MULTI_BASE_COST + "@" + BDF.Game_System.GameStageInitialCount
                                + "@" + BDF.Game_System.bSysMisoTukkomi + "@" + BDF.Game_System.bSysEasyMode + "@" + BDF.Game_System.bSysChaosMode + "@" + BDF.Game_System.bSysExtreme + "@" + BDF.Game_System.NETWORK_SYNC_SPEED;
                    res = PACKET_SCENEROBBY + PacketInfo.StoC_ROBBY_GOSELECT_SCENE + GetStringLength(data);
                    break;

                case PacketInfo.StoC_SEND_PLAYER_ID:
                    res = PACKET_SCENEROBBY + PacketInfo.StoC_SEND_PLAYER_ID + GetStringLength(data);
                    break;

                case PacketInfo.StoC_ROBBY_OUT:
                    res = PACKET_SCENEROBBY + PacketInfo.StoC_ROBBY_OUT + GetStringLength(data);
                    break;

                case PacketInfo.StoC_SELECT_GOBATTLE_SCENE:     //ゲーム(戦闘シーン)に行きますヶ
                    res = PACKET_SCENESELECT + PacketInfo.StoC_SELECT_GOBATTLE_SCENE + GetStringLength(data);
                    break;

                //君が気になった
                case PacketInfo.CtoS_SELECT_CHOOSE_CHR:
                    res = PACKET_SCENESELECT + PacketInfo.CtoS_SELECT_CHOOSE_CHR + GetStringLength(data);
				    break;

                case PacketInfo.StoC_SELECT_CHOOSE_CHR:
                    res = PACKET_SCENESELECT + PacketInfo.StoC_SELECT_CHOOSE_CHR + GetStringLength(data);
                    break;

                //君に決めるぅぅっ
                case PacketInfo.CtoS_SELECT_DECIDE_CHR:
                    res = PACKET_SCENESELECT + PacketInfo.CtoS_SELECT_DECIDE_CHR + GetStringLength(data);
                    break;

                case PacketInfo.StoC_SELECT_DECIDE_CHR:
                    res = PACKET_SCENESELECT + PacketInfo.StoC_SELECT_DECIDE_CHR + GetStringLength(data);
                    break;

                case PacketInfo.CtoS_SELECT_CANCEL_CHR:
                    res = PACKET_SCENESELECT + PacketInfo.CtoS_SELECT_CANCEL_CHR + GetStringLength(data);
                    break;

                case PacketInfo.StoC_SELECT_CANCEL_CHR:
                    res = PACKET_SCENESELECT + PacketInfo.StoC_SELECT_CANCEL_CHR + GetStringLength(data);
                    break;

                case PacketInfo.CtoS_SELECT_CLIENT_CLOSE:
                    res = PACKET_SCENESELECT + PacketInfo.CtoS_SELECT_CLIENT_CLOSE + GetStringLength(data);
                    break;

                case PacketInfo.StoC_SELECT_CLIENT_CLOSE:
                    res = PACKET_SCENESELECT + PacketInfo.StoC_SELECT_CLIENT_CLOSE + GetStringLength(data);
                    break;

                //TOBATTLE
                case PacketInfo.CtoS_BATTLE_MODE_OK:
                    res = PACKET_SYNC + PacketInfo.CtoS_BATTLE_MODE_OK + GetStringLength(data);
                    break;

                case PacketInfo.CtoS_SYNC_SEND_KEYDATAS:
                    // Appends the sender's id. Unlike other commands, this one gets only a
                    // hexadecimal byte count from GetStringLength1, with no scene or command code.
                    data = data + "@" + BDF.Game_Battlers.MY_ID;
                    res = GetStringLength1(data);
                    break;

                case PacketInfo.StoC_SYNC_SET_KEYDATAS:
                    res = PACKET_SYNC + PacketInfo.StoC_SYNC_SET_KEYDATAS + GetStringLength(data);
                    break;

                case PacketInfo.StoC_SYNC_CLIENT_OUT:   //ユーザーが回線切断したらサーバから送る
                    res = PACKET_SYNC + PacketInfo.StoC_SYNC_CLIENT_OUT + GetStringLength(data);
                    break;

                case PacketInfo.CtoS_SYNC_CLIENT_OUT:
                    res = PACKET_SYNC + PacketInfo.CtoS_SYNC_CLIENT_OUT + GetStringLength(data);
                    break;

                case PacketInfo.StoC_EXIT_GAME:
                    res = PACKET_SYNC + PacketInfo.StoC_EXIT_GAME + GetStringLength(data);
                    break;

                case PacketInfo.StoC_SENDMAP:
                    {
                        // The seed drawn here is also kept as the server's own ServerRandomSeed,
                        // so server and clients that apply StoC_SENDMAP use the same value.
                        r = new System.Random();
                        BDF.Game_System.ServerRandomSeed = r.Next(5000);
                        data = data + "@" + BDF.Game_System.ServerRandomSeed;
                        data = data + "@" + BDF.Game_System.ServerDamageBase;
                        res = PACKET_SYNC + PacketInfo.StoC_SENDMAP + GetStringLength(data);
                    }
                    break;

                case PacketInfo.CtoS_SENDMAP:
                    res = PACKET_SYNC + PacketInfo.CtoS_SENDMAP + GetStringLength(data);
                    break;

                case PacketInfo.CtoS_BATTLE_SYNC_OVER:
                    res = PACKET_SYNC + PacketInfo.CtoS_BATTLE_SYNC_OVER + GetStringLength(data);
                    break;

                case PacketInfo.StoC_BATTLE_SYNC_OVER:
                    // Header length and body come from SyncInfomation rather than from data. The
                    // shown caller passes an empty data, so the result is just the snapshot
                    // packet.
                    res = PACKET_SYNC + PacketInfo.StoC_BATTLE_SYNC_OVER + GetStringLength(SyncInfomation) + SyncInfomation;
                    break;

                case PacketInfo.StoC_BATTLE_SERVERREADY:
                    res = PACKET_SYNC + PacketInfo.StoC_BATTLE_SERVERREADY + GetStringLength(data);
                    break;

                //STROLLEND
                case PacketInfo.CtoS_STAFFROLL_END:
                    res = PACKET_SCENERESULT + PacketInfo.CtoS_STAFFROLL_END + GetStringLength(data);
                    break;

                //WAIT_GO_NEXT_STAGE先にボタン押した奴が松
                case PacketInfo.StoC_RESULT_GOSELECT_SCENE:
                    res = PACKET_SCENERESULT + PacketInfo.StoC_RESULT_GOSELECT_SCENE + GetStringLength(data);
                    break;

                //決めた。終わり。
                case PacketInfo.CtoS_RESULT_DECIDE:
                    res = PACKET_SCENERESULT + PacketInfo.CtoS_RESULT_DECIDE + GetStringLength(data);
                    break;

                case PacketInfo.StoC_RESULT_DECIDE:
                    // The style is appended with '/' to match the StoC_RESULT_DECIDE handler,
                    // which reads the user id at index 0 and the style at index 1.
                    data = data + "/" + BDF.BDFPacket.Game_Style;
                    res = PACKET_SCENERESULT + PacketInfo.StoC_RESULT_DECIDE + GetStringLength(data);
                    break;

                case PacketInfo.CtoS_RESULT_CLIENT_CLOSE:
                    res = PACKET_SCENERESULT + PacketInfo.CtoS_RESULT_CLIENT_CLOSE + GetStringLength(data);
                    break;

                case PacketInfo.StoC_RESULT_CLIENT_CLOSE:
                    res = PACKET_SCENERESULT + PacketInfo.StoC_RESULT_CLIENT_CLOSE + GetStringLength(data);
                    break;
            }
            // A command with no case leaves res empty, so only the data comes back, with no
            // header.
            return res + data;
        }

        /// <summary>
        /// パケット解析メソッド
        /// </summary>
        /// <param name="packet"></param>
        public void AnalyzePacket(string packet,long handle)
        {
            // Parses the header CreatePacket wrote, then dispatches on scene and then on command.
            // Handlers may send replies or call GetPacketData again, so this method can run nested
            // inside itself. The handle identifies the sender only for lobby joins.
            string scene = "";
            string commands = "";
            string data = "";
            int length = 0;

	        string[] split; 
	        string key;

            int cnt;
            long FC;
            string[] datasplit;
        string[] datasplit2;
            int PlayerID;

            Game_Battler gb;

            try
            {
                FlushRobbyList = false;

                // Client key packets carry no scene code, so a leading 'C' identifies them; their
                // length is one character at index 1 and their data starts at index 2. Packets
                // built with a scene code start with '1' to '4' instead.
                if (packet.Substring(0, 1) == "C")
                {
                    scene = PACKET_SYNC;
                    commands = PacketInfo.CtoS_SYNC_SEND_KEYDATAS;
                    length = STConverter.StToDecimal(packet.Substring(1, 1));
                    if (length > 0)
                    {
                        data = packet.Substring(2, packet.Length - 2);
                    }
                }
                else
                {
                    FlushRobbyList = false;

                    scene = packet.Substring(0, 1);
                    commands = packet.Substring(1, 1);
                    // Scene is at index 0, command at 1, the two-character length at 2 to 3, and
                    // data from 4. The length only decides whether data is read; the rest of the
                    // packet is then taken whole. A packet shorter than 4 characters throws
                    // ArgumentOutOfRangeException, which lands in the ArgumentException handler.
                    length = STConverter.StToDecimal(packet.Substring(2, 2));
                    if (length > 0)
                    {
                        data = packet.Substring(4, packet.Length - 4);
                    }
                }

                switch (scene)
                {
                    //シーンロビー
                    case PACKET_SCENEROBBY:
                        switch (commands)
                        {
                            //ROBBY_CONNECT_INFO
                            case PacketInfo.CtoS_ROBBY_CONNECT_INFO:
                                split = data.Split('@');
                                // Outside BattleMode, or when the protocol number differs, the
                                // sender gets StoC_ROBBY_OUT with a reason. A handle already
                                // present in RobbyList makes Dictionary.Add throw
                                // ArgumentException, reported below with no reply sent.
                                if (Game_Mode == (int)GameMode.BattleMode)
                                {
                                    if (split[1] == "16")
                                    {
                                        RobbyList.Add(handle, split[0] + "@" + split[2] + "@" + split[3] + "@" + split[4]);
                                        Send(handle, CreatePacket(PacketInfo.StoC_SEND_PLAYER_ID, handle.ToString()));
                                        FlushRobbyList = true;
                                    }
                                    else
                                    {
                                        Send(handle, CreatePacket(PacketInfo.StoC_ROBBY_OUT, "Protocol Error!! Server is " + 16 + " Client is" + split[1]));
                                    }
                                }
                                else
                                {
                                    Send(handle, CreatePacket(PacketInfo.StoC_ROBBY_OUT, "Server is PlayingGame!!"));
                                }
                                break;
                            case PacketInfo.StoC_ROBBY_OUT:
                                // Only raises bServerKick; the reason text in data is not used
                                // here.
                                bServerKick = true;
                                break;
                            case PacketInfo.StoC_ROBBY_FLASH_INFO:
                                FlushRobbyList = true;
                                // The list is rebuilt from scratch, keyed 0, 1, 2 and so on in
                                // received order. A client's CreateGameUsers later numbers its
                                // users by enumerating this list.
                                RobbyList.Clear();
                                foreach (string nam in data.Split(','))
                                {
                                    RobbyList.Add(RobbyList.Count, nam);
                                }
                                break;
                            //STOC_SEND_PLAYER_ID
                            case PacketInfo.StoC_SEND_PLAYER_ID:
                                // Overwrites MY_ID. A joining client first receives its connection
                                // handle here, and later the user number that the server's
                                // CreateGameUsers sends.
                                BDF.Game_Users.MY_ID = int.Parse(data);
                                break;

                            case PacketInfo.StoC_ROBBY_GOSELECT_SCENE:
                                split = data.Split('@');
                                System.Diagnostics.Debug.Assert(split != null, "StoC_ROBBY_GOSELECT_SCENE:送信データがぬるぽ orz");
                                // Fields must arrive in the order CreatePacket appends them.
                                // bool.Parse accepts the 'True' and 'False' text that string
                                // concatenation of a bool produces on the server. Missing fields
                                // throw IndexOutOfRangeException, which is reported below.
                                Game_Style = int.Parse(split[0]);
                                BDF.Game_System.BASE_COST = int.Parse(split[1]);
                                BDF.Game_System.MULTI_BASE_COST = int.Parse(split[2]);
                                BDF.Game_System.GameStageInitialCount = int.Parse(split[3]);
                                BDF.Game_System.bSysMisoTukkomi = bool.Parse(split[4]);
                                BDF.Game_System.bSysEasyMode = bool.Parse(split[5]);
                                BDF.Game_System.bSysChaosMode = bool.Parse(split[6]);
                                BDF.Game_System.bSysExtreme = bool.Parse(split[7]);
                                BDF.Game_System.NETWORK_SYNC_SPEED = int.Parse(split[8]);
                                // Users are created only after the style, costs and flags are set;
                                // then bGO_SELECT_SCENE is raised.
                                CreateGameUsers();

                                bGO_SELECT_SCENE = true;
                                break;
                            default: break;
                        }
                        break;
                    //シーンセレクト
                    case PACKET_SCENESELECT:
                        switch (commands)
                        {
                            //STOC_SELECT_GOBATTLE_SCENE
                            case PacketInfo.StoC_SELECT_GOBATTLE_SCENE:
                                {
                                    BDF.Scene_Select_Object.GotoBattleGame = true;
                                }
                                break;

                            case PacketInfo.CtoS_SELECT_CHOOSE_CHR:
                                split = data.Split('@');
                                // data is user@battler. The user's battler slot is replaced with a
                                // new battler of the chosen number, the choice is rebroadcast
                                // unchanged, and the user's record remembers the number.
                                BDF.Game_Battlers.Battler[int.Parse(split[0])] = BDF.Game_Battlers.GetBattler(int.Parse(split[1]), int.Parse(split[0]));
                                Send(BDF.BDFPacket.CreatePacket(PacketInfo.StoC_SELECT_CHOOSE_CHR, data));
                                BDF.Game_Users.User[int.Parse(split[0])]._ChooseBattlerNumber = int.Parse(split[1]);
                                break;

                            case PacketInfo.StoC_SELECT_CHOOSE_CHR:
                                split = data.Split('@');
                                BDF.Game_Battlers.Battler[int.Parse(split[0])] = BDF.Game_Battlers.GetBattler(int.Parse(split[1]), int.Parse(split[0]));
                                BDF.Game_Users.User[int.Parse(split[0])]._ChooseBattlerNumber = int.Parse(split[1]);
                                break;

                            //CTOS_SELECT_DECIDE_CHR
                            case PacketInfo.CtoS_SELECT_DECIDE_CHR:
                                split = data.Split('@');
                                // data is user@battler@team. GetBattler takes the battler number
                                // first and the user second. The decision sets that battler's
                                // user's team, marks the user ready, and is rebroadcast.
                                gb = BDF.Game_Battlers.GetBattler(int.Parse(split[1]), int.Parse(split[0]));
                                gb.USER.TeamID = int.Parse(split[2]);
                                gb.USER.bResult_Ready = true;
                                Send(BDF.BDFPacket.CreatePacket(PacketInfo.StoC_SELECT_DECIDE_CHR, data));
                                break;

                            //STOC_SELECT_DECIDE_CHR
                            case PacketInfo.StoC_SELECT_DECIDE_CHR:
                                // Only a client applies the echoed decision; the server applied it
                                // already when handling the CtoS form.
                                if (bClientMode)
                                {
                                    split = data.Split('@');
                                    gb = BDF.Game_Battlers.GetBattler(int.Parse(split[1]), int.Parse(split[0]));
                                    gb.USER._ChooseBattlerNumber = int.Parse(split[1]);
                                    gb.USER.TeamID = int.Parse(split[2]);
                                    gb.USER.bResult_Ready = true;
                                }
                                break;

                            case PacketInfo.CtoS_SELECT_CANCEL_CHR:
                                // Both cancel handlers do nothing while no select scene exists.
                                // The server's version leaves bResult_Ready as it is, while the
                                // client's version clears it.
                                if (BDF.Scene_Select_Object != null)
                                {
                                    split = data.Split('@');
                                    gb = BDF.Game_Battlers.Battler[int.Parse(split[0])];
                                    BDF.Scene_Select_Object.Sprite_Select.CancelBattler(gb.USER);
                                    Send(BDF.BDFPacket.CreatePacket(PacketInfo.StoC_SELECT_CANCEL_CHR, data));
                                }
                                break;

                            case PacketInfo.StoC_SELECT_CANCEL_CHR:
                                if (BDF.Scene_Select_Object != null)
                                {
                                    split = data.Split('@');
                                    gb = BDF.Game_Battlers.Battler[int.Parse(split[0])];
                                    BDF.Scene_Select_Object.Sprite_Select.CancelBattler(gb.USER);
                                    gb.USER.bResult_Ready = false;
                                }
                                break;
                            //ユーザ抜け
                            case PacketInfo.CtoS_SELECT_CLIENT_CLOSE:   //ユーザーが終了ボタン押したらサーバに送る
                                // data is the leaver's user number. The server marks that user
                                // through its battler, erases user data and rebroadcasts the
                                // number.
                                BDF.Game_Battlers.Battler[int.Parse(data)].USER.ConnectionOut = true;
                                BDF.Game_System.EraseUserData();
                                Send(CreatePacket(PacketInfo.StoC_SELECT_CLIENT_CLOSE, data)); //て言うか帰ってきたらなんやねん
                                break;
                            case PacketInfo.StoC_SELECT_CLIENT_CLOSE:   //ユーザー が切断したらサーバがクライアントに送る
                                BDF.Game_Users.User[int.Parse(data)].ConnectionOut = true;
                                BDF.Game_System.EraseUserData();
                                // A leaving user 0 is treated as the server ending the game: the
                                // message is shown and the result scene reference is dropped.
                                if (int.Parse(data) == 0)
                                {
                                    BDF.Game_Screen.ClearTopMostWindow();
                                    MessageBox.Show("サーバがゲームを終了しました。","orz");
                                    BDF.Scene_Result_Object = null;
                                }
                                break;
                            default: break;
                        }
                        break;

                    //シーン戦闘
                    case PACKET_SYNC:
                        switch (commands)
                        {
                            case PacketInfo.CtoS_BATTLE_MODE_OK:
                                Console.Write("AnalyzePacket:CtoS_BATTLE_MODE_OK\r\n");
                                Console.Write("プレイヤーID:" + data + "　マップ受信準備OK\r\n");
                                // The sender's id counts towards the server's initialization wait
                                // in ServerSyncInitializeDataStopper.
                                SyncPlayerIDList.Add(int.Parse(data));
                                SyncUserCount++;
                                break;

                            case PacketInfo.CtoS_SYNC_SEND_KEYDATAS:
                                split = data.Split('/');
                                //同期開始処理
                                key = split[1];
                                // split[0] is the sender's frame code and split[1] is keys@id, the
                                // id having been appended by CreatePacket. Keys for any frame
                                // other than the server's current framecount are logged and
                                // dropped, so late resends of an older frame never count.
                                datasplit = key.Split('@');
                                PlayerID = int.Parse(datasplit[1]);
                                FC = STConverter.StToDecimal(split[0]);
                                if (FC != BDF.Game_System.framecount)
                                {
                                    Console.Write("PacketInfo.CtoS_SYNC_SEND_KEYDATAS trash: " + FC + "!=" + BDF.Game_System.framecount + " " + packet + "\r\n");
                                }
                                else
                                {
                                    // A client resends its keys until the server answers, so only
                                    // the first copy per player per round is applied and counted.
                                    // ServerSyncStopper clears the list when its round ends.
                                    if (!SyncPlayerIDList.Contains(PlayerID))
                                    {
                                        BDF.Game_Input.SetUserKey(BDF.Game_Users.User[PlayerID], (KeyDeCompress(datasplit[0])));
                                        SyncPlayerIDList.Add(int.Parse(datasplit[1]));
                                        SyncUserCount++;
                                    }
                                }
                                break;

                            case PacketInfo.StoC_SYNC_SET_KEYDATAS:
                                // An empty payload is ignored; a resend made before the first
                                // broadcast carries one.
                                if (data == "") break;
                                datasplit = data.Split('/');
                                // The payload is keys/checksum/frame from StoC_SendKeys. Only the
                                // packet for this client's current frame is used; a resend for an
                                // older frame leaves bClient_SyncStopper false.
                                FC = STConverter.StToDecimal(datasplit[2]);
                                if (FC == BDF.Game_System.framecount)
                                {
                                    // The checksum is the sum of all battler X and Y modulo 16, so
                                    // a mismatch means local positions drifted from the server's.
                                    // The client then asks for a snapshot and blocks here, pumping
                                    // packets every 16 ms. It stays blocked until the snapshot
                                    // handler clears bServerSyncOut, the connection drops and sets
                                    // SyncOut, or a restart is flagged.
                                    if (datasplit[1] != getCheckDigit())
                                    {
                                        Console.Write("AnalyzePacket:CheckDegit:"
                                            +datasplit[1]+"!="+getCheckDigit()+"\r\n");
                                        bServerSyncOut = true;
                                        Send(CreatePacket(PacketInfo.CtoS_BATTLE_SYNC_OVER, BDF.Game_Users.MY_ID.ToString()));
                                        while (bServerSyncOut && !SyncOut
                                            && !BDF.Game_System.SyncOutReStartGame)
                                        {
                                            GetPacketData();
                                            System.Threading.Thread.Sleep(16);
                                        }
                                        // This recheck only logs; the keys below are applied
                                        // whether or not the snapshot fixed the checksum.
                                        if (datasplit[1] == getCheckDigit())
                                        {
                                            Console.Write("同期信号の再構築完了\r\n");
                                        }
                                        else
                                        {
                                            Console.Write("同期信号の再構築失敗\r\n");
                                        }
                                    }
                                    // Applying the combined keys and then setting
                                    // bClient_SyncStopper releases the ClientSyncStopper loop for
                                    // this round.
                                    BDF.Game_Input.ResolveKeyInfo((KeyDeCompress(datasplit[0])));
                                    bClient_SyncStopper = true;
                                }
                                break;

                            //USERが抜けた報告
                            case PacketInfo.StoC_SYNC_CLIENT_OUT:
                                {
                                    Console.Write("AnalyzePacket:StoC_SYNC_CLIENT_OUT\r\n");
                                    BDF.Game_Sound.PlaySE(Game_Sound.SE.EAT_MONSTER);
                                    // data is the leaving user's number, used directly as a
                                    // battler index. The battler is killed and sent into its death
                                    // flight, so play continues without it.
                                    cnt = int.Parse(data);
                                    BDF.Game_Battlers.Battler[cnt].Status_Dead = true;         //勝手に死亡させる
                                    BDF.Game_Battlers.Battler[cnt].USER.ConnectionOut = true;
                                    BDF.Game_Battlers.Battler[cnt].SetDeathFlight(BDF.Game_Battlers.Battler[cnt].PLAYER_NAME + " の 回線が切断され死亡", null);
                                }
                                break;
                            case PacketInfo.CtoS_SYNC_CLIENT_OUT:
                                {
                                    Console.Write("AnalyzePacket:CtoS_SYNC_CLIENT_OUT\r\n");
                                    BDF.Game_Sound.PlaySE(Game_Sound.SE.EAT_MONSTER);
                                    // Same handling as the StoC case. The server then rebroadcasts
                                    // the number as StoC_SYNC_CLIENT_OUT so receiving clients do
                                    // the same.
                                    cnt = int.Parse(data);
                                    BDF.Game_Battlers.Battler[cnt].Status_Dead = true;         //勝手に死亡させる
                                    BDF.Game_Battlers.Battler[cnt].USER.ConnectionOut = true;
                                    BDF.Game_Battlers.Battler[cnt].SetDeathFlight(BDF.Game_Battlers.Battler[cnt].PLAYER_NAME + " の 回線が切断され死亡", null);
                                    Send(CreatePacket(PacketInfo.StoC_SYNC_CLIENT_OUT, data));
                                }
                                break;

                            //終了コマンド
                            case PacketInfo.StoC_EXIT_GAME:
                                Console.Write("AnalyzePacket:StoC_EXIT_GAME\r\n");
                                BDF.Scene_Result_Object = null;
                                // bExitService stops GetPacketData from reporting the coming
                                // disconnect as an error.
                                bExitService = true;
                                BDF.Game_Screen.ClearTopMostWindow();
                                MessageBox.Show("お疲れ様でした。\n", "サーバがゲームを終了します。");
                                break;

                            case PacketInfo.StoC_SENDMAP:
                                Console.Write("AnalyzePacket:StoC_SENDMAP\r\n");
                                Console.Write("AnalyzePacket:Game_Mode:" + Game_Mode + "\r\n");
                                // data is map@seed@damageBase as CreatePacket built it. The map is
                                // created before the flag that ends the client's first
                                // initialization wait. The id reply then lets the server count
                                // this client.
                                split = data.Split('@');
	                            BDF.Game_Map.CreateMap(int.Parse(split[0]));
                                BDF.Game_System.ServerRandomSeed = int.Parse(split[1]);
                                BDF.Game_System.ServerDamageBase = decimal.Parse(split[2]);
                                bClient_SyncInitializeDataStopper = true;
                                Send(CreatePacket(PacketInfo.CtoS_SENDMAP, BDF.Game_Battlers.MY_ID.ToString()));
                                break;

                            //ユーザがマップを受信しました
                            case PacketInfo.CtoS_SENDMAP:
                                Console.Write("AnalyzePacket:CtoS_SENDMAP\r\n");
                                cnt = int.Parse(data);
                                SyncPlayerIDList.Add(int.Parse(data));
                                SyncUserCount++;
                                break;
                            //サーバ側の準備完了合図
                            case PacketInfo.StoC_BATTLE_SERVERREADY:
                                Console.Write("AnalyzePacket:StoC_BATTLE_SERVERREADY\r\n");
                                Console.Write("AnalyzePacket:Game_Mode:"+Game_Mode+"\r\n");
                                // This may arrive before the map does.
                                // ClientSyncInitializeDataStopper clears the lock before sending
                                // its request, so an early ready signal still counts.
                                bServerReadyLock = true;
                                Console.Write("bServerReadyLock:" + bServerReadyLock + "\r\n");
                                break;
                            case PacketInfo.CtoS_BATTLE_SYNC_OVER:
                                Console.Write("AnalyzePacket:CtoS_BATTLE_SYNC_OVER " + int.Parse(data) + "\r\n");
                                // data is the requesting client's id. Its per-user count and the
                                // shared SyncOutCount both rise, and the reply carries the
                                // snapshot from the latest CreateSyncInfomation.
                                BDF.Game_Users.User[int.Parse(data)].SyncOutCount++;
                                //同期再構築を行って入るという報告をうけたので再構築信号を送り返す。
                                if (BDF.Scene_Battle_Object != null) BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(44, BDF.Game_Battlers.MyUser);
                                SyncOutCount++;
                                Send(CreatePacket(PacketInfo.StoC_BATTLE_SYNC_OVER, ""));
                                // Past 20 requests the server flags SyncOutReStartGame, which also
                                // ends its own key wait loop, and asks the main scene to rebuild
                                // the battle.
                                if (SyncOutCount > MAXSyncOutLimit)
                                {
                                    Console.Write("Scene_Battle.SyncOut:Scene_Battle_Object = null \r\n");
                                    BDF.Game_System.SyncOutReStartGame = true;
                                    BDF.Scene_Battle_Object = null;
                                    BDF.Scene_Main_Object.GoSceneBattle = true;
                                }
                                break;
                            case PacketInfo.StoC_BATTLE_SYNC_OVER:
                                Console.Write("AnalyzePacket:StoC_BATTLE_SYNC_OVER\r\n");
                                debugPoint = 0;
                            //ゲーム同期再構築！
                                datasplit = data.Split('/');
                                Console.Write("同期信号再構築:" + BDF.Game_System.framecount + "\n");
                                debugPoint = 1;
                                // A NUL after the first character aborts the whole snapshot with
                                // an exception that the handlers of AnalyzePacket do not catch.
                                if (data.IndexOf('\0') > 0)
                                {
                                    throw new Exception("不正な同期データです。 FC:" + BDF.Game_System.framecount + "\r\n" + data);
                                }
                                for (cnt = 0; cnt < datasplit.Length; cnt++)
                                {
                                    datasplit2 = datasplit[cnt].Split('_');
                                    if (BDF.Game_Battlers.Battler.Count > int.Parse(datasplit2[0]))
                                    {
                                        gb = BDF.Game_Battlers.Battler[int.Parse(datasplit2[0])];
                                        Console.Write("同期構築中:" + int.Parse(datasplit2[0]));
                                        if (gb != null)
                                        {
                                            if (gb.X != int.Parse(datasplit2[1]))
                                            {
                                                Console.Write(gb.PLAYER_NAME + "(" + gb.PLAYER_ID + ") X " + gb.X + "!=" + datasplit2[1] + "\n");
                                                gb.X = int.Parse(datasplit2[1]);
                                            }
                                            if (gb.Y != int.Parse(datasplit2[2]))
                                            {
                                                Console.Write(gb.PLAYER_NAME + "(" + gb.PLAYER_ID + ") Y " + gb.Y + "!=" + datasplit2[2] + "\n");
                                                gb.Y = int.Parse(datasplit2[2]);
                                            }
                                            if (gb.VectorX != Convert.ToDouble(datasplit2[3]))
                                            {
                                                Console.Write(gb.PLAYER_NAME + "(" + gb.PLAYER_ID + ") VectorX " + gb.VectorX + "!=" + datasplit2[3] + "\n");
                                                gb.VectorX = Convert.ToDouble(datasplit2[3]);
                                            }
                                            if (gb.VectorY != Convert.ToDouble(datasplit2[4]))
                                            {
                                                Console.Write(gb.PLAYER_NAME + "(" + gb.PLAYER_ID + ") VectorY " + gb.VectorY + "!=" + datasplit2[4] + "\n");
                                                gb.VectorY = Convert.ToDouble(datasplit2[4]);
                                            }
                                            if (gb.VectorForceX != Convert.ToDouble(datasplit2[5]))
                                            {
                                                Console.Write(gb.PLAYER_NAME + "(" + gb.PLAYER_ID + ") VectorForceX " + gb.VectorForceX + "!=" + datasplit2[5] + "\n");
                                                gb.VectorForceX = Convert.ToDouble(datasplit2[5]);
                                            }
                                            if (gb.VectorForceY != Convert.ToDouble(datasplit2[6]))
                                            {
                                                Console.Write(gb.PLAYER_NAME + "(" + gb.PLAYER_ID + ") VectorForceY " + gb.VectorForceY + "!=" + datasplit2[6] + "\n");
                                                gb.VectorForceY = Convert.ToDouble(datasplit2[6]);
                                            }
                                            if (gb.GBalloon.BalloonCount != int.Parse(datasplit2[7]))
                                            {
                                                Console.Write(gb.PLAYER_NAME + "(" + gb.PLAYER_ID + ") BalloonCount " + gb.GBalloon.BalloonCount + "!=" + datasplit2[7]+"\n");
                                                gb.GBalloon.BalloonCount = int.Parse(datasplit2[7]);
                                            }
                                            if (gb.Status_Damage != bool.Parse(datasplit2[8]))
                                            {
                                                Console.Write(gb.PLAYER_NAME + "(" + gb.PLAYER_ID + ") Status_Damage " + gb.Status_Damage + "!=" + datasplit2[8] + "\n");
                                                gb.Status_Damage = bool.Parse(datasplit2[8]);
                                            }
                                            if (gb.Damage_Value != int.Parse(datasplit2[9]))
                                            {
                                                Console.Write(gb.PLAYER_NAME + "(" + gb.PLAYER_ID + ") Damage_Value " + gb.Damage_Value + "!=" + datasplit2[9] + "\n");
                                                gb.Damage_Value = int.Parse(datasplit2[9]);
                                            }
                                            if (gb.Status_PIYORI != bool.Parse(datasplit2[10]))
                                            {
                                                Console.Write(gb.PLAYER_NAME + "(" + gb.PLAYER_ID + ") Status_PIYORI " + gb.Status_PIYORI + "!=" + datasplit2[10] + "\n");
                                                gb.Status_PIYORI = bool.Parse(datasplit2[10]);
                                            }
                                            if (gb.PIYORI_Value != int.Parse(datasplit2[11]))
                                            {
                                                Console.Write(gb.PLAYER_NAME + "(" + gb.PLAYER_ID + ") PIYORI_Value " + gb.PIYORI_Value + "!=" + datasplit2[11] + "\n");
                                                gb.PIYORI_Value = int.Parse(datasplit2[11]);
                                            }
                                            if (gb.Status_Dead != bool.Parse(datasplit2[12]))
                                            {
                                                Console.Write(gb.PLAYER_NAME + "(" + gb.PLAYER_ID + ") Status_Dead " + gb.Status_Dead + "!=" + datasplit2[12] + "\n");
                                                gb.Status_Dead = bool.Parse(datasplit2[12]);
                                            }
                                            if (gb.Status_DeadFlight != bool.Parse(datasplit2[13]))
                                            {
                                                Console.Write(gb.PLAYER_NAME + "(" + gb.PLAYER_ID + ") Status_DeadFlight " + gb.Status_DeadFlight + "!=" + datasplit2[13] + "\n");
                                                gb.Status_DeadFlight = bool.Parse(datasplit2[13]);
                                            }
                                            if (gb.MonzetuGage != float.Parse(datasplit2[14]))
                                            {
                                                Console.Write(gb.PLAYER_NAME + "(" + gb.PLAYER_ID + ") gb.MonzetuGage " + gb.MonzetuGage + "!=" + datasplit2[14] + "\n");
                                                gb.MonzetuGage = float.Parse(datasplit2[14]);
                                            }
                                            if (gb.USER._ChooseBattlerNumber != int.Parse(datasplit2[15]))
                                            {
                                                Console.Write("gb.USER._ChooseBattlerNumber " + gb.USER._ChooseBattlerNumber + "!=" + datasplit2[15] + "\n");
                                                gb.USER._ChooseBattlerNumber = int.Parse(datasplit2[15]);
                                            }
                                        }
                                    }
                                }
                                debugPoint = 2;
                                if (BDF.Scene_Battle_Object != null)
                                {
                                    debugPoint = 3;
                                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(44, BDF.Game_Battlers.MyUser);
                                }
                                debugPoint = 4;
                                // Snapshot receipts count towards the same limit as on the server,
                                // but only a client acts on passing it here.
                                SyncOutCount++;
                                if (SyncOutCount > MAXSyncOutLimit)
                                {
                                    if (bClientMode)
                                    {
                                        debugPoint = 3;
                                        Console.Write("Scene_Battle.SyncOut:Scene_Battle_Object = null \r\n");
                                        BDF.Game_System.SyncOutReStartGame = true;
                                        BDF.Scene_Battle_Object = null;
                                        BDF.Scene_Main_Object.GoSceneBattle = true;
                                    }
                                }
                                // Clearing bServerSyncOut last releases the wait in the
                                // StoC_SYNC_SET_KEYDATAS handler, which then applies that frame's
                                // keys on top of the corrected state.
                                bServerSyncOut = false;
                                break;
                        }
                        break;
                    //シーンリザルト
                    case PACKET_SCENERESULT:
                        switch (commands)
                        {
                            case PacketInfo.CtoS_STAFFROLL_END:
                                Console.Write("AnalyzePacket:CtoS_STAFFROLL_END\r\n");
                                Console.Write("プレイヤーID:" + data + "　スタッフロールエンド\r\n");
                                // Counts towards ServerSyncStaffrollEnd. That method does not
                                // reset the counter before waiting, so reports that arrive early
                                // still count.
                                SyncPlayerIDList.Add(int.Parse(data));
                                SyncUserCount++;
                                break;

                            case PacketInfo.StoC_RESULT_GOSELECT_SCENE:
                                // Expects the result scene to exist; a null one is reported by the
                                // NullReferenceException handler.
                                BDF.Scene_Result_Object.GotoNextStage = true;
                                break;

                            case PacketInfo.CtoS_RESULT_DECIDE:
                                // The server marks the user ready, counts it in the result scene
                                // and rebroadcasts the id. CreatePacket appends the current
                                // Game_Style to that rebroadcast.
                                BDF.Game_Users.User[int.Parse(data)].bResult_Ready = true;
                                BDF.Scene_Result_Object.ReadyUserCount++;
                                Send(BDF.BDFPacket.CreatePacket(PacketInfo.StoC_RESULT_DECIDE, data));
                                break;

                            case PacketInfo.StoC_RESULT_DECIDE:
                                datasplit = data.Split('/');
                                // A client ignores the echo of its own decision. For any other
                                // user it adopts the sent style and counts that user as ready.
                                if (int.Parse(datasplit[0]) != BDF.Game_Users.MY_ID)
                                {
                                    if (int.Parse(datasplit[0]) == 0)
                                    {
                                        // 受け取ったパケットにゲームスタイルが含まれている場合、
                                        // 値が現在のゲームスタイルと異なるなら値をセットして、
                                        // ゲームスタイルによるシステム初期化フラグを立てる
                                        // ※BDF.Game_Users.User が 0以外になっている場合、
                                        // 自分以外のユーザがStatusCalculateを行っているはず
                                        // なのでシステム初期化情報は送信されちゃだめ
                                        if (int.Parse(datasplit[1]) != Game_Style) BDF.Game_System.bInitializeUserStatus = true;
                                    }
                                    Console.Write("AnalyzePacket StoC_RESULT_DECIDE: Game_Style" + Game_Style + " ->"+datasplit[1]+"\r\n");
                                    Game_Style = int.Parse(datasplit[1]);
                                    BDF.Game_Users.User[int.Parse(datasplit[0])].bResult_Ready = true;
                                    BDF.Scene_Result_Object.ReadyUserCount++;
                                }
                                break;

                            case PacketInfo.CtoS_RESULT_CLIENT_CLOSE: //ユーザーが終了ボタン押したらサーバに送る
                                // Same flow as the select-scene close: mark the user, erase user
                                // data and rebroadcast the number.
                                BDF.Game_Users.User[int.Parse(data)].ConnectionOut = true;
                                BDF.Game_System.EraseUserData();
                                Send(CreatePacket(PacketInfo.StoC_RESULT_CLIENT_CLOSE, data));
                                break;

                            case PacketInfo.StoC_RESULT_CLIENT_CLOSE:   //ユーザー が切断したらサーバがクライアントに送る
                                BDF.Game_Users.User[int.Parse(data)].ConnectionOut = true;
                                BDF.Game_System.EraseUserData();
                                // As in the select scene, user 0 leaving ends the session on this
                                // client.
                                if (int.Parse(data) == 0)
                                {
                                    BDF.Game_Screen.ClearTopMostWindow();
                                    MessageBox.Show("サーバがゲームを終了しました。", "orz");
                                    BDF.Scene_Result_Object = null;
                                }
                                break;

                            default: break;
                        }
                        break;
                    default: break;
                }
            }
            catch (FormatException e)
            {
                // Parsing and indexing errors from any handler are shown with the parsed header
                // and data, and the packet is dropped. Exception types not listed here propagate
                // to the caller.
                MessageBox.Show(e+ ":scene=" + scene + ":command=" + commands + ":length=" + length + ":data=" + data);
            }
            catch (OverflowException e)
            {
                MessageBox.Show(e + ":scene=" + scene + ":command=" + commands + ":length=" + length + ":data=" + data);
            }
            catch (IndexOutOfRangeException e)
            {
                MessageBox.Show(e + ":scene=" + scene + ":command=" + commands + ":length=" + length + ":data=" + data);
            }
            catch (ArgumentException e)
            {
                // Scene '3' with command 'W' is the snapshot packet. An ArgumentException there
                // gets a message of its own that shows the raw packet.
                if (scene == "3" && commands == "W")
                {
                    MessageBox.Show("同期信号再構築の最大受信サイズを超えました。\n ハルカに連絡すれば直してくれるかもしれません。\r\n" + packet);
                }
                else
                {
                    MessageBox.Show(e + ":scene=" + scene + ":command=" + commands + ":length=" + length + ":data=" + data);
                }
            }
            catch (NullReferenceException e)
            {
                // debugPoint shows how far snapshot application got when the null reference came
                // from that handler.
                MessageBox.Show(e + " debugPoint:" + debugPoint + ":scene=" + scene + ":command=" + commands + ":length=" + length + ":data=" + data);
            }


        }

        /// <summary>
        /// 送信するときにバイト数前００差すやつ
        /// </summary>
        /// <param name="data">送信するデータ</param>
        /// <returns></returns>
        private string GetStringLength(string data)
        {
            // Counts Shift_JIS bytes rather than characters, so each double-byte character counts
            // two. The count is converted with STConverter.DecimalToSt and left-padded to two
            // characters, filling the field that AnalyzePacket reads at index 2.
            string result = STConverter.DecimalToSt(Encoding.GetEncoding("Shift_JIS").GetByteCount(data));
            if (result.Length == 1) result = "0" + result;
            return result;

        }
        private string GetStringLength1(string data)
        {
            // Writes the same byte count as uppercase hexadecimal with no padding: 26 bytes give
            // '1A' and 300 give '12C'. Only client key packets use it.
            string result = (Encoding.GetEncoding("Shift_JIS").GetByteCount(data)).ToString("X");
            return result;
        }

        public void CreateGameUsers()
        {
            // Appends to Game_Users.User in RobbyList enumeration order, numbering from 0; nothing
            // here clears the list first. On the server, entries with a handle key above 0 are
            // remote players: their flags come from the join message, and each is sent its number.
            // The entry with key 0 or below is the server itself, which takes MY_ID 0 and its
            // local flags.
            int number = 0;
            if (bServerMode)
            {
                foreach (long key in RobbyList.Keys)
                {
                    if (key > 0)
                    {
                        string[] member = RobbyList[key].Split('@');
                        BDF.Game_Users.User.Add(new Game_User(member[0], number, bool.Parse(member[1]), bool.Parse(member[2]), bool.Parse(member[3])));
                        Send(key, CreatePacket(PacketInfo.StoC_SEND_PLAYER_ID, number.ToString()));
                    }
                    else
                    {
                        string[] member = RobbyList[key].Split('@');            //サーバだった場合は初期状況にてサーバ命名

                        BDF.Game_Users.MY_ID = 0;
                        BDF.Game_Users.User.Add(new Game_User(member[0], number, BDF.Game_System.GetLuciferFlag, BDF.Game_System.GetBerunaruFlag, BDF.Game_System.GetMelvirixFlag));
                    }
                    number++;
                }
            }

            if (bClientMode)
            {
                foreach (string mem in RobbyList.Values)
                {

                    // On a client every entry, its own included, is parsed the same way, from
                    // field@flag@flag@flag.
                    string[] member = mem.Split('@');
                    BDF.Game_Users.User.Add(new Game_User(member[0], number, bool.Parse(member[1]), bool.Parse(member[2]), bool.Parse(member[3])));
                    number++;
                }
            }
        }

        public bool SyncInitializeData()
        {
            // Returns true when the initialization wait gave up. With neither mode set there is
            // nothing to wait for, and it returns false.
            if (bServerMode)
            {
                return ServerSyncInitializeDataStopper();
            }
            else if (bClientMode)
            {
                return ClientSyncInitializeDataStopper();
            }
            else return false;
        }

        private bool ServerSyncInitializeDataStopper()
        {
            // Waits, pumping packets every 16 ms, until SyncUserCount equals the number of client
            // handles. SyncOut is set on the pass where SyncWaitLimit equals 1000, so the wait
            // gives up after 1001 passes, just over 16 seconds of sleep. The count and the id list
            // are cleared afterwards either way.
            SyncOut = false;
	        SyncWaitLimit = 0;
            SyncUserCount = 0;
	        //Response
	
	        if(bServerMode){
		        while(SyncUserCount != cntHandlesList.Count &&  !SyncOut)
		        {
                    GetPacketData();
			        System.Threading.Thread.Sleep(16);
			        if(SyncWaitLimit == 1000)
			        {
				        SyncOut = true;
			        }
			        SyncWaitLimit++;
		        }
	        }
	        SyncUserCount = 0;
            SyncPlayerIDList.Clear();
	        return SyncOut;
        }

        private bool ClientSyncInitializeDataStopper()
        {
	        // Two phases share SyncWaitLimit. First the client announces itself with
	        // CtoS_BATTLE_MODE_OK and waits for StoC_SENDMAP, setting SyncOut after 1000 passes.
	        // Then it waits for StoC_BATTLE_SERVERREADY until the counter reaches 1500. If the map
	        // arrives on pass 300, about 1200 passes, some 19 seconds, remain for the ready
	        // signal.
	        SyncWaitLimit = 0;
	        SyncOut = false;
	        bServerReadyLock = false;
	        Console.Write("SendTo:CtoS_BATTLE_MODE_OK \r\n");
	        BDF.BDFPacket.Send(BDF.BDFPacket.CreatePacket(PacketInfo.CtoS_BATTLE_MODE_OK, BDF.Game_Battlers.MY_ID.ToString()));
            Console.Write("bServerReadyLock:" + bServerReadyLock + "\r\n");
            while (!bClient_SyncInitializeDataStopper && !SyncOut)
	        {
                GetPacketData();
		        System.Threading.Thread.Sleep(16);
		        if(SyncWaitLimit >= 1000)
		        {
			        MessageBox.Show("マップ情報の送信に失敗しました。","orz");
			        SyncOut = true;
		        }
		        SyncWaitLimit++;
	        }
	        bClient_SyncInitializeDataStopper = false;
	        // A ready timeout only shows a message and continues without setting SyncOut, so the
	        // return value reflects the map phase alone.
	        while(!bServerReadyLock)
	        {
                GetPacketData();
		        System.Threading.Thread.Sleep(16);
		        if(SyncWaitLimit >= 1500)
		        {
			        MessageBox.Show("最終同期信号の受信に失敗しました。強行します。","orz");
			        break;
		        }
		        SyncWaitLimit++;
	        }
	        return SyncOut;
        }

        public bool Sync(){
	        // Runs a round only on frames that are multiples of NETWORK_SYNC_SPEED; with 3 that
	        // means frames 0, 3, 6 and so on. Other frames return false at once. A speed of 0
	        // would make the modulo throw DivideByZeroException.
	        if(BDF.Game_System.framecount % BDF.Game_System.NETWORK_SYNC_SPEED == 0)
	        {
                if (bServerMode)
                {
                    return ServerSyncStopper();
                }
                else if (bClientMode)
                {
                    return ClientSyncStopper();
                }
            }
            return false;
        }



        private bool ServerSyncStopper()
        {
	        // Waits, every 4 ms, until key data for the current frame has been counted from as
	        // many players as there are client handles. Unlike the initialization wait it has no
	        // pass limit; otherwise only a flagged restart ends it.
	        SyncOut = false;
	        SyncWaitLimit = 0;

	        int RE_SEND_SERVER_COUNT = 0;
	        //Response
	
	        if(bServerMode)
	        {
		        while(SyncUserCount < cntHandlesList.Count &&  !SyncOut && !BDF.Game_System.SyncOutReStartGame)
		        {
                    GetPacketData();
			        System.Threading.Thread.Sleep(4);
			
			        //再送仕様Ver2
			        if(RE_SEND_SERVER_COUNT == RE_SEND_SERVER)
			        {
				        StoC_ReSendKeys();
				        RE_SEND_SERVER_COUNT = 0;
				        Console.Write("ServerSyncStopper:ReSend KeyData COUNTUP_RE_SEND_SERVER ="+RE_SEND_SERVER+"\r\n");
			        }
			        RE_SEND_SERVER_COUNT++;
		        }
	        }
	        // The broadcast for this frame is skipped when a restart is flagged. Afterwards the
	        // round's count is cleared and the snapshot is rebuilt from the state at this point.
	        if(!BDF.Game_System.SyncOutReStartGame) StoC_SendKeys();
	        SyncUserCount = 0;
            SyncPlayerIDList.Clear();

            CreateSyncInfomation();

	        return SyncOut;
        }

        private bool ClientSyncStopper()
        {
	        // Sends this frame's keys, then waits, every 4 ms, for the server's matching key
	        // packet, which AnalyzePacket applies before setting bClient_SyncStopper. A lost
	        // connection, which sets SyncOut, or a restart also ends the wait.
	        SyncWaitLimit = 0;
	        bClient_SyncStopper = false;
	        SyncOut = false;
	        int RE_SEND_CLIENT_COUNT = 0;
            int debugCount = 0;
	        //ClientSync
            CtoS_SendKeys();
            while (!bClient_SyncStopper && !SyncOut && !BDF.Game_System.SyncOutReStartGame)
	        {
                GetPacketData();
		        System.Threading.Thread.Sleep(4);
		
		        //再送本体仕様Ver2
		        if(RE_SEND_CLIENT_COUNT == RE_SEND_CLIENT)
		        {
			        CtoS_SendKeys();
			        RE_SEND_CLIENT_COUNT = 0;
                    debugCount++;
		        }
		        RE_SEND_CLIENT_COUNT++;
	        }

            if (debugCount > 6)
            {
                if (RE_SEND_CLIENT > 1) RE_SEND_CLIENT--;
                debugCount = 0;
            }
            if (debugCount < 3)
            {
                if (RE_SEND_CLIENT < 10) RE_SEND_CLIENT++;
                debugCount = 0;
            }
            return SyncOut;
        } 
	
        public bool ServerSyncBattleWait()
        {
            // Discards any count made before the call. It then waits every 16 ms until
            // SyncUserCount equals the client handle count, with no pass limit, resending the last
            // key broadcast every RE_SEND_SERVER passes.
            SyncOut = false;
            int RE_SEND_SERVER_COUNT = 0;
            if (SyncUserCount > 0) Console.Write("ServerSyncBattleWait:ちょっ、、事前に送信してきてるやん。SyncUserCount=" + SyncUserCount + "\r\n");
            SyncUserCount = 0;
            //Response

            if (bServerMode)
            {
                while (SyncUserCount != cntHandlesList.Count && !SyncOut)
                {
                    GetPacketData();
                    System.Threading.Thread.Sleep(16);

                    //再送仕様Ver 1.1
                    if (RE_SEND_SERVER_COUNT == RE_SEND_SERVER)
                    {
                        StoC_ReSendKeys();
                        RE_SEND_SERVER_COUNT = 0;
                        Console.Write("ServerSyncBattleWait:ReSend KeyData\r\n");
                    }
                    RE_SEND_SERVER_COUNT++;
                }
            }
            SyncUserCount = 0;
            SyncPlayerIDList.Clear();
            return SyncOut;
        }

        public bool ServerSyncStaffrollEnd()
        {
            // Keeps counts that arrived before the call, then waits at most 1000 passes of 16 ms
            // for the count to reach the client handle count. Reaching the limit does not set
            // SyncOut, so the method returns false on timeout as well as on success.
            SyncOut = false;
            if (SyncUserCount > 0) Console.Write("ServerSyncStaffrollEnd:やはりクライアントの方が先に送ってきている？！SyncUserCount=" + SyncUserCount + "\r\n");

            //Response

            if (bServerMode)
            {
                int debugcount = 0;
                while (SyncUserCount != cntHandlesList.Count && !SyncOut && debugcount < 1000)
                {
                    GetPacketData();
                    System.Threading.Thread.Sleep(16);
                    debugcount++;
                }
            }
            SyncUserCount = 0;
            SyncPlayerIDList.Clear();
            return SyncOut;
        }

        private string getCheckDigit()
        {
            // Sums X and Y over all non-null battlers and keeps the remainder modulo 16 as one
            // lowercase hex digit. Battlers at (100, 50) and (30, 20) sum to 200, and 200 % 16 = 8
            // gives '8'. A negative sum keeps its sign, and "x" then formats it as eight hex
            // digits.
            int CD = 0;
            foreach (Game_Battler gb in BDF.Game_Battlers.Battler)
            {
                if (gb != null)
                {
                    CD += gb.X + gb.Y;
                }
            }
            CD = CD % 16;
            return CD.ToString("x");
        }

        private string getFrameCount()
        {
            // Encodes framecount with STConverter.DecimalToSt and left-pads it to exactly three
            // characters. A longer encoding throws, so the frame counter must stay within what
            // three characters can express.
            string FrameCount = STConverter.DecimalToSt((int)BDF.Game_System.framecount);
            if (FrameCount.Length == 1) FrameCount = "00" + FrameCount;
            if (FrameCount.Length == 2) FrameCount = "0" + FrameCount;
            if (FrameCount.Length > 3)
            {
                throw new Exception("getFrameCount:フレームカウントの最大値を超えました。ハルカに連絡してください。");
            }
            return FrameCount;
        }

        private void StoC_ReSendKeys()
        {
            if (bServerMode)
            {
                // Skipped in GameStyle 0, SingleMode, like the normal broadcast. Otherwise
                // BeforeSendKeyData goes out unchanged, with its frame code and checksum.
                if (BDF.BDFPacket.Game_Style == 0) return;
                #region サーバキー再送処理
                SendSync(CreatePacket(PacketInfo.StoC_SYNC_SET_KEYDATAS, BeforeSendKeyData));
                #endregion
            }
        }

        //サーバーサイドキー送信済みチェック
        private void StoC_SendKeys()
        {
            if (bServerMode)
            {
                if (BDF.BDFPacket.Game_Style == 0) return;
                string data = "";
                #region クライアントキー送信
                // KeyInfomation_All holds every player's keys. The payload keys/checksum/frame is
                // stored before it is sent, so a resend repeats exactly this frame.
                data = KeyCompress(BDF.Game_Input.KeyInfomation_All);
                data = data + "/" + getCheckDigit() + "/" + getFrameCount();
                BeforeSendKeyData = data;

                SendSync(CreatePacket(PacketInfo.StoC_SYNC_SET_KEYDATAS, data));

                #endregion
            }
        }
        //クライアントサイドキー送信済み処理
        private void CtoS_SendKeys()
        {
            if (bClientMode)
            {
                // The payload is frame/keys. CreatePacket appends @id and a hex byte count, giving
                // the frame/keys@id form that the server handler splits.
                string sendData = CreatePacket(PacketInfo.CtoS_SYNC_SEND_KEYDATAS, getFrameCount() + "/" + KeyCompress(BDF.Game_Input.NetworkKeyData));
        		SendSync(sendData);
            }
        }

        /// <summary>
        /// パケットを受信するメソッド、<br/>
        /// バトル終了時にtrueが返る。
        /// </summary>
        public bool GetPacketData()
        {
            int cnt;
            // A server checks each client handle in cntHandlesList order; a client checks only
            // ServerHandle. For each handle, one packet from Read and then every packet from
            // ReadSync go to AnalyzePacket.
            if (bServerMode)
            {
                //クライエントの個数分くるくるするよ〜ふひひ
                cnt = 1;
                LinkedListNode<long> Node = cntHandlesList.First;
                while (Node != null)
                {
                    //ネットワークの受信パケットを受信したらパケット解析メソッドを呼び出す
                    string data = Read(Node.Value);
                    // An empty result from Read is skipped.
                    if (data != "")
                    {
                        AnalyzePacket(data,Node.Value);
                    }

                    #region 追加情報パケットがあったら随時呼び出す
                    LinkedList<string> dataList = ReadSync(Node.Value);
                    LinkedListNode<string> tmpNode = dataList.First;
                    while (tmpNode != null)
                    {
                        AnalyzePacket(tmpNode.Value, Node.Value);
                        tmpNode = tmpNode.Next;
                    }
                    #endregion
                    //同期中にユーザがコネクションアウトしたかどうかの判定
                    if (bConnectionOut)
                    {
                        //ユーザ関連の概要情報にはmyCNT=0とし0が入っているのでcnt～ゲームユーザ数分
                        BDF.Game_Users.User[cnt].ConnectionOut = true;
                        // In the lobby the leaver is announced and user data erased. In battle,
                        // clients receiving StoC_SYNC_CLIENT_OUT kill that user's battler.
                        if (Game_Mode == (int)GameMode.RobbyMode)
                        {
                            Send(CreatePacket(PacketInfo.StoC_SELECT_CLIENT_CLOSE, cnt.ToString()));
                            BDF.Game_System.EraseUserData();
                        }
                        if (Game_Mode == (int)GameMode.BattleMode) Send(CreatePacket(PacketInfo.StoC_SYNC_CLIENT_OUT, cnt.ToString()));
                    }

                    Node = Node.Next;
                    cnt++;
                }
            }

            if (BDF.BDFPacket.bClientMode)
            {
                //ネットワークの受信パケットを受信したらパケット解析メソッドを呼び出す
                string data = BDF.BDFPacket.Read(ServerHandle);
                if (data != "")
                {
                    AnalyzePacket(data,ServerHandle);
                }

                #region 追加情報パケットがあったら随時呼び出す
                LinkedList<string> dataList = ReadSync(ServerHandle);
                LinkedListNode<string> tmpNode = dataList.First;
                while (tmpNode != null)
                {
                    AnalyzePacket(tmpNode.Value, ServerHandle);
                    tmpNode = tmpNode.Next;
                }
                #endregion
                // Losing the server sets SyncOut, so any wait loop calling this stops. Unless the
                // server announced its exit first, a message is shown and true is returned. That
                // is the only path on which this method returns true.
                if (bConnectionOut)
                {
                    SyncOut = true;//同期フラグも強行終了
                    if (!bExitService)
                    {
                        BDF.Game_Screen.ClearTopMostWindow();
                        MessageBox.Show("サーバとの通信が遮断されました。\nサーバが！サーバが悪いんだ！！\nサーバが僕をこんなにしたんだ！！うわぁぁぁああん！！","orz");
                        return true;
                    }
                }
            }
            return false;
        }
    }
}

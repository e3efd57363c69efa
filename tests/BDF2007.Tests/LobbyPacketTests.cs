using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace BDF2007.Tests
{
    /// <summary>The packets of network play, made by CreatePacket and read by AnalyzePacket as the other side does.</summary>
    public class LobbyPacketTests
    {
        /// <summary>The host lists a client that joins while it takes joins, and turns one away once a game runs.</summary>
        [Fact]
        public void HostListsAJoinOnlyWhileTakingJoins()
        {
            Game.Offline(BDFPacket.GameStyle.SingleMode);
            BDFPacket packet = BDF.BDFPacket;
            Assert.Equal(BDFResult.NoError, packet.CreateServerSession(frmRobby.PORT));
            try
            {
                packet.RobbyList.Clear();
                packet.Game_Mode = (int)BDFPacket.GameMode.BattleMode;
                packet.AnalyzePacket(packet.CreatePacket(BDFPacket.PacketInfo.CtoS_ROBBY_CONNECT_INFO, "Guest"), 1);
                Assert.Equal("Guest@False@False@False", packet.RobbyList[1]);

                packet.Game_Mode = 1;   // the host's select screen
                packet.AnalyzePacket(packet.CreatePacket(BDFPacket.PacketInfo.CtoS_ROBBY_CONNECT_INFO, "Late"), 2);
                Assert.False(packet.RobbyList.ContainsKey(2));
            }
            finally
            {
                packet.DISCONNECT();
                packet.RobbyList.Clear();
                packet.Game_Mode = 0;
            }
        }

        /// <summary>The client lists who the host sends, takes its id, and its game starts with the host's settings.</summary>
        [Fact]
        public void GoSelectCarriesTheHostsSettingsToTheClient()
        {
            Game.Offline(BDFPacket.GameStyle.SingleMode);
            BDF.BDFPacket.Game_Style = (int)BDFPacket.GameStyle.VSMode;
            BDF.Game_System.BASE_COST = 1500;
            BDF.Game_System.GameStageInitialCount = 7;
            BDF.Game_System.bSysEasyMode = true;
            BDF.Game_System.NETWORK_SYNC_SPEED = 3;
            string list = BDF.BDFPacket.CreatePacket(BDFPacket.PacketInfo.StoC_ROBBY_FLASH_INFO, "Hoster@True@False@False,Guest@False@False@False");
            string id = BDF.BDFPacket.CreatePacket(BDFPacket.PacketInfo.StoC_SEND_PLAYER_ID, "1");
            string packet = BDF.BDFPacket.CreatePacket(BDFPacket.PacketInfo.StoC_ROBBY_GOSELECT_SCENE, BDF.BDFPacket.Game_Style.ToString());

            BDF.BDFPacket.Game_Style = 0;
            BDF.Game_System = new Game_System();
            BDF.Game_Users = new Game_Users();
            BDF.BDFPacket.bClientMode = true;
            try
            {
                BDF.BDFPacket.AnalyzePacket(list, 1);
                BDF.BDFPacket.AnalyzePacket(id, 1);
                BDF.BDFPacket.AnalyzePacket(packet, 1);
            }
            finally
            {
                BDF.BDFPacket.bClientMode = false;
            }

            Assert.True(BDF.BDFPacket.bGO_SELECT_SCENE);
            Assert.Equal((int)BDFPacket.GameStyle.VSMode, BDF.BDFPacket.Game_Style);
            Assert.Equal(1500, BDF.Game_System.BASE_COST);
            Assert.Equal(7, BDF.Game_System.GameStageInitialCount);
            Assert.True(BDF.Game_System.bEasyMode);
            Assert.Equal(3, BDF.Game_System.NETWORK_SYNC_SPEED);
            Assert.Equal(2, BDF.Game_Users.User.Count);
            Assert.True(BDF.Game_Users.User[0].bLuciferTitle);
            Assert.Equal("Guest", BDF.Game_Users.MyUser.PLAYER_NAME);
            BDF.BDFPacket.RobbyList.Clear();
            BDF.BDFPacket.bGO_SELECT_SCENE = false;
        }

        /// <summary>On the result screen the host's choice of the next style reaches the client.</summary>
        [Fact]
        public void ClientTakesTheHostsNextStyleFromTheResult()
        {
            TwoPlayers(BDFPacket.GameStyle.MultiMode);
            BDF.Game_Users.MY_ID = 1;
            BDF.Scene_Result_Object = (Scene_Result)FormatterServices.GetUninitializedObject(typeof(Scene_Result));
            BDF.BDFPacket.Game_Style = (int)BDFPacket.GameStyle.DeathMatch;
            string decided = BDF.BDFPacket.CreatePacket(BDFPacket.PacketInfo.StoC_RESULT_DECIDE, "0");

            BDF.BDFPacket.Game_Style = (int)BDFPacket.GameStyle.MultiMode;
            BDF.BDFPacket.AnalyzePacket(decided, 1);

            Assert.Equal((int)BDFPacket.GameStyle.DeathMatch, BDF.BDFPacket.Game_Style);
            Assert.True(BDF.Game_System.bInitializeUserStatus);
            Assert.True(BDF.Game_Users.User[0].bResult_Ready);
            Assert.Equal(1, BDF.Scene_Result_Object.ReadyUserCount);
            BDF.Scene_Result_Object = null;
        }

        /// <summary>A fighter chosen on one side is put in on the other.</summary>
        [Fact]
        public void ChosenFighterIsTakenByTheOtherSide()
        {
            TwoPlayers(BDFPacket.GameStyle.VSMode);
            BDF.BDFPacket.AnalyzePacket(BDF.BDFPacket.CreatePacket(BDFPacket.PacketInfo.StoC_SELECT_CHOOSE_CHR, "1@5"), 1);

            Assert.Equal(5, BDF.Game_Users.User[1].ChooseBattlerNumber);
            Assert.IsType<Battler_Housei>(BDF.Game_Battlers.Battler[1]);
        }

        /// <summary>
        /// A client that leaves a battle dies out of it; a VS game then lacks players, a survival
        /// game goes on with the host alone.
        /// </summary>
        [Theory]
        [InlineData((int)BDFPacket.GameStyle.VSMode, true)]
        [InlineData((int)BDFPacket.GameStyle.Survival, false)]
        public void ClientOutOfTheBattleLeavesTheGameShortOfPlayers(int style, bool ends)
        {
            TwoPlayers((BDFPacket.GameStyle)style);
            BDF.BDFPacket.AnalyzePacket(BDF.BDFPacket.CreatePacket(BDFPacket.PacketInfo.CtoS_SYNC_CLIENT_OUT, "1"), 1);

            Assert.True(BDF.Game_Battlers.Battler[1].Status_Dead);
            Assert.True(BDF.Game_Users.User[1].ConnectionOut);
            Assert.Equal(ends, BDF.BDFPacket.chkDisableGameContinue());
        }

        /// <summary>The host's sync to a client whose connection has closed is still sent to the address it had.</summary>
        [Fact]
        public void SyncToAClientWhoseConnectionClosedDoesNotThrow()
        {
            Game.Offline(BDFPacket.GameStyle.SingleMode);
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            TcpClient client = new TcpClient();
            client.Connect(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port);
            TcpClient host = listener.AcceptTcpClient();
            listener.Stop();
            BDF.BDFPacket.network_udp.SendSync(host, "keys");

            client.LingerState = new LingerOption(true, 0);   // the client is gone at once
            client.Close();
            System.Threading.Thread.Sleep(100);

            BDF.BDFPacket.network_udp.SendSync(host, "keys");
            host.Close();
        }

        /// <summary>
        /// A client whose check digit differs from the host's asks for a resync, and stops waiting
        /// for it when the host's connection is lost.
        /// </summary>
        [Fact]
        public void ResyncWaitEndsWhenTheHostIsGone()
        {
            TwoPlayers(BDFPacket.GameStyle.MultiMode);
            BDF.Game_Users.MY_ID = 1;
            BDF.Game_Input = new Game_Input();
            SkyNet host = new SkyNet();
            host.SetHostName("localhost", SkyNetUDP.MASTER_PORT);
            Task<BDFResult> join = Task.Run(() => BDF.BDFPacket.CreateClientSession("127.0.0.1", frmRobby.PORT));
            long client = 0;
            while (client == 0 && !join.IsCompleted) client = host.Listen();
            byte[] ack = Encoding.ASCII.GetBytes(BDF.BDFPacket.network_udp.CLIENT_SEND_MESSAGE);
            using (UdpClient udp = new UdpClient()) udp.Send(ack, ack.Length, "127.0.0.1", SkyNetUDP.MASTER_PORT);
            Assert.Equal(BDFResult.NoError, join.Result);

            int places = 0;
            foreach (Game_Battler gb in BDF.Game_Battlers.Battler) places += gb.X + gb.Y;
            string digit = ((places + 1) % 16).ToString("x");   // not the client's own check digit
            string keys = BDF.BDFPacket.KeyCompress(BDF.Game_Input.KeyInfomation_All);
            string sync = BDF.BDFPacket.CreatePacket(BDFPacket.PacketInfo.StoC_SYNC_SET_KEYDATAS,
                keys + "/" + digit + "/" + STConverter.DecimalToSt((int)BDF.Game_System.framecount));
            BDF.BDFPacket.bExitService = true;   // the host said it ends, so no box waits for a click
            host.Disconnect(client);
            host.ListenStop();
            try
            {
                Assert.True(Task.Run(() => BDF.BDFPacket.AnalyzePacket(sync, BDF.BDFPacket.ServerHandle)).Wait(5000));
            }
            finally
            {
                BDF.BDFPacket.bExitService = false;
                BDF.BDFPacket.DISCONNECT();
            }
        }

        static void TwoPlayers(BDFPacket.GameStyle style)
        {
            Game.Offline(style);
            BDF.Game_Users.User.Add(new Game_User("Guest", 1, false, false, false));
            BDF.Game_Battlers.Battler.Add(BDF.Game_Battlers.GetBattler(0, 1));
        }
    }
}

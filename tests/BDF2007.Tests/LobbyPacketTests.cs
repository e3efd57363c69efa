using Xunit;

namespace BDF2007.Tests
{
    public class LobbyPacketTests
    {
        /// <summary>The host's start packet carries the style and settings the client's game runs with.</summary>
        [Fact]
        public void GoSelectCarriesTheHostsSettingsToTheClient()
        {
            Game.Offline(BDFPacket.GameStyle.SingleMode);
            BDF.BDFPacket.Game_Style = (int)BDFPacket.GameStyle.VSMode;
            BDF.Game_System.BASE_COST = 1500;
            BDF.Game_System.GameStageInitialCount = 7;
            BDF.Game_System.bSysEasyMode = true;
            BDF.Game_System.NETWORK_SYNC_SPEED = 3;
            string packet = BDF.BDFPacket.CreatePacket(BDFPacket.PacketInfo.StoC_ROBBY_GOSELECT_SCENE, BDF.BDFPacket.Game_Style.ToString());

            BDF.BDFPacket.Game_Style = 0;
            BDF.Game_System = new Game_System();
            BDF.BDFPacket.AnalyzePacket(packet, 1);

            Assert.True(BDF.BDFPacket.bGO_SELECT_SCENE);
            Assert.Equal((int)BDFPacket.GameStyle.VSMode, BDF.BDFPacket.Game_Style);
            Assert.Equal(1500, BDF.Game_System.BASE_COST);
            Assert.Equal(7, BDF.Game_System.GameStageInitialCount);
            Assert.True(BDF.Game_System.bEasyMode);
            Assert.Equal(3, BDF.Game_System.NETWORK_SYNC_SPEED);
        }
    }
}

/*
 * Wraps one UdpClient bound to port 5974 as a side channel beside an existing TCP connection. Each
 * method looks up the TCP peer's address, points it at port 5974, and sends to it or receives from
 * it. The two test methods form a handshake: one side sends a fixed test string and polls for the
 * reply string, while the other polls for the test string and answers it. SendSync and ReadSync
 * move Shift_JIS-encoded strings, and SplitSyncPacket cuts a received string into length-prefixed
 * commands.
 */
using System;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Collections.Generic;


namespace BDF2007
{
	/// <summary>
	/// SkyNetを直感的に利用することができるように提供します。
	/// UDPの通信を処理することができます。
	/// </summary>
    public class SkyNetUDP : IDisposable
	{
        public const int MASTER_PORT = 5974;
        public UdpClient udpclient;
        public string SERVER_SEND_MESSAGE = "BDF_UPD_SEND_TEST_MSG";
        public string CLIENT_SEND_MESSAGE = "BDF_UPD_SEND_TEST_SUCCESS";

		private Encoding enc = System.Text.Encoding.GetEncoding("Shift_JIS");


        public SkyNetUDP()
        {
            udpclient = new UdpClient(MASTER_PORT);
            udpclient.Client.SendBufferSize = 1;//送信バッファ１
            udpclient.Client.ReceiveBufferSize = 10;//受信バッファ１０
            udpclient.Client.Ttl = 255;//ＩＰパケットの生存時間を255まで生きるようにする

            udpclient.Ttl = 255;//ＩＰパケットの生存時間を255まで生きるようにする
            udpclient.Client.SendTimeout = 10000;//送信が10秒以上行われないとエラーを送出
            udpclient.Client.ReceiveTimeout = 10000;//受信が10秒以上帰ってこなかったらエラーを送出
        }
        public void Dispose()
        {
            udpclient.Close();

        }

        /// <summary>
        /// The TCP peer's address, kept from the first time it is read, as .NET Framework's socket
        /// keeps it: Mono asks the socket each time, and a closed connection has none.
        /// </summary>
        private Dictionary<TcpClient, EndPoint> remoteEndPoints = new Dictionary<TcpClient, EndPoint>();

        private EndPoint RemoteEndPoint(TcpClient client)
        {
            // The endpoint is cached per TcpClient. Callers then overwrite its Port on the cached
            // object itself, so later lookups already carry MASTER_PORT.
            if (!remoteEndPoints.ContainsKey(client)) remoteEndPoints[client] = client.Client.RemoteEndPoint;
            return remoteEndPoints[client];
        }

        #region 通信確率処理

        //*****  UDP用の通信確率システム  *****
        //送信側
        //0:送信ボタンを押す（送ってきたか）
        //1:イエス送りました
        //受信側
        //0:YESちゃんと届いて、返答受け取った
        public bool ConnectionSendTest(TcpClient client)
        {
            IPEndPoint remoteEP = (IPEndPoint)RemoteEndPoint(client);
            remoteEP.Port = MASTER_PORT;
            byte[] sendBytes = enc.GetBytes(this.SERVER_SEND_MESSAGE);
            udpclient.Send(sendBytes, sendBytes.Length, remoteEP);


            //こっちの送信が成功するまで待つフラグ
            int sendWaitCounter = 0;
            byte[] rcvBytes = null;
            // Polls up to 500 times with a 16 ms sleep, about 8 seconds. Any datagram that is not
            // the reply string is discarded and polling goes on.
            while( rcvBytes == null & sendWaitCounter<500)
            {
                if(udpclient.Available >  0)
                {
                    //データを受信する
                    rcvBytes = udpclient.Receive(ref remoteEP);

                    if (rcvBytes != null)
                    {
                        string rcvMsg = enc.GetString(rcvBytes);
                        if (rcvMsg == CLIENT_SEND_MESSAGE)
                        {
                            break;
                        }
                        rcvBytes = null;
                    }



                }

                System.Threading.Thread.Sleep(16);
                sendWaitCounter++;
            }



            // A break on the reply leaves the counter below 500, so only running out of attempts
            // returns false.
            if (sendWaitCounter >= 500)
            {
                return false;
            }
            return true;
        }

        public bool ConnectionWaitTest(TcpClient client)
        {


           
            //データを受信できるまで待つ
            int receiveWaitCounter = 0;
            byte[] rcvBytes = null;
            IPEndPoint waitClientEP = (IPEndPoint)RemoteEndPoint(client);
            waitClientEP.Port = MASTER_PORT;
            while (rcvBytes == null & receiveWaitCounter < 500)
            {

                if (udpclient.Available > 0)
                {
                    rcvBytes = udpclient.Receive(ref waitClientEP);

                    if (rcvBytes != null)
                    {
                        string rcvMsg = enc.GetString(rcvBytes);
                        if (rcvMsg == SERVER_SEND_MESSAGE)
                        {

                            //受け取り成功！！
                            //受け取りが成功しました。の返信をここでする
                            byte[] sendBytes = enc.GetBytes(this.CLIENT_SEND_MESSAGE);
                            // The reply goes to the address the test string came from, because
                            // Receive rewrote waitClientEP.
                            udpclient.Send(sendBytes, sendBytes.Length, waitClientEP);

                            break;
                        }
                        rcvBytes = null;
                    }

                        
                }
                System.Threading.Thread.Sleep(16);
                receiveWaitCounter++;
            }


            if (receiveWaitCounter >= 500)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// パケット送付先のIPとPORTを指定して送信する
        /// </summary>
		public long SendSync(TcpClient client,string sendStr)
		{
            // Returns 0 after the send; an exception from Send is not caught here.
            IPEndPoint waitClientEP = (IPEndPoint)RemoteEndPoint(client);
            waitClientEP.Port = MASTER_PORT;
			//送信情報のbyte配列化
            byte[] buff = enc.GetBytes(sendStr);
            
			//送信開始時刻
			DateTime sendsyncDate = System.DateTime.Now;
			//送信     
            udpclient.Send(buff, buff.Length, waitClientEP);
            return 0;
		}

        #endregion

		#region 変数への値代入


        /// <summary>
        /// UDPで送信された、パケットを変数dataに格納する
        /// </summary>
        /// <param name="client">データが送信された「先」のＴＣＰＣｌｉｅｎｔ</param>
        /// <param name="data">データが格納される変数</param>
		public long ReadSync(TcpClient client,out byte[] data)
		{
            data = null;//初期化

            // With a null client, data stays null and 0 is returned, the same code as a success,
            // so callers tell the two apart by data.
            if (client != null)
            {
                //受信開始時間
                DateTime readSyncTime = System.DateTime.Now;
                IPEndPoint waitClientEP = (IPEndPoint)RemoteEndPoint(client);
                waitClientEP.Port = MASTER_PORT;

                try
                {
                    // Receive blocks until a datagram arrives or the 10-second receive timeout set
                    // in the constructor raises SocketException, which is reported as -1.
                    data = udpclient.Receive(ref waitClientEP);
                    return 0;
                }
                catch (SocketException)
                {
                    Console.Write("SkyNetUDP:ReadSync -> SocketException \r\n");
                    return -1;
                }
            }
            return 0;
		}

		#endregion

		#region パケット処理

        #region 同期パケット処理

        /// <summary>
        /// 同期信号に含まれるパケットを切って渡す - １パケット１種類のコマンド さらには指定したバイト数の。
        /// </summary>
        public LinkedList<string> SplitSyncPacket(string SyncPacket)
        {
            int SyncIndex = 0;
            LinkedList<string> Packetlist = new LinkedList<string>();

            // Each command is 'C', then one character that STConverter.StToDecimal turns into the
            // payload length, then that many characters. If that character converts to 3, "C3abc"
            // becomes one 5-character entry and the index moves on by 5.
            while (SyncIndex < SyncPacket.Length)
            {
                int PacketLen;
                string NowSyncPacket = SyncPacket.Substring(SyncIndex, 1);
                switch (NowSyncPacket)
                {
                       #region ユーザー独自コマンド
                    //1byte
                    case "C":
                        if (SyncIndex + 1 >= SyncPacket.Length)
                            return Packetlist;
                        PacketLen = STConverter.StToDecimal(SyncPacket.Substring(SyncIndex + 1, 1));
                        // A truncated or negative length stops parsing and returns the commands
                        // found so far instead of throwing.
                        if (PacketLen < 0 || PacketLen + 2 > SyncPacket.Length - SyncIndex)
                            return Packetlist;
                        // AddFirst puts each command at the front, so the list holds them in
                        // reverse order of arrival.
                        Packetlist.AddFirst(SyncPacket.Substring(SyncIndex, PacketLen + 2));
                        SyncIndex += 2 + PacketLen;
                        break;

                    // Any other leading character throws, and the commands already parsed are
                    // discarded.
                    default:
                        throw new Exception("予想GUYな同期信号:" + SyncPacket);
                        #endregion
                }
            }
            return Packetlist;
        }
		#endregion

		#endregion




	}//End SkyNetUDP.cs
}//End NameSpace

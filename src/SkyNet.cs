/*
 * Manages TCP connections for networked play, either as a polled server that accepts clients or as
 * a client that opens one connection to a host and port. Each TcpClient is stored under a long
 * handle, and Send, Read and Disconnect look the connection up by that handle. A connection starts
 * with a handshake: the server sends a short DummyInfo string and the client answers with its own,
 * so Listen and Connect run the two steps in opposite order. After that, messages are Shift_JIS
 * text led by a one-letter packet type, and Read and InnerDisconnect handle the keep-alive and
 * disconnect notices.
 */
namespace BDF2007
{
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;

    public class SkyNet : IDisposable
    {
        /// <summary>
        /// Handle of the connection to the server in client mode; zero until Connect stores one.
        /// </summary>
        public long ServerHandle = 0;

        private const char SEPARATOR = ',';

        /// <summary>
        /// Handles start at 1, so a return of 0 from Listen or Connect can mean failure.
        /// </summary>
        public static long INITIAL_HANDLE_VALUE = 1L;

        private TcpListener _masterListener;

        /// <summary>
        /// Maps each handle to its connection and per-connection state; an unknown handle makes
        /// GetTcpClient return null.
        /// </summary>
        private Dictionary<long, ClientMasterInfo> _clientMasterInfoMap = new Dictionary<long, ClientMasterInfo>();

        private Encoding enc = Encoding.GetEncoding("Shift_JIS");

        private long nextHandle = INITIAL_HANDLE_VALUE;

        /// <summary>
        /// Starts at 1 and rises with each accepted client; the server sends it in DummyInfo and
        /// uses it as the new client's group id.
        /// </summary>
        private long connectUserCount = 1L;

        private int sendTimeout = 5000;

        private int receiveTimeout = 5000;

        /// <summary>
        /// Counted in 16 ms polls by WaitDummyInfo, so 300 polls is about 4.8 seconds.
        /// </summary>
        private int connectionTimeout = 300;

        public bool _bServerMode = false;

        public bool _bClientMode = false;

        private string _hostName = "127.0.0.1";

        private int _port = 5974;

        /// <summary>
        /// Counted in Read calls that find no data, not in time.
        /// </summary>
        private long _keepAliveSendInterval = 900L;

        /// <summary>
        /// Stays -1 until Listen sets it to 0 on the server or analyzeDummyInfo parses it on the
        /// client.
        /// </summary>
        public int connectionNumber = -1;

        /// <summary>
        /// Handles of accepted clients; only Listen adds to it, so SendAll and ServerDisconnect
        /// reach server-side connections only.
        /// </summary>
        public LinkedList<long> clientHandlesList = new LinkedList<long>();

        public long KeepAliveSendInterval
        {
            get
            {
                return _keepAliveSendInterval;
            }
            set
            {
                _keepAliveSendInterval = value;
            }
        }

        public bool bServerMode
        {
            get
            {
                return _bServerMode;
            }
        }

        public bool bClientMode
        {
            get
            {
                return _bClientMode;
            }
        }

        public void SetHostName(string hostname, int portnumber)
        {
            _hostName = hostname;
            _port = portnumber;
        }

        /// <summary>
        /// Does not block: it returns 0 when no client is waiting, so a caller polls it; on success
        /// it returns the new client's handle.
        /// </summary>
        public long Listen()
        {
            if (_masterListener == null)
            {
                _masterListener = new TcpListener(System.Net.IPAddress.Any, _port);
                connectionNumber = 0;
            }

            long handle = 0L;
            try
            {
                // Start runs on every call; a SocketException, such as the port being taken,
                // yields 0.
                _masterListener.Start();
            }
            catch (SocketException)
            {
                return 0;
            }

            if (_masterListener.Pending() == false)
                return 0;

            // The mode flags must be set before SetTCPClientInitialize, which picks buffer sizes
            // by mode.
            _bServerMode = true;
            _bClientMode = false;
            TcpClient client = _masterListener.AcceptTcpClient();
            SetTCPClientInitialize(client);
            handle = AddClient(client, connectUserCount);
            clientHandlesList.AddLast(handle);
            // The server sends first and then waits, the reverse of Connect; if both sides waited
            // first, each would time out.
            SendDummyInfo(client.GetStream());
            WaitDummyInfo(client.GetStream());
            connectUserCount++;
            return handle;
        }

        /// <summary>
        /// Stops the listener if one exists and returns 1, otherwise 0; accepted clients stay
        /// connected.
        /// </summary>
        public long ListenStop()
        {
            while (_masterListener != null)
            {
                _masterListener.Stop();
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Returns the server handle on success or 0 on a failed connection, handshake timeout or
        /// exception.
        /// </summary>
        public long Connect()
        {
            try
            {
                TcpClient client = new TcpClient(_hostName, _port);

                if (client.Connected == false)
                    return 0L;

                _bClientMode = true;
                _bServerMode = false;
                SetTCPClientInitialize(client);
                ServerHandle = AddClient(client);
                long ret = WaitDummyInfo(client.GetStream());
                // A nonzero result means no DummyInfo arrived within connectionTimeout polls, so
                // the connection is dropped.
                if (ret > 0)
                {
                    Disconnect((long)ServerHandle);
                    return 0L;
                }

                SendDummyInfo(client.GetStream());
                return ServerHandle;
            }
            catch
            {
                // Drops the stored connection without a notice if the failure happened after a
                // handle was stored.
                if (ServerHandle != 0L)
                {
                    InnerDisconnect((long)ServerHandle, false);
                }

                return 0L;
            }
        }

        /// <summary>
        /// Returns the remote IP address of every stored connection, in either mode.
        /// </summary>
        public LinkedList<String> GetIPAddressList()
        {
            LinkedList<String> ipAddrList = new LinkedList<String>();
            foreach (long handle in _clientMasterInfoMap.Keys)
            {
                IPEndPoint endPoint = (IPEndPoint)GetTcpClient(handle).Client.RemoteEndPoint;
                ipAddrList.AddLast(endPoint.Address.ToString());
            }

            return ipAddrList;
        }

        /// <summary>
        /// Shuts down by mode: a server disconnects all listed clients, a client disconnects its
        /// server connection.
        /// </summary>
        public void Dispose()
        {
            if (bServerMode)
                ServerDisconnect();
            if (bClientMode)
                Disconnect((long)ServerHandle);
            _masterListener = null;
        }

        public void ServerDisconnect()
        {
            // The next node is taken before InnerDisconnect, because that call removes the current
            // node from clientHandlesList.
            LinkedListNode<long> currentNode = clientHandlesList.First;
            while (currentNode != null)
            {
                LinkedListNode<long> nextNode = currentNode.Next;
                InnerDisconnect(currentNode.Value, true);
                currentNode = nextNode;
            }
        }

        public void Disconnect(long handle)
        {
            InnerDisconnect((long)handle, true);
        }

        /// <summary>
        /// With sendNotifyMessage true, it sends a DeadInfo packet and closes the stream and
        /// client, ignoring errors. With false, it sends nothing and does not close the TcpClient.
        /// In both cases it removes the handle from the tables; an unknown handle is ignored.
        /// </summary>
        private void InnerDisconnect(long handle, bool sendNotifyMessage)
        {
            TcpClient client = GetTcpClient(handle);
            if (client == null)
            {
                return;
            }

            if (sendNotifyMessage)
            {
                try
                {
                    client.SendBufferSize = 0;
                    SysSend(handle, PacketType.DeadInfo);
                    client.GetStream().Close();
                    client.Close();
                }
                catch
                {
                }
            }

            RemoveClient(handle);
        }

        /// <summary>
        /// Polls every 16 ms until data arrives or connectionTimeout polls pass; returns 1 on
        /// timeout and 0 once the data is read.
        /// </summary>
        private long WaitDummyInfo(NetworkStream ns)
        {
            byte[] recvData = new byte[32];
            long dummyCounter = 0;
            while (ns.DataAvailable == false && dummyCounter < connectionTimeout)
            {
                Thread.Sleep(16);
                dummyCounter++;
            }

            if (dummyCounter >= connectionTimeout)
            {
                return 1L;
            }

            // Reads at most 32 bytes in one call, and the whole buffer is decoded even if fewer
            // bytes arrived.
            ns.Read(recvData, 0, recvData.Length);
            string dummyInfo = enc.GetString(recvData);
            // Only a client takes its connection number from the server's message; the server
            // reads the client's reply and discards it.
            if (bClientMode)
                analyzeDummyInfo(dummyInfo);
            return 0L;
        }

        private long SendDummyInfo(NetworkStream ns)
        {
            byte[] sendData = new byte[32];
            sendData = createDummyInfo();
            ns.Write(sendData, 0, sendData.Length);
            ns.Flush();
            Console.Write("Send DummyInfo\r\n");
            return 0L;
        }

        /// <summary>
        /// Builds the type letter, a comma and the user count padded to four digits; a count of 3
        /// gives "D,0003".
        /// </summary>
        private byte[] createDummyInfo()
        {
            String packetType = "";
            packetType = PacketType.DummyInfo;
            packetType += SEPARATOR;
            packetType += string.Format("{0:D4}", connectUserCount);
            return enc.GetBytes(packetType);
        }

        private void analyzeDummyInfo(string data)
        {
            try
            {
                string recvStr = data;
                // Splits the handshake text; for "D,0003" the first field matches DummyInfo and
                // connectionNumber becomes 3.
                String[] strArray = recvStr.Split(SEPARATOR);
                if (strArray[0] == PacketType.DummyInfo)
                {
                    connectionNumber = int.Parse(strArray[1]);
                }
                else
                {
                    Console.Write("analyzeDummyInfo:" + strArray[0] + "\r\n");
                }
            }
            catch
            {
                // A short array or a failed parse ends up here as a plain Exception.
                throw new Exception();
            }
        }

        /// <summary>
        /// Sends the same text to each listed client and sums the results, so two failed sends give
        /// -4 and zero means all succeeded.
        /// </summary>
        public long SendAll(System.String sendStr)
        {
            long ret = 0L;
            LinkedListNode<long> currentNode = clientHandlesList.First;
            while (currentNode != null)
            {
                // The next node is taken first because a failed Send disconnects the handle and
                // removes its node from the list.
                LinkedListNode<long> nextNode = currentNode.Next;
                ret += Send(currentNode.Value, sendStr);
                currentNode = nextNode;
            }

            return ret;
        }

        /// <summary>
        /// Prefixes the StartInfo letter, writes the text as Shift_JIS and logs it with the frame
        /// count. Returns -1 for an unknown handle, -2 when the write fails (after dropping the
        /// handle) and 0 on success.
        /// </summary>
        public long Send(long handle, string sendStr)
        {
            TcpClient client = GetTcpClient(handle);
            if (client == null)
            {
                return -1L;
            }

            try
            {
                NetworkStream ns = client.GetStream();
                sendStr = PacketType.StartInfo + sendStr;
                byte[] sendData;
                sendData = enc.GetBytes(sendStr);
                ns.Write(sendData, 0, sendData.Length);
                ns.Flush();
                if (sendStr != null)
                    BDF.Game_System.SavePacket("S:" + sendStr + " FC:" + BDF.Game_System.framecount);
            }
            catch
            {
                InnerDisconnect(handle, false);
                return -2L;
            }

            return 0L;
        }

        /// <summary>
        /// Same as the two-argument Send, except that bClient picks the ClientSyncInfo letter
        /// instead of StartInfo.
        /// </summary>
        public long Send(long handle, string sendStr, bool bClient)
        {
            TcpClient client = GetTcpClient(handle);
            if (client == null)
            {
                return -1L;
            }

            try
            {
                NetworkStream ns = client.GetStream();
                if (bClient)
                {
                    sendStr = PacketType.ClientSyncInfo + sendStr;
                }
                else
                {
                    sendStr = PacketType.StartInfo + sendStr;
                }

                byte[] sendData;
                sendData = enc.GetBytes(sendStr);
                ns.Write(sendData, 0, sendData.Length);
                ns.Flush();
                if (sendStr != null)
                    BDF.Game_System.SavePacket("S:" + sendStr + " FC:" + BDF.Game_System.framecount);
            }
            catch
            {
                InnerDisconnect(handle, false);
                return -2L;
            }

            return 0L;
        }

        /// <summary>
        /// Writes a control letter such as LifeInfo or DeadInfo with no prefix and no Flush, and
        /// logs it with an "SS:" tag.
        /// </summary>
        private long SysSend(long handle, string sendStr)
        {
            TcpClient client = GetTcpClient(handle);
            if (client == null)
            {
                return -1L;
            }

            try
            {
                NetworkStream ns = client.GetStream();
                byte[] sendData = enc.GetBytes(sendStr);
                ns.Write(sendData, 0, sendData.Length);
                if (sendStr != null)
                    BDF.Game_System.SavePacket("SS:" + sendStr + " FC:" + BDF.Game_System.framecount);
            }
            catch
            {
                InnerDisconnect(handle, false);
                return -2L;
            }

            return 0L;
        }

        /// <summary>
        /// Polls one connection and returns 0 with data left null when there is nothing for the
        /// caller. Returns -1 for an unknown handle, -6 when the peer sent DeadInfo or a keep-alive
        /// failed, and -99 on any other error, dropping the handle in the last two cases.
        /// </summary>
        public long Read(long handle, out byte[] data)
        {
            data = null;
            TcpClient client = GetTcpClient(handle);
            if (client == null)
            {
                return -1L;
            }

            ClientMasterInfo masterInfo = _clientMasterInfoMap[handle];
            try
            {
                NetworkStream ns = client.GetStream();
                if (ns.DataAvailable == false)
                {
                    if (KeepAliveSendInterval > 0L)
                    {
                        // The counter rises once per empty poll; at the interval (900 by default)
                        // a LifeInfo is sent and the counter restarts.
                        if (++masterInfo.ActivityCheckCounter >= KeepAliveSendInterval)
                        {
                            masterInfo.ActivityCheckCounter = 0L;
                            if (SysSend(handle, PacketType.LifeInfo) != 0L)
                            {
                                InnerDisconnect(handle, false);
                                return -6L;
                            }
                        }
                    }
                }
                else
                {
                    // Only the first byte is read here; it is the packet type letter that picks
                    // the branch below.
                    data = new byte[1];
                    ns.Read(data, 0, data.Length);
                    string recvStr = enc.GetString(data);
                    if (recvStr == PacketType.LifeInfo)
                    {
                        data = null; // 情報は与えない
                        return 0L;
                    }

                    if (recvStr == PacketType.DeadInfo)
                    {
                        InnerDisconnect(handle, false);
                        data = null;
                        return -6L;
                    }

                    if (System.String.Compare(recvStr, PacketType.ClientSyncInfo) == 0)
                    {
                        byte[] recvHeader = new byte[1];
                        ns.Read(recvHeader, 0, recvHeader.Length);
                        // The length header is one hex digit, so payloads run from 0 to 15 bytes;
                        // "A" means 10 bytes.
                        int recvDataLength = int.Parse(System.Convert.ToString(System.Convert.ToInt32(Encoding.GetEncoding("Shift_JIS").GetString(recvHeader), 16), 10));
                        if (recvDataLength == 0)
                        {
                            data = new byte[2];
                            data[0] = (byte)'C';
                            System.Array.Copy(recvHeader, 0, data, 1, recvHeader.Length);
                            return 0L;
                        }

                        // The result keeps the 'C' letter and the length digit before the payload,
                        // so a length of 10 gives 12 bytes.
                        data = new byte[recvDataLength + 2];
                        byte[] recvData = new byte[recvDataLength];
                        ns.Read(recvData, 0, recvData.Length);
                        data[0] = (byte)'C';
                        System.Array.Copy(recvHeader, 0, data, 1, recvHeader.Length);
                        System.Array.Copy(recvData, 0, data, 2, recvData.Length);
                    }
                    else if (String.Compare(recvStr, PacketType.StartInfo) == 0)
                    {
                        // Two leading bytes come first, then a two-byte length that
                        // STConverter.StToDecimal converts; the 'S' letter is not kept in the
                        // result.
                        byte[] header1 = new byte[2];
                        ns.Read(header1, 0, header1.Length);
                        byte[] recvHeader = new byte[2];
                        ns.Read(recvHeader, 0, recvHeader.Length);
                        int recvDataLength = STConverter.StToDecimal(Encoding.GetEncoding("Shift_JIS").GetString(recvHeader));
                        if (recvDataLength == 0)
                        {
                            data = new byte[4];
                            System.Array.Copy(header1, 0, data, 0, header1.Length);
                            System.Array.Copy(recvHeader, 0, data, 2, recvHeader.Length);
                            return 0L;
                        }

                        data = new byte[recvDataLength + 2 + 2];
                        byte[] recvData = new byte[recvDataLength];
                        int recvOffset = 0;
                        // Loops because one Read may return fewer bytes than asked; a zero read
                        // throws, so the catch drops the connection.
                        while (recvOffset < recvData.Length)
                        {
                            int readCount = ns.Read(recvData, recvOffset, recvData.Length - recvOffset);
                            if (readCount <= 0)
                                throw new System.IO.IOException();
                            recvOffset += readCount;
                        }
                        System.Array.Copy(header1, 0, data, 0, header1.Length);
                        System.Array.Copy(recvHeader, 0, data, 2, recvHeader.Length);
                        System.Array.Copy(recvData, 0, data, 4, recvData.Length);
                    }
                }

                if (data != null)
                    BDF.Game_System.SavePacket("R:" + enc.GetString(data) + " FC:" + BDF.Game_System.framecount);
            }
            catch
            {
                InnerDisconnect(handle, false);
                return -99L;
            }

            return 0L;
        }

        /// <summary>
        /// Sets 5-second send and receive timeouts, mode-specific buffer sizes and NoDelay so small
        /// packets are sent at once.
        /// </summary>
        private void SetTCPClientInitialize(TcpClient client)
        {
            client.SendTimeout = sendTimeout;
            client.ReceiveTimeout = receiveTimeout;
            if (bServerMode)
            {
                client.SendBufferSize = 1;
                client.ReceiveBufferSize = 10;
            }

            if (bClientMode)
            {
                client.SendBufferSize = 10;
                client.ReceiveBufferSize = 10;
            }

            client.NoDelay = true;
        }

        /// <summary>
        /// Clears the handle from both the map and the list; on a server it also resets
        /// connectUserCount to 0.
        /// </summary>
        private void RemoveClient(long handle)
        {
            _clientMasterInfoMap.Remove(handle);
            if (clientHandlesList.Contains(handle))
                clientHandlesList.Remove(handle);
            if (bServerMode)
                connectUserCount = 0;
        }

        /// <summary>
        /// Throws ArgumentException for a handle that is not in the map.
        /// </summary>
        private void CheckValidHandle(long handle)
        {
            if (_clientMasterInfoMap.ContainsKey(handle) == false)
            {
                throw new System.ArgumentException("指定されたハンドルは使用されていません。");
            }
        }

        public TcpClient GetTcpClient(long handle)
        {
            if (_clientMasterInfoMap.ContainsKey(handle) == false)
            {
                return null;
            }

            TcpClient client = _clientMasterInfoMap[handle].Connection;
            return client;
        }

        /// <summary>
        /// Takes the next handle number; handles are not reused after removal.
        /// </summary>
        private long AddClient(TcpClient client, long group_id)
        {
            long handle = nextHandle++;
            _clientMasterInfoMap[handle] = new ClientMasterInfo(client, group_id);
            return handle;
        }

        private long AddClient(TcpClient client)
        {
            long handle = nextHandle++;
            _clientMasterInfoMap[handle] = new ClientMasterInfo(client, -1);
            return handle;
        }

        /// <summary>
        /// Per-connection state: the socket, a group id (the user count on a server, -1 on a
        /// client) and the keep-alive counter used by Read.
        /// </summary>
        private class ClientMasterInfo
        {
            public TcpClient Connection;

            public long ClientID;

            public long ActivityCheckCounter = 0L;

            public ClientMasterInfo(TcpClient connection, long clientid)
            {
                this.Connection = connection;
                this.ClientID = clientid;
            }
        }

        /// <summary>
        /// One-letter codes that lead each message; Read compares its first received byte against
        /// them.
        /// </summary>
        private class PacketType
        {
            public static string DummyInfo = "D";

            public static string LifeInfo = "L";

            public static string DeadInfo = "Z";

            public static string StartInfo = "S";

            public static string ClientSyncInfo = "C";
        }

        public enum SkyNetResult
        {
            NoError = 0,

            /// <summary>サーバー化に失敗</summary>
            ClientEstablishedError,

            /// <summary>クライアント化に失敗</summary>
            ServerEstablishedError,

            AlreadyServerConnectionError,

            AlreadyClientConnectionError,

            /// <summary>サーバーが存在しない</summary>
            ServerNotExists,

            /// <summary>接続していない</summary>
            ConnectNone,

            /// <summary>クライアントは切断要求</summary>
            ClientStoC_DISCONNECT,
            ConnectionPortDifferenceError
        }
    }
}

/*
 * Wraps a TCP layer, SkyNet, addressed by long handles, and a UDP layer, SkyNetUDP, behind one
 * object that acts either as server or as client. A server is created with CreateServerSession and
 * must then call ListenUpdate repeatedly; each accepted handle that passes a UDP test joins
 * cntHandlesList, which the broadcast Send and SendSync paths iterate. A client is created with
 * CreateClientSession and talks only to ServerHandle. Received bytes are decoded as Shift_JIS, and
 * Read reports a lost peer through ConnectionOutHandle and bConnectionOut, which stay valid only
 * until the next Read.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Net.Sockets;

namespace BDF2007
{
    class BDFSkyNet
    {
        //マスターポート番号
        public const int MASTER_PORT = 5974;

        /// <summary>
        /// Handle of the peer whose loss the latest Read detected; zero when none.
        /// </summary>
        protected long _ConnectionOutHandle;
        public long ConnectionOutHandle { get { return _ConnectionOutHandle; } }

        private bool _bConnectionOut;
        public bool bConnectionOut { get { return _bConnectionOut; } }

        public bool bServerKick;

        public bool _bClientMode;
        public bool _bServerMode;
        /// <summary>
        /// The two mode properties exclude each other: setting either to true clears the other,
        /// while setting one to false leaves the other unchanged.
        /// </summary>
        public bool bServerMode
        {
            get
            {
                return _bClientMode;
            }
            set
            {
                _bClientMode = value;
                if (_bClientMode)
                {
                    _bServerMode = false;
                }
            }
        }
        public bool bClientMode
        {
            get
            {
                return _bServerMode;
            }
            set
            {
                _bServerMode = value;
                if (_bServerMode)
                {
                    _bClientMode = false;
                }
            }
        }

        private long _ServerHandle;
        /// <summary>
        /// Assigning a nonzero handle also switches into client mode, which is how
        /// CreateClientSession enters it; assigning zero leaves the mode as it was.
        /// </summary>
        public long ServerHandle
        {
            get
            {
                return _ServerHandle;
            }
            set
            {
                _ServerHandle = value;
                if (_ServerHandle != 0) bClientMode = true;
            }
        }

        /// <summary>
        /// Scratch buffer shared by Read and ReadSync, cleared at the start of each call.
        /// </summary>
        private byte[] receive_data;

        public SkyNetUDP network_udp = new SkyNetUDP();
        public SkyNet network = new SkyNet();

        /// <summary>
        /// Handles of connected clients in server mode, in acceptance order.
        /// </summary>
        public LinkedList<long> cntHandlesList = new LinkedList<long>();
        /// <summary>
        /// Cursor reused by DISCONNECT and WatchConnectOut when walking cntHandlesList.
        /// </summary>
        private LinkedListNode<long> node;

        private System.Text.Encoding sjisEnc;

        public BDFSkyNet()
        {
            // Used to decode every received payload in Read and ReadSync.
            sjisEnc = System.Text.Encoding.GetEncoding("Shift_JIS");
        }

        /// <summary>
        /// Accepts at most one pending connection per call and does nothing outside server mode; a
        /// handle is kept only if the UDP wait test on its TCP client succeeds, otherwise the
        /// failure is written to the console and the handle is not added.
        /// </summary>
        public void ListenUpdate()
        {
            if(bServerMode == true)
            {
                long TenpHandle = network.Listen();

                if (TenpHandle != 0)
                {
                    bool canConnectionWait = network_udp.ConnectionWaitTest( network.GetTcpClient(TenpHandle) );
                    if (canConnectionWait)
                    {
                        cntHandlesList.AddLast(TenpHandle);
                    }
                    else
                    {
                        System.Console.Write(BDFResult.UDP_PORT_CLOSE.ToString() + "\r\n");
                    }
                }
            }
        }

        /// <summary>
        /// クライアントをサーバーに接続する
        /// 同時にSyncパケットのUDPポート開通テスト
        /// </summary>
        /// <param name="IPAddress">サーバーのホスト名</param>
        /// <param name="open_port">サーバーが発行したPortNo</param>
        /// <returns></returns>
        public BDFResult CreateClientSession(string IPAddress, string open_port)
        {
            // Refuses to start while either mode is active, returning ClientEstablishedError or
            // ServerEstablishedError; open_port must parse as an integer or int.Parse throws.
            if (bClientMode == false)
            {
                if (bServerMode == false)
                {
                    network = new SkyNet();
                    network.SetHostName(IPAddress, int.Parse(open_port));
                    // A zero handle means the connection failed; a nonzero one has already
                    // switched on client mode through the ServerHandle setter.
                    ServerHandle = network.Connect();

                    if (ServerHandle == 0)
                    {
                        return BDFResult.ServerNotExists;
                    }
                    else
                    {
                        bool canConnectionSend = network_udp.ConnectionSendTest( network.GetTcpClient(ServerHandle) );
                        if (canConnectionSend)
                        {
                            _ConnectionOutHandle = 0;
                            _bConnectionOut = false;
                            return BDFResult.NoError;
                        }
                        else
                        {
                            // When the UDP test fails the TCP link is dropped and client mode
                            // cleared, so a later call can try again.
                            network.Disconnect(ServerHandle);
                            bClientMode = false;
                            return BDFResult.UDP_PORT_CLOSE;
                        }
                        
                    }
                }
                else
                {
                    return BDFResult.ServerEstablishedError;
                }
            }
            else
            {
                return BDFResult.ClientEstablishedError;
            }
        }

        /// <summary>
        /// サーバーを作る
        /// マスターポート用のリッスンポートを開く
        /// </summary>
        /// <param name="open_port"></param>
        /// <returns></returns>
        public BDFResult CreateServerSession(string open_port)
        {
            // Configures localhost on MASTER_PORT and only flags server mode; accepting clients
            // happens later through ListenUpdate.
            if (bClientMode == false)
            {
                if (bServerMode == false)
                {
                    network = new SkyNet();
                    network.SetHostName("localhost", MASTER_PORT);
                    bServerMode = true;
                    _ConnectionOutHandle = 0;
                    _bConnectionOut = false;
                    return BDFResult.NoError;
                }
                else
                {
                    return BDFResult.ServerEstablishedError;
                }
            }
            else
            {
                return BDFResult.ClientEstablishedError;
            }
        }

        /// <summary>
        /// 全てのネットワークセッションを終了する
        /// </summary>
        /// <returns></returns>
        public BDFResult DISCONNECT()
        {
            // The server path disconnects each client, stops listening and disposes the TCP layer
            // before leaving server mode, returning NoError; the client path, or no session at
            // all, ends with a fresh SkyNet and returns ConnectNone.
            if (bServerMode == true)
            {
                node = cntHandlesList.First;
                while (node != null)
                {
                    network.Disconnect(node.Value);
                    node = node.Next;
                }
                cntHandlesList.Clear();

                network.ListenStop();
                network.Dispose();
                bServerMode = false;

                return BDFResult.NoError;
            }
            else
            {
                if (bClientMode == true)
                {
                    network.Disconnect(ServerHandle);
                    network.Dispose();
                    // The UDP layer is replaced so a later CreateClientSession starts with a new
                    // one.
                    network_udp.Dispose();
                    network_udp = new SkyNetUDP();
                    bClientMode = false;
                }
                network = new SkyNet();
            }
            
            return BDFResult.ConnectNone;
        }

        /// <summary>
        /// サーバーモードの時、指定したクライアントとのセッションを終了する
        /// </summary>
        /// <param name="Clienthandle"></param>
        /// <returns></returns>
        public BDFResult DISCONNECT(long Clienthandle)
        {
            // Acts only in server mode with at least one client; LinkedList.Remove returns false
            // and changes nothing when the handle is not in the list.
            if (bServerMode == true)
            {
                if (cntHandlesList.Count > 0)
                {
                    network.Disconnect(Clienthandle);
                    cntHandlesList.Remove(Clienthandle);
                    return BDFResult.NoError;
                }
            }

            return BDFResult.ConnectNone;
        }

        /// <summary>
        /// アクティブなネットワークセッションを殺す
        /// </summary>
        /// <returns></returns>
        public BDFResult Close()
        {
            // Unlike DISCONNECT this only forgets the client handles and leaves server mode; it
            // calls nothing on the network object.
            if (bServerMode == true)
            {
                cntHandlesList.Clear();
                bServerMode = false;
                return BDFResult.NoError;
            }

            return BDFResult.ConnectNone;
        }

        /// <summary>
        /// サーバーモードなら全てのセッションにSync信号を送る
        /// クライアントモードならサーバーにSync信号を送る
        /// </summary>
        /// <param name="SendString"></param>
        /// <returns></returns>
        public BDFResult SendSync(string SendString)
        {
            // Server mode sends the same string over UDP to every client; with no clients it
            // returns ConnectNone. Outside both modes nothing is sent and NoError is returned.
            if(bServerMode == true)
            {
                if (cntHandlesList.Count > 0)
                {
                    foreach (long NowCnt in cntHandlesList)
                    {
                        network_udp.SendSync( network.GetTcpClient(NowCnt) , SendString);
                    }

                    return BDFResult.NoError;
                }
                else
                {
                    return BDFResult.ConnectNone;
                }
            }
            else if(bClientMode == true)
            {
                
                // Client packets get a leading C, so "abc" goes out as "Cabc".
                SendString = "C" + SendString;
                

                if (ServerHandle != 0)
                {
                    network_udp.SendSync( network.GetTcpClient(ServerHandle) , SendString);
                    return BDFResult.NoError;
                }
                else
                {
                    return BDFResult.ConnectNone;
                }
            }

            return BDFResult.NoError;
        }

        /// <summary>
        /// Client mode is checked first, so this sends to ServerHandle; server mode sends to every
        /// listed client. bClient is passed through to SkyNet.Send unchanged.
        /// </summary>
        public BDFResult Send(string SendString, bool bClient)
        {
            if (bClientMode == true)
            {
                if (ServerHandle != 0)
                {
                    network.Send(ServerHandle,SendString,bClient);
                    return BDFResult.NoError;
                }
                else
                {
                    return BDFResult.ConnectNone;
                }
            }
            else if(bServerMode == true)
            {
                if (cntHandlesList.Count > 0)
                {
                    foreach (long NowCnt in cntHandlesList)
                    {
                        network.Send(NowCnt,SendString,bClient);
                    }

                    return BDFResult.NoError;
                }
                else
                {
                    return BDFResult.ConnectNone;
                }
            }

            return BDFResult.ConnectNone;
        }

        public BDFResult Send(string SendString)
        {
            if (bClientMode == true)
            {
                if (ServerHandle != 0)
                {
                    network.Send(ServerHandle, SendString);
                    return BDFResult.NoError;
                }
                else
                {
                    return BDFResult.ConnectNone;
                }
            }
            else if(bServerMode == true)
            {
                if (cntHandlesList.Count > 0)
                {
                    foreach (long NowCnt in cntHandlesList)
                    {
                        network.Send(NowCnt,SendString);
                    }

                    return BDFResult.NoError;
                }
                else
                {
                    return BDFResult.ConnectNone;
                }
            }

            return BDFResult.ConnectNone;
        }

        /// <summary>
        /// In any mode other than server this throws a plain Exception, and a server with no
        /// clients returns ConnectNone without sending; the handle is not checked against
        /// cntHandlesList.
        /// </summary>
        public BDFResult Send(long ClientHandle, string SendString)
        {
            //サーバー専用の関数にしてしまう
            if (bServerMode == true)
            {
                if (cntHandlesList.Count > 0)
                {
                    network.Send(ClientHandle, SendString);

                    return BDFResult.NoError;
                }
            }
            else
            {
                throw new Exception();
            }

            return BDFResult.ConnectNone;
        }

        /// <summary>
        /// Returns a list holding at most one decoded packet; it reads only when the UDP socket
        /// reports bytes available, so an empty list means nothing was waiting or the handle was
        /// zero.
        /// </summary>
        public LinkedList<string> ReadSync(long handle)
        {
            LinkedList<string> ret = new LinkedList<string>();

            receive_data = null;

            if (handle != 0)
            {
                //パケットが溜まっているかどうか
                if (network_udp.udpclient.Available > 0)
                {
                    long result = network_udp.ReadSync(network.GetTcpClient(handle), out receive_data);

                    if (receive_data != null)
                    {
                        ret.AddLast(sjisEnc.GetString(receive_data));
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Clears the connection-lost report on every call, so callers must check bConnectionOut
        /// right after the Read that set it. Returns an empty string outside both modes, for handle
        /// zero, when no data arrived, or when the peer was lost.
        /// </summary>
        public virtual string Read(long handle)
        {
            long result;

            string ret = "";

            receive_data = null;

            _ConnectionOutHandle = 0;
            _bConnectionOut = false;

            if (bClientMode || bServerMode)
            {
                if (handle != 0)
                {
                    // Any nonzero result from SkyNet.Read is treated by WatchConnectOut as a lost
                    // connection.
                    result = network.Read(handle, out receive_data);
                    WatchConnectOut(result, handle);

                    if (_bConnectionOut) return "";

                    if (receive_data != null) ret = sjisEnc.GetString(receive_data);
                }
            }

            return ret;
        }

        /// <summary>
        /// In server mode the handle is removed and reported only if it is in cntHandlesList; in
        /// client mode losing ServerHandle is reported and client mode is cleared, so later Send
        /// calls return ConnectNone.
        /// </summary>
        private void WatchConnectOut(long result, long handle)
        {
            if (result != 0)
            {
                if (bServerMode)
                {
                    node = cntHandlesList.First;
                    while (node != null)
                    {
                        if (node.Value == handle)
                        {
                            cntHandlesList.Remove(handle);

                            _ConnectionOutHandle = handle;
                            _bConnectionOut = true;
                            break;
                        }
                        node = node.Next;
                    }
                }
                if (bClientMode)
                {
                    if (handle == ServerHandle)
                    {
                        _ConnectionOutHandle = handle;
                        _bConnectionOut = true;
                        bClientMode = false;
                    }
                }
            }
        }
    }
}

/*
 * Owns one TCP connection to a server. TcpConnect opens it with a five-second wait and starts a
 * background thread that reads with blocking Receive calls into the SocketBuffer. Dispatch runs
 * complete packets through their handlers on whatever thread calls it. TcpSend frames outgoing
 * data and sends it asynchronously while the state is CONNECTED. Connection failures go through
 * ConnectError, which closes the socket and leaves the state at TCP_RECONNECT, the only state in
 * which TcpReconnect tries again.
 */
using System;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using System.Threading;

/// <summary>
/// Cast to int by TcpState, so values run 0 to 5 in declaration order; the code shown sets only
/// TCP_RECONNECT, TCP_CLOSE and CONNECTED.
/// </summary>
public enum SocketStateType
{
    TCP_RECONNECT,
    TCP_CLOSE,
    CONNECTING,
    CONNECTED,
    SENDING,
    RECIVING
}


public class TcpSocket
{
    private SocketStateType _socketType; //enum state

    private SocketBuffer _socketBuff;

    private string _serverIP;

    private int _serverPort;

    private Socket _socket;

    private int _reconnect_times;

    /// <summary>
    /// Receive array for the asynchronous path through StartReceive and ReceiveCallback; the thread
    /// path allocates its own.
    /// </summary>
    private byte[] _buffer;
    private int BUFFERSIZE = 4096;            //byte[]_buffersize;

    Thread _thread;

    public TcpSocket()
    {
        _socketType = SocketStateType.TCP_CLOSE;   //SocketStateType
        _socketBuff = new SocketBuffer();           //SocketBuffer
        _socket = null;                             //Socket _socket
        _reconnect_times = 5;   //reconnect times = 5
        _buffer = new byte[BUFFERSIZE];
    }

    /// <summary>
    /// The finalizer closes the socket and stops the thread, logging anything that throws.
    /// </summary>
    ~TcpSocket()
    {
        try
        {
            TcpClose();
        }
        catch (Exception e)
        {
            NGUIDebug.Log("~Tcpsocket on destory " + e.ToString());
        }
      
    }

    public void TcpConnect(string serverIP, int serverPort) //ip，port
    {
        try
        {
            if (_socket != null) //existed state,close first
            {
                _socket.Close();
                _socket = null;
                NGUIDebug.Log("Old socket closed");
            }

            if (string.IsNullOrEmpty(serverIP))
            {
                NGUIDebug.Log("No IP string provided");
                return;
            }

            _socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);   //socket 地址类型，流式套接字，tcp,初始化

            // IPAddress.Parse throws FormatException on a malformed address, which lands in the
            // catch and triggers ConnectError.
            IPAddress ip = IPAddress.Parse(serverIP); //服务器ip

            IPEndPoint ipe = new IPEndPoint(ip, serverPort); //网络端点

            _serverIP = serverIP;
            _serverPort = serverPort;

            IAsyncResult result = _socket.BeginConnect(ipe, new AsyncCallback(ConnectCallback), this);//异步连接服务端

            // A true result means the connect finished within the wait, not that it succeeded. A
            // refused connect also signals the handle and is then reported through
            // ConnectCallback's catch.
            bool success = result.AsyncWaitHandle.WaitOne(5000, true);//等待连接处理完成，超时5秒

            if (!success)    //连接失败
            {
                NGUIDebug.Log("connect  socket timeout ");
                ConnectError();
            }

            // The thread starts even after a timeout; it then finds _socket null, since
            // ConnectError closed it, and exits through TcpClose.
            _thread = new Thread(new ThreadStart(ThreadReceive));  //独立线程接收

            _thread.IsBackground = true;

            _thread.Start();

        }
        catch (Exception i)
        {
            ConnectError();
            NGUIDebug.Log("BeginConnect " + i.ToString());
        }

    }


    //连接成功处理
    private void ConnectCallback(IAsyncResult ar)
    {
        try
        {
            // The state becomes CONNECTED before EndConnect; if EndConnect throws, ConnectError
            // moves it to TCP_RECONNECT.
            _socketType = SocketStateType.CONNECTED;
            TcpSocket srcBufImage = (TcpSocket)ar.AsyncState;
            srcBufImage._socket.EndConnect(ar);
            NGUIDebug.Log("===================== connect server success  ======================");
        }
        catch (Exception e)
        {
            NGUIDebug.Log("ConnectCallback " + e.ToString());
            ConnectError();
        }

    }

    //连接失败处理
    private void ConnectError()
    {
        //reset socket
        TcpClose();
        // Set after TcpClose, which would otherwise leave TCP_CLOSE; TcpReconnect acts only in
        // this state.
        _socketType = SocketStateType.TCP_RECONNECT;
    }


    //tcp  异步接收数据
    private void StartReceive(TcpSocket tcpSocket)
    {
        try
        {
            tcpSocket._socket.BeginReceive(_buffer, 0, BUFFERSIZE, SocketFlags.None, new AsyncCallback(ReceiveCallback), tcpSocket);

        }
        catch (Exception e)
        {
            NGUIDebug.Log("StartRecive" + e.ToString());
        }
    }


    /// <summary>
    /// A null or disconnected socket ends the thread, as does a Receive returning zero, which means
    /// the peer closed the connection.
    /// </summary>
    private void ThreadReceive()   //接收线程
    {
        while (true)
        {
            if (_socket == null || !_socket.Connected)
            {
                TcpClose();
                break;
            }
            try
            {
                // A local 4,096-byte array, separate from the _buffer field used by the
                // asynchronous path.
                byte[] _buffer = new byte[4096];
                int n = _socket.Receive(_buffer);//读取数据
                if (n <= 0)
                {
                    TcpClose();
                    break;
                }
                // Appends only the n bytes received; the write takes SocketBuffer's lock.
                this._socketBuff.WriteBytes(_buffer, n);
                // Yields between reads. Receive blocks until data arrives, so no wait is needed.
                Thread.Sleep(0);
            }
            catch (Exception e)
            {
                TcpClose();
                NGUIDebug.Log("thread receive error" + e.ToString());
                break;
            }
        }
    }

    private void ReceiveCallback(IAsyncResult ar)
    {
        try
        {
            lock (ar)
            {
                TcpSocket tcpSocket = (TcpSocket)ar.AsyncState;
                int n = tcpSocket._socket.EndReceive(ar);  //servs store byte num

                // Appends the bytes just received and re-arms the next receive on the same
                // _buffer, so reads continue until an exception is caught.
                tcpSocket._socketBuff.WriteBytes(_buffer, n); //write bt to byte []
                tcpSocket._socket.BeginReceive(_buffer, 0, BUFFERSIZE, SocketFlags.None, new AsyncCallback(ReceiveCallback), tcpSocket);//循环异步读取客户端发送的信息

                NGUIDebug.Log("receive thread : receive data, threadid:", Thread.CurrentThread.ManagedThreadId.ToString());
            }
        }
        catch (Exception e)
        {
            NGUIDebug.Log("ReceiveCallback" + e.ToString());
        }

    }

    public void Dispatch()
    {
        NGUIDebug.Log("adsfadfasdfadfasdfadsfadsfas");
        // Runs packet handlers on the calling thread; the receive thread only fills the buffer.
        _socketBuff.Dispatch();
    }

    /// <summary>
    /// Tcps the send.
    /// </summary>
    public void TcpSend(UInt16 msgid,byte[] data)
    {
        NGUIDebug.Log("tcp send msg ok, msgid{0},state{1} ", msgid, SocketStateType.CONNECTED);

        // msgid is used only for logging; the bytes sent are data behind the 4-byte header.
        if (_socketType == SocketStateType.CONNECTED)
        {
            byte[] packdata = _socketBuff.EncodePacketHead(data);

            // The send completes in SendCallBack, which calls EndSend and logs any failure.
            _socket.BeginSend(packdata, 0, packdata.Length, SocketFlags.None, new AsyncCallback(SendCallBack), this);
            NGUIDebug.Log("tcp send msg ok, msgid{0} ", msgid);
        }
        else
        {
            NGUIDebug.Log("tcp send msg error, msgid{0} ", msgid);
        }
    }

    /// <summary>
    /// Sends the call back.
    /// </summary>
    /// <param name="ar">Ar.</param>
    private void SendCallBack(IAsyncResult ar)
    {
        try
        {
            TcpSocket tcpSocket = (TcpSocket)ar.AsyncState;
            tcpSocket._socket.EndSend(ar);
        }
        catch (Exception e)
        {
            NGUIDebug.Log("SendCallback" + e.ToString());
        }
    }


    //如果连接断开，则重新连接
    private void TcpReconnect()
    {
        // _reconnect_times is set to 5 only in the constructor, so each instance makes at most
        // five reconnect attempts.
        if (_reconnect_times == 0)
            return;
        if (this._socketType != SocketStateType.TCP_RECONNECT)
            return;

        _reconnect_times -= 1;
        TcpConnect(_serverIP,_serverPort);
    }


    // 关闭
    public void TcpClose()
    {
        try
        {
            if (_socket != null)
            {
                // Shutdown throws on an unconnected socket. That is caught here so Close, the null
                // assignment and the thread abort still run.
                try
                {
                    this._socket.Shutdown(SocketShutdown.Both);
                }
                catch (Exception se)
                {
                    NGUIDebug.Log(se);
                }
                this._socket.Close();
                this._socket = null;
                // The state drops to TCP_CLOSE only when a socket existed.
                this._socketType = SocketStateType.TCP_CLOSE;
             }
            if (_thread != null)
            {
                if (_thread.IsAlive)
                {
                    _thread.Abort();
                }
            }
        }
        catch (Exception e)
        {
            NGUIDebug.Log(e);
        }
    }
     /// <summary>
     /// tcp当前状态
     /// </summary>
     /// <returns>The state.</returns>
    public int TcpState()
    {
        // Returns the enum's ordinal, for example 3 for CONNECTED.
        return (int)_socketType;
    }
}

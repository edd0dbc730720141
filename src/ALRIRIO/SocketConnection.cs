/*
 * Runs one TCP connection to a game server, driven by Update calls on the caller's thread. Connect
 * resolves the host and starts an asynchronous connect, and Update finishes it, reads waiting
 * socket data and hands up to PACK_MAX queued messages per call to NetManager.Parse. Incoming
 * frames are a 4-byte body length, then id, errorCode and body; outgoing frames put a serial
 * number after the length. The receive buffer, its byte count and the connected flag are shared by
 * the receive path and Close, which recycles the buffer and fires the close callback. Receive and
 * send errors go through Exception, which closes with type 1.
 */
namespace ALRIRIO
{
	using System;
	using System.Collections.Generic;
	using System.Net.Sockets;

	[XLua.LuaCallCSharp]
	[XLua.Hotfix]
	public class SocketConnection
	{
		/// <summary>
		/// Messages beyond this cap stay queued for later Update calls.
		/// </summary>
		public const int PACK_MAX = 10; // 每帧处理的最大消息数
		public string name;
		public string server;
		public int port;
		public Socket socket;
		private StreamBuffer receiveStreamBuffer;
		/// <summary>
		/// Count of unparsed bytes held at the start of receiveStreamBuffer; Close resets it to 0.
		/// </summary>
		private int bufferCurLen;
		private Queue<Message> msgList = new Queue<Message>();
		/// <summary>
		/// Reset to 0 on each new connection and incremented before each send, so the first frame
		/// carries 1.
		/// </summary>
		private int msgSerial = 0;
		private bool isConnected = false;
		private Action onConnectFunc;
		private Action<int> onCloseFunc;
		/// <summary>
		/// Pending BeginConnect result; Update polls it and clears it before calling OnConnected.
		/// </summary>
		private IAsyncResult connectResult;


		public SocketConnection(string name)
		{
			this.name = name;
		}

		public void SetConnectFunc(Action onConnect)
		{
			onConnectFunc = onConnect;
		}

		public void SetCloseFunc(Action<int> onClose)
		{
			onCloseFunc = onClose;
		}

		/// <summary>
		/// Reuses any existing socket, returns early when it is already connected, and only starts
		/// the attempt; the outcome is handled later when Update sees connectResult completed. A
		/// failed DNS lookup logs and returns without starting anything.
		/// </summary>
		public void Connect(string server, int port)
		{
			if (socket == null)
			{
                Log.DebugAlways("连接初始化: isIpv4:" + Global.phoneInfo.isIpv4);
                socket = new Socket(Global.phoneInfo.isIpv4 ? System.Net.Sockets.AddressFamily.InterNetwork : System.Net.Sockets.AddressFamily.InterNetworkV6, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
			}

			if (socket.Connected)
			{
				Log.DebugAlways("socket已连接，无需重新连接");
				return;
			}

			try
			{
                // 添加Keep-Alive机制
                if (Global.phoneInfo.isIpv4)
                {
                    Log.DebugAlways("设置连接参数");
                    // Keep-alive and 1000 ms send and receive timeouts are set only on IPv4
                    // sockets; a failure here is logged and the connect still goes ahead.
                    socket.SetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket, System.Net.Sockets.SocketOptionName.KeepAlive, 1);
                    socket.SetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket, System.Net.Sockets.SocketOptionName.ReceiveTimeout, 1000);
                    socket.SetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket, System.Net.Sockets.SocketOptionName.SendTimeout, 1000);
                }
            }
            catch (Exception)
            {
                Log.DebugAlways("设置连接参数出错");
            }

            string str = "连接参数: server=" + server + ", port=" + port;
            Log.DebugAlways(str);

			System.Net.IPAddress ipAddress = null;
			// StringUtil.isIp gets the dot-split parts; anything it rejects, such as a host name,
			// goes through DNS.
			string[] ipStr = server.Split('.');
			bool isIP = StringUtil.isIp(ipStr);
			if (isIP)
			{
				ipAddress = System.Net.IPAddress.Parse(server);
			}
			else
            {
                try
                {
                    System.Net.IPAddress[] ips = System.Net.Dns.GetHostAddresses(server);
                    // Only the first resolved address is tried; an empty result makes ips[0]
                    // throw, which the catch turns into the same log and return.
                    ipAddress = ips[0];
                }
                catch (Exception)
                {
                    Log.ErrorAlways("无法解析IP: " + server);
                    return;
                }
			}

            Log.DebugAlways("获取ipAddress: " + ipAddress);
            // server holds the resolved address text, not the name passed in.
            this.server = ipAddress.ToString();
			this.port = port;
			var endPoint = new System.Net.IPEndPoint(ipAddress, port);

			try
			{
				Log.DebugAlways("开始连接：ip=" + ipAddress + ", port=" + port);
				// Update hands the finished attempt to OnConnected on the main thread. Errors here are
				// only logged.
				connectResult = socket.BeginConnect(endPoint, null, socket);
			}
            catch (System.Exception e)
            {
                Log.DebugAlways("连接异常: " + e.Message);
            }
		}

		/// <summary>
		/// A null result counts as connected. On success the buffer is taken and the connect
		/// callback fires only on the change from not connected, so a repeat completion does
		/// nothing.
		/// </summary>
		private void OnConnected(IAsyncResult asyncConnect)
		{
            bool connected = false;
            if (asyncConnect == null)
            {
                connected = true;
            }
            else
            {
                var async = (Socket)asyncConnect.AsyncState;
                connected = async != null && async.Connected; 
            }

            Log.DebugAlways(name + " Socket连接：" + connected + ", 前连接状态：" + isConnected);

            if (connected)
            {
                if (isConnected == false)
                {
                    // A 102400-byte receive buffer from the pool; Close hands it back.
                    receiveStreamBuffer = StreamBufferPool.GetStream(102400, false , true);
                    isConnected = true;
                    msgSerial = 0;
                    if (onConnectFunc != null)
                        onConnectFunc();
                }
            }
            else
            {
                isConnected = false;
                // A failure closes and drops the socket so the next Connect builds a new one.
                // onCloseFunc is not called.
                socket.Close();
                socket = null;
            }
		}

		/// <summary>
		/// Completes a pending connect, then reads and dispatches messages only while connected, so
		/// it must be called regularly for any data to arrive.
		/// </summary>
		public void Update()
		{
			if (connectResult != null && connectResult.IsCompleted)
			{
				var async = connectResult;
				connectResult = null;
				OnConnected(async);
			}
			if (!isConnected) return;
			ReceiveSocket();
            for (int i = 0; i < PACK_MAX; i++)
            {
                if (msgList.Count == 0)
                {
                    break;
                }
                var msg = msgList.Dequeue();
                // Ids are passed as six-digit zero-padded text, e.g. 1234 becomes "001234".
                Singleton<NetManager>.Instance.Parse(msg.id.ToString("D6"), msg.errorCode, msg.body);
                // The Message object goes back to the pool once Parse returns and can be reused by
                // the next Get.
                InstancePool<Message>.Recycle(msg);
            }
        }
        
        /// <summary>
        /// 解包
        /// </summary>
		private void ReceiveSocket()
		{
			try
			{
				// 从服务器接收数据 (readable also when the server has closed, which reads 0 bytes)
				if (receiveStreamBuffer == null || !socket.Poll(0, System.Net.Sockets.SelectMode.SelectRead))
				{
					return;
				}

				// Appends after the bytes left over from earlier reads, reading as much as still
				// fits.
				int needLen = receiveStreamBuffer.size - bufferCurLen;
				int readLen = socket.Receive(receiveStreamBuffer.GetBuffer(), bufferCurLen, needLen, System.Net.Sockets.SocketFlags.None);
				// Zero bytes means the peer closed; throwing routes it through the catch to
				// Exception, which closes with type 1.
				if (readLen == 0)
				{
					throw new ObjectDisposedException("DisposeEX", "receive from server 0 bytes,closed it");
				}
				if (readLen < 0)
				{
					throw new Exception("Unknow exception, readLen < 0" + readLen);
				}

				bufferCurLen += readLen;

				// 从接收到的字节数组中读取数据包的数据到数据包对象中
                byte[] buffer = receiveStreamBuffer.GetBuffer();
				int mIndex = 0;
                receiveStreamBuffer.ResetStream();

                // Each frame takes length + 12 bytes: 4-byte length, 4-byte id, 4-byte errorCode,
                // then the body. E.g. length 20 needs 32 bytes from mIndex; with fewer, the loop
                // stops and waits for more data.
                while (bufferCurLen - mIndex >= 4)
                {
                    int length = BitConverter.ToInt32(buffer, mIndex);
                    // A length that could never fit in the buffer with its 12-byte header is
                    // treated as corrupt and closes the connection.
                    if (length < 0 || length > receiveStreamBuffer.size - 4 - 8)
                    {
                        throw new Exception("Receive from server invalid packet length:" + length);
                    }
                    if (bufferCurLen - mIndex < length + 4 + 8)
                    {
                        break;
                    }
                    var msg = InstancePool<Message>.Get();
                    mIndex += 4; // 1.把长度位置偏移过
                    msg.id = receiveStreamBuffer.GetInt32(mIndex); // 2.解析id
                    mIndex += 4; // 3.把id位置偏移过
                    msg.errorCode = receiveStreamBuffer.GetInt32(mIndex); // 4.解析errorCode
                    mIndex += 4; // 5.把errorCode位置偏移过
                    // An empty body gets Message.NONE rather than a new array.
                    msg.body = length > 0 ? receiveStreamBuffer.ToArray(mIndex, length) : Message.NONE; // 6.解析数据包数据
                    msgList.Enqueue(msg);
                    mIndex += length; // 7.把数据包位置偏移过
                }

                // Moves the leftover partial frame to the front; e.g. 50 bytes held with one
                // 32-byte frame parsed leaves 18 bytes copied to offset 0.
                if (mIndex > 0)
                {
                    bufferCurLen -= mIndex;
                    receiveStreamBuffer.CopyFrom(buffer, mIndex, 0, bufferCurLen);
                }

                // A full buffer with no complete frame would leave no room for the next read, so
                // it is treated as an error.
                if (bufferCurLen == receiveStreamBuffer.size)
                {
                    throw new Exception("Receive from sever no enough buff size:" + bufferCurLen);
                }
            }
            catch (Exception ex)
            {
                Log.Debug("接收数据异常 : {0}\n {1}", ex.Message, ex.StackTrace);
                // Exception does nothing once isConnected is false.
                Exception();
            }
		}

		/// <summary>
		/// Sends a header-only frame: zero body length, the next serial, the numeric id parsed from
		/// msgID and a zero field. int.Parse throws on a non-numeric id after the serial has
		/// already been bumped.
		/// </summary>
		public void Send(string msgID)
		{
            int dataLen = 0;
			// 16 bytes: length, serial, id and a zero field, each a 4-byte int in the machine's
			// byte order.
			byte[] sendBytes = StreamBufferPool.GetBuffer(4 + 4 + 4 + 4 + dataLen);
			Array.Copy(BitConverter.GetBytes(dataLen), 0, sendBytes, 0, 4);
			msgSerial += 1;
			Array.Copy(BitConverter.GetBytes(msgSerial), 0, sendBytes, 4, 4);
			Array.Copy(BitConverter.GetBytes(int.Parse(msgID)), 0, sendBytes, 8, 4);
			Array.Copy(BitConverter.GetBytes((int)0), 0, sendBytes, 12, 4);

			SendToServer(sendBytes);

			StreamBufferPool.RecycleBuffer(sendBytes);
		}

		/// <summary>
		/// 通过直接拷贝指针内存到发送buffer，不依赖lua可以提示发送速度。
		/// </summary>
		public void SendBytes(IntPtr ptr, int length, string msgID)
		{
            // Copies length bytes from unmanaged memory at ptr after the same 16-byte header, so
            // ptr must point to at least length readable bytes.
            int dataLen = length;
			byte[] sendBytes = StreamBufferPool.GetBuffer(4 + 4 + 4 + 4 + dataLen);

			Array.Copy(BitConverter.GetBytes(dataLen), 0, sendBytes, 0, 4);
			msgSerial += 1;
			Array.Copy(BitConverter.GetBytes(msgSerial), 0, sendBytes, 4, 4);
			Array.Copy(BitConverter.GetBytes(int.Parse(msgID)), 0, sendBytes, 8, 4);
			Array.Copy(BitConverter.GetBytes(0), 0, sendBytes, 12, 4);
			System.Runtime.InteropServices.Marshal.Copy(ptr, sendBytes, 4 + 4 + 4 + 4, dataLen);

			SendToServer(sendBytes);

			// Socket.Send is a blocking call, so the pooled array can go back right after it.
			StreamBufferPool.RecycleBuffer(sendBytes);
		}

		/// <summary>
		/// 发送消息
		/// </summary>
		private void SendToServer(byte[] bytes)
		{
			// Frames sent while not connected are dropped with only an error log.
			if (!isConnected)
			{
				Log.Error("发送失败，已断开连接");
				return;
			}

			try
			{
				// A send failure closes the connection through Exception with type 1.
				socket.Send(bytes, 0, bytes.Length, System.Net.Sockets.SocketFlags.None);
			}
			catch (Exception ex)
			{
				Log.Debug("发送异常 : {0}\n {1}", ex.Message, ex.StackTrace);
				Exception();
			}
		}

		public bool Connected
		{
			get { return isConnected; }
		}

        /// <summary>
        /// 出现异常时，强制关闭连接
        /// </summary>
		public void Exception()
		{
			// Type 1 tells onCloseFunc the close came from an error; a plain Close call passes 0.
			if (isConnected)
			{
				Close(1);
                Log.DebugAlways("出现异常，强制关闭socket");
			}
		}

		/// <summary>
		/// 断开连接
		/// </summary>
		public void Close(int closeType = 0)
		{
			// Does nothing unless connected, so a socket still connecting is not closed here and
			// the callback does not fire.
			if (isConnected)
			{
				StreamBufferPool.RecycleStream(receiveStreamBuffer);

				if (socket != null && socket.Connected)
				{
					try
					{
						// Shutdown errors are ignored because the socket is closed right after
						// either way.
						socket.Shutdown(System.Net.Sockets.SocketShutdown.Both);
					}
                    catch (System.Exception)
                    {
                    }

                    if (socket.Connected)
					{
						socket.Close();
					}
				}
				// Closed also when Shutdown or the peer has already left it disconnected.
				if (socket != null)
				{
					socket.Close();
				}
				socket = null;
				isConnected = false;
				// Leftover partial frame bytes are discarded so the next connection starts parsing
				// at offset 0.
				bufferCurLen = 0;

				// Runs last, after the state is reset, so a Connect call from inside the callback
				// builds a fresh socket.
				if (onCloseFunc != null)
					onCloseFunc(closeType);
			}
		}
	}
}

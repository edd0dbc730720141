/*
 * Keeps socket connections by name. Connect creates a connection on first use or reuses it, hands
 * it this call's callbacks and connects it. Send routes a message id to the named connection,
 * Update pumps every connection once per call, and Close shuts and forgets them all. Parse passes
 * a received message to the Lua parser set through SetParser. Message is a pooled packet record
 * and StreamBuffer a fixed-size byte array read at offsets. StreamBufferPool keeps stacks of such
 * buffers and plain byte arrays, keyed by exact size and guarded by locks.
 */
using System;
using System.Collections.Generic;
using ALRIRIO;

/// <summary>
/// Holds the socket connections the Lua side opens, pumps them once a frame and hands every
/// received message to the Lua parser.
/// </summary>
[XLua.LuaCallCSharp]
public class NetManager : Singleton<NetManager>
{
    [XLua.CSharpCallLua]
    public delegate void LuaParser(string id, int errorCode, byte[] body, int length);

    private Dictionary<string, SocketConnection> connections = new Dictionary<string, SocketConnection>();
    private LuaParser luaParser;

    public void SetParser(LuaParser parser)
    {
        luaParser = parser;
    }

    /// <summary>
    /// Opens the named connection, reusing it when it already exists.
    /// </summary>
    public SocketConnection Connect(string name, string server, int port, Action onConnect = null, Action<int> onClose = null)
    {
        SocketConnection connection;
        if (!connections.TryGetValue(name, out connection))
        {
            connection = new SocketConnection(name);
            connections.Add(name, connection);
        }
        // Callbacks are handed over on every call, null defaults included, so a reused connection
        // gets this call's ones.
        connection.SetConnectFunc(onConnect);
        connection.SetCloseFunc(onClose);
        connection.Connect(server, port);
        return connection;
    }

    public void Send(string name, string msgID)
    {
        SocketConnection connection;
        // An unknown name is ignored, so sending before Connect does nothing.
        if (connections.TryGetValue(name, out connection))
        {
            connection.Send(msgID);
        }
    }

    public void Update()
    {
        // Iterates over a copy, so a connection's Update may call Connect or Close on this manager
        // without breaking the enumeration.
        foreach (var connection in new List<SocketConnection>(connections.Values))
        {
            connection.Update();
        }
    }

    public void Close()
    {
        foreach (var connection in connections.Values)
        {
            connection.Close();
        }
        connections.Clear();
    }

    public void Parse(string id, int errorCode, byte[] body)
    {
        // Without a parser every message is dropped; the Lua side always receives the whole body
        // and its full length.
        if (luaParser != null)
        {
            luaParser(id, errorCode, body, body.Length);
        }
    }
}

/// <summary>
/// One received packet; pooled, and its body dropped on recycle.
/// </summary>
public class Message : InstancePool<Message>
{
    public static readonly byte[] NONE = new byte[0];
    public int id;
    public int errorCode;
    public byte[] body;

    protected override void OnRecycle()
    {
        // All three fields are reset, so a reused message starts with id and errorCode 0 and no
        // body.
        id = 0;
        errorCode = 0;
        body = null;
    }
}

/// <summary>
/// A fixed-size byte buffer read as little-endian int32 fields.
/// </summary>
[XLua.LuaCallCSharp]
public class StreamBuffer
{
    private readonly byte[] buffer;
    public readonly int size;
    private int position;

    public StreamBuffer(int size)
    {
        this.size = size;
        buffer = new byte[size];
    }

    public byte[] GetBuffer()
    {
        return buffer;
    }

    public void ResetStream()
    {
        position = 0;
    }

    public int GetInt32(int offset)
    {
        // Reads the 4 bytes at offset in the machine's byte order: GetInt32(4) takes bytes 4 to 7,
        // so offset must leave 4 bytes before size.
        return BitConverter.ToInt32(buffer, offset);
    }

    public byte[] ToArray(int offset, int length)
    {
        byte[] result = new byte[length];
        Array.Copy(buffer, offset, result, 0, length);
        return result;
    }

    public void CopyFrom(byte[] src, int srcOffset, int dstOffset, int length)
    {
        Array.Copy(src, srcOffset, buffer, dstOffset, length);
        // position ends just past the copied range: copying 16 bytes to offset 8 leaves it at 24.
        position = dstOffset + length;
    }
}

/// <summary>
/// Reuses stream buffers and byte arrays of the same size.
/// </summary>
public static class StreamBufferPool
{
    private static readonly Dictionary<int, Stack<StreamBuffer>> streams = new Dictionary<int, Stack<StreamBuffer>>();
    private static readonly Dictionary<int, Stack<byte[]>> buffers = new Dictionary<int, Stack<byte[]>>();

    public static StreamBuffer GetStream(int size, bool canWrite, bool canRead)
    {
        lock (streams)
        {
            Stack<StreamBuffer> stack;
            // Only a stream of exactly this size is reused; its bytes stay as they were, and only
            // its position goes back to 0.
            if (streams.TryGetValue(size, out stack) && stack.Count > 0)
            {
                var stream = stack.Pop();
                stream.ResetStream();
                return stream;
            }
        }
        return new StreamBuffer(size);
    }

    public static void RecycleStream(StreamBuffer stream)
    {
        if (stream == null)
            return;
        lock (streams)
        {
            Stack<StreamBuffer> stack;
            if (!streams.TryGetValue(stream.size, out stack))
                streams.Add(stream.size, stack = new Stack<StreamBuffer>());
            stack.Push(stream);
        }
    }

    public static byte[] GetBuffer(int size)
    {
        lock (buffers)
        {
            Stack<byte[]> stack;
            // A pooled array may still hold bytes from its last use, while a new one is all zeros.
            if (buffers.TryGetValue(size, out stack) && stack.Count > 0)
                return stack.Pop();
        }
        return new byte[size];
    }

    public static void RecycleBuffer(byte[] buffer)
    {
        if (buffer == null)
            return;
        lock (buffers)
        {
            Stack<byte[]> stack;
            // Filed under its length, so arrays not taken from GetBuffer join the pool too.
            if (!buffers.TryGetValue(buffer.Length, out stack))
                buffers.Add(buffer.Length, stack = new Stack<byte[]>());
            stack.Push(buffer);
        }
    }
}

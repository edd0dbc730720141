/*
 * Tests for the TCP layer of NetManager, which frames outgoing messages, reassembles incoming
 * frames that arrive joined or split, and hands each one to a Lua parser. The tests check that the
 * connect callback runs on the game thread, that a peer close or a bad length reports close type
 * 1, and that an unresolvable host fires no callback. A local TcpListener acts as the server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Xunit;

public class SocketTests
{
    public SocketTests()
    {
        GameHost.Boot();
        // The parser stores each message as "id:code:body:length"; the expected strings show ids
        // arriving padded to six digits.
        GameHost.Lua(@"netMessages = {}
            CS.NetManager.Instance:SetParser(function(id, code, body, length)
                netMessages[#netMessages + 1] = id .. ':' .. code .. ':' .. body .. ':' .. length
            end)");
    }

    /// <summary>
    /// A frame is a 4-byte body length, the id and the error code, then the UTF-8 body, all in
    /// BitConverter's byte order; "first" gives 12 + 5 = 17 bytes.
    /// </summary>
    static byte[] Packet(int id, int errorCode, string body)
    {
        var data = System.Text.Encoding.UTF8.GetBytes(body);
        return BitConverter.GetBytes(data.Length).Concat(BitConverter.GetBytes(id)).Concat(BitConverter.GetBytes(errorCode)).Concat(data).ToArray();
    }

    static List<string> Messages()
    {
        return GameHost.LuaStrings("return netMessages");
    }

    [Fact]
    public void FramedPacketsGoBothWaysAndACloseIsReported()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start(1);
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        // A busy server: while its accept queue is full, the game's connect completes later.
        var waiting = new List<TcpClient> { new TcpClient("127.0.0.1", port), new TcpClient("127.0.0.1", port) };
        // Recording the thread id proves the connect callback is delivered on the test's own
        // thread, not the socket's.
        int connectedThread = 0;
        int closed = -1;
        var connection = NetManager.Instance.Connect("game", "127.0.0.1", port, () => connectedThread = Environment.CurrentManagedThreadId, type => closed = type);
        // Draining the two queued clients frees the queue, so the game's connection is the next
        // one accepted.
        foreach (var client in waiting) { listener.AcceptSocket().Close(); client.Close(); }
        var server = listener.AcceptSocket();
        Assert.True(GameHost.Frames(() => connectedThread != 0));
        Assert.Equal(Environment.CurrentManagedThreadId, connectedThread);

        // Sending "1001" writes one 16-byte frame whose four ints are 0, 1, 1001 and 0.
        NetManager.Instance.Send("game", "1001");
        var sent = new byte[16];
        int read = 0;
        while (read < 16) read += server.Receive(sent, read, 16 - read, SocketFlags.None);
        Assert.Equal(new[] { 0, 1, 1001, 0 }, Enumerable.Range(0, 4).Select(i => BitConverter.ToInt32(sent, i * 4)));

        // Two frames in one send, the second with an empty body and error 7, must both be split
        // out.
        server.Send(Packet(1002, 0, "first").Concat(Packet(42, 7, "")).ToArray());
        var split = Packet(1003, 0, "split body");
        // The first 9 bytes end inside the header (4 for the length, 4 for the id, 1 of the code),
        // so no third message may appear until the rest arrives.
        server.Send(split.Take(9).ToArray());
        Assert.True(GameHost.Frames(() => Messages().Count == 2));
        server.Send(split.Skip(9).ToArray());
        Assert.True(GameHost.Frames(() => Messages().Count == 3));
        Assert.Equal(new[] { "001002:0:first:5", "000042:7::0", "001003:0:split body:10" }, Messages());

        server.Close();
        Assert.True(GameHost.Frames(() => closed >= 0));
        // A close by the peer is reported as type 1, and the connection then reads as not
        // connected.
        Assert.Equal(1, closed);
        Assert.False(connection.Connected);
        listener.Stop();
    }

    [Fact]
    public void AnInvalidLengthClosesAndAnUnknownHostFiresNothing()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int closed = -1;
        var bad = NetManager.Instance.Connect("bad", "127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, null, type => closed = type);
        var server = listener.AcceptSocket();
        Assert.True(GameHost.Frames(() => bad.Connected));
        // A length of -5 followed by 12 zero bytes makes the client close with type 1, as it does
        // on a peer close.
        server.Send(BitConverter.GetBytes(-5).Concat(new byte[12]).ToArray());
        Assert.True(GameHost.Frames(() => closed >= 0));
        Assert.Equal(1, closed);
        server.Close();
        listener.Stop();

        bool fired = false;
        // Names under .invalid never resolve, and neither callback fires within 10 frames.
        var lost = NetManager.Instance.Connect("lost", "no-such-host.invalid", 1, () => fired = true, type => fired = true);
        GameHost.Frames(10);
        Assert.False(fired);
        Assert.False(lost.Connected);
    }
}

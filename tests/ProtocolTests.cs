/*
 * Checks framing and decoding with one server-list message in four ways: a plain packet, a
 * deflated packet with its flag byte set, a truncated packet followed by a whole one, and an HTTP
 * round trip to a local listener. Each test rebuilds the message and network managers and collects
 * what the server-list listener receives. Check then compares that, field by field, with the
 * values Body built.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using msg_class;
using UnityEngine;
using Xunit;

[Collection("Unity")]
public class ProtocolTests
{
    // As Global does: the message layer first, then the network manager, each on its own object.
    static List<object> Boot()
    {
        // Resets the host first, so each test builds its own managers and listener.
        Host.Reset();
        new GameObject("Message Container").AddComponent<MessageManager>();
        new GameObject("Network Container").AddComponent<NetworkManager>();
        var got = new List<object>();
        MessageManager.instance.RegisterListener(game_serverlist_s2c.MSGID, d => got.Add(d));
        return got;
    }

    /// <summary>
    /// One gate holding one key/value pair, two white accounts (one non-ASCII), no black accounts
    /// and ip_state 1: the exact values Check expects.
    /// </summary>
    static byte[] Body()
    {
        var gates = new List<gate_server> { new gate_server(7, new List<kv> { new kv(3001, 42) }) };
        var data = new game_serverlist_s2c.Data(gates, new List<string> { "爱我中华", "b" }, new List<string>(), 1);
        IProtocol p; MessageManager.instance.GetMsg(game_serverlist_s2c.MSGID, out p);
        return p.Marshal(data);
    }

    static void Check(List<object> got)
    {
        // Exactly one message must have arrived. In the truncated test, this means the broken
        // packet delivered nothing.
        var d = Assert.IsType<game_serverlist_s2c.Data>(Assert.Single(got));
        Assert.Equal(new[] { "爱我中华", "b" }, d.whiteaccounts);
        Assert.Empty(d.blackaccounts);
        Assert.Equal(1, d.ip_state);
        Assert.Equal(7, d.gates[0].serverid);
        Assert.Equal(3001, d.gates[0].attrs[0].key);
        Assert.Equal(42, d.gates[0].attrs[0]._value_int);
    }

    [Fact]
    public void MessageRoundTripsThroughSocketBuffer()
    {
        var got = Boot();
        var sb = new SocketBuffer();
        sb.WriteBytes(sb.EncodePacketHead(Body()));
        sb.Dispatch();
        Check(got);
    }

    [Fact]
    public void ZippedMessageIsInflatedBeforeDispatch()
    {
        var got = Boot();
        var sb = new SocketBuffer();
        var zip = new ICSharpCode.SharpZipLib.Zip.Compression.Deflater();
        zip.SetInput(Body());
        zip.Finish();
        var zipped = new byte[4096];
        // The slice keeps only the bytes Deflate reports as written.
        var packet = sb.EncodePacketHead(zipped[..zip.Deflate(zipped)]);
        packet[3] = 1;   // the zip flag
        sb.WriteBytes(packet);
        sb.Dispatch();
        Check(got);
    }

    [Fact]
    public void TruncatedBodyIsLoggedNotThrown()
    {
        var got = Boot();
        var sb = new SocketBuffer();
        var body = Body();
        var logs = new List<string>();
        Application.LogCallback cb = (m, st, t) => logs.Add(m);
        Application.logMessageReceived += cb;
        try
        {
            // This first body is three bytes short, so its handling fails and is logged; the whole
            // packet after it must still be dispatched.
            sb.WriteBytes(sb.EncodePacketHead(body[..(body.Length - 3)]));
            sb.WriteBytes(sb.EncodePacketHead(body));
            sb.Dispatch();
        }
        finally { Application.logMessageReceived -= cb; }
        Check(got);
        Assert.Contains(logs, m => m.Contains("handle error"));
    }

    [Fact]
    public void HttpSocketPostComesBackToListener()
    {
        var got = Boot();
        // Finds a free port by binding to port 0 and releasing it, then hands that port to the
        // HTTP listener.
        var l = new TcpListener(IPAddress.Loopback, 0); l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port; l.Stop();
        using var http = new HttpListener();
        http.Prefixes.Add("http://127.0.0.1:" + port + "/");
        http.Start();
        byte[] posted = null;
        // Echoes the posted bytes back, so the reply is the same framed message the client sent.
        http.GetContextAsync().ContinueWith(t =>
        {
            var c = t.Result;
            var ms = new System.IO.MemoryStream();
            c.Request.InputStream.CopyTo(ms);
            posted = ms.ToArray();
            c.Response.OutputStream.Write(posted, 0, posted.Length);   // echo the framed message
            c.Response.Close();
        });
        var body = Body();
        NetworkManager.instance.isInitNet = true;   // no Global/MainGame here for its first-frame log
        Host.Frame();
        HttpSocket.instance.HttpPost("http://127.0.0.1:" + port + "/post", game_serverlist_s2c.MSGID, body);
        // Runs frames for up to ten seconds, stopping as soon as the listener holds a message.
        for (var end = DateTime.Now.AddSeconds(10); got.Count == 0 && DateTime.Now < end; System.Threading.Thread.Sleep(10)) Host.Frame();
        // The post carries the body framed with the same head SocketBuffer adds.
        Assert.Equal(new SocketBuffer().EncodePacketHead(body), posted);
        Check(got);
    }
}

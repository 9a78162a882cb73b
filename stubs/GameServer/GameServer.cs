// Stand-in for the game's servers (center/login server, game gate, version and CDN host): a plain loopback
// server, not the server's logic. It takes the packets the client frames (SocketBuffer.EncodePacketHead:
// u16 BE length incl. the 4-byte head, crypt, zip, body from its u16 msgid) over HTTP POST and TCP, answers
// the start-up and login messages with the project's own msg_class Data, and serves data/www/ over HTTP GET.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;
using msg_class;

public class GameServer
{
    public bool Activated;                                   // the beta gate (24 -> 25, 22 -> 23): closed unless a caller opens it
    public readonly List<ushort> Received = new List<ushort>();
    public readonly List<short> ClientLogSteps = new List<short>();   // the step (kv 2001) of each client_log_c2s taken
    public readonly List<string> Gets = new List<string>();     // the paths asked for over HTTP GET
    public readonly List<byte[]> Bodies = new List<byte[]>();   // each received message's body, msgid first
    readonly HttpListener http = new HttpListener();
    readonly TcpListener tcp;
    readonly string www;
    readonly string levels;                                  // the shipped instance_level table: the levels a join may enter

    public GameServer(int port, int tcpPort, string dataDir)
    {
        http.Prefixes.Add("http://127.0.0.1:" + port + "/");
        if (tcpPort > 0) tcp = new TcpListener(IPAddress.Loopback, tcpPort);
        www = Path.Combine(dataDir, "www");
        levels = Path.Combine(dataDir, "DataTabel", "instance_level.txt");
    }

    public void Start()
    {
        http.Start();
        new Thread(() => { while (http.IsListening) try { Serve(http.GetContext()); } catch (Exception) { } }) { IsBackground = true }.Start();
        if (tcp == null) return;
        tcp.Start();
        new Thread(() => { while (true) try { var c = tcp.AcceptTcpClient(); new Thread(() => Talk(c)) { IsBackground = true }.Start(); } catch (Exception) { return; } }) { IsBackground = true }.Start();
    }

    public void Stop() { http.Close(); tcp?.Stop(); }

    void Serve(HttpListenerContext c)
    {
        byte[] o;
        if (c.Request.HttpMethod == "POST")
        {
            var m = new MemoryStream();
            c.Request.InputStream.CopyTo(m);
            o = Answer(m.ToArray());
        }
        else
        {
            string f = Path.Combine(www, c.Request.Url.AbsolutePath.TrimStart('/'));
            Console.WriteLine("server: GET " + c.Request.Url.AbsolutePath);
            lock (Gets) Gets.Add(c.Request.Url.AbsolutePath);
            if (!File.Exists(f)) { c.Response.StatusCode = 404; c.Response.Close(); return; }
            o = File.ReadAllBytes(f);
        }
        c.Response.OutputStream.Write(o, 0, o.Length);
        c.Response.Close();
    }

    void Talk(TcpClient c)
    {
        var s = c.GetStream();
        var buf = new List<byte>();
        var b = new byte[4096];
        for (int n; (n = s.Read(b, 0, b.Length)) > 0;)
        {
            buf.AddRange(b.Take(n));
            int len = 0;
            while (buf.Count >= 4 && buf.Count >= (len = buf[0] << 8 | buf[1]) && len > 4)
            {
                var o = Answer(buf.Take(len).ToArray());
                buf.RemoveRange(0, len);
                s.Write(o, 0, o.Length);
            }
        }
        c.Close();
    }

    /// <summary>Answers every framed packet in the bytes; the reply is the framed answers one after another.</summary>
    public byte[] Answer(byte[] d)
    {
        var o = new MemoryStream();
        for (int i = 0; i + 4 <= d.Length;)
        {
            int len = d[i] << 8 | d[i + 1];
            if (len <= 4 || i + len > d.Length) break;
            byte[] body = d.Skip(i + 4).Take(len - 4).ToArray();
            i += len;
            ushort id = (ushort)(body[0] << 8 | body[1]);
            lock (Received) Received.Add(id);
            lock (Bodies) Bodies.Add(body);
            Console.WriteLine("server: msg " + id);
            foreach (IMarshal a in Reply(id, body))
            {
                byte[] m = a.Marshal(new OctetsStream()).GetBytes();
                o.WriteByte((byte)((m.Length + 4) >> 8)); o.WriteByte((byte)(m.Length + 4)); o.WriteByte(0); o.WriteByte(0);
                o.Write(m, 0, m.Length);
            }
        }
        return o.ToArray();
    }

    static uint Now { get { return (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds(); } }

    IEnumerable<IMarshal> Reply(ushort id, byte[] body)
    {
        if (id == game_serverlist_c2s.MSGID)
        {
            var gate = new gate_server { serverid = 1, attrs = new List<kv> { new kv(3001, 1) } };
            yield return new game_serverlist_s2c.Data(new List<gate_server> { gate }, new List<string>(), new List<string>(), 0);
        }
        else if (id == server_notice_c2s.MSGID)
            yield return new server_notice_s2c.Data(new List<notice_info> { new notice_info("notice", "local server", new List<items>(), Now) });
        else if (id == check_role_acted_c2s.MSGID)
            yield return new check_role_acted_s2c.Data((byte)(Activated ? 1 : 0));
        else if (id == activation_number_c2s.MSGID)
            yield return new activation_number_s2c.Data((byte)(Activated ? 1 : 2));
        else if (id == role_login_c2s.MSGID)
        {
            var q = Read<role_login_c2s.Data>(body);
            yield return new role_login_s2c.Data(RoleId(q.account), Now, 0, q.account);
        }
        else if (id == role_join_game_c2s.MSGID)
        {
            var q = Read<role_join_game_c2s.Data>(body);
            yield return new role_join_game_s2c.Data();
            yield return new init_role_s2c.Data(q.auth.roleid, new List<kv>());
            yield return new init_heros_s2c.Data();
            yield return new init_package_s2c.Data();
            yield return new init_instance_level_s2c.Data();
            yield return new init_mail_s2c.Data();
            yield return new init_quest_s2c.Data();
            yield return new init_vip_s2c.Data();
            yield return new init_daysign_s2c.Data();
            yield return new kb_send_init_s2c.Data();
        }
        else if (id == heart_beat_c2s.MSGID)
            yield return new heart_beat_s2c.Data(Now);
        else if (id == client_log_c2s.MSGID)   // the client log: taken, answered with nothing
        {
            short step = Read<client_log_c2s.Data>(body).logs.First(k => k.key == 2001)._value_short;
            lock (ClientLogSteps) ClientLogSteps.Add(step);
            Console.WriteLine("server: client log step " + step);
        }
        else if (id == arena_joinpk_c2s.MSGID)    // arena: the challenged rank's team, one profession-2 hero (hp 100, skill 1)
            yield return new arena_joinpk_s2c.Data(100, Read<arena_joinpk_c2s.Data>(body).targetno, new List<view_hero> { new view_hero(2, 100, 1, 0, new List<view_hero_skill> { new view_hero_skill(1, 1) }, new List<view_hero_equip>(), new List<kv> { new kv((short)MSG_KEY_VALUE.KEY_HPMAX, 100) }) });
        else if (id == jjc_join_room_c2s.MSGID)   // real-time room (TCP): the joiner starts at the origin
            yield return new jjc_join_room_s2c.Data(new jjcpos(Read<jjc_join_room_c2s.Data>(body).roleid, 0, 0, 0));
        else if (id == jjc_position_c2s.MSGID)    // a position is echoed to the room (msgid, auth, position, roomid)
        {
            var os = new OctetsStream(new Octets(body)); os.Unmarshal_ushort(); new http_auth().Unmarshal(os);
            var p = new jjcpos(); p.Unmarshal(os);
            yield return new jjc_position_s2c.Data(new List<jjcpos> { p });
        }
        else if (id == join_instance_level_c2s.MSGID)   // a level joined: one attempt used, random group 1, no drops;
        {                                               // a level instance_level does not hold is refused (no answer)
            uint level = Read<join_instance_level_c2s.Data>(body).levelid;
            if (File.ReadLines(levels).Any(l => l.Split('\t')[0] == level.ToString()))
                yield return new join_instance_level_s2c.Data(level, 1, 1, new List<ulong>(), new List<items>(), Now, 0);
        }
        else if (id == kb_save_game_c2s.MSGID)          // the four snapshot strings are taken as saved
            yield return new kb_save_game_s2c.Data();
        else if (id == kb_study_skill_c2s.MSGID)
            yield return new kb_study_skill_s2c.Data(new List<uint> { Read<kb_study_skill_c2s.Data>(body).skillid });
        else if (id == kb_buy_c2s.MSGID)
        {
            var q = Read<kb_buy_c2s.Data>(body);
            yield return new kb_buy_s2c.Data(q.heroid, (byte)q.itemid, 1);
        }
        else if (id == kb_updatehp_c2s.MSGID)
        {
            var q = Read<kb_updatehp_c2s.Data>(body);
            yield return new kb_updatehp_s2c.Data(q.heroid, q.hp);
        }
        else if (id == kb_updatemp_c2s.MSGID)
        {
            var q = Read<kb_updatemp_c2s.Data>(body);
            yield return new kb_updatemp_s2c.Data(q.heroid, q.mp);
        }
    }

    static ulong RoleId(string account) { ulong h = 1469598103; foreach (char ch in account) h = h * 31 + ch; return h % 1000000 + 1; }

    /// <summary>Reads a client message without its constructor (which asks the client's NetworkManager for auth).</summary>
    static T Read<T>(byte[] body) where T : IMarshal
    {
        var d = (T)RuntimeHelpers.GetUninitializedObject(typeof(T));
        foreach (var f in typeof(T).GetFields())
            if (f.FieldType == typeof(http_auth) || f.FieldType.IsGenericType) f.SetValue(d, Activator.CreateInstance(f.FieldType));
        d.Unmarshal(new OctetsStream(new Octets(body)));
        return d;
    }

    public static void Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 9590, tcpPort = args.Length > 1 ? int.Parse(args[1]) : 9481;
        var s = new GameServer(port, tcpPort, args.Length > 2 ? args[2] : "data");
        s.Start();
        Console.WriteLine("game server stand-in on http://127.0.0.1:" + port + "/ and tcp 127.0.0.1:" + tcpPort + " (Ctrl+C stops)");
        Thread.Sleep(Timeout.Infinite);
    }
}

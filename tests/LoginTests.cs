using System.Linq;
using msg_class;
using Xunit;

// The login chain's C# side after the start: server replies handed on as SocketBuffer.Dispatch_Msg does.
[Collection("Unity")]
public class LoginTests
{
    /// <summary>
    /// Encodes the data and decodes it again through the registered protocol, so Process gets the
    /// same decoded form a received packet would give it.
    /// </summary>
    static void Hand(ushort msgid, object data)
    {
        IProtocol p;
        MessageManager.instance.GetMsg(msgid, out p);
        p.Process(p.Unmarshal(p.Marshal(data)));
    }

    static int Count(GameServer s, ushort msgid) { lock (s.Received) return s.Received.Count(m => m == msgid); }

    [Fact]
    public void QueueLogsInAgainUntilLeftAndTheLeaveCarriesTheQueueId()
    {
        var server = StartTests.Start();
        try
        {
            Hand(login_queue_s2c.MSGID, new login_queue_s2c.Data(7, 3));
            StartTests.Run(90, () => Count(server, role_login_c2s.MSGID) == 1);
            Assert.Equal(1, Count(server, role_login_c2s.MSGID));

            Hand(login_queue_s2c.MSGID, new login_queue_s2c.Data(8, 2));
            Login.instance.Send_Login_OutQueue_c2s();
            StartTests.Run(90);
            // Still one: after the leave, the second queue reply leads to no new role login.
            Assert.Equal(1, Count(server, role_login_c2s.MSGID));
            byte[] body;
            // Takes the last recorded body whose first two bytes, read as a big-endian id, match
            // the leave message. For example, bytes 0x01 0x02 read as id 258.
            lock (server.Bodies) body = server.Bodies.Last(b => (b[0] << 8 | b[1]) == login_outqueque_c2s.MSGID);
            IProtocol p;
            MessageManager.instance.GetMsg(login_outqueque_c2s.MSGID, out p);
            Assert.Equal(8u, ((login_outqueque_c2s.Data)p.Unmarshal(body)).queueid);
        }
        finally { server.Stop(); UnityEngine.Host.Reset(); }
    }
}

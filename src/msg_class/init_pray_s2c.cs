/*
 * Converts server-to-client message 701, a fixed record of one ushort flag and six uint counters
 * and times, between bytes and a Data object. Unlike the list messages, it has no counts: Marshal
 * writes the id and then the seven fields in declared order, and Unmarshal reads them back in that
 * same order. Unmarshal(byte[]) returns the decoded Data, and Process hands it to the registered
 * listeners or logs that none exist.
 */
using System.Text;
using System.Timers;
using UnityEngine;
using msg_class;

namespace msg_class
{
public class init_pray_s2c : MonoBehaviour, IProtocol
{
    public static readonly ushort  MSGID = 701;
    private event ProtocolDelegate onReciveEvent;

    public  static ushort  GetMsgId(){ return MSGID; }
    public void AddReciveListener(ProtocolDelegate p) { onReciveEvent += p; }
    public void RemoveReciveListener(ProtocolDelegate p) { onReciveEvent -= p; }

    public void Process(object data)
    {
        if (onReciveEvent != null)
        {
            onReciveEvent(data);
        }  else {
            NGUIDebug.Log("!!!!!!!! error: s2c  msgname:init_pray_s2c no handle ");            
        }
    }

    /// <summary>
    /// The argument must be an init_pray_s2c.Data; any other type fails the cast with
    /// InvalidCastException.
    /// </summary>
    public byte[] Marshal(object data) {
        OctetsStream os = new OctetsStream();
        ((init_pray_s2c.Data)data).Marshal(os);
        return os.GetBytes();
    }

    public object Unmarshal(byte[] stream) {
        init_pray_s2c.Data o = new init_pray_s2c.Data();
        o.Unmarshal(new OctetsStream( new Octets(stream)));
        return o;
    }

    public 	class Data : IMarshal
	{
		public  ushort msgid;
		/// <summary>
		/// This field is a ushort while the six following fields are uint. The read calls in
		/// Unmarshal must use the matching widths.
		/// </summary>
		public ushort firstprayflag;
		public uint normaldaycount;
		public uint normalcount;
		public uint diamondcount;
		public uint normaltime;
		public uint diamondtime;
		public uint diamondallcount;


		/// <summary>
		/// Every field starts at zero, so a default Data encodes as the id 701 followed by seven
		/// zero values.
		/// </summary>
		public Data()
		{
			msgid = 701;
			firstprayflag = 0;
			normaldaycount = 0;
			normalcount = 0;
			diamondcount = 0;
			normaltime = 0;
			diamondtime = 0;
			diamondallcount = 0;
		}


		public Data(ushort firstprayflag, uint normaldaycount, uint normalcount, uint diamondcount, uint normaltime, uint diamondtime, uint diamondallcount)
		{
			msgid = 701;
			this.firstprayflag = firstprayflag;
			this.normaldaycount = normaldaycount;
			this.normalcount = normalcount;
			this.diamondcount = diamondcount;
			this.normaltime = normaltime;
			this.diamondtime = diamondtime;
			this.diamondallcount = diamondallcount;
		}

		/// <summary>
		/// The field order here is the wire format. Swapping two writes would make the reader
		/// assign each value to the other field.
		/// </summary>
		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(msgid);
			os.Marshal(firstprayflag);
			os.Marshal(normaldaycount);
			os.Marshal(normalcount);
			os.Marshal(diamondcount);
			os.Marshal(normaltime);
			os.Marshal(diamondtime);
			os.Marshal(diamondallcount);
			return os;
		}

		/// <summary>
		/// Each field is read with the call matching its declared type. Unmarshal_ushort is used
		/// for the flag and Unmarshal_uint for the six counters.
		/// </summary>
		public OctetsStream Unmarshal(OctetsStream os)
		{
			msgid = os.Unmarshal_ushort();
			firstprayflag = os.Unmarshal_ushort();
			normaldaycount = os.Unmarshal_uint();
			normalcount = os.Unmarshal_uint();
			diamondcount = os.Unmarshal_uint();
			normaltime = os.Unmarshal_uint();
			diamondtime = os.Unmarshal_uint();
			diamondallcount = os.Unmarshal_uint();
			return os;
		}

		/// <summary>
		/// The default Data prints as "(701,0,0,0,0,0,0,0,)". Every value, including the last, is
		/// followed by a comma.
		/// </summary>
		public override string ToString()
		{
			StringBuilder ss = new StringBuilder();
			ss.Append("(");
			ss.Append(msgid).Append(",");
			ss.Append(firstprayflag).Append(",");
			ss.Append(normaldaycount).Append(",");
			ss.Append(normalcount).Append(",");
			ss.Append(diamondcount).Append(",");
			ss.Append(normaltime).Append(",");
			ss.Append(diamondtime).Append(",");
			ss.Append(diamondallcount).Append(",");
			ss.Append(")");
			return ss.ToString();
		}
	} //Data

}

}

//this file is built by tools , don't edit it,if u want to change,u must know c#!!!

using System.Text;

namespace msg_class
{
	public class kb_updateplot_s2c : UnityEngine.MonoBehaviour, IProtocol
	{
       /// <summary>
       /// Message id 9008, the same literal both Data constructors assign to msgid.
       /// </summary>
       public static readonly ushort MSGID = 9008;
       private event ProtocolDelegate onReciveEvent;

       public static ushort GetMsgId() {
       		return MSGID;
       }

       /// <interface_no_proguard>this method just for c#</interface_no_proguard>
       public void AddReciveListener(ProtocolDelegate p) {
          onReciveEvent += p;
       }

       /// <interface_no_proguard>this method just for c#</interface_no_proguard>
       public void RemoveReciveListener(ProtocolDelegate p) {
          onReciveEvent -= p;
       }


       /// <summary>
       /// Sends the payload to every subscriber; without one the message is logged as unhandled and
       /// dropped.
       /// </summary>
       public void Process(object data) {
       	   if(onReciveEvent !=null) {
       	   	   onReciveEvent.Invoke(data);
       	   }else {
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:kb_updateplot_s2c no handle ");
       	   }
       }

       /// <summary>
       /// Requires this class's Data; another type makes the cast throw.
       /// </summary>
       public byte[] Marshal(object data) {
       		OctetsStream os = new OctetsStream();
       		Data xdata = (Data)data;
        	xdata.Marshal(os);
        	return os.GetBytes();
       }

       /// <summary>
       /// Builds a new Data and stream per call, so nothing carries over between decodes.
       /// </summary>
       public object Unmarshal(byte[] stream) {
            Data data = new Data();
            OctetsStream os = new OctetsStream(new Octets(stream));
            data.Unmarshal(os);
            return data;
       }

		public class Data : IMarshal 
		{
        	public ushort msgid;//消息id
        	public ushort plotid;//剧情id，该id先前没有获取到才会下发

			/// <summary>
			/// The parameterless form, used by Unmarshal, starts plotid at 0 until the stream fills
			/// it.
			/// </summary>
			public Data() {
				msgid = 9008;
				plotid = 0;
			}
			public Data( ushort plotid ) {
				msgid = 9008;
				this.plotid = plotid;
			} 

			/// <summary>
			/// Wire order is msgid then plotid; Data(12) writes 9008, 12.
			/// </summary>
			public OctetsStream Marshal(OctetsStream os) {
				os.Marshal(msgid);
				os.Marshal(plotid);
				return os;
			}

			/// <summary>
			/// Reads plotid after msgid, mirroring Marshal; the msgid read from the stream replaces
			/// the constructor's default.
			/// </summary>
			public OctetsStream Unmarshal(OctetsStream os) {
				msgid = os.Unmarshal_ushort();
				plotid = os.Unmarshal_ushort();
				return os;
			}
			/// <summary>
			/// Each value is followed by a comma, so Data(12) prints as (9008,12,).
			/// </summary>
			public override string ToString() {
				StringBuilder s = new StringBuilder();
				s.Append('(');
				s.Append(msgid).Append(',');
				s.Append(plotid).Append(',');
				s.Append(')');
				return s.ToString();
			}
		}
	}
}

//this file is built by tools , don't edit it,if u want to change,u must know c#!!!

using System.Text;

namespace msg_class
{
	public class kb_updateins_s2c : UnityEngine.MonoBehaviour, IProtocol
	{
       /// <summary>
       /// Message id 9006, the same literal both Data constructors put into msgid.
       /// </summary>
       public static readonly ushort MSGID = 9006;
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
       /// Calls every subscriber with the decoded payload; when none is subscribed the message is
       /// only logged as unhandled.
       /// </summary>
       public void Process(object data) {
       	   if(onReciveEvent !=null) {
       	   	   onReciveEvent.Invoke(data);
       	   }else {
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:kb_updateins_s2c no handle ");
       	   }
       }

       /// <summary>
       /// The argument must be this class's Data or the cast throws InvalidCastException.
       /// </summary>
       public byte[] Marshal(object data) {
       		OctetsStream os = new OctetsStream();
       		Data xdata = (Data)data;
        	xdata.Marshal(os);
        	return os.GetBytes();
       }

       /// <summary>
       /// Returns a new Data filled from the bytes, with the stream wrapped around them for this
       /// call only.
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
        	public ushort heroid;//英雄id
        	public uint ins;

			public Data() {
				msgid = 9006;
				heroid = 0;
				ins = 0;
			}
			public Data( ushort heroid,uint ins ) {
				msgid = 9006;
				this.heroid = heroid;
				this.ins = ins;
			} 

			/// <summary>
			/// Field order msgid, heroid, ins must mirror Unmarshal; Data(2, 700) writes 9006, 2,
			/// 700.
			/// </summary>
			public OctetsStream Marshal(OctetsStream os) {
				os.Marshal(msgid);
				os.Marshal(heroid);
				os.Marshal(ins);
				return os;
			}

			public OctetsStream Unmarshal(OctetsStream os) {
				msgid = os.Unmarshal_ushort();
				heroid = os.Unmarshal_ushort();
				// ins is a uint, so it is read with Unmarshal_uint to match how Marshal wrote it.
				ins = os.Unmarshal_uint();
				return os;
			}
			public override string ToString() {
				StringBuilder s = new StringBuilder();
				s.Append('(');
				s.Append(msgid).Append(',');
				s.Append(heroid).Append(',');
				// Prints values comma-terminated, so Data(2, 700) appears as (9006,2,700,).
				s.Append(ins).Append(',');
				s.Append(')');
				return s.ToString();
			}
		}
	}
}

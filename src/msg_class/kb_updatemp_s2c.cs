//this file is built by tools , don't edit it,if u want to change,u must know c#!!!

using System.Text;

namespace msg_class
{
	public class kb_updatemp_s2c : UnityEngine.MonoBehaviour, IProtocol
	{
       /// <summary>
       /// Message id 9004, the literal both Data constructors assign to msgid.
       /// </summary>
       public static readonly ushort MSGID = 9004;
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
       /// Hands the payload to all subscribed listeners; with none, the message is only logged as
       /// unhandled.
       /// </summary>
       public void Process(object data) {
       	   if(onReciveEvent !=null) {
       	   	   onReciveEvent.Invoke(data);
       	   }else {
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:kb_updatemp_s2c no handle ");
       	   }
       }

       /// <summary>
       /// Requires this class's Data; any other type makes the cast throw.
       /// </summary>
       public byte[] Marshal(object data) {
       		OctetsStream os = new OctetsStream();
       		Data xdata = (Data)data;
        	xdata.Marshal(os);
        	return os.GetBytes();
       }

       /// <summary>
       /// A new Data and stream are built per call, so decodes share no state.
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
        	public ushort mp;//法力

			public Data() {
				msgid = 9004;
				heroid = 0;
				mp = 0;
			}
			public Data( ushort heroid,ushort mp ) {
				msgid = 9004;
				this.heroid = heroid;
				this.mp = mp;
			} 

			/// <summary>
			/// Wire order is msgid, heroid, mp; Data(1, 30) writes 9004, 1, 30, and Unmarshal reads
			/// them back in that order.
			/// </summary>
			public OctetsStream Marshal(OctetsStream os) {
				os.Marshal(msgid);
				os.Marshal(heroid);
				os.Marshal(mp);
				return os;
			}

			/// <summary>
			/// The msgid read from the stream replaces the value set by the constructor.
			/// </summary>
			public OctetsStream Unmarshal(OctetsStream os) {
				msgid = os.Unmarshal_ushort();
				heroid = os.Unmarshal_ushort();
				mp = os.Unmarshal_ushort();
				return os;
			}
			/// <summary>
			/// Each value is comma-terminated, so Data(1, 30) prints as (9004,1,30,).
			/// </summary>
			public override string ToString() {
				StringBuilder s = new StringBuilder();
				s.Append('(');
				s.Append(msgid).Append(',');
				s.Append(heroid).Append(',');
				s.Append(mp).Append(',');
				s.Append(')');
				return s.ToString();
			}
		}
	}
}

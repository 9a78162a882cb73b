//this file is built by tools , don't edit it,if u want to change,u must know c#!!!

using System.Text;

namespace msg_class
{
	public class kb_updatehp_s2c : UnityEngine.MonoBehaviour, IProtocol
	{
       /// <summary>
       /// Message id 9002, matching the literal both Data constructors store in msgid.
       /// </summary>
       public static readonly ushort MSGID = 9002;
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
       /// Invokes every subscribed listener with the payload; without listeners only an error line
       /// is logged.
       /// </summary>
       public void Process(object data) {
       	   if(onReciveEvent !=null) {
       	   	   onReciveEvent.Invoke(data);
       	   }else {
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:kb_updatehp_s2c no handle ");
       	   }
       }

       /// <summary>
       /// The object must be a Data of this class or the cast throws; the bytes come from a stream
       /// created per call.
       /// </summary>
       public byte[] Marshal(object data) {
       		OctetsStream os = new OctetsStream();
       		Data xdata = (Data)data;
        	xdata.Marshal(os);
        	return os.GetBytes();
       }

       /// <summary>
       /// Each call builds a new Data and stream, so repeated decodes share no state.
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
        	public ushort hp;//当前hp

			public Data() {
				msgid = 9002;
				heroid = 0;
				hp = 0;
			}
			public Data( ushort heroid,ushort hp ) {
				msgid = 9002;
				this.heroid = heroid;
				this.hp = hp;
			} 

			/// <summary>
			/// Wire order is msgid, heroid, hp; Data(3, 120) writes 9002, 3, 120, and Unmarshal
			/// reads them back in that order.
			/// </summary>
			public OctetsStream Marshal(OctetsStream os) {
				os.Marshal(msgid);
				os.Marshal(heroid);
				os.Marshal(hp);
				return os;
			}

			public OctetsStream Unmarshal(OctetsStream os) {
				msgid = os.Unmarshal_ushort();
				heroid = os.Unmarshal_ushort();
				hp = os.Unmarshal_ushort();
				return os;
			}
			/// <summary>
			/// Each value is followed by a comma, so Data(3, 120) prints as (9002,3,120,).
			/// </summary>
			public override string ToString() {
				StringBuilder s = new StringBuilder();
				s.Append('(');
				s.Append(msgid).Append(',');
				s.Append(heroid).Append(',');
				s.Append(hp).Append(',');
				s.Append(')');
				return s.ToString();
			}
		}
	}
}

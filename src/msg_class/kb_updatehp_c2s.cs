//this file is built by tools , don't edit it,if u want to change,u must know c#!!!

using System.Text;

namespace msg_class
{
	public class kb_updatehp_c2s : UnityEngine.MonoBehaviour, IProtocol
	{
       /// <summary>
       /// Message id 9001; the Data constructors repeat this number as a literal and pass it to
       /// GetHttpAuth.
       /// </summary>
       public static readonly ushort MSGID = 9001;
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
       /// Forwards the payload to all subscribed listeners; if none are subscribed the payload is
       /// discarded after logging.
       /// </summary>
       public void Process(object data) {
       	   if(onReciveEvent !=null) {
       	   	   onReciveEvent.Invoke(data);
       	   }else {
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:kb_updatehp_c2s no handle ");
       	   }
       }

       public byte[] Marshal(object data) {
       		OctetsStream os = new OctetsStream();
       		Data xdata = (Data)data;
        	xdata.Marshal(os);
        	return os.GetBytes();
       }

       /// <summary>
       /// new Data() already asks the NetworkManager singleton for an auth object, so decoding
       /// depends on that singleton; the later auth.Unmarshal call then fills that object from the
       /// stream.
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
        	public http_auth auth;//二次
        	public ushort heroid;//英雄id，0当前英雄
        	public ushort hp;//当前hp

			public Data() {
				msgid = 9001;
				// auth is taken from the network manager at construction time, keyed by the
				// message id, so each new Data carries it without the caller supplying it.
				auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
				heroid = 0;
				hp = 0;
			}
			public Data( ushort heroid,ushort hp ) {
				msgid = 9001;
				auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
				this.heroid = heroid;
				this.hp = hp;
			} 

			public OctetsStream Marshal(OctetsStream os) {
				os.Marshal(msgid);
				// auth goes between msgid and heroid; Unmarshal must read the fields in exactly
				// this order, or every later field shifts.
				os.Marshal(auth);
				os.Marshal(heroid);
				os.Marshal(hp);
				return os;
			}

			public OctetsStream Unmarshal(OctetsStream os) {
				msgid = os.Unmarshal_ushort();
				auth.Unmarshal(os);
				heroid = os.Unmarshal_ushort();
				hp = os.Unmarshal_ushort();
				return os;
			}
			/// <summary>
			/// Values print in wire order, each followed by a comma, with auth shown through its
			/// own ToString.
			/// </summary>
			public override string ToString() {
				StringBuilder s = new StringBuilder();
				s.Append('(');
				s.Append(msgid).Append(',');
				s.Append(auth).Append(',');
				s.Append(heroid).Append(',');
				s.Append(hp).Append(',');
				s.Append(')');
				return s.ToString();
			}
		}
	}
}

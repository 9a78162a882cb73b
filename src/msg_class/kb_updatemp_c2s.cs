//this file is built by tools , don't edit it,if u want to change,u must know c#!!!

using System.Text;

namespace msg_class
{
	public class kb_updatemp_c2s : UnityEngine.MonoBehaviour, IProtocol
	{
       /// <summary>
       /// Message id 9003; the Data constructors store the same literal and hand it to GetHttpAuth.
       /// </summary>
       public static readonly ushort MSGID = 9003;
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
       /// Forwards the payload to each subscribed listener; with no subscriber it is dropped after
       /// an error log.
       /// </summary>
       public void Process(object data) {
       	   if(onReciveEvent !=null) {
       	   	   onReciveEvent.Invoke(data);
       	   }else {
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:kb_updatemp_c2s no handle ");
       	   }
       }

       /// <summary>
       /// Only this class's Data is accepted; another type makes the cast throw.
       /// </summary>
       public byte[] Marshal(object data) {
       		OctetsStream os = new OctetsStream();
       		Data xdata = (Data)data;
        	xdata.Marshal(os);
        	return os.GetBytes();
       }

       /// <summary>
       /// The parameterless Data constructor requests auth from the NetworkManager singleton, so
       /// decoding depends on it; the stream then overwrites that auth.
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
        	public ushort mp;//法力

			public Data() {
				msgid = 9003;
				auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
				heroid = 0;
				mp = 0;
			}
			public Data( ushort heroid,ushort mp ) {
				msgid = 9003;
				// auth is fetched at construction, keyed by msgid, so callers supply only heroid
				// and mp.
				auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
				this.heroid = heroid;
				this.mp = mp;
			} 

			public OctetsStream Marshal(OctetsStream os) {
				os.Marshal(msgid);
				// auth sits between msgid and heroid; Unmarshal reads the same order, and any
				// mismatch shifts every later field.
				os.Marshal(auth);
				os.Marshal(heroid);
				os.Marshal(mp);
				return os;
			}

			public OctetsStream Unmarshal(OctetsStream os) {
				msgid = os.Unmarshal_ushort();
				auth.Unmarshal(os);
				heroid = os.Unmarshal_ushort();
				mp = os.Unmarshal_ushort();
				return os;
			}
			public override string ToString() {
				StringBuilder s = new StringBuilder();
				s.Append('(');
				s.Append(msgid).Append(',');
				s.Append(auth).Append(',');
				s.Append(heroid).Append(',');
				// Output ends with a trailing comma before the closing parenthesis.
				s.Append(mp).Append(',');
				s.Append(')');
				return s.ToString();
			}
		}
	}
}

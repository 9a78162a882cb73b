//this file is built by tools , don't edit it,if u want to change,u must know c#!!!

using System.Text;

namespace msg_class
{
	public class kb_updateins_c2s : UnityEngine.MonoBehaviour, IProtocol
	{
       /// <summary>
       /// Message id 9005, also hard-coded in both Data constructors and given to GetHttpAuth.
       /// </summary>
       public static readonly ushort MSGID = 9005;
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
       /// Dispatches the payload to all registered listeners; with none registered it only logs an
       /// error.
       /// </summary>
       public void Process(object data) {
       	   if(onReciveEvent !=null) {
       	   	   onReciveEvent.Invoke(data);
       	   }else {
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:kb_updateins_c2s no handle ");
       	   }
       }

       public byte[] Marshal(object data) {
       		OctetsStream os = new OctetsStream();
       		Data xdata = (Data)data;
        	xdata.Marshal(os);
        	return os.GetBytes();
       }

       /// <summary>
       /// Decoding builds Data through its parameterless constructor, so the NetworkManager
       /// singleton is consulted for auth before the stream is read.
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
        	public uint ins;

			public Data() {
				msgid = 9005;
				auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
				heroid = 0;
				ins = 0;
			}
			public Data( ushort heroid,uint ins ) {
				msgid = 9005;
				// auth comes from the network manager per instance, keyed by msgid, so callers
				// pass only heroid and ins.
				auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
				this.heroid = heroid;
				this.ins = ins;
			} 

			public OctetsStream Marshal(OctetsStream os) {
				os.Marshal(msgid);
				os.Marshal(auth);
				os.Marshal(heroid);
				// ins is written as a uint while heroid is a ushort; Unmarshal must use
				// Unmarshal_uint for it, or the bytes after it would be misread.
				os.Marshal(ins);
				return os;
			}

			public OctetsStream Unmarshal(OctetsStream os) {
				msgid = os.Unmarshal_ushort();
				// Fills the auth object created by the constructor rather than making a new one.
				auth.Unmarshal(os);
				heroid = os.Unmarshal_ushort();
				ins = os.Unmarshal_uint();
				return os;
			}
			public override string ToString() {
				StringBuilder s = new StringBuilder();
				s.Append('(');
				s.Append(msgid).Append(',');
				s.Append(auth).Append(',');
				s.Append(heroid).Append(',');
				s.Append(ins).Append(',');
				s.Append(')');
				return s.ToString();
			}
		}
	}
}

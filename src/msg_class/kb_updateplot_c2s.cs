//this file is built by tools , don't edit it,if u want to change,u must know c#!!!

using System.Text;

namespace msg_class
{
	public class kb_updateplot_c2s : UnityEngine.MonoBehaviour, IProtocol
	{
       /// <summary>
       /// Message id 9007, stored as a literal in the Data constructor and passed to GetHttpAuth.
       /// </summary>
       public static readonly ushort MSGID = 9007;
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
       /// Invokes all subscribed listeners with the payload, or only logs an error when there are
       /// none.
       /// </summary>
       public void Process(object data) {
       	   if(onReciveEvent !=null) {
       	   	   onReciveEvent.Invoke(data);
       	   }else {
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:kb_updateplot_c2s no handle ");
       	   }
       }

       public byte[] Marshal(object data) {
       		OctetsStream os = new OctetsStream();
       		Data xdata = (Data)data;
        	xdata.Marshal(os);
        	return os.GetBytes();
       }

       /// <summary>
       /// Decoding goes through new Data(), which asks the NetworkManager singleton for auth, so
       /// decoding depends on that singleton.
       /// </summary>
       public object Unmarshal(byte[] stream) {
            Data data = new Data();
            OctetsStream os = new OctetsStream(new Octets(stream));
            data.Unmarshal(os);
            return data;
       }

		/// <summary>
		/// Data has only a parameterless constructor because the payload carries no fields besides
		/// msgid and auth.
		/// </summary>
		public class Data : IMarshal 
		{
        	public ushort msgid;//消息id
        	public http_auth auth;//二次

			public Data() {
				msgid = 9007;
				auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
			}

			public OctetsStream Marshal(OctetsStream os) {
				// The wire form is msgid followed by auth, and Unmarshal reads them in the same
				// order.
				os.Marshal(msgid);
				os.Marshal(auth);
				return os;
			}

			public OctetsStream Unmarshal(OctetsStream os) {
				msgid = os.Unmarshal_ushort();
				// Refills the auth object the constructor obtained instead of creating a new one.
				auth.Unmarshal(os);
				return os;
			}
			public override string ToString() {
				StringBuilder s = new StringBuilder();
				s.Append('(');
				s.Append(msgid).Append(',');
				s.Append(auth).Append(',');
				s.Append(')');
				return s.ToString();
			}
		}
	}
}

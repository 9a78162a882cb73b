//this file is built by tools , don't edit it,if u want to change,u must know c#!!!

using System.Text;

namespace msg_class
{
	public class kb_use_item_c2s : UnityEngine.MonoBehaviour, IProtocol
	{
       /// <summary>
       /// Message id 9016; the Data constructors repeat it as a literal and use it to look up auth.
       /// </summary>
       public static readonly ushort MSGID = 9016;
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
       /// Hands the payload to each subscribed listener; with none it is dropped after an error
       /// log.
       /// </summary>
       public void Process(object data) {
       	   if(onReciveEvent !=null) {
       	   	   onReciveEvent.Invoke(data);
       	   }else {
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:kb_use_item_c2s no handle ");
       	   }
       }

       public byte[] Marshal(object data) {
       		OctetsStream os = new OctetsStream();
       		Data xdata = (Data)data;
        	xdata.Marshal(os);
        	return os.GetBytes();
       }

       /// <summary>
       /// The parameterless Data constructor fetches auth from the NetworkManager singleton before
       /// the stream is read, so decoding depends on that singleton.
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
        	public http_auth auth;
        	public ulong itemid;// 物品id
        	public ushort usednum;// 使用数量

			public Data() {
				msgid = 9016;
				auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
				itemid = 0;
				usednum = 0;
			}
			public Data( ulong itemid,ushort usednum ) {
				msgid = 9016;
				// Callers give only itemid and usednum; auth is attached automatically from the
				// network manager, keyed by msgid.
				auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
				this.itemid = itemid;
				this.usednum = usednum;
			} 

			public OctetsStream Marshal(OctetsStream os) {
				os.Marshal(msgid);
				// auth comes between msgid and itemid; Unmarshal follows the same order.
				os.Marshal(auth);
				// itemid is a ulong, so Unmarshal must read it with Unmarshal_ulong to keep
				// usednum aligned.
				os.Marshal(itemid);
				os.Marshal(usednum);
				return os;
			}

			public OctetsStream Unmarshal(OctetsStream os) {
				msgid = os.Unmarshal_ushort();
				auth.Unmarshal(os);
				itemid = os.Unmarshal_ulong();
				usednum = os.Unmarshal_ushort();
				return os;
			}
			/// <summary>
			/// Values are printed in wire order, each followed by a comma, with auth through its
			/// own ToString.
			/// </summary>
			public override string ToString() {
				StringBuilder s = new StringBuilder();
				s.Append('(');
				s.Append(msgid).Append(',');
				s.Append(auth).Append(',');
				s.Append(itemid).Append(',');
				s.Append(usednum).Append(',');
				s.Append(')');
				return s.ToString();
			}
		}
	}
}

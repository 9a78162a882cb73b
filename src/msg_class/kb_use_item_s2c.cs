//this file is built by tools , don't edit it,if u want to change,u must know c#!!!

using System.Text;

namespace msg_class
{
	public class kb_use_item_s2c : UnityEngine.MonoBehaviour, IProtocol
	{
       /// <summary>
       /// Message id 9017, the literal both Data constructors put into msgid.
       /// </summary>
       public static readonly ushort MSGID = 9017;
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
       /// Calls every subscriber with the payload in subscription order; with none the message is
       /// only logged as unhandled.
       /// </summary>
       public void Process(object data) {
       	   if(onReciveEvent !=null) {
       	   	   onReciveEvent.Invoke(data);
       	   }else {
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:kb_use_item_s2c no handle ");
       	   }
       }

       /// <summary>
       /// The argument must be this class's Data; other types make the cast throw.
       /// </summary>
       public byte[] Marshal(object data) {
       		OctetsStream os = new OctetsStream();
       		Data xdata = (Data)data;
        	xdata.Marshal(os);
        	return os.GetBytes();
       }

       /// <summary>
       /// Returns a fresh Data filled from these bytes; the defaults from its constructor are all
       /// overwritten by the reads.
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
        	public ulong itemid;// 物品id
        	public ushort usednum;// 使用数量
        	public byte delstate;// 1删除 0非0表示没删除

			public Data() {
				msgid = 9017;
				itemid = 0;
				usednum = 0;
				delstate = 0;
			}
			public Data( ulong itemid,ushort usednum,byte delstate ) {
				msgid = 9017;
				this.itemid = itemid;
				this.usednum = usednum;
				this.delstate = delstate;
			} 

			/// <summary>
			/// Wire order is msgid, itemid, usednum, delstate; Data(42, 3, 1) writes 9017, 42, 3,
			/// 1.
			/// </summary>
			public OctetsStream Marshal(OctetsStream os) {
				os.Marshal(msgid);
				os.Marshal(itemid);
				os.Marshal(usednum);
				os.Marshal(delstate);
				return os;
			}

			public OctetsStream Unmarshal(OctetsStream os) {
				msgid = os.Unmarshal_ushort();
				itemid = os.Unmarshal_ulong();
				usednum = os.Unmarshal_ushort();
				// delstate is a single byte, read with Unmarshal_byte to match how Marshal wrote
				// it.
				delstate = os.Unmarshal_byte();
				return os;
			}
			/// <summary>
			/// Each value is comma-terminated, so Data(42, 3, 1) prints as (9017,42,3,1,).
			/// </summary>
			public override string ToString() {
				StringBuilder s = new StringBuilder();
				s.Append('(');
				s.Append(msgid).Append(',');
				s.Append(itemid).Append(',');
				s.Append(usednum).Append(',');
				s.Append(delstate).Append(',');
				s.Append(')');
				return s.ToString();
			}
		}
	}
}

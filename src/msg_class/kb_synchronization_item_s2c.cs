//this file is built by tools , don't edit it,if u want to change,u must know c#!!!

using System;
using System.Text;
using System.Collections.Generic;

namespace msg_class
{
	public class kb_synchronization_item_s2c : UnityEngine.MonoBehaviour, IProtocol
	{
       /// <summary>
       /// Message id 9040; both Data constructors hard-code the same number into msgid, so a change
       /// here must be repeated there.
       /// </summary>
       public static readonly ushort MSGID = 9040;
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
       /// Passes the decoded payload to every subscribed listener, in subscription order; with no
       /// subscriber the payload is dropped and only an error is logged.
       /// </summary>
       public void Process(object data) {
       	   if(onReciveEvent !=null) {
       	   	   onReciveEvent.Invoke(data);
       	   }else {
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:kb_synchronization_item_s2c no handle ");
       	   }
       }

       /// <summary>
       /// Expects this class's Data; any other object makes the cast throw InvalidCastException.
       /// </summary>
       public byte[] Marshal(object data) {
       		OctetsStream os = new OctetsStream();
       		Data xdata = (Data)data;
        	xdata.Marshal(os);
        	return os.GetBytes();
       }

       /// <summary>
       /// Decodes into a fresh Data whose list starts empty, so the result holds only the items in
       /// these bytes.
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
        	public List<kb_item> newlist;

			public Data() {
				msgid = 9040;
				newlist = new List<kb_item>();
			}
			public Data( List<kb_item> newlist ) {
				msgid = 9040;
				this.newlist = newlist;
			} 

			public OctetsStream Marshal(OctetsStream os) {
				os.Marshal(msgid);
				// The item count is written ahead of the items so Unmarshal knows how many to
				// read; two items give 9040, 2, then both kb_item records.
				os.Marshal((ushort)newlist.Count);
				foreach(kb_item _v in newlist)
				{
					os.Marshal(_v);
				}
				return os;
			}

			public OctetsStream Unmarshal(OctetsStream os) {
				msgid = os.Unmarshal_ushort();
				int newlist_count = os.Unmarshal_ushort();
				// Appends rather than replaces, so calling Unmarshal twice on one Data would keep
				// the earlier items; a count of zero leaves the list as it was.
				for(;newlist_count>0;newlist_count--)
				{
				kb_item _v = new kb_item();
				_v.Unmarshal(os);
				newlist.Add(_v);
				}
				return os;
			}
			public override string ToString() {
				StringBuilder s = new StringBuilder();
				s.Append('(');
				s.Append(msgid).Append(',');
				s.Append('[');
				foreach(kb_item _v in newlist)
				{
					s.Append(_v).Append(',');
				}
				s.Append(']');
				s.Append(')');
				return s.ToString();
			}
		}
	}
}

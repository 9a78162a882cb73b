/*
 * Encodes message 9039, which sends a role id and a full item list after the auth block for that
 * id. The list travels as a ushort count followed by each item. Unmarshal rebuilds it by creating
 * one item object per announced entry. The outer component converts between Data and bytes and
 * forwards decoded objects to listeners through Process.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace msg_class
{
	public class kb_synchronization_item_c2s: MonoBehaviour, IProtocol
	{
		public class Data : IMarshal
		{
			public ushort msgid = 9039;
			public http_auth auth;
			public long roleid;
			public List<kb_item> newlist;						//最新的道具列表
			public Data()
			{
				msgid = 9039;
				this.auth = NetworkManager.instance.GetHttpAuth(msgid);
				this.roleid = 0;
				this.newlist = new List<kb_item>();
			}
			public Data(long roleid,List<kb_item> newlist)
			{
				msgid = 9039;
				this.auth = NetworkManager.instance.GetHttpAuth(msgid);
				this.roleid = roleid;
				// The list reference is stored as given, so the caller's later edits show up when
				// Marshal runs. A null list makes Marshal throw when it reads Count.
				this.newlist = newlist;
			}
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(auth);
				os.Marshal(roleid);
				os.Marshal((ushort)newlist.Count);
				foreach(kb_item var in newlist)
					os.Marshal(var);
				return os;
			}
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				auth.Unmarshal(os);
				roleid = os.Unmarshal_long();
				// A count of zero skips the loop and leaves newlist empty. Each announced entry
				// gets its own new kb_item before it is filled and added.
				int lennewlist = os.Unmarshal_ushort();
				for(;lennewlist>0;--lennewlist)
				{
					kb_item tmp_newlist = new kb_item();
					tmp_newlist.Unmarshal(os);
					newlist.Add(tmp_newlist);
				}
				return os;
			}
			public override string ToString()
	        {
	            StringBuilder sb = new StringBuilder();
	            sb.Append('(');
	            sb.Append(msgid).Append(',');
	            sb.Append(auth).Append(',');
	            sb.Append(roleid).Append(',');
	            sb.Append('[');
				foreach(kb_item var in newlist)
					sb.Append(var).Append(',');
				sb.Append(']');
				sb.Append(')');
	            return sb.ToString();
	        }
		}
	
		public static readonly ushort MSGID = 9039;
		public static ushort GetMsgId()
		{
			return MSGID;
		}
		
		private event ProtocolDelegate onReciveEvent;
		public void AddReciveListener(ProtocolDelegate p)
		{
			onReciveEvent += p;
		}
		public void RemoveReciveListener(ProtocolDelegate p)
		{
			onReciveEvent -= p;
		}
	
		public void Process(object data)
		{
			if(onReciveEvent != null)
			{
				onReciveEvent(data);
			}
			else
			{
				NGUIDebug.Log("!!!!!!!! error: s2c  msgname:kb_synchronization_item_c2s no handle ");
			}
		}
		
		public byte[] Marshal(object data)
		{
			OctetsStream os = new OctetsStream();
			Data typedData = (Data)data;
			typedData.Marshal(os);
			return os.GetBytes();
		}
		
		public object Unmarshal(byte[] stream)
		{
			Data objData = new Data();
			objData.Unmarshal( new OctetsStream( new Octets(stream) ));
			return objData;
		}
	}
}

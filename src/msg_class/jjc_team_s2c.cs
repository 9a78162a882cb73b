/*
 * Handles message 1054 from the server: it turns raw bytes into a Data object and passes that
 * object to subscribed listeners, and it also defines the payload types the message carries.
 * Unmarshal(byte[]) builds an empty Data and fills it from the stream. Process then passes the
 * object to every delegate attached through AddReciveListener. Data holds a leader id followed by
 * a count-prefixed list of jjcmember records, and each record writes and reads its own fields.
 * jjcpos follows the same Marshal/Unmarshal pattern for a role id and three float coordinates.
 */
#pragma warning disable CS0612		// obsolete member used
using System.Collections.Generic;
using UnityEngine;

namespace msg_class
{
	public class jjc_team_s2c : MonoBehaviour, IProtocol
	{
		public static readonly ushort MSGID = 1054;
		public static ushort GetMsgId(){ return MSGID; }
		/// <summary>
		/// Multicast event: listeners run in the order they were added, and removing a delegate
		/// that was never added leaves the event unchanged.
		/// </summary>
		private event ProtocolDelegate onReciveEvent;
		public void AddReciveListener(ProtocolDelegate p) { onReciveEvent += p; }
		public void RemoveReciveListener(ProtocolDelegate p){ onReciveEvent -= p; }
		/// <summary>
		/// Forwards a decoded object to all listeners. If none are attached it only logs, and the
		/// object goes nowhere else.
		/// </summary>
		public void Process(object data){
			if(onReciveEvent != null)
				onReciveEvent(data);
			else
				NGUIDebug.Log("!!!!!!!! error: s2c  msgname:jjc_team_s2c no handle ");
		}
		/// <summary>
		/// Casts to this class's own Data, so passing any other type throws InvalidCastException
		/// before anything is written.
		/// </summary>
		public byte[] Marshal(object data){
			OctetsStream os = new OctetsStream();
			((Data)data).Marshal(os);
			return os.GetBytes();
		}

		/// <summary>
		/// Starts from the parameterless Data, so the list begins empty and ends up holding exactly
		/// the decoded members.
		/// </summary>
		public object Unmarshal(byte[] stream){
			Data tmpData = new Data();
			tmpData.Unmarshal(new OctetsStream(new Octets(stream)));
			return tmpData;
		}

		public class Data : IMarshal{
			public ushort msgid;
			public long leaderid;
			public List<jjcmember> list;
			public Data() {
				msgid = 1054;
				leaderid = 0;
				list = new List<jjcmember>();
			}
			public Data(long leaderid, List<jjcmember> list) {
				msgid = 1054;
				this.leaderid = leaderid;
				this.list = list;
			}

			/// <summary>
			/// Wire order is msgid, leaderid, a ushort count, then each member, and Unmarshal must
			/// read in this same order. The count is cast to ushort, so the list must hold at most
			/// 65535 entries for the count to match.
			/// </summary>
			public OctetsStream Marshal(OctetsStream os){
				os.Marshal(msgid);
				os.Marshal(leaderid);
				os.Marshal((ushort)list.Count);
				for (var i = 0; i < list.Count; i++)
				{
					os.Marshal(list[i]);
				}
				return os;
			}
			/// <summary>
			/// Appends to list rather than replacing it, so decoding into a Data that already has
			/// members adds to them.
			/// </summary>
			public OctetsStream Unmarshal(OctetsStream os){
				msgid = os.Unmarshal_ushort();
				leaderid = os.Unmarshal_long();
				int listSize = os.Unmarshal_ushort();
				while (listSize > 0)
				{ 
					jjcmember v = new jjcmember();
					v.Unmarshal(os);
					list.Add(v);
					listSize --; 
				}
				return os;
			}
			/// <summary>
			/// Debug text. For example, leader 7 with one member (5,30,1200) prints
			/// (1054,7,[(5,30,1200,),]).
			/// </summary>
			public override string ToString( ){
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append(leaderid).Append(',');
				sb.Append('[');
				for (var i = 0; i < list.Count; i++)
				{
					sb.Append(list[i]).Append(',');
				}
				sb.Append(']');
				sb.Append(')');
				return sb.ToString();
			}
		}
	}

	public class jjcmember: IMarshal
	{
		public long roleid;
		public int rolelevel;
		public int fight;
		public jjcmember() {
			roleid = 0;
			rolelevel = 0;
			fight = 0;
		}
		public jjcmember(long roleid, int rolelevel, int fight) {
			this.roleid = roleid;
			this.rolelevel = rolelevel;
			this.fight = fight;
		}

		/// <summary>
		/// Writes roleid, rolelevel and fight, and Unmarshal reads the same three back in the same
		/// order.
		/// </summary>
		public OctetsStream Marshal(OctetsStream os){
			os.Marshal(roleid);
			os.Marshal(rolelevel);
			os.Marshal(fight);
			return os;
		}
		public OctetsStream Unmarshal(OctetsStream os){
			roleid = os.Unmarshal_long();
			rolelevel = os.Unmarshal_int();
			fight = os.Unmarshal_int();
			return os;
		}
		public override string ToString( ){
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append('(');
			sb.Append(roleid).Append(',');
			sb.Append(rolelevel).Append(',');
			sb.Append(fight).Append(',');
			sb.Append(')');
			return sb.ToString();
		}
	}

	public class jjcpos: IMarshal
	{
		public long roleid;
		public float x;
		public float y;
		public float z;
		public jjcpos() {
			roleid = 0;
			x = 0;
			y = 0;
			z = 0;
		}
		public jjcpos(long roleid, float x, float y, float z) {
			this.roleid = roleid;
			this.x = x;
			this.y = y;
			this.z = z;
		}

		/// <summary>
		/// Writes roleid, then x, y and z, and the reader below must keep this order.
		/// </summary>
		public OctetsStream Marshal(OctetsStream os){
			os.Marshal(roleid);
			os.Marshal(x);
			os.Marshal(y);
			os.Marshal(z);
			return os;
		}
		public OctetsStream Unmarshal(OctetsStream os){
			roleid = os.Unmarshal_long();
			x = os.Unmarshal_float();
			y = os.Unmarshal_float();
			z = os.Unmarshal_float();
			return os;
		}
		public override string ToString( ){
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append('(');
			sb.Append(roleid).Append(',');
			sb.Append(x).Append(',');
			sb.Append(y).Append(',');
			sb.Append(z).Append(',');
			sb.Append(')');
			return sb.ToString();
		}
	}
}

/*
 * Message body for id 521 that carries auth and a list of battlepos entries. Unmarshal reads the
 * fields in the order Marshal writes them and rejects any other id.
 */
using System;
using System.Collections.Generic;

namespace msg_class {
	public partial class role_battlepos_c2s {
		public class Data {
			public Data() {
			}
			public Data(List<msg_class.battlepos> l3_pos_) {
				// Stores the caller's list reference as given, in place of the empty default list.
				pos = l3_pos_;
			}
			public UInt16 msgid = 521;
			public msg_class.http_auth auth;
			public List<msg_class.battlepos> pos = new  List<msg_class.battlepos> ();
			public OctetsStream Marshal(OctetsStream _os_)
			{
				_os_.marshal(msgid);
				_os_.marshal(auth);
				_os_.marshal(pos);
				return _os_;
			}
			public OctetsStream Unmarshal(OctetsStream _os_)
			{
				_os_.unmarshal(ref msgid);
				if(521 != msgid)throw new SystemException();
				_os_.unmarshal(ref auth);
				_os_.unmarshal(ref pos);
				return _os_;
			}
		}
	}
}

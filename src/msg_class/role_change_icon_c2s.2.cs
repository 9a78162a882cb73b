/*
 * Message body for id 539 that carries auth and a short id. Marshal and Unmarshal walk msgid, auth
 * and id in the same order, and a msgid that does not match throws SystemException.
 */
using System;

namespace msg_class {
	public partial class role_change_icon_c2s {
		public class Data {
			public Data() {
			}
			public Data(short l5_id_) {
				id = l5_id_;
			}
			public UInt16 msgid = 539;
			public msg_class.http_auth auth;
			public short id;
			public OctetsStream Marshal(OctetsStream _os_)
			{
				_os_.marshal(msgid);
				_os_.marshal(auth);
				_os_.marshal(id);
				return _os_;
			}
			public OctetsStream Unmarshal(OctetsStream _os_)
			{
				_os_.unmarshal(ref msgid);
				if(539 != msgid)throw new SystemException();
				_os_.unmarshal(ref auth);
				_os_.unmarshal(ref id);
				return _os_;
			}
		}
	}
}

/*
 * Message body for id 965: Marshal writes msgid then auth, and Unmarshal reads them back in the
 * same order, throwing SystemException when the id it reads is not 965.
 */
using System;

namespace msg_class {
	public partial class reconnect_c2s {
		public class Data {
			public Data() {
			}
			public UInt16 msgid = 965;
			public msg_class.http_auth auth;
			public OctetsStream Marshal(OctetsStream _os_)
			{
				_os_.marshal(msgid);
				_os_.marshal(auth);
				return _os_;
			}
			public OctetsStream Unmarshal(OctetsStream _os_)
			{
				_os_.unmarshal(ref msgid);
				if(965 != msgid)throw new SystemException();
				_os_.unmarshal(ref auth);
				return _os_;
			}
		}
	}
}

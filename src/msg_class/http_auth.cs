/*
 * Credential of a role id, an md5 string and a times counter. It is serialized to and from an
 * OctetsStream as roleid, md5, times, and Unmarshal must read in that same order. Assign copies
 * all three fields from another instance.
 */
using System;
using System.Text;
namespace msg_class
{
	///http鉴权协议
	public partial class http_auth
	{
		public UInt64 roleid;
		public string md5;
		public UInt32 times;

		/// 同构数据转换函数
		public void Assign(http_auth _o_)
		{
			roleid = _o_.roleid;
			md5 = _o_.md5;
			times = _o_.times;
			return;
		}

		///析构函数
		~http_auth()
		{
		}
		///构造函数
		public http_auth()
		{
		}

		public http_auth(UInt64 _roleid, string _md5, UInt32 _times)
		{
			roleid = _roleid;
			md5 = _md5;
			times = _times;
		}


		///marshal函数
		public OctetsStream Marshal(OctetsStream _os_)
		{
			_os_.marshal(roleid);
			_os_.marshal(md5);
			_os_.marshal(times);
			return _os_;
		}

		///unmarshal函数
		public OctetsStream Unmarshal(OctetsStream _os_)
		{
			_os_.unmarshal(ref roleid);
			_os_.unmarshal(ref md5);
			_os_.unmarshal(ref times);
			return _os_;
		}

		public override string ToString()
		{
			StringBuilder _strBuilder_ = new StringBuilder();
			_strBuilder_.Append("(");
			_strBuilder_.Append(roleid);
			_strBuilder_.Append(",");
			_strBuilder_.Append(md5);
			_strBuilder_.Append(",");
			// A null md5 appends nothing, so roleid 7, md5 null and times 3 gives (7,,3).
			_strBuilder_.Append(times);
			_strBuilder_.Append(")");
			return _strBuilder_.ToString();
		}

	}
}

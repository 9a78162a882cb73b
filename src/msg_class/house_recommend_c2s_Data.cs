/*
 * Message payload made of a ushort msgid and an http_auth credential. It is written to and read
 * from an OctetsStream in that fixed field order. Both Process overloads pass the object to
 * house_recommend_c2sProcess and return true.
 */
using System.Text;
using UnityEngine;
namespace msg_class
{
   public partial class house_recommend_c2s
    {
       // 房屋推荐列表
	   public class Data
	   {
		   ///协议号
		public ushort msgid;
		///登录凭证
		public msg_class.http_auth auth = new msg_class.http_auth();
		///析构函数
		~Data()
		{
	   }
		///构造函数
		public Data()
		{
		}


		///marshal函数
		public OctetsStream Marshal(OctetsStream _os_)
		{
			///marshal 协议号
			_os_.marshal(msgid);
			///marshal :登录凭证
			_os_.marshal(auth);
			return _os_;
		}

		///unmarshal函数
		public OctetsStream Unmarshal(OctetsStream _os_)
		{
			///unmarshal 协议号
			_os_.unmarshal(ref msgid);
			///unmarshal :登录凭证
			_os_.unmarshal(auth);
			return _os_;
		}
		///Debug字符串
		public override string ToString()
		{
		System.Text.StringBuilder _strBuilder_ = new System.Text.StringBuilder();
		_strBuilder_.Append("(");
		_strBuilder_.Append(msgid);
		_strBuilder_.Append(",");
		// Append(object) uses http_auth.ToString, so msgid 5 with roleid 7, md5 "ab" and times 3
		// prints (5,(7,ab,3)).
		_strBuilder_.Append(auth);
		_strBuilder_.Append(")");
		return _strBuilder_.ToString();
		}

		///协议处理函数
		public bool Process(gnet.Manager manager, gnet.Session sid)
		{
			msg_class.house_recommend_c2sProcess.Process(this);
			return true;
		}
		public bool Process(gnet.Manager manager, gnet.Session sid, ushort cxt)
		{
			msg_class.house_recommend_c2sProcess.Process(this);
			return true;
		}
	   }
	}

}

using System;
using System.Text;
using UnityEngine;
namespace msg_class
{
   public partial class house_visit_c2s
    {
	   /// <summary>
	   /// This request adds ownerid after the same msgid and auth pair that the recommend request
	   /// carries.
	   /// </summary>
	   public class Data    // house/house_visit.xml
	   {
		   ///协议号
		public ushort msgid;
		///登录凭证
		public msg_class.http_auth auth = new msg_class.http_auth();
		///房子的拥有者 如果为0，代表是查自己的房子
		public UInt64 ownerid;
		///析构函数
		~Data()
		{
	   }
		///构造函数
		public Data()
		{
		}
		/// <summary>
		/// msgid keeps its default and auth starts empty. Passing 0 asks for the caller's own house.
		/// </summary>
		public Data(UInt64 _ownerid)
		{
			ownerid = _ownerid;
		}

		///marshal函数
		public OctetsStream Marshal(OctetsStream _os_)
		{
			///marshal 协议号
			_os_.marshal(msgid);
			///marshal :登录凭证
			_os_.marshal(auth);
			///marshal :房子的拥有者 如果为0，代表是查自己的房子
			_os_.marshal(ownerid);
			// The wire order is msgid, auth, ownerid, and Unmarshal below must read in exactly
			// this order. auth goes through its own Marshal layout.
			return _os_;
		}

		///unmarshal函数
		public OctetsStream Unmarshal(OctetsStream _os_)
		{
			///unmarshal 协议号
			_os_.unmarshal(ref msgid);
			///unmarshal :登录凭证
			_os_.unmarshal(auth);
			///unmarshal :房子的拥有者 如果为0，代表是查自己的房子
			_os_.unmarshal(ref ownerid);
			return _os_;
		}
		///Debug字符串
		public override string ToString()
		{
		System.Text.StringBuilder _strBuilder_ = new System.Text.StringBuilder();
		_strBuilder_.Append("(");
		_strBuilder_.Append(msgid);
		_strBuilder_.Append(",");
		_strBuilder_.Append(auth);
		_strBuilder_.Append(",");
		_strBuilder_.Append(ownerid);
		_strBuilder_.Append(")");
		return _strBuilder_.ToString();
		}

		///协议处理函数
		public bool Process(gnet.Manager manager, gnet.Session sid)
		{
			msg_class.house_visit_c2sProcess.Process(this);
			return true;
		}
		/// <summary>
		/// The manager, session and context value are ignored. This overload behaves like the
		/// two-argument one.
		/// </summary>
		public bool Process(gnet.Manager manager, gnet.Session sid, ushort cxt)
		{
			msg_class.house_visit_c2sProcess.Process(this);
			return true;
		}
	   }
	}

}

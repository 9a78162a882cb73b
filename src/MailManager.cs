/*
 * Keeps the client's mailbox in memory, keyed by mail id, and keeps it in step with the server.
 * Start registers three message handlers: init fills the mailbox, sync adds new mail, and op
 * updates flags. A flag of 2 hides a mail from the lists and counts, but it stays stored until
 * RejectDeleteFlagMail removes it. Mail actions are queued per mail id by make_mailopdata and sent
 * in one request by send_opmail_c2s. After changes, the Lua refreshes run only when their panel is
 * open.
 */
using UnityEngine;
using System.Collections.Generic;
public class MailManager : Singleton<MailManager>,IManagerBase
{
    msg_class.op_mail_c2s.Data m_opmail_c2s;
	
	//邮件数据
	public Dictionary<ulong,msg_class.maildata> Dict_MailList = new Dictionary<ulong, msg_class.maildata>();
	private List<msg_class.maildata> tmpList = new List<msg_class.maildata>();
	
	// 遍历着用的Key Value list
	private List<ulong> MyKey = new List<ulong>();
	/// <summary>
	/// Rebuilds and returns one shared list on every read, so a list the caller already holds is
	/// overwritten by the next read.
	/// </summary>
	public List<msg_class.maildata> MailList{
		get{
			tmpList.Clear();
			foreach (KeyValuePair<ulong, msg_class.maildata> tmpData in Dict_MailList)
			{
				if (tmpData.Value.flag != 2)
				{
					tmpList.Add(tmpData.Value);
				}
			}
			return tmpList;
		}
	}
	/// <summary>
	/// Built the same way into a shared list, and reads the key from each value's mailid.
	/// </summary>
	public List<ulong> DictKey{
		get{
			MyKey.Clear();
			foreach (KeyValuePair<ulong, msg_class.maildata> tmpData in Dict_MailList)
			{
				if (tmpData.Value.flag != 2)
				{
					MyKey.Add(tmpData.Value.mailid);
				}
			}
			return MyKey;
		}
	}
	/// <summary>
	/// Returns null for an unknown id instead of throwing.
	/// </summary>
	public msg_class.maildata MAilInfo(ulong key){
		if(!Dict_MailList.ContainsKey(key))
		{
			return null;
		}
		return Dict_MailList[key];
	}
	
	//操作邮件数据
	private List<msg_class.mailflag> Databale = new List<msg_class.mailflag>();
	/// <summary>
	/// Holds at most one pending action per mail id; send_opmail_c2s empties it.
	/// </summary>
	public Dictionary<ulong, msg_class.mailflag> Mymailoplist = new Dictionary<ulong, msg_class.mailflag>();
	
	 private void Awake() 
    { 
        _instance = this; 
    } 
	// Use this for initialization
	void Start ()
	{
		_init_register_msg();
	}
	
	
	void _init_register_msg()
	{
		Singleton<MessageManager>.instance.RegisterListener(msg_class.init_mail_s2c.MSGID, handle_init_mail_s2c);
		Singleton<MessageManager>.instance.RegisterListener(msg_class.op_mail_s2c.MSGID, handle_op_mail_s2c);
		Singleton<MessageManager>.instance.RegisterListener(msg_class.sync_mail_s2c.MSGID, handle_sync_mail_s2c);
	}
	
	//邮件数据接受
	void handle_init_mail_s2c(object obj)
	{
		msg_class.init_mail_s2c.Data data = (msg_class.init_mail_s2c.Data)obj;
		// An empty list returns at once without any refresh; mails already stored or arriving with
		// flag 2 are skipped.
		if(data.maillist.Count == 0) return;
		foreach (msg_class.maildata m in data.maillist)
        {
			if(!Dict_MailList.ContainsKey(m.mailid) && m.flag != 2)
				Dict_MailList.Add(m.mailid,m);
        }
	}
	void handle_op_mail_s2c(object obj)
	{
		msg_class.op_mail_s2c.Data data = (msg_class.op_mail_s2c.Data)obj;
		if(data.maillist.Count == 0) return;
		bool changed = false;
        foreach (msg_class.mailflag m in data.maillist)
        {
			// Ids not in the mailbox are ignored; only an update to a known mail triggers the mail
			// panel refresh, while the count refresh always runs for a non-empty list.
			if(Dict_MailList.ContainsKey(m.mailid)){
				changed = true;
				msg_class.maildata tmp = Dict_MailList[m.mailid];
				tmp.flag = (sbyte)m.flag;
			}
        }
		if(changed)
			CallLua_ChangeMailList();
		
		changeMailCount();
	}
	void handle_sync_mail_s2c(object obj)
	{
		msg_class.sync_mail_s2c.Data data = (msg_class.sync_mail_s2c.Data)obj;
		if(data.maillist.Count == 0) return;
        foreach (msg_class.maildata m in data.maillist)
        {
			// Unlike init, sync adds mails whatever their flag.
			if(!Dict_MailList.ContainsKey(m.mailid))
				Dict_MailList.Add(m.mailid,m);
        }
		
		CallLua_ChangeMailList();
		
		changeMailCount();
	}
	
	public void CallLua_ChangeMailList(){
		
		bool state = UIManager.instance.getUIPanelState("panelMail");
		if(state)
			LuaManager._instance.CallMethodLua("ChangeMaiList","panelMail");
	}
	
	///邮件未读数量修改/邮件删除
	private void changeMailCount(){
		if(!UIManager.instance.getUIPanelState("panelMain")) return;
			
		LuaManager._instance.CallMethodLua("MailsCount", "panelMain");
	}
	
	//数据层处理 假性删除
	public void RejectDeleteFlagMail(){
		// Keys are gathered first because removing entries while enumerating a Dictionary throws
		// InvalidOperationException.
		List<ulong> saveFlag = new List<ulong>();
		foreach (KeyValuePair<ulong, msg_class.maildata> tmpData in Dict_MailList)
		{
			msg_class.maildata d =   tmpData.Value;
			if(d.flag == 2){
				saveFlag.Add(tmpData.Key);
			}
		}
		for(int i = 0 ; i < saveFlag.Count; i ++)
			Dict_MailList.Remove(saveFlag[i]);
	}
	
	/// <summary>
	/// 设置信件标记flags
	/// </summary>
	/// <param name='mailid'>
	/// 信件ID
	/// </param>
	/// <param name='flag'>
	/// 标记 0：unread ，1：read ，2：delete ，3：getall
	/// </param>
	public void SetMailFlag(ulong mailid,sbyte flag){
		// Only changes local data; nothing is queued or sent.
		if(Dict_MailList.ContainsKey(mailid)){
			msg_class.maildata tmp = Dict_MailList[mailid];
			tmp.flag = flag;
		}
	}
	//操作邮件请求
	public msg_class.op_mail_c2s.Data GetOpMail_c2s()
    {
        // Each call replaces the stored request with a fresh one.
        m_opmail_c2s = new msg_class.op_mail_c2s.Data();
        return m_opmail_c2s;
    }

    public void send_opmail_c2s()
    {
		//同ID数据过滤
		//如果数据唯一 才能放到List表中
		Databale.Clear();
		foreach (KeyValuePair<ulong, msg_class.mailflag> TmpData in Mymailoplist)
		{
			if(!Databale.Contains(TmpData.Value)){
				Databale.Add(TmpData.Value);
			}
		}
		
		msg_class.op_mail_c2s.Data tmpData1 = new msg_class.op_mail_c2s.Data();
		// The reused Databale list goes into the message itself, so its contents change on the
		// next send.
		tmpData1.mailoplist = Databale;
		
        if (tmpData1.mailoplist.Count>0)
        {
            NetworkManager._instance.Send(tmpData1.msgid, tmpData1);
        }
		
		// The queue is cleared even when nothing was sent.
		Mymailoplist.Clear();
		tmpData1 = null;
    }
	
	///全局统一接口提交数据点击操作
	public void make_mailopdata(msg_class.maildata _data)
	{

		msg_class.mailflag maildata = new msg_class.mailflag();
		
		maildata.mailid =_data.mailid;
		// A later action on the same mail overwrites the queued flag; for example, read (1) then
		// delete (2) sends only 2.
		maildata.flag =(byte) _data.flag;
		if (!Mymailoplist.ContainsKey(_data.mailid)){
			Mymailoplist.Add(_data.mailid,maildata);
		}
		else if(Mymailoplist.ContainsKey(_data.mailid)){
			Mymailoplist[_data.mailid].flag = (byte) _data.flag;
				
		}
	}
	
	/// <summary>
	/// Gives the same number as MailList.Count, without building the list.
	/// </summary>
	public int MailALLCount()
	{
		int i = 0;
		foreach (KeyValuePair<ulong, msg_class.maildata> tmpData in Dict_MailList)
		{
			if(tmpData.Value.flag != 2){
					i++;
			}
		}
		return i;
	}
	
	/// <summary>
	/// Does not clear the pending Mymailoplist queue.
	/// </summary>
	public void reset() {
		Dict_MailList.Clear();
		m_opmail_c2s = null;
		tmpList.Clear();
		MyKey.Clear();
	}
}

/*
 * Reports client activity to a logging URL. msgKey holds the numeric keys. ClientActLog reads
 * device, operating system, network and hardware details once when it is built, then ActLog packs
 * them with an activity type into key-value entries and sends them. Building the object sends
 * activity type 1 at once, so MainGame.instance must already exist.
 */
using UnityEngine;
using System.Collections.Generic;
using msg_class;

/// <summary>
/// Each constant is the numeric key paired with one value in the sent log entries.
/// </summary>
public class msgKey
{
    public const short KEY_CLIENT_ACT_TYPE = 2001;
    public const short KEY_SERVERID = 2002;

    public const short KEY_AUTH_RESULT = 3001;

    public const short KEY_PROCESSOR_COUNT = 3002;
    public const short KEY_MEMORY_SIZE = 3003;
    public const short KEY_GRAPHICS_MEMORY_SIZE = 3004;
    
    public const short KEY_ROLEID = 4001;
    
    public const short KEY_PHONE_ID = 5001;
	public const short KEY_PHONE_SYSTEM = 5002;
    public const short KEY_ACCOUNT = 5003;
    public const short KEY_TIME = 5004;
    public const short KEY_IP = 5005;
    public const short KEY_MAC = 5006;


    public const short KEY_PROCESSOR_TYPE = 5007;
    public const short KEY_DEVICE_NAME = 5011;
    public const short KEY_DEVICE_TYPE = 5012;
    public const short KEY_GRAPHICS_DEVICE_NAME = 5013;
}

public class ClientActLog
{
	private int _serverid;
	private int _auth;
	private string _phone_id = string.Empty;
	private string _phone_system = string.Empty;
    private string _phone_mac = string.Empty;
    private string _phone_ip = string.Empty;

    private string processor_type = string.Empty;
    private int processor_count;
    private int memory_size;
    private int graphics_memory_size;
    private string device_name = string.Empty;
    private string graphics_device_name = string.Empty;
    private string device_type = string.Empty;
	/// <summary>
	/// Hardware and device values are read only here. Only the operating system string is read
	/// again on each ActLog call.
	/// </summary>
	public ClientActLog()
	{
		_phone_id = SystemInfo.deviceUniqueIdentifier;
		_phone_system = SystemInfo.operatingSystem;
        _phone_mac = MainGame.instance.MAC_Address;
        _phone_ip = MainGame.instance.IP_Address;
        processor_type = SystemInfo.processorType;
        processor_count = SystemInfo.processorCount;
        memory_size = SystemInfo.systemMemorySize;
        graphics_memory_size = SystemInfo.graphicsMemorySize;
        device_type = SystemInfo.deviceType.ToString();
        device_name = SystemInfo.deviceName;               
        graphics_device_name = SystemInfo.graphicsDeviceName;

        // Type 1 is sent before serverid or auth can be assigned, so both go out as 0.
        ActLog(1);
	}
	
	public int serverid
	{
		get { return _serverid; }
		set { _serverid = value; }
	}
	public int auth
	{
		get { return _auth; }
		set { _auth = value; }
	}
	public string phone_id
	{
		get { return _phone_id; }
		set { _phone_id = value; }
	}
	public string phone_system
	{
		get { return _phone_system; }
		set { _phone_system = value; }
	}
	
	/// <summary>
	/// Builds a new entry list on every call and sends it in one request to Config.LOG_URL, with
	/// the message ID taken from the data object.
	/// </summary>
	public void ActLog(short ActType)
	{	
		// Reads the system string again, which overwrites any value assigned through phone_system.
		_phone_system = SystemInfo.operatingSystem;		
			
		List<msg_class.kv> datas = new List<msg_class.kv>();			
		
		msg_class.kv key_entry = new msg_class.kv(msgKey.KEY_CLIENT_ACT_TYPE, ActType);
		
		msg_class.kv key_server_id = new msg_class.kv(msgKey.KEY_SERVERID, _serverid);
		msg_class.kv key_auth = new msg_class.kv(msgKey.KEY_AUTH_RESULT, _auth);
		
		msg_class.kv key_phone_id = new msg_class.kv(msgKey.KEY_PHONE_ID, _phone_id);
		msg_class.kv key_phone_system = new msg_class.kv(msgKey.KEY_PHONE_SYSTEM, _phone_system);
		msg_class.kv key_phone_ip = new msg_class.kv(msgKey.KEY_IP, _phone_ip);
		msg_class.kv key_phone_mac = new msg_class.kv(msgKey.KEY_MAC, _phone_mac);

        msg_class.kv key_processor_type = new msg_class.kv(msgKey.KEY_PROCESSOR_TYPE, processor_type);
        msg_class.kv key_processor_count = new msg_class.kv(msgKey.KEY_PROCESSOR_COUNT, processor_count);
        msg_class.kv key_memory_size = new msg_class.kv(msgKey.KEY_MEMORY_SIZE, memory_size);
        msg_class.kv key_graphics_memory_size = new msg_class.kv(msgKey.KEY_GRAPHICS_MEMORY_SIZE, graphics_memory_size);

        msg_class.kv key_device_name = new msg_class.kv(msgKey.KEY_DEVICE_NAME, device_name);
        msg_class.kv key_device_type = new msg_class.kv(msgKey.KEY_DEVICE_TYPE, device_type);
        msg_class.kv key_graphics_device_name = new msg_class.kv(msgKey.KEY_GRAPHICS_DEVICE_NAME, graphics_device_name);
        // Types 8 and above also carry the account and the role ID, widened to long, from
        // RoleAtrrMgr.instance, so that manager must exist for them. These two entries come first
        // in the list.
        if (ActType >= 8)
		{            
			msg_class.kv key_account = new msg_class.kv(msgKey.KEY_ACCOUNT, RoleAtrrMgr.instance.account);
			
			msg_class.kv key_roleid = new msg_class.kv(msgKey.KEY_ROLEID, (long)RoleAtrrMgr.instance.roleid);
			
			datas.Add( key_account );
			datas.Add( key_roleid );

		}
		
		datas.Add( key_entry );
		datas.Add( key_server_id );
		datas.Add( key_auth );
		datas.Add( key_phone_id );
		datas.Add( key_phone_system );
		datas.Add( key_phone_ip );
		datas.Add( key_phone_mac );
        datas.Add(key_processor_type);
        datas.Add(key_processor_count);
        datas.Add(key_memory_size);
        datas.Add(key_graphics_memory_size);
        datas.Add(key_device_name);
        datas.Add(key_device_type);
        datas.Add(key_graphics_device_name);
		client_log_c2s.Data info = new client_log_c2s.Data();
		
		info.logs = datas;
		ioo.networkManager.SendUrl(Config.LOG_URL, info.msgid, info);

	}
	
}

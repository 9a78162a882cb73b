/*
 * Receives server replies for activation-code exchange, first-charge and month-card rewards and
 * fund bonuses. It forwards them to Lua panels, mainly panelFristmoneyTop, and updates state held
 * on the mall manager. Start registers all five handlers with the message manager, and each
 * handler casts the payload to its message type and acts only on the result or state values it
 * checks.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using msg_class;

public class ActivateCodeManger : Singleton<ActivateCodeManger>, IManagerBase
{
    void Start()
    {
        InItialize();
    }
    void Update()
    {

    }

   private void InItialize()
   {
       Singleton<MessageManager>.instance.RegisterListener(msg_class.exchange_number_s2c.MSGID, new ProtocolDelegate(Hand_exchange_number_s2c));
       Singleton<MessageManager>.instance.RegisterListener(msg_class.use_number_client_s2c.MSGID, new ProtocolDelegate(Hand_fuse_number_client_s2c));
       Singleton<MessageManager>.instance.RegisterListener(msg_class.first_charge_reward_s2c.MSGID, new ProtocolDelegate(Hand_first_charge_reward_s2c));
       Singleton<MessageManager>.instance.RegisterListener(msg_class.get_monthcard_reward_s2c.MSGID, new ProtocolDelegate(Hand_get_monthcard_reward_s2c));
       Singleton<MessageManager>.instance.RegisterListener(msg_class.fund_get_bonus_s2c.MSGID, new ProtocolDelegate(Hand_fund_get_bonus_s2c));
	}

    public void Hand_exchange_number_s2c(object obj)
    {
        exchange_number_s2c.Data mdg=(exchange_number_s2c.Data)obj;
        // The exchange state is passed on only while the panel is open.
        bool b=Singleton<UIManager>.instance.getUIPanelState("panelFristmoneyTop");
        if (b)
        {
            LuaManager._instance.CallMethodLua("RefreshItem", "panelFristmoneyTop",new object[] { mdg.state });
        }
    }

    public void Hand_first_charge_reward_s2c(object obj)
    {
        first_charge_reward_s2c.Data data = (first_charge_reward_s2c.Data)obj;
        if (data.result == 0)//result 0 成功
        {
            // The first-charge flag is set to 2 before RefreshCharge runs, so the refresh sees the
            // claimed state.
            ioo.mallmanger.Firstchargereward = 2;
            ioo.mallmanger.RefreshCharge();
        }
    }

    /// <summary>
    /// Success hands off to the panel without closing panelWaiting. States 0 and 3 close it and
    /// show message box texts 84 and 83, and any other state is ignored.
    /// </summary>
    public void Hand_fuse_number_client_s2c(object obj)
    {
        use_number_client_s2c.Data msg = (use_number_client_s2c.Data)obj;
        if (msg.state == 1)//1成功   0 未找到激活码 
        {
            LuaManager._instance.CallMethodLua("Succeed", "panelFristmoneyTop", new object[]{});

            return;
        }
        else if (msg.state == 0)
        {            
            ioo.uiManager.DestroyUIPanel("panelWaiting");
            LuaManager._instance.CallMethodLua("SetData", "panelMessageBox", new object[]{ 84 });
            Singleton<UIManager>.instance.showUIPanel("panelMessageBox", 6, 11);
        }        
        else if (msg.state == 3)
        {
            ioo.uiManager.DestroyUIPanel("panelWaiting");
            LuaManager._instance.CallMethodLua("SetData", "panelMessageBox", new object[]{ 83 });
            Singleton<UIManager>.instance.showUIPanel("panelMessageBox", 6, 11);
        }


    }
    /// <summary>
    /// Coroutine that waits the given number of seconds, then asks the panel to send its next
    /// waiting request.
    /// </summary>
    IEnumerator SendNext(float wait)
    {
        yield return new WaitForSeconds(wait);
        LuaManager._instance.CallMethodLua("nextSendWaiting", "panelFristmoneyTop", new object[] { });
    }

    private void Hand_fund_get_bonus_s2c(object obj)//领取记录变动推送处理。
    {
        fund_get_bonus_s2c.Data data=(fund_get_bonus_s2c.Data)obj;
        // Records the claimed fund id before notifying the panel with it.
        ioo.mallmanger.Get_GrowMoney.Add(data.fundid);
        LuaManager._instance.CallMethodLua("Now_Game_Money", "panelFristmoneyTop", new object[] { data.fundid});
    }
    private void Hand_get_monthcard_reward_s2c(object obj)//领取奖励协议处理。
    {
        get_monthcard_reward_s2c.Data data = (get_monthcard_reward_s2c.Data)obj;
        if (data.result == 0)//result 0 成功
        {
            // A successful claim sets the month-card award to -2 and takes one off Month_Day
            // before the panel rereads these values.
            ioo.mallmanger.Month_StartAward = -2;
            ioo.mallmanger.Month_Day=  ioo.mallmanger.Month_Day-1 ;
            LuaManager._instance.CallMethodLua("Month_Vlaue", "panelFristmoneyTop", new object[] { });
        }
    }

    /// <summary>
    /// IManagerBase member with an empty body.
    /// </summary>
    public void reset()
    {
        
    }
    


}

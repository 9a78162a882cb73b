/*
 * Shows a modal message box and reports which button was pressed. ShowMessageBox gets the panel
 * from UIManager, opening it first if it is not open, and passes the MessageInfo to SetMessage.
 * SetMessage keeps that message, fills in the texts and places the buttons. Start then plays the
 * open sound, writes the localized labels and hooks both buttons to OnClickButton. A click plays a
 * sound and raises OnMessageBoxConfirm or OnMessageBoxCancel with the message as the only
 * argument. The panel is then destroyed, so one message is shown at a time.
 */
using UnityEngine;

/// <summary>
/// 用法:
/// 消息提示框,支持确认,取消,或者无操作确认,做国际化
/// panelMessageBoxKb.ShowMessageBox(new panelMessageBoxKb.MessageInfo{
///     confirmButtonName = "行,知道了",   // 可选值
///     cancelButtonName = "不了,知道了", // 可选值
///     messageID = MessageBoxID.panelPVPEntry_SlotInTeam,
///     title = StringKit.toUTF8("谁当大师兄"),
///     content = StringKit.toUTF8("pvp来咯!小心被赞!!快选择队员!!!!!"),
///     buttonType = panelMessageBoxKb.ButtonTtype.double_button,
/// });
/// </summary>
public class panelMessageBoxKb : MonoBehaviour {

    /// <summary>
    /// Values for MessageInfo.buttonType. SetMessage acts only on these two, so any other value
    /// leaves the buttons where the prefab put them.
    /// </summary>
    public class ButtonTtype{
        public const int double_button = 1;
        public const int single_button = 2;
    }
    /// <summary>
    /// Both aliases resolve to single_button (2), so they can be passed as buttonType too.
    /// </summary>
    public class BUTTONTYPE { public const int OK = ButtonTtype.single_button; }
    public enum MessageType { BUTTON1 = ButtonTtype.single_button }

    /// <summary>
    /// Sent whole, as the only element of the event argument array, to listeners of both button
    /// events. An empty confirm or cancel name keeps the localized default text.
    /// </summary>
    public class MessageInfo{
        public string messageID;
        public string title;
        public string content;
        public int buttonType;
        public object[] args;
        public string confirmButtonName = string.Empty; // 提示框确认按钮的名字
        public string cancelButtonName = string.Empty; // 提示框cancel按钮的名字

        /// <summary>
        /// Sound keys passed to AudioManager.PlayShort: one when the panel starts and one for each
        /// button click.
        /// </summary>
        public string show_audio = "Audio_Survey2_book";                                // 显示该界面播放的声音
        public string click_confirm_audio = "Audio_tick";                               // 点击确认按钮播放的声音
        public string click_cancel_audio =  "Audio_tick";                                     // 点击取消按钮播放的声音
    }

    [Header("标题")]
    public UILabel title;
    [Header("内容")]
    public UILabel content;
    [Header("确认按钮")]
    public GameObject confirm_button;
    [Header("确认按钮名称")]
    public UILabel confirm_button_name;
    [Header("取消按钮")]
    public GameObject cancel_button;
    [Header("取消按钮名称")]
    public UILabel cancel_button_name;
    [Header("单个按钮的位置")]
    public GameObject single_point;
    [Header("2个按钮确认按钮的位置")]
    public GameObject doub_confirm_point;
    [Header("2个按钮取消按钮的位置")]
    public GameObject doub_cancel_point;

    /// <summary>
    /// Null until SetMessage runs, which is why Start and the audio calls test it.
    /// </summary>
    private MessageInfo current_message;

    void Start () {

        if( current_message != null){
            Singleton<AudioManager>.instance.PlayShort(current_message.show_audio);
        }

        // SetLang overwrites the confirm label with the default text. A custom confirmButtonName
        // set by SetMessage before Start is applied again afterwards.
        SetLang();
        if (current_message != null && !string.IsNullOrEmpty(current_message.confirmButtonName))
        {
            confirm_button_name.text = current_message.confirmButtonName;
        }

        UIEventListener.Get( confirm_button ).onClick += OnClickButton;
        UIEventListener.Get( cancel_button ).onClick += OnClickButton;
       
    }

    /// <summary>
    /// 设置语言, 做国际化
    /// </summary>
    private void SetLang()
    {
        // Paths are relative to this panel's root. LangSetFunc skips a path it cannot find, so a
        // missing child leaves the prefab text as it is.
        LangSetFunc("Center/title", 40703);
        LangSetFunc("Center/Confirm/Label1", 40354);
        LangSetFunc("Center/Confirm/Label2", 40431);
        LangSetFunc("Center/Cancel/Label1", 40428);
        LangSetFunc("Center/Cancel/Label2", 40429);
        // The confirm label gets entry 40354 directly, whether or not it is one of the child
        // labels listed above.
        confirm_button_name.text = ioo.protoManager.ProtoLanguageKBMgrTabel[40354].character;
    }

    /// <summary>
    /// 做国际化
    /// </summary>
    /// <param name="Path"></param>
    /// <param name="LableID"></param>
    private void LangSetFunc(string Path, int LableID)
    {
        if (Path == null)
        {
            return;
        }

        // FindChild returns null for a path that does not exist, and the label is then left
        // unchanged.
        if (this.gameObject.transform.FindChild(Path) == null)
        {
            return;
        }

        UILabel NameLable = this.gameObject.transform.FindChild(Path).gameObject.GetComponent<UILabel>();
        NameLable.text = Singleton<ProtoManager>.instance.ProtoLanguageKBMgrTabel[LableID].character;
    }

    /// <summary>
    /// 点击确认或者取消都会执行,回调传入的message
    /// </summary>
    /// <param name="go"></param>
    void OnClickButton( GameObject go  )
    {
     
        // This message ID closes the box before any sound or event, whichever button was clicked,
        // so no listener is told about it.
        if (current_message.messageID == "panelShop_Buy_faild")
        {
            Singleton<UIManager>.instance.DestroyUIPanel("panelMessageBoxKb");
            return;
        }
        

        if ( go == confirm_button ) {
            if (current_message != null)
            {
                Singleton<AudioManager>.instance.PlayShort(current_message.click_confirm_audio);
            }
            // Listeners receive an object[] of length one that holds the MessageInfo.
            Singleton<EventSystemManager>.instance.ExcuteEvent( "OnMessageBoxConfirm", new object[] { current_message == null ? null : current_message });
            // For the two HP and MP recovery messages, confirming also calls Lua CloseBuyOpenShop
            // on panelShop. This happens after the event has been raised.
            if (current_message.messageID == "panelShop_recover_hp" || current_message.messageID == "panelShop_recover_mp")
            {
                LuaManager._instance.CallMethodLua("CloseBuyOpenShop", "panelShop");
            }
        }
        else if( go == cancel_button ) {
            if (current_message != null)
            {
                Singleton<AudioManager>.instance.PlayShort(current_message.click_cancel_audio);
            }
            Singleton<EventSystemManager>.instance.ExcuteEvent( "OnMessageBoxCancel", new object[]{ current_message == null ? null : current_message } );
        }

        // Reached for both registered buttons, so the panel closes after every click that is not
        // the early return above.
        Singleton<UIManager>.instance.DestroyUIPanel( "panelMessageBoxKb" );
    }


    /// <summary>
    /// 显示panel
    /// </summary>
    /// <param name="message"></param>
    public void SetMessage( MessageInfo message) {
        current_message = message;
        this.title.text = message.title;
        // The C# literal "\\\\n" is two backslash characters followed by n. That three-character
        // sequence in the content becomes a real line break.
        this.content.text = message.content.Replace("\\\\n", "\n");

        // 设置确认按钮的名字
        if (!string.IsNullOrEmpty(message.confirmButtonName))
        {
            confirm_button_name.text = message.confirmButtonName;
        }

        // 设置cancel按钮的名字
        if (!string.IsNullOrEmpty(message.cancelButtonName))
        {
            cancel_button_name.text = message.cancelButtonName;
        }
        

        // double_button shows the cancel button and moves both buttons to their two anchors.
        // single_button hides cancel and moves confirm to the centre anchor.
        switch( message.buttonType ) {
            case ButtonTtype.double_button:
                cancel_button.SetActive( true );
                SetParent( confirm_button, doub_confirm_point );
                SetParent( cancel_button, doub_cancel_point );
                break;
            case ButtonTtype.single_button:
                cancel_button.gameObject.SetActive( false );
                SetParent(confirm_button, single_point);
                break;
        }
    }

    /// <summary>
    /// 设置button的父亲,同时设置button的位置
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="parent"></param>
    void SetParent( GameObject obj, GameObject parent) {
        // Changing transform.parent keeps the world position, so localPosition is zeroed to put
        // the button exactly on the anchor.
        obj.transform.parent = parent.transform;
        obj.transform.localPosition = Vector3.zero;
    }


    /// <summary>
    /// 暴露给外部的显示界面的接口
    /// </summary>
    /// <param name="message"></param>
    public static void ShowMessageBox( MessageInfo message)
    {
        // If the panel is already open, it is reused and its content is replaced by the new
        // message.
        UIManager.UIPanelData data = Singleton<UIManager>.instance.getUIPanel("panelMessageBoxKb");

        if( data == null)
        {
            Singleton<UIManager>.instance.showUIPanel( "panelMessageBoxKb", 5, GameConst.PanelType.Dialog );
            // Looked up again after showUIPanel so that data refers to the panel just opened.
            data = Singleton<UIManager>.instance.getUIPanel("panelMessageBoxKb");
        }

        panelMessageBoxKb mb = data.obj.GetComponent<panelMessageBoxKb>();
        mb.SetMessage(message);
    }

}

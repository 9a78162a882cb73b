// Stand-in for the QuickSDK sign-in and billing plug-in (namespace quicksdk): login answers the listener
// with a local user on the next frame; pay always answers unpaid (onPayFailed) unless a test sets
// TestPaySucceeds itself. Everything else is a no-op.
using System;
using UnityEngine;

namespace quicksdk
{
    public enum ErrorCode { SUCCESS = 0, FAIL = 1 }
    public enum FuncType { QUICK_SDK_FUNC_TYPE_ENTER_BBS, QUICK_SDK_FUNC_TYPE_ENTER_USER_CENTER, QUICK_SDK_FUNC_TYPE_ENTER_CUSTOMER_CENTER, QUICK_SDK_FUNC_TYPE_PAUSED_GAME }
    public enum ToolbarPlace { QUICK_SDK_TOOLBAR_BOT_LEFT }

    public class ErrorMsg { public string errMsg; }
    public class UserInfo : ErrorMsg { public string uid, userName, token; }
    public class PayResult { public string orderId, cpOrderId, extraParam; }
    public class OrderInfo { public string goodsID, goodsName, goodsDesc, quantifier, extrasParams, callbackUrl, cpOrderID; public int count; public double amount, price; }
    public class GameRoleInfo { public string gameRoleBalance, gameRoleID, gameRoleLevel, gameRoleName, partyName, serverID, serverName, vipLevel, roleCreateTime; }

    public abstract class QuickSDKListener : MonoBehaviour
    {
        public abstract void onInitSuccess();
        public abstract void onInitFailed(ErrorMsg errMsg);
        public abstract void onLoginSuccess(UserInfo userInfo);
        public abstract void onSwitchAccountSuccess(UserInfo userInfo);
        public abstract void onLoginFailed(ErrorMsg errMsg);
        public abstract void onLogoutSuccess();
        public abstract void onPaySuccess(PayResult payResult);
        public abstract void onPayCancel(PayResult payResult);
        public abstract void onPayFailed(PayResult payResult);
        public abstract void onExitSuccess();
    }

    public class QuickSDK
    {
        static readonly QuickSDK inst = new QuickSDK();
        public static bool TestPaySucceeds;   // set only by a test's own call
        QuickSDKListener listener;
        string uid = "";

        public static QuickSDK getInstance() { return inst; }
        public void setListener(QuickSDKListener l) { listener = l; }
        void Answer(Action<QuickSDKListener> a) { var l = listener; if (l != null) Host.Post(() => a(l)); }

        public void login() { uid = "local"; Answer(l => l.onLoginSuccess(new UserInfo { uid = uid, userName = uid, token = "", errMsg = "" })); }
        public void logout() { uid = ""; Answer(l => l.onLogoutSuccess()); }
        public void pay(OrderInfo o, GameRoleInfo r)
        {
            var res = new PayResult { orderId = "", cpOrderId = o.cpOrderID, extraParam = o.extrasParams };
            bool ok = TestPaySucceeds;
            Answer(l => { if (ok) l.onPaySuccess(res); else l.onPayFailed(res); });
        }
        /// <summary>
        /// Role reports are dropped here, whereas the real SDK passes role data on to the channel.
        /// </summary>
        public void createRole(GameRoleInfo r) { }
        public void enterGame(GameRoleInfo r) { }
        public void updateRole(GameRoleInfo r) { }
        public void exit() { }
        public void exitGame() { }
        /// <summary>
        /// Reports no exit dialog and no supported function, where the real SDK answers according
        /// to the channel.
        /// </summary>
        public bool isChannelHasExitDialog() { return false; }
        public void showToolBar(ToolbarPlace p) { }
        public void hideToolBar() { }
        public void callFunction(FuncType t) { }
        public bool isFunctionSupported(FuncType t) { return false; }
        public string userId() { return uid; }
        public int channelType() { return 0; }
        public string getConfigValue(string key) { return null; }
    }
}

/*
 * Receives results from the UC SDK as methods on a component. Each outcome is appended to a Text
 * named "MsgText" when one exists and is always written to the debug log. The login token and
 * created orders go on to SDKInterface's handlers, and a confirmed exit quits the application.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using XLua;

public class UCCallbackMessage : MonoBehaviour
{
    private Text mText;

    // Use this for initialization
    private void Start()
    {
        // Looked up once at start; if it is missing, log writes only to the debug log.
        GameObject messageTextObj = GameObject.Find("MsgText");
        if (messageTextObj != null)
        {
            mText = messageTextObj.GetComponent<Text>();
        }
    }

    public void onInitSucc()
    {
        this.log("初始化成功");
    }

    public void onInitFailed(string msg)
    {
        this.log("初始化失败：" + msg);
    }

    public void onLoginSucc(String token)
    {
        log("账号登录成功");
        // The token is treated as a login result string, so it is parsed and stored there and
        // SDK_LOGIN_SUCCESS is dispatched.
        SDKInterface.LoginResult(token);
    }

    public void onLoginFailed(String msg)
    {
        this.log("账号登录失败：" + msg);
    }

    public void onLogoutSucc()
    {
        this.log("账号退出成功");
    }

    public void onLogoutFailed(String msg)
    {
        this.log("账号退出失败：" + msg);
    }

    public void onExitSucc()
    {
        this.log("退出游戏成功");
        Application.Quit();
    }

    public void onExitCanceled(String msg)
    {
        this.log("退出游戏失败：" + msg);
    }

    public void onCreateOrderSucc(String orderInfo)
    {
        // The order info is handled as a pay result and posted to the charge endpoint.
        SDKInterface.PayResult(orderInfo);
    }

    public void onPayUserExit(String orderInfo)
    {
    }

    public void onExecuteSucc(String msg)
    {
        this.log("指令执行成功：" + msg);
    }

    public void onExecuteFailed(String msg)
    {
        this.log("指令执行失败：" + msg);
    }

    public void onShowPageResult(String msg)
    {
    }

    private void log(String msg)
    {
        if (mText != null)
        {
            // Each message is added on a new line, so the text keeps growing.
            mText.text = mText.text + Environment.NewLine + msg;
        }
        Log.Debug("-------> UC: " + msg);
    }
}

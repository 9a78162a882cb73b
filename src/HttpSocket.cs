/*
 * Sends binary protocol messages as HTTP POST requests through BestHTTP and feeds successful
 * response bodies into a SocketBuffer for dispatch. HttpPost frames the payload with a packet head
 * and attaches an HttpMessageTag holding the unframed payload. OnHttpPostFinished uses that tag to
 * post again when the server answers with a non-success status. A single retry counter, shared by
 * all requests, counts down from three; at zero it is reset and a local message box is shown, and
 * any success also resets it. The static instance stays null until Awake has run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BestHTTP;

public class HttpSocket : MonoBehaviour
{
    private static HttpSocket _instance;

    /// <summary>
    /// Attempts per failing message, counting the first send: with 3, the first and second failures
    /// each post again and the third gives up, so the message goes out three times.
    /// </summary>
    private const int _MAX_SEND_TIMES = 3;
    public HttpSocket()
    {

    }

    public static HttpSocket instance
    {
        get
        {
            return _instance;
        }
    }

    private string _url;
    /// <summary>
    /// Tag of the most recent request that got a non-success response; ResendMessage posts it
    /// again, and it stays null until such a response arrives.
    /// </summary>
    private HttpMessageTag _HttpMessageTag;
    private SocketBuffer _socketBuff = new SocketBuffer();

    /// <summary>
    /// Start fills this with four message ids, each mapped to the send limit.
    /// </summary>
    private Dictionary<ushort, int> _dictMessageData = new Dictionary<ushort, int>();

    /// <summary>
    /// Remaining attempts, kept once for the whole component rather than per message, so failures
    /// of different messages draw on the same budget.
    /// </summary>
    private int _MsgSendTimes = _MAX_SEND_TIMES;

    private void Start()
    {
        // Clearing first matters because Dictionary.Add throws on a key that is already present.
        _dictMessageData.Clear();

        _dictMessageData.Add( msg_class.role_join_game_c2s.MSGID, _MAX_SEND_TIMES );
        _dictMessageData.Add( msg_class.role_login_c2s.MSGID, _MAX_SEND_TIMES );
        _dictMessageData.Add( msg_class.join_instance_level_c2s.MSGID, _MAX_SEND_TIMES );
        
        _dictMessageData.Add( msg_class.game_serverlist_c2s.MSGID, _MAX_SEND_TIMES ); 
    }

    private void Awake()
    {
        _instance = this;
    }

    public void reset()
    {

    }

    public void OnDestroy()
    {

    }

    ~HttpSocket()
    {
        _socketBuff = null;
        _url = null;
    }

    public void HttpPost( string Url, ushort Msgid, byte[] MsgBin )
    {
        _url = Url;

        // Only the request body gets the packet head; the tag keeps the raw MsgBin, so a resend
        // frames the payload again from scratch instead of stacking a second head.
        byte[] sendBuffer = _socketBuff.EncodePacketHead( MsgBin );

        HTTPRequest request = new HTTPRequest( new Uri( Url ), HTTPMethods.Post, OnHttpPostFinished );
        request.RawData = sendBuffer;

        HttpMessageTag msgTag = new HttpMessageTag( Url, Msgid, MsgBin );
        // The tag travels with the request so the completion callback can recover exactly what was
        // sent.
        request.Tag = msgTag;
        
        // Send returns before the exchange completes; the outcome arrives later in
        // OnHttpPostFinished.
        request.Send();

        NGUIDebug.Log( "send http time:", DateTime.Now.ToString(), " url ", Url, "length:", MsgBin.Length.ToString() );
    }

    public void OnHttpPostFinished( HTTPRequest request, HTTPResponse response )
    {
        string _aUrl = request.Uri.ToString();

        // Finished means an HTTP response arrived, and IsSuccess then tells the status codes
        // apart; the other states are only logged, with no retry and no change to the counter.
        if( request.State == HTTPRequestStates.Finished )
        {
            if( !response.IsSuccess ) //error
            {
                _HttpMessageTag = null;
                _HttpMessageTag = ( HttpMessageTag )request.Tag;
                ushort MsgId = _HttpMessageTag.Msgid;
                _MsgSendTimes--;
                if( _MsgSendTimes > 0 )
                {
                    // HttpPost builds a fresh request and tag from the same URL, id and payload.
                    HttpPost( _HttpMessageTag.Url, _HttpMessageTag.Msgid, _HttpMessageTag.MsgBin );
                }
                else
                {
                    // The counter is restored before the message box so the next send starts with
                    // the full budget.
                    _MsgSendTimes = _MAX_SEND_TIMES;
                    ioo.uiManager.showLocalMessageBox( 7 );
                }
            }
            else
            {
                _MsgSendTimes = _MAX_SEND_TIMES;
                // Response bytes are appended to the buffer first, and Dispatch then processes
                // what it holds.
                _socketBuff.WriteBytes( response.Data );
                _socketBuff.Dispatch();
            }
        }
        else if( request.State == HTTPRequestStates.Error )
        {
            // Failures of requests sent to Config.LOG_URL are not logged.
            if( Config.LOG_URL.Equals( _aUrl ) ) return;

            string a1 = "Request Finished with Error! " + ( request.Exception != null ? request.Exception.Message + "\n" + request.Exception.StackTrace : "No Exception" );
            Debug.LogError( a1 );
        }
        else if( request.State == HTTPRequestStates.Aborted )
        {
            if( Config.LOG_URL.Equals( _aUrl ) ) return;

            Debug.LogError( "HTTPRequestStates.Aborted" );
        }
        else if( request.State == HTTPRequestStates.ConnectionTimedOut )
        {
            if( Config.LOG_URL.Equals( _aUrl ) ) return;

            Debug.LogError( "HTTPRequestStates.ConnectionTimedOut" );
        }
        else if( request.State == HTTPRequestStates.TimedOut )
        {
            if( Config.LOG_URL.Equals( _aUrl ) ) return;

            Debug.LogError( "HTTPRequestStates.TimedOut" );
        }
        request = null;
        response = null;
    }

    public void Dispatch()
    {
        // Runs the buffer's dispatch without new response data.
        _socketBuff.Dispatch();
    }

    public void HttpGet( string GetUrl )
    {
        _url = GetUrl;
    }

    public void ResendMessage()
    {
        // Requires an earlier non-success response to have set _HttpMessageTag.
        HttpPost( _HttpMessageTag.Url, _HttpMessageTag.Msgid, _HttpMessageTag.MsgBin );
    }

}

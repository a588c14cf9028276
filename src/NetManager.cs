/*
 * A Unity component that passes protocol messages between game code and the network, one request
 * at a time, on the main thread. Callers queue requests with sendProtocol. Update takes one only
 * while sureNeting is false, hands it to NetHttp.createHTTP and sets sureNeting. A later Update
 * takes a response from receiveHttps, passes it to its listener and clears sureNeting. Socket
 * callbacks queue responses through receiveProtocol and set the static flags, which Update acts
 * on.
 */
using System.Collections;
using System;
using System.IO;
using UnityEngine;

public class NetManager : MonoBehaviour 
{
    public const string STR_NET = "网络连接断开，重试或取消检查你的网络连接";

	public delegate void EventHandler();
	
	
	/// <summary>
	/// Set in Start, so it is null until this component's Start has run.
	/// </summary>
	public static NetManager netManger ;

	private static NetHttp netHttp;
	
	private static NetHttpHeartbeat nhh;
	
	/// <summary>
	/// Synchronized wrappers, because socket callbacks queue responses from background threads
	/// while Update dequeues on the main thread.
	/// </summary>
	private static Queue receiveHttps = Queue.Synchronized(new Queue());
	
	private static Queue sendHttps = Queue.Synchronized(new Queue());
	
	public static bool sureNeting =  false;
	
	
	public static bool sureShowPrompt =  false;

    public static int sureLoadingfast = 0;

	public event NetManager.EventHandler SendingHttp ;
	
	public static bool getSureNeting()
    {
        return sureNeting ;
    }
	// Use this for initialization
	void  Start () {
	
        netManger = this;

		
	}
	
	public static int httpNum;

	public void StartNetHttp()
    {
        nhh = NetHttpHeartbeat.startHeartbeat();
    }
	// Update is called once per frame
	void Update () 
	{
		if(sureShowPrompt)
		{
			Debug.Log("ShowPrompt");
			sureShowPrompt = false;
            Net_wait.Instance.NetClose_Open();
		}
        // sureNeting stays true until a response is handled below or the socket code clears it, so
        // only one request is in flight.
        if (sendHttps.Count > 0 && (!NetManager.sureNeting))
		{
			sureNeting = true;
			NetProtocol np = (NetProtocol)NetManager.sendHttps.Dequeue();
			MessageManager.Instance.np_second = np;
			netHttp = NetHttp.createHTTP(np);
		}
		
		
		// At most one response is handled per frame; three queued responses take three frames.
		if(receiveHttps.Count > 0)
		{
			NetProtocol np = (NetProtocol) receiveHttps.Dequeue();
			np.netListener.netResult (np);
			sureNeting = false;
				
		}
	
	}
	
    /// <summary>
    /// New queues drop any pending requests and responses, and sureShowPrompt makes the next Update
    /// reopen the network prompt.
    /// </summary>
    public void Reset()
    {

        receiveHttps = Queue.Synchronized(new Queue());
        sendHttps = Queue.Synchronized(new Queue());
        httpNum = 0;
        sureNeting = false;
		sureShowPrompt = true;
    }
    
	public static void receiveProtocol(NetProtocol np)
	{
		receiveHttps.Enqueue(np);
		httpNum--;
	}
	
	public static void sendProtocol(NetProtocol np)
	{
		httpNum++;
		sendHttps.Enqueue(np);
	}
	
	/// <summary>
	/// Reads the header and then the content from one stream, and routes the result to
	/// MessageManager; unlike the other overload, it leaves httpNum unchanged.
	/// </summary>
	public static void  receiveProtocol(byte[] receiveData)
	{	
		MemoryStream dis = new MemoryStream (receiveData, 0, receiveData.Length);
		
		NetProtocol re_np = new NetProtocol();
		re_np.readHeader (dis);
		re_np.content.read(dis);
		re_np.setNetListener(MessageManager.Instance);
		receiveHttps.Enqueue(re_np);
	}
	
    
    void OnApplicationQuit() 
    {
        if (nhh != null)
        {
            nhh.t.Stop();
            nhh.t.Close();
            NetHttpHeartbeat.startHeartbeat().t.Stop();
        }
    }



}

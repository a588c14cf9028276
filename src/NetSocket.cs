/*
 * Keeps a TCP connection to the login server and reads length-prefixed frames from it. The
 * constructor starts a thread that connects with a timeout and then starts the receive loop. In
 * that loop, callback_length gathers a 4-byte length and callback_data gathers that many bytes.
 * callback_data then passes the body to NetManager.receiveProtocol and restarts with
 * ReceiveLength. Errors reach the game only as NetManager static flags, which the main-thread
 * Update checks.
 */
using System;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Type = System.Type;

public class NetSocket
{
	public  Socket socket;
	
	public Thread initTread;
	
	/// <summary>
	/// dataAll holds the current frame body, and dataLength holds its 4-byte length prefix.
	/// </summary>
	private byte[] dataAll;
	private byte[] dataLength;
	
	private int lengthFour;
	
	/// <summary>
	/// Bytes of dataAll filled so far; reset to 0 after each complete frame.
	/// </summary>
	private int readAllLength = 0;
	
	private int readLengthCount = 0;
	
	public NetSocket()
	{
		init();
		
	}
	
	
	  /// <summary>
	  /// A connect thread starts only when there is no connected socket.
	  /// </summary>
	  private void  init()
	  {
		if (socket == null || !(socket.Connected)) 
		{
			Debug.Log ("执行netsocket的init方法");
			
			initTread = new Thread (new ThreadStart (this.startConnect));
			initTread.Start ();
		}
		
	  }
	  
	  public bool Connected()
	  {
		if (socket == null) {
			return false;
		}
		return socket.Connected;
	  }

	private void startConnect()
	{
		try 
		{
			TcpClient tcpClient = new TcpClient ();
			// WaitOne blocks this thread for at most NetConfig.HTTPTIMEOUT. The socket is taken
			// afterwards whether or not the connect finished in that time.
			tcpClient.BeginConnect (NetConfig.LOGONIP, NetConfig.LOGONPOST, new AsyncCallback (CallBackConnect), tcpClient).AsyncWaitHandle.WaitOne (NetConfig.HTTPTIMEOUT);
			socket = tcpClient.Client;
			ReceiveLength ();
			NetManager.sureNeting = false;
		} 
		catch (Exception e) 
		{
			Debug.Log ("ERROR: startConnect" + e.Message);
			NetManager.sureNeting = false;
			NetManager.sureShowPrompt = true;
		}
	  }
	
	/// <summary>
	/// Completes the connect; any exception is swallowed, so a failure shows only as an unconnected
	/// socket.
	/// </summary>
	private static void CallBackConnect(IAsyncResult asyncresult)
	{
		
		
		try
		{
			
			TcpClient myTcpClient = asyncresult.AsyncState as TcpClient;
			
			if(myTcpClient.Client != null)
			{
				
				myTcpClient.EndConnect(asyncresult);
				
			}
			
			return ;
		}
		catch(Exception e)
		{
			return;
		}
		finally
		{
		}
	}
	
	
  	/// <summary>
  	/// Nulling socket makes Connected return false and makes SendBytes and ReceiveLength do
  	/// nothing.
  	/// </summary>
  	public void close()
	{
		if (socket != null) 
		{
			socket.Close ();
			socket = null;
		}
		
	}	
	
	/// <summary>
	/// Sends are not queued; if the socket is not connected, the bytes are dropped after a log
	/// line.
	/// </summary>
	public void  SendBytes(byte[] bytes	)
	{
		Debug.Log("NetSocket SendBytes");
		try
		{
			if (socket != null && socket.Connected) 
			{
				socket.BeginSend(bytes, 0, bytes.Length,
				                 SocketFlags.None, new AsyncCallback(callback_send), this);
			}
            else
            {
                Debug.Log("NetSocket SendBytes null");
            }
		}
		catch(Exception e)
		{
            NetManager.sureLoadingfast = 1;
			NetManager.sureShowPrompt = true;
			Debug.Log("ERROR: NetSocket SendBytes");
			Debug.Log(e.Message);
		}
	}
	
    private void ReceiveLength()     
    {
		if (socket != null) 
		{
			try 
			{
				dataLength = new byte[4];
				readLengthCount = 0;
				socket.BeginReceive (dataLength, 0, dataLength.Length,
				                     SocketFlags.None, new AsyncCallback (callback_length), this);
			} 
			catch (Exception e) 
			{
                NetManager.sureLoadingfast = 1;
				NetManager.sureShowPrompt = true;
				Debug.Log ("ERROR: NetSocket ReceiveLength");
				Debug.Log (e.Message);
			}
			
		}
	}

	/// <summary>
	/// Repeats BeginReceive until all four length bytes are in; a 3-byte read asks for 1 more at
	/// offset 3. A zero-byte read means the peer closed the connection and ends the receive loop.
	/// </summary>
	public void callback_length(IAsyncResult ar)
	{

		 int readed = socket.EndReceive (ar);
		if (readed == 0)
		{
			NetManager.sureLoadingfast = 1;
			NetManager.sureShowPrompt = true;
			Debug.Log ("ERROR: NetSocket callback_length closed");
			return;
		}
		readLengthCount += readed;
		if (readLengthCount < dataLength.Length)
		{
			socket.BeginReceive (dataLength, readLengthCount, dataLength.Length - readLengthCount,
			                     SocketFlags.None, new AsyncCallback (callback_length), this);
			return;
		}
		readed = readLengthCount;
		
		if (readed == 4) 
		{

			// A negative decoded length stops receiving and raises the prompt flag.
			lengthFour = NetTool.bytesToInt (dataLength);
			if (lengthFour < 0)
			{
				NetManager.sureLoadingfast = 1;
				NetManager.sureShowPrompt = true;
				Debug.Log ("ERROR: NetSocket callback_length");
				return;
			}
			dataAll = new byte[lengthFour];
			socket.BeginReceive (dataAll, 0, dataAll.Length,
			                     SocketFlags.None, new AsyncCallback (callback_data), this);
		}

	}
	
	/// <summary>
	/// Adds to dataAll until readAllLength equals lengthFour. For a length of 100 read as 60 bytes,
	/// a second receive asks for 40 bytes at offset 60.
	/// </summary>
	public void callback_data(IAsyncResult ar)
	{
		int readed = socket.EndReceive (ar);
        Debug.Log("包长度 read = " + readed);
		readAllLength += readed;
        Debug.Log("包总长度 readAllLength = " + readAllLength);
        Debug.Log("协议长度 = " + lengthFour);
		if (readAllLength == lengthFour) 
		{
            Debug.Log("处理协议");
            readAllLength = 0;
			// receiveProtocol parses the frame before ReceiveLength runs, so the next frame's new
			// buffer cannot change this one.
			NetManager.receiveProtocol (dataAll);
			ReceiveLength();
		}
		else
		{
            Debug.Log("继续接收");
            int lenghRemanent = lengthFour - readAllLength;
            socket.BeginReceive(dataAll, readAllLength, lenghRemanent,
			                     SocketFlags.None, new AsyncCallback(callback_data), this); 
		}
		
	}
	
	

	/// <summary>
	/// Only ends the send and logs the byte count.
	/// </summary>
	public  void  callback_send(IAsyncResult ar)
	{
        Debug.Log("callback_send start");
		int readed = socket.EndSend (ar);
        Debug.Log("callback_send read = " + readed);
   }
	
}

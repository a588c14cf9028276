/*
 * Opens a TCP connection bounded by a caller-chosen timeout, by pairing the asynchronous
 * BeginConnect with a wait on a ManualResetEvent. TryConnect resets the event and the stored
 * exception, starts the connect and blocks. CallBackMethod records success or the exception and
 * sets the event in its finally block. The flag, exception and event are static and shared by
 * every call, so calls must not overlap.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

public class NetCreateSocket
{
	private static bool IsConnectionSuccessful = false;
	
	private static Exception socketexception;
	
	private static ManualResetEvent TimeoutObject = new ManualResetEvent(false);
	
	public static Socket TryConnect(IPEndPoint remoteEndPoint, int timeoutMiliSecond)
	{

		UnityEngine.Debug.Log("NetCreateSocket TryConnect");
		TimeoutObject.Reset();
		socketexception = null;
		
		string serverip = Convert.ToString(remoteEndPoint.Address);
		
		int serverport = remoteEndPoint.Port;
		
		Socket mySocket = new Socket(AddressFamily.InterNetwork, 
			SocketType.Stream,ProtocolType.Tcp);
		// These bound later blocking sends and receives on the returned socket; the connect itself
		// is bounded only by timeoutMiliSecond.
		mySocket.SendTimeout = 30000;
		mySocket.ReceiveTimeout = 30000;
		mySocket.Blocking = true;
        UnityEngine.Debug.Log("NetCreateSocket TryConnect 1");
		mySocket.BeginConnect(serverip,serverport,new AsyncCallback(CallBackMethod),mySocket);
        UnityEngine.Debug.Log("NetCreateSocket TryConnect 2");
		if(TimeoutObject.WaitOne(timeoutMiliSecond,false))
		{
            UnityEngine.Debug.Log("NetCreateSocket TryConnect 3");
            if (IsConnectionSuccessful)
            {
                UnityEngine.Debug.Log("NetCreateSocket TryConnect succeed");
                return mySocket;
            }
            else
            {
                if (socketexception == null)
                {
                    UnityEngine.Debug.Log("NetCreateSocket TryConnect socketexception = null");
                }
                else
                {
                    UnityEngine.Debug.Log("NetCreateSocket TryConnect socketexception = " + socketexception.ToString());
                } 
                throw socketexception;
            }
		}
		else 
		{
			// Closing abandons the pending connect, but its callback may still run afterwards and
			// set the event. The Reset at the start of TryConnect clears a signal left by such a
			// late callback.
			mySocket.Close();
			UnityEngine.Debug.Log("NetCreateSocket TryConnect TimeOut Exception");
			throw new TimeoutException ("TimeOut Exception");
		}
	}
	
	private static void CallBackMethod(IAsyncResult asyncresult)
	{
        UnityEngine.Debug.Log("NetCreateSocket CallBackMethod");
		try
		{
			// Cleared first so that any path that does not reach the assignment below leaves the
			// result false.
			IsConnectionSuccessful = false;
			
			Socket mySocket = asyncresult.AsyncState as Socket;

			if(mySocket != null )
			{
				mySocket.EndConnect(asyncresult);
				IsConnectionSuccessful = true;
			}
            UnityEngine.Debug.Log("NetCreateSocket CallBackMethod 1");
		}
		catch(Exception exception)
		{
			IsConnectionSuccessful = false;
			socketexception = exception;
            UnityEngine.Debug.Log("NetCreateSocket CallBackMethod " + exception);
		}
		finally
		{
            UnityEngine.Debug.Log("NetCreateSocket CallBackMethod 2");
			TimeoutObject.Set();
		}
        UnityEngine.Debug.Log("NetCreateSocket CallBackMethod 3");
	}
}

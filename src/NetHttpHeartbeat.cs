/*
 * Runs a repeating timer, created on the first startHeartbeat call, whose Elapsed handler sends a
 * small NetProtocol to NetConfig.URL_NOW and reads the reply synchronously. Each tick builds the
 * request in getNP with this object as listener and posts it with a 2000 ms timeout. It then reads
 * a 4-byte length and the body, and passes the decoded reply to netResult, which does nothing with
 * it. Exceptions within a tick are discarded, so the timer keeps running.
 */
using System;
using System.IO;
using System.Net;

public class NetHttpHeartbeat :  NetListener
{
	private static NetHttpHeartbeat nhh;

	public System.Timers.Timer t; 
	
	private NetHttpHeartbeat()
	{
		heartbeat();
	}
	
	public static NetHttpHeartbeat startHeartbeat()
	{
        if (nhh == null)
        {
            nhh = new NetHttpHeartbeat();
        }
		return nhh;
	}
	
	public void heartbeat()
	{
		t = new System.Timers.Timer(5);
        t.Elapsed += new System.Timers.ElapsedEventHandler(theout);
        t.AutoReset = true;
        t.Enabled = true;
	}
	
	
	
	   public void theout(object source, System.Timers.ElapsedEventArgs e)
	   {
		   try
		   {
			   NetProtocol np = getNP();
			   byte[] bytes = NetHttp.createNPBytes (np);
			   WebRequest webRequest = WebRequest.Create (NetConfig.URL_NOW);
			   webRequest.Method = NetConfig.METHOD_HTTP;
			   webRequest.Credentials = CredentialCache.DefaultCredentials;
			   webRequest.Timeout = 2000;
			   Stream tmpStream = webRequest.GetRequestStream ();
			   tmpStream.Write(bytes, 0, bytes.Length);
			   tmpStream.Flush();
			   tmpStream.Close();
			   HttpWebResponse readResponse = (HttpWebResponse) webRequest.GetResponse ();
			   Stream readStream = readResponse.GetResponseStream();

			   byte[] responseBytes = new byte[4];
			   readStream.Read(responseBytes,0,responseBytes.Length);
			   int bytelength =NetTool.bytesToInt(responseBytes);
			   // Same length check as NetHttp.callback_read; a reply that fails it is dropped
			   // without reaching netResult.
			   if (bytelength < 0 || (readResponse.ContentLength >= 0 && bytelength > readResponse.ContentLength - 4))
			   {
				   readStream.Close();
				   readResponse.Close();
				   return;
			   }
			   responseBytes = new byte[bytelength];
			   readStream.Read(responseBytes,0,responseBytes.Length);
			   readStream.Flush();
			   
			   readStream.Close();
			   
			   readResponse.Close();
			   
			   NetProtocol re_np = NetHttp.receiveNP (responseBytes);
			   np.netListener.netResult (re_np);
           }
           catch (Exception ex)
           {
           }
        }
		private NetProtocol getNP()
		{
			NetProtocol np = new NetProtocol ();
			// The default constructor leaves cmdMain and cmdSub at 0 and GAME_ID at 1, so each
			// tick sends that header with a one-byte body of 0.
			np.content.writeByte ((byte)0);
			np.setNetListener(this);
			return np;
		}
		public  void netResult(NetProtocol np)
		{
		}
}

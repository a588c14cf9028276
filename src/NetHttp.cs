/*
 * Sends one NetProtocol over HTTP on a thread of its own and passes the decoded reply to
 * NetManager.receiveProtocol. runHttp frames the protocol with createNPBytes and posts it to
 * NetConfig.URL_NOW. callback_read then gathers the response through chained BeginRead calls:
 * first a 4-byte length, then a body of that length, which receiveNP decodes. If sending or
 * getting the response throws, runHttp either resets NetManager or retries on a new thread.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using UnityEngine;

public class NetHttp 
{
	public Thread httpTread;

	private NetProtocol npHttp;

	private Stream readStream;

	private HttpWebResponse readResponse;

	private byte reconnect;

	public NetHttp(NetProtocol np)
	{
		this.npHttp = np;
		
		httpTread = new Thread(new  ThreadStart(this.runHttp));
		httpTread.Start();
	}
	
	public static NetHttp createHTTP(NetProtocol np)
	{
		return new NetHttp(np);
	}
	
	private void runHttp()
	{
		try
		{
			byte[] bytes = createNPBytes(npHttp);
			WebRequest webRequest = WebRequest.Create (NetConfig.URL_NOW);
			webRequest.Credentials = CredentialCache.DefaultCredentials;
			webRequest.Method = NetConfig.METHOD_HTTP;
			
			if(npHttp.cmdMain == NetConfig.MODULE_USER && npHttp.cmdSub == NetConfig.LOGON_GETPATH)
			{
				webRequest.Timeout = 20000;
			}
			else
			{
				webRequest.Timeout = 4000;
			}
			Stream tmpStream = webRequest.GetRequestStream ();
			tmpStream.Write(bytes, 0, bytes.Length);
			tmpStream.Flush();
			tmpStream.Close();
			
			readResponse = (HttpWebResponse)webRequest.GetResponse ();
			readStream = readResponse.GetResponseStream();
			
			length_need = 4;
			bytes_need = new byte[length_need];
			read_need(readStream);
		
		}
		catch(Exception e)
		{
			if(readStream != null)
			{
				readStream.Close();
			}
			if(readResponse != null)
			{
				readResponse.Close();
			}
			if(npHttp.cmdMain == NetConfig.MODULE_USER)
			{
				if(npHttp.cmdSub == NetConfig.LOGON_GETPATH || npHttp.cmdSub == NetConfig.USER_LOGON ||
                    npHttp.cmdSub == NetConfig.LOGON_GETALLLINE)
				{
					//提示无法连接
					NetManager.netManger.Reset();
					return;
				}
				
			}
			
			// reconnect counts retries. Failures with it at 0 and at 1 each start a new thread
			// running runHttp, and a third failure resets NetManager, so a request is sent at most
			// three times.
			if(reconnect < 2)
			{
				reconnect ++;
				httpTread = new Thread(new  ThreadStart(this.runHttp));
				httpTread.Start();
			}
			else
			{
				NetManager.netManger.Reset();
			}
		} 
	}
	
	private void read_need(Stream dataStream)
	{
		try
		{
			dataStream.BeginRead (bytes_need, length_readed, length_need - length_readed,
			                      new AsyncCallback (callback_read), this);
		}
		catch(Exception e)
		{
		}
	}
	
	int length_need;
	byte[] bytes_need;

	int length_readed = 0;
	
	public   void callback_read(IAsyncResult ar)
	{
		int ret = readStream.EndRead (ar);
		// A short read adds to length_readed and asks only for the remainder. For example, a
		// 100-byte body arriving as 60 then 40 bytes completes on the second callback.
		if (length_readed + ret == length_need) 
		{
			if (length_need == 4) 
			{
				//包头
				length_need = NetTool.bytesToInt (bytes_need);
				// ContentLength is -1 when the server sends no length, and then only the sign is
				// checked. Otherwise the declared body must fit in the response after the 4-byte
				// prefix.
				if (length_need < 0 || (readResponse.ContentLength >= 0 && length_need > readResponse.ContentLength - 4))
				{
					readStream.Close();
					readResponse.Close();
					NetManager.netManger.Reset();
					return;
				}
                bytes_need = new byte[length_need];
				length_readed = 0;
                read_need(readStream);
			}
			else
			{
				//包体
				readStream.Close();
                readResponse.Close();
				NetProtocol np = receiveNP (bytes_need);
                np.setNetListener(npHttp.netListener);
                NetManager.receiveProtocol(np);
			}
		}
		else
		{
			//继续接收
			length_readed += ret;

			read_need(readStream);
			
		}
	}
	
	
    public static byte[] createNPBytes(NetProtocol np)
    {
        byte[] bytes = null;
        try
        {
            MemoryStream dos = new MemoryStream();
            np.writeHeader(dos);
            np.content.write(dos);
			int length = (int)dos.Length;
            byte[] bytesheader = new byte[length];
            bytesheader = dos.ToArray();
            dos.Close();
            // The frame is a 4-byte length, then the 11-byte header, then the content's own
            // length-prefixed block. One content byte gives 11 + 4 + 1 = 16, sent as 20 bytes.
            byte[] head4 = NetTool.intToBytes(length);
            bytes = new byte[length + 4];
            bytes = NetTool.connectBytes(head4, bytesheader);
        }
        catch (Exception e)
        {
        }
        return bytes;

    }


	public  static NetProtocol receiveNP(byte[] receiveBytes)
	{	
		MemoryStream dis = new MemoryStream (receiveBytes,0,receiveBytes.Length);
		NetProtocol re_np = new NetProtocol();
		re_np.readHeader (dis);
		re_np.content.read(dis);
		return re_np;
	}
    

}

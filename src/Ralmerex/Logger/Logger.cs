using System.Net.Sockets;
using System.Net;
using System.Text;
using UnityEngine;
using System;
using System.Diagnostics;

namespace Ralmerex.Logger
{
	/// <summary>
	/// debug log wrapper.
	/// will print log to RemoteLog if RemoteLog is available.
	/// </summary>
	public class Log
	{
		/// <summary>
		/// When this is null, every method below skips remote sending and only the console output,
		/// if any, happens.
		/// </summary>
		public static RemoteLog remoteLog;
		
		/// <summary>
		/// v and d go only to the remote log. i, w, e, f and Exception also write to the Unity
		/// console.
		/// </summary>
		public static void v(object msg)
		{
			string module = "Unity";
			
			if (remoteLog != null)
            {
				// msg.ToString() throws on a null msg, but only while remoteLog is set.
				remoteLog.Log(RemoteLog.LogLevel.VERBOSE, module, string.Empty, msg.ToString());
			}
		}
		
		
		public static void v(string tag, object msg)
		{
			string module = "Unity";
			
			if (remoteLog != null)
            {
				remoteLog.Log(RemoteLog.LogLevel.VERBOSE, module, tag, msg.ToString());
			}
		}
		
		public static void d(object msg)
		{
			string module = "Unity";
			
			if (remoteLog != null)
            {
				remoteLog.Log(RemoteLog.LogLevel.DEBUG, module, string.Empty, msg.ToString());
			}
		}
		
		public static void d(string tag, object msg)
		{
			string module = "Unity";
			
			if (remoteLog != null)
            {
				remoteLog.Log(RemoteLog.LogLevel.DEBUG, module, tag, msg.ToString());
			}
		}
		
		public static void i(object msg)
		{
			UnityEngine.Debug.Log(msg);
			
			string module = "Unity";
			
			if (remoteLog != null)
            {
				remoteLog.Log(RemoteLog.LogLevel.INFO, module, string.Empty, msg.ToString());
			}
		}
		
		public static void i(string tag, object msg)
		{
			UnityEngine.Debug.Log(tag + ":" + msg);
			
			string module = "Unity";
			
			if (remoteLog != null)
            {
				remoteLog.Log(RemoteLog.LogLevel.INFO, module, tag, msg.ToString());
			}
		}
		
		public static void w(object msg)
		{
			UnityEngine.Debug.LogWarning(msg);
			
			string module = "Unity";
			
			if (remoteLog != null)
            {
				remoteLog.Log(RemoteLog.LogLevel.WARN, module, string.Empty, msg.ToString());
			}
		}
		
		public static void w(string tag, object msg)
		{
			UnityEngine.Debug.LogWarning(tag + ":" + msg);
			
			string module = "Unity";
			
			if (remoteLog != null)
            {
				remoteLog.Log(RemoteLog.LogLevel.WARN, module, tag, msg.ToString());
			}
		}
		
		public static void e(object msg)
		{
			UnityEngine.Debug.LogError(msg);
			
			string module = "Unity";
			
			if (remoteLog != null)
            {
				remoteLog.Log(RemoteLog.LogLevel.ERROR, module, string.Empty, msg.ToString());
			}
		}
		
		public static void e(string tag, object msg)
		{
			UnityEngine.Debug.LogError(tag + ":" + msg);
			
			string module = "Unity";
			
			if (remoteLog != null)
            {
				remoteLog.Log(RemoteLog.LogLevel.ERROR, module, tag, msg.ToString());
			}
		}
		
		public static void f(object msg)
		{
			// f shows on the console as an error and goes remote with the FATAL level.
			UnityEngine.Debug.LogError(msg);
			
			string module = "Unity";
			
			if (remoteLog != null)
            {
				remoteLog.Log(RemoteLog.LogLevel.FATAL, module, string.Empty, msg.ToString());
			}
		}
		
		
		public static void f(string tag, object msg)
		{
			UnityEngine.Debug.LogError(tag + ":" + msg);
			
			string module = "Unity";
			
			if (remoteLog != null)
            {
				remoteLog.Log(RemoteLog.LogLevel.FATAL, module, tag, msg.ToString());
			}
		}
		
		public static void Exception(Exception e)
		{
			UnityEngine.Debug.LogException(e);
			
			string module = "Unity";
			
			if (remoteLog != null)
            {
				// Message and stack trace are joined with no separator between them.
				remoteLog.Log(RemoteLog.LogLevel.ERROR, module, string.Empty, e.Message + e.StackTrace);
			}
		}
		
		public static void Exception(string tag, Exception e)
		{
			// The tag goes only to the remote copy; the console shows the exception alone.
			UnityEngine.Debug.LogException(e);
			
			string module = "Unity";
			
			if (remoteLog != null)
            {
				remoteLog.Log(RemoteLog.LogLevel.ERROR, module, tag, e.Message+e.StackTrace);
			}
		}
	};
	
	/// <summary>
	/// The remote log.
	/// output log to remote listen server with UDP packet.
	/// </summary>
	public class RemoteLog
	{
		/// <summary>
		/// Ordered by severity from 0 to 5. The JSON carries the name, not the number.
		/// </summary>
		public enum LogLevel
		{
			VERBOSE = 0,
			DEBUG,
			INFO,
			WARN,
			ERROR,
			FATAL
		}
		
		protected Socket _socket;
		/// <summary>
		/// Number of stack frames to skip when looking up the calling file and line.
		/// </summary>
		public int _defaultStackLevel = 1;
		
		// default stack level
		public int DefaultStackLevel
		{
			get{ return this._defaultStackLevel; }
			set { this._defaultStackLevel = value; }
		}
		
		/// <summary>
		/// Init the specified ip and port that specified the remote log listen server.
		/// </summary>
		/// <param name="ip">Ip.</param>
		/// <param name="port">Port.</param>
		public bool Init(string ip, int port)
		{
			// Connecting a UDP socket only fixes the default destination. No packet is sent, so
			// Init returns true even when nothing is listening.
			_socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);

			try
			{
				// A malformed ip string throws here, is caught below, and Init returns false.
				IPAddress serverIp = IPAddress.Parse(ip);
				IPEndPoint serverEndPoint = new IPEndPoint(serverIp, port);
				_socket.Connect(serverEndPoint);
				return true;
			}
			catch(SocketException err)
			{
				UnityEngine.Debug.Log("Remote Logger Connect Failed!");
				UnityEngine.Debug.LogException(err);
			}
			catch(Exception e)
			{
				UnityEngine.Debug.LogException(e);
			}
			
			return false;
		}
		
		/// <summary>
		/// Log the specified lv, module, tag and msg.
		/// lv indicate the log level.
		/// module indicate the major element of the log.(e.g. unity, server, client )
		/// tag indicate the probable catalog of the log.(e.g. http, network)
		/// msg is the log message
		/// file is the file which output the log.
		/// line is the line which output the log.
		/// </summary>
		/// <param name="lv">Lv.</param>
		/// <param name="module">Module.</param>
		/// <param name="tag">Tag.</param>
		/// <param name="msg">Message.</param>
		public	void Log(LogLevel lv, string className, int line, string moduleName, string tag, string msg)
		{
			// Fields are sent in the order LEVEL, TIME, MODULE, CLASS, TAG, MESSAGE, LINE. LINE is
			// written as a quoted string, for example "LINE":"42".
			string json = string.Empty;
			json = "{";
			json += "\"LEVEL\":\"" + lv.ToString() + "\",";
			// Local time, formatted with the current culture.
			json += "\"TIME\":\"" + System.DateTime.Now.ToString() + "\",";
			json += "\"MODULE\":\"" + moduleName + "\",";
			json += "\"CLASS\":\"" + className + "\",";
			json += "\"TAG\":\"" + System.Web.HttpUtility.JavaScriptStringEncode(tag) + "\",";
			json += "\"MESSAGE\":\"" + System.Web.HttpUtility.JavaScriptStringEncode(msg) + "\",";
			json += "\"LINE\":\"" + line;
			json += "\"}";
			
			System.Byte[] data = System.Text.Encoding.UTF8.GetBytes(json);
			
			// Sends one datagram per log line; Init must have been called first.
			_socket.Send(data);
		}
		
		public void Log(LogLevel lv, string module, string tag, string msg)
		{
			// The default of 1 passes 2. That skips this overload and Log(int, ...), so the
			// reported frame is the method that called this overload.
			Log(this._defaultStackLevel + 1, lv, module, tag, msg);
		}
		
		public void Log(int stackLevel, LogLevel lv, string module, string tag, string msg)
		{
			// File and line are only filled in when debug symbols are available; otherwise file is
			// null.
			StackFrame frame = new StackFrame(stackLevel, true); 
			string file = frame.GetFileName();
			int line = frame.GetFileLineNumber();
			
			if (file != null)
			{
				// Only the file name is kept, for example /a/Foo.cs gives Foo.cs.
				Log(lv, System.IO.Path.GetFileName(file), line, module, tag, msg);
			}
			else
			{
				// Without file information the class is reported as "unknow" and the line as 0.
				Log(lv, "unknow", 0, module, tag, msg);
			}
		}
	};
}

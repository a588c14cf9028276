/*
 * Converts numbers and strings to and from big-endian byte sequences for network data. It reads
 * and writes them on a MemoryStream, or takes them byte by byte off the front of an ArrayList.
 * Integers are stored most significant byte first, and strings are UTF-8 behind a 4-byte length.
 * Each reader mirrors a writer, so fields must be read in the order they were written. The int,
 * long and string stream readers catch and log exceptions instead of throwing.
 */
using UnityEngine;
using System.Collections;

using System;
using System.IO;
using System.Text;


// 网络数据转换类 
public class NetTool{
	public NetTool(){
	}


	/// <summary>
	/// Counts ArrayGetInt calls; the count only prefixes that method's debug log lines.
	/// </summary>
	public static int a = 0;
	/// <summary>
    /// 从数据流中读取字符串
    /// </summary>
    /// <param name="dis"></param>
    /// <returns></returns>
    public static string readString(MemoryStream dis)
    { 
        byte[] bs = new byte[4];
        try
        {
             // Reads the 4-byte length prefix written by writeString; on an exception the buffer
             // stays zero and the length becomes 0.
             dis.Read(bs, 0, 4);
        }catch (Exception e){
			UnityEngine.Debug.Log("ERROR:NetTool readString1 -----------------------------------------" + e.Message);
		}
        //读长度4位  
        int length = bytesToInt(bs);
        // Bytes left after the prefix; a null or non-seekable stream gives 0, which clamps any
        // length to 0 and yields an empty string.
        long remaining = (dis != null && dis.CanSeek) ? dis.Length - dis.Position : 0;
        if (length < 0)
        {
            length = 0;
        }
        // Clamps an oversized prefix: a length of 100 with 10 bytes left reads just those 10.
        if (length > remaining)
        {
            length = (int)Math.Max(0L, remaining);
        }
        byte[] bt = new byte[length];
		try
		{
			dis.Read(bt, 0, length);
		}catch (Exception e){
			UnityEngine.Debug.Log("ERROR:NetTool readString2 -----------------------------------------" + e.Message);
		}
        //按得到的长度读取类容 
        string str = bytesToString(bt);
        return str;
    }   
    /**
     * 往数据流中写字符串·
     */
    public static void writeString(MemoryStream dos,string str)
    {
        // The prefix holds the UTF-8 byte count, not the character count: "é" is 2 bytes.
        byte[] b = stringToBytes(str);
        byte[] bs = intToBytes(b.Length);
        dos.Write(bs, 0, bs.Length);
        dos.Write(b, 0, b.Length);
    }
    /**
     * 从数据流中读取整形
     */
    public static int readInt(MemoryStream dis)
    {
        byte[] bs = new byte[4];
		try
		{
			// Read's return value is not checked, so bytes it does not fill stay zero; an
			// exception gives 0.
			dis.Read(bs, 0, 4);
		}catch (Exception e){
			UnityEngine.Debug.Log("ERROR:NetTool readInt -----------------------------------------" + e.Message);
		}
        int r = bytesToInt(bs);
        return r;
    }
    /**
     * 往数据流中写整形
     */
    public static void writeInt(MemoryStream dos,int num)
    {
        byte[] bs = intToBytes(num);
        dos.Write(bs, 0, bs.Length);
    }
    /**
     * 从数据流中读取长整型
     */
    public static long readLong(MemoryStream dis)
    {
        byte[] bs = new byte[8];
		try
		{
			dis.Read(bs, 0, 8);
		}catch (Exception e){
			UnityEngine.Debug.Log("ERROR:NetTool readLong------------------------------------------ " + e.Message);
		}
        long c = bytesToLong(bs);
        return c;
    }
    /**
     * 往数据流中写长整型
     */
    public static void writeLong(MemoryStream dos, long num)
    {
        byte[] bs = longToBytes(num);
        dos.Write(bs, 0, bs.Length);
    }
    /**
     * 从数据流中读取短整型
     */
    public static short readShort(MemoryStream dis)
    {
        byte[] bs = new byte[2];
        // Unlike the other stream readers, this one lets exceptions reach the caller.
        dis.Read(bs, 0, 2);
        short result = bytesToShort(bs);
        return result;
    }
    /**
     * 往数据流中写短整型
     */
    public static void writeShort(MemoryStream dos, short num)
    {
        byte[] bs = shortToBytes(num);
        dos.Write(bs, 0, bs.Length);
    }
	
	
	/**
     * byte数组中取byte
     */
    public static byte ArrayGetByte(ArrayList al)
    {
        // Each element must be a boxed byte, or the unboxing cast throws; an empty list throws
        // from the indexer.
        byte bs = (byte)al[0];
		al.RemoveAt(0);
		return bs;
    }   
    /**
     * byte数组中取short
     */
    public static short ArrayGetShort(ArrayList al)
    {
        byte[] bs = new byte[2];
        // The first element taken becomes the high byte.
        for(int i=0;i<bs.Length;i++){
			bs[i] = (byte)al[0];
			al.RemoveAt(0);
		}
        return bytesToShort(bs);
    }
    /**
     * byte数组中取int数值，本方法适用于(高位在前，低位在后)的顺序，和intToBytes（）配套使用
     */
    public static int ArrayGetInt(ArrayList al)
    {
		a++;
        byte[] bs = new byte[4];
        for(int i=0;i<bs.Length;i++){
			bs[i] = (byte)al[0];
			// Logs every byte with the call count from a.
			Debug.Log(""+a+"ArrayGetString bs["+i+"]="+bs[i]);
			al.RemoveAt(0);
		}
        return bytesToInt(bs);
		
    }   
    /**
     * byte数组中取long
     */
    public static long ArrayGetLong(ArrayList al)
    {
        byte[] bs = new byte[8];
        for(int i=0;i<bs.Length;i++){
			// Takes eight head elements, the first becoming the most significant byte.
			bs[i] = (byte)al[0];
			al.RemoveAt(0);
		}
        return bytesToLong(bs);
    }
    /**
     * byte数组中取string
     */
    public static string ArrayGetString(ArrayList al)
    {
        int strLength = ArrayGetInt(al); 
        // By this point the four prefix elements are already removed; the payload is left
        // untouched when the length is negative or exceeds the elements left.
        if (strLength < 0 || strLength > al.Count)
        {
            throw new ArgumentOutOfRangeException("al");
        }
        byte[] bs = new byte[strLength];
        for (int i = 0; i < bs.Length; i++)
        {
            bs[i] = (byte)al[0];
            al.RemoveAt(0);
        }
        return  bytesToString(bs);
    }
	
	
	
	
	/**
	 * 字节数组合并
	 */
	public static byte[] connectBytes(byte[] b1,byte[] b2){
		byte[] result = new byte[b1.Length+b2.Length];
		// Indexes below b1.Length copy from b1, the rest from b2 shifted back by b1.Length: [1,2]
		// and [3] give [1,2,3].
		for(int i=0;i<result.Length;i++){
			if(i<b1.Length){
				result[i] = b1[i];
			}else{
				result[i] = b2[i - b1.Length];
			}
		}
		return result;
	}
	/**
     * 字符串到字节数组转换
     */
	public static byte[] stringToBytes(String str)
	{
        byte[] b = System.Text.Encoding.UTF8.GetBytes(str);
        return b; 
	}
    /**
     *字节数组到字符串转换
     */

    public static string bytesToString(byte[] bts)
    {
        return Encoding.UTF8.GetString(bts);
    }
	/**
     * 整型到字节数组的转换，本方法采用(高位在前，低位在后)的顺序
     */
    public static byte[] intToBytes(int s)
    {
        byte[] targets = new byte[4];
        // Fills from the last index backward, taking the low byte each time: 258 gives 00 00 01
        // 02, and -1 gives FF FF FF FF.
        for (int i = targets.Length - 1; i >= 0; i--)
        {
            targets[i] = (byte)(s & 0xff);
            s >>= 8;
        }
        return targets;
    }
    /**
     * 字节数组到int的转换，本方法适用于(高位在前，低位在后)的顺序，和intToBytes（）配套使用
     */
    public static int bytesToInt(byte[] buf)
    {
        int targets = 0;
        for (int i = 0; i < buf.Length; i++)
        {
            // Each earlier byte shifts up by 8: [0,0,1,2] gives 258. A longer array keeps only its
            // last four bytes.
            targets <<= 8;
            targets += buf[i] & 0xff;
        }
        return targets;
    }
    /**
	 * 长整型到字节数组的转换
	 */
	public static byte[] longToBytes(long s)
	{
		byte[] targets = new byte[8];
		// Same backward fill as intToBytes over eight bytes.
		for (int i = targets.Length - 1; i >= 0; i--){  
			targets[i] = (byte) (s & 0xff);
			s >>= 8;
		}
		return targets;
	}
	/**
	 * 字节数组到long的转换，本方法适用于(高位在前，低位在后)的顺序，和longToBytes（）配套使用
	 */
	public static long bytesToLong(byte[] buf)
	{
		long targets = 0;
		for (int i = 0; i < buf.Length; i++)
		{
			// Builds the long from the first byte down, inverting longToBytes.
			targets <<= 8;
			targets += buf[i] & 0xff;
		}
		return targets;
	}
    /**
	 * 短整型与字节数组的转换
	 * ***/
    public static byte[] shortToBytes(int s)
    {
        // Only the low 16 bits survive: 65537 gives 00 01.
        byte[] targets = new byte[2];
        for (int i = targets.Length - 1; i >= 0; i--)
        {
            targets[i] = (byte)(s & 0xff);
            s >>= 8;
        }
        return targets;
    }
    /// <summary>
    /// The compound += casts back to short at each step, so [0xFF,0xFF] gives -1 instead of
    /// overflowing.
    /// </summary>
    public static short bytesToShort(byte[] buf)
    {
        short targets = 0;
        for (int i = 0; i < buf.Length; i++)
        {
            targets <<= 8;
            targets += (short)(buf[i] & 0xff);
        }
        return targets;
    }
}

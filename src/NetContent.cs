using System;
using System.IO;

/// <summary>
/// One message body. Outgoing fields are appended to dos by the write* methods. A received body is
/// placed in dis by read() and consumed in order by the read* methods.
/// </summary>
public class NetContent
{


	private static byte[] UNCOMPRESS_TAGS =new  byte[]{ 0x00, 0x00, 0x00, 0x00 };

	private const int UNCOMPRESS_TAG = 1051311605;

	private const int ENCRY_TYPE0 = 0;

	private const int ENCRY_TYPE1 = 1;

	private const int ENCRY_TYPE2 = 2;

	public MemoryStream dis ;

	public MemoryStream dos = new MemoryStream();

	/// <summary>
	/// this method will be invoked by the other thread. 
	/// just put the read data together.
	/// </summary>
	/// <param name="dis">read data from stream.</param>
	/// <exception cref="IOException"></exception>
	public void read(MemoryStream dis)
	{
		
		  Int32 contentLenth=  NetTool.readInt(dis);
		// A negative length, or one larger than the bytes left in the stream, is rejected before
		// allocating. This keeps a corrupt prefix from causing a huge allocation or a short body.
		if (contentLenth < 0 || contentLenth > dis.Length - dis.Position)
		{
			throw new IOException("Invalid content length: " + contentLenth);
		}
		
		byte[] bytes =new byte[contentLenth];
		 dis.Read(bytes,0,contentLenth);
		bytes = encry(bytes, UNCOMPRESS_TAGS, ENCRY_TYPE0);
		this.dis = new MemoryStream(bytes);
	}

	/// <summary>
	/// this method will be invoked by the other thread. 
	/// just put the data as one in the stream.
	/// </summary>
	/// <param name="dos">write data to stream.</param>
	/// <exception cref="IOException"></exception>
	public void write(MemoryStream dos)
	{

		  Int32   contentLenth = (int) this.dos.Length;
		byte[] bytes =new  byte[contentLenth];

		bytes =  this.dos.ToArray();
	 	  Int32   length = bytes.Length;
	
		// The prefix holds the body's byte count. encry works in place and does not change the
		// length, so the same length covers the bytes written below.
		NetTool.writeInt(dos,length);
		bytes = encry(bytes, UNCOMPRESS_TAGS, ENCRY_TYPE0);
		
		dos.Write(bytes,0,length);
		
	}

	/// <summary>
	/// it will be implimented in sub protocol.
	/// </summary>
	/// <exception cref="IOException"></exception>
	public void createDis()
	{
	}

	/// <summary>
	/// XORs input in place and returns the same array. Type 0 touches every byte, type 1 skips odd
	/// indexes, and type 2 skips even ones. The key index is the absolute position i % key length,
	/// so skipped bytes still advance the key. Example with a 4-byte key and type 1: bytes 0, 2 and
	/// 4 use key[0], key[2] and key[0]. With an empty key the input is returned unchanged. Applying
	/// the same key and type twice restores the input.
	/// </summary>
	public static byte[] encry(byte[] input, byte[] password, int type)
	{
		  Int32 index = 0;
		for (  Int32 i = 0; i < input.Length; i++)
		{
			if ((i & 1) == 1 && type == ENCRY_TYPE1)
			{
				continue;
			}
			if ((i & 1) == 0 && type == ENCRY_TYPE2)
			{
				continue;
			}
			if (password.Length != 0)
			{
				index = (int)(i % password.Length);
				input[i] ^= password[index];
			}
		}
		return input;
	}
	
	public  void writeUTF(string str)
	{
		NetTool.writeString(dos,str);
	}
	
	public  void writeInt(  Int32 aInt)
	{
		NetTool.writeInt(dos,aInt);
	}
	
	public  void writeShort(Int16 aShort)
	{
		NetTool.writeShort(dos,aShort);
	}
	
	public  void writeLong(   Int64 aLong)
	{
		NetTool.writeLong(dos,aLong);
	}
	
	
	
	public  void writeByte(byte aByte)
	{
		dos.WriteByte(aByte);
	}

	public  string readUTF()
	{
		return NetTool.readString(dis);
	}
	
	public    Int32 readInt()
	{
		return NetTool.readInt(dis);
	}
	
	public   Int16 readShort()
	{
		return NetTool.readShort(dis);
	}
	
	public  Int64 readLong()
	{
		return NetTool.readLong(dis);
	}
	
	public  byte readByte()
	{
		// At end of stream, ReadByte returns -1, and this cast turns it into 255.
		return (byte) dis.ReadByte();
	}	
}

/*
 * Holds one request or reply: an 11-byte header and a NetContent body. writeHeader and readHeader
 * use the same order, GAME_ID, Session_ID, User_ID, cmdMain, cmdSub, taking 1 + 4 + 4 + 1 + 1
 * bytes. Session_ID is static, so reading a reply header sets the session written by every later
 * request.
 */
using System.IO;

public class NetProtocol
{
	
	public const int LEN_HEADER = 11;
	
	private static byte GAMEID = (byte)1;
	
	public static int Session_ID = 0;
	
	public int User_ID = 0;
	
	public byte GAME_ID = (byte)1;

    public byte cmdMain;

    public byte cmdSub;
	
	public NetContent content;

	public NetListener netListener;

    public  NetProtocol()
    {

        content = new NetContent();
    }

    public  NetProtocol(byte cmdMain, byte cmdSub,int  User_ID)
    {
        GAME_ID = GAMEID;
        GAMEID++;

        // Ids cycle from 1 to 126. The request that takes 126 raises the counter to 127, which is
        // put back to 1 for the next request.
        if (GAMEID >= 127)
        {
            GAMEID = 1;
        }
        this.cmdMain = cmdMain;
        this.cmdSub = cmdSub;
        this.User_ID = User_ID;

        content = new NetContent();
    }
	
	public  NetProtocol(byte cmdMain, byte cmdSub, int User_ID, byte GAME_ID)
	{
		this.GAME_ID = GAME_ID;
		this.cmdMain = cmdMain;
		this.cmdSub = cmdSub;
		this.User_ID = User_ID;


		content = new NetContent();
	}
	
	
	public  void readHeader(MemoryStream dis)
	{

		byte GAME_ID =  (byte)dis.ReadByte();
		Session_ID  = (int)NetTool.readInt(dis);
		User_ID = (int)NetTool.readInt(dis);
		
		cmdMain = (byte)dis.ReadByte();
		
		cmdSub = (byte)dis.ReadByte();
	}
	
	public  void writeHeader(MemoryStream dos)
	{
		dos.WriteByte(GAME_ID);
		NetTool.writeInt(dos,Session_ID);
		NetTool.writeInt(dos,User_ID);
		dos.WriteByte(cmdMain);
		dos.WriteByte(cmdSub);

	}
	
	public void setNetListener(NetListener netListener)
	{
		this.netListener = netListener;
	}
		
}

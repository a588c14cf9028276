/*
 * Test listener that logs the result of USER_LOGIN and USER_LOGON replies and ignores all other
 * commands.
 */
using UnityEngine;

/** 测试协议想读解析数据*/
public class NetTestDis : NetListener 
{

	public  void netResult(NetProtocol np)
	{
        UnityEngine.Debug.Log("NetTestDis start");
		switch(np.cmdMain)
		{
		case NetConfig.MODULE_USER:
			{
				switch(np.cmdSub)
				{
				case NetConfig.USER_LOGIN:
					{
						byte sure = np.content.readByte();


							int id = 0;

							// When the result byte is not 1, no id is read and 0 is logged.
							if(sure == 1)
							{
								id = np.content.readInt();
							}
							Debug.Log("注册结果：" + sure + "用户id：" + id);
					
					}
					break;
				case NetConfig.USER_LOGON:
					{
						byte sure = np.content.readByte();
						byte state = np.content.readByte();
						Debug.Log("登陆结果：" + sure);
					}
					break;
				}
			}
			break;
		
		}
	}
}

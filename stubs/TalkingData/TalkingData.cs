// Stand-in for the TalkingData Game Analytics SDK (TalkingDataGA, TDGAAccount, TDGAMission) as the game calls it.
// Nothing is sent anywhere: every call is written to the Unity log.
// AccountType is the SDK's enum and already lives in src/AccountType.cs.
public class TalkingDataGA
{
	internal static void Record(string call)
	{
		UnityEngine.Debug.Log("TalkingData: " + call);
	}

	public static void OnStart(string appId, string channelId)
	{
		Record("TalkingDataGA.OnStart(" + appId + ", " + channelId + ")");
	}

	public static void OnEnd()
	{
		Record("TalkingDataGA.OnEnd()");
	}
}

public class TDGAAccount
{
	string accountId;

	public static TDGAAccount SetAccount(string accountId)
	{
		TalkingDataGA.Record("TDGAAccount.SetAccount(" + accountId + ")");
		TDGAAccount account = new TDGAAccount();
		account.accountId = accountId;
		return account;
	}

	public void SetAccountType(AccountType type)
	{
		TalkingDataGA.Record("TDGAAccount(" + accountId + ").SetAccountType(" + type + ")");
	}

	public void SetLevel(int level)
	{
		TalkingDataGA.Record("TDGAAccount(" + accountId + ").SetLevel(" + level + ")");
	}
}

public class TDGAMission
{
	public static void OnBegin(string missionId)
	{
		TalkingDataGA.Record("TDGAMission.OnBegin(" + missionId + ")");
	}

	public static void OnCompleted(string missionId)
	{
		TalkingDataGA.Record("TDGAMission.OnCompleted(" + missionId + ")");
	}

	public static void OnFailed(string missionId, string cause)
	{
		TalkingDataGA.Record("TDGAMission.OnFailed(" + missionId + ", " + cause + ")");
	}
}

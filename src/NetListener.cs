/// <summary>
/// Callback interface; an object set through setNetListener receives a NetProtocol in netResult.
/// </summary>
public interface NetListener {
	void netResult(NetProtocol np);
}

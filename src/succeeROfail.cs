/// <summary>
/// Outcome flag; SUCCEED is 0, so an unset value reads as success.
/// </summary>
public enum succeeROfail {
	SUCCEED,
	FAIL
}

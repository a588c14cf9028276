// Stand-in for the NGUI UI kit: NGUITools, the helper the item examples use for item levels.
using UnityEngine;

public static class NGUITools
{
	/// <summary>
	/// A random integer from min to max, both included.
	/// </summary>
	public static int RandomRange(int min, int max)
	{
		return Random.Range(min, max + 1);
	}
}

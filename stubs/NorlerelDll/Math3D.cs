// Stand-in for the external NorlerelDll library (Math3D) that DllTest calls.
namespace NorlerelDll
{
	public static class Math3D
	{
		public static int Add(int a, int b)
		{
			return a + b;
		}

		public static UnityEngine.GameObject CreateGameObject()
		{
			return new UnityEngine.GameObject();
		}
	}
}

/// <summary>
/// Looping three-light barrage effect. Start zeroes Light1 and starts the coroutine YY. After each
/// wait, YY flashes a light to 10.8, spawns Fire2 at that light, and spawns Fire3 at the light's x
/// and z at height -0.7. Steps run 1, 2 and 3; step 4 fires all three lights at once and restarts
/// step 1, so the cycle repeats for as long as the object exists. Update dims every light by 0.3
/// per frame and moves Plane by -0.001 on x and z each frame.
/// </summary>
public class YS1 : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform Light1;

	public UnityEngine.Transform Light2;

	public UnityEngine.Transform Light3;

	public UnityEngine.Transform Fire2;

	public UnityEngine.Transform Fire3;

	public UnityEngine.Transform Plane;

	public YS1()
	{
	}

	private void Start()
	{
		((UnityEngine.Component)this.Light1).light.intensity = 0f;
		((UnityEngine.MonoBehaviour)(object)this).StartCoroutine(YY(1.1f, 1));
	}

	private void Update()
	{
		((UnityEngine.Component)this.Light1).light.intensity = ((UnityEngine.Component)this.Light1).light.intensity - 0.3f;
		((UnityEngine.Component)this.Light2).light.intensity = ((UnityEngine.Component)this.Light2).light.intensity - 0.3f;
		((UnityEngine.Component)this.Light3).light.intensity = ((UnityEngine.Component)this.Light3).light.intensity - 0.3f;
		// The drift is per frame rather than per second, so Plane moves faster at higher frame
		// rates; at 60 fps it moves 0.06 units per second on each axis.
		this.Plane.position = new UnityEngine.Vector3(((UnityEngine.Component)this.Plane).transform.position.x - 0.001f, this.Plane.position.y, this.Plane.position.z - 0.001f);
	}

	private System.Collections.IEnumerator YY(float TIME1, int x)
	{
		yield return new UnityEngine.WaitForSeconds(TIME1);
		// Every Fire3 copy is placed at world height -0.7, directly below its light's x and z.
		float y = -0.7f;
		// Step timing: wait 1.1 s, step 1, wait 0.5 s, step 2, wait 0.5 s, step 3, wait 1.5 s,
		// step 4, then 1.1 s back to step 1. One full cycle therefore lasts 3.6 s.
		if (x == 1)
		{
			((UnityEngine.Component)this.Light1).light.intensity = 10.8f;
			UnityEngine.Object.Instantiate(this.Fire2, ((UnityEngine.Component)this.Light1).transform.position, ((UnityEngine.Component)this.Light1).transform.rotation);
			UnityEngine.Object.Instantiate(this.Fire3, new UnityEngine.Vector3(this.Light1.position.x, y, this.Light1.position.z), ((UnityEngine.Component)this.Light1).transform.rotation);
			((UnityEngine.MonoBehaviour)(object)this).StartCoroutine(YY(0.5f, 2));
		}
		if (x == 2)
		{
			((UnityEngine.Component)this.Light2).light.intensity = 10.8f;
			UnityEngine.Object.Instantiate(this.Fire2, ((UnityEngine.Component)this.Light2).transform.position, ((UnityEngine.Component)this.Light2).transform.rotation);
			// Every Fire3 copy uses Light1's rotation, whichever light it is placed under.
			UnityEngine.Object.Instantiate(this.Fire3, new UnityEngine.Vector3(this.Light2.position.x, y, this.Light2.position.z), ((UnityEngine.Component)this.Light1).transform.rotation);
			((UnityEngine.MonoBehaviour)(object)this).StartCoroutine(YY(0.5f, 3));
		}
		if (x == 3)
		{
			((UnityEngine.Component)this.Light3).light.intensity = 10.8f;
			UnityEngine.Object.Instantiate(this.Fire2, ((UnityEngine.Component)this.Light3).transform.position, ((UnityEngine.Component)this.Light3).transform.rotation);
			UnityEngine.Object.Instantiate(this.Fire3, new UnityEngine.Vector3(this.Light3.position.x, y, this.Light3.position.z), ((UnityEngine.Component)this.Light1).transform.rotation);
			((UnityEngine.MonoBehaviour)(object)this).StartCoroutine(YY(1.5f, 4));
		}
		// Step 4 flashes all three lights and spawns three Fire2 and three Fire3 copies before
		// scheduling step 1 again.
		if (x == 4)
		{
			((UnityEngine.Component)this.Light1).light.intensity = 10.8f;
			UnityEngine.Object.Instantiate(this.Fire2, ((UnityEngine.Component)this.Light1).transform.position, ((UnityEngine.Component)this.Light1).transform.rotation);
			((UnityEngine.Component)this.Light2).light.intensity = 10.8f;
			UnityEngine.Object.Instantiate(this.Fire2, ((UnityEngine.Component)this.Light2).transform.position, ((UnityEngine.Component)this.Light2).transform.rotation);
			((UnityEngine.Component)this.Light3).light.intensity = 10.8f;
			UnityEngine.Object.Instantiate(this.Fire2, ((UnityEngine.Component)this.Light3).transform.position, ((UnityEngine.Component)this.Light3).transform.rotation);
			UnityEngine.Object.Instantiate(this.Fire3, new UnityEngine.Vector3(this.Light1.position.x, y, this.Light1.position.z), ((UnityEngine.Component)this.Light1).transform.rotation);
			UnityEngine.Object.Instantiate(this.Fire3, new UnityEngine.Vector3(this.Light2.position.x, y, this.Light2.position.z), ((UnityEngine.Component)this.Light1).transform.rotation);
			UnityEngine.Object.Instantiate(this.Fire3, new UnityEngine.Vector3(this.Light3.position.x, y, this.Light3.position.z), ((UnityEngine.Component)this.Light1).transform.rotation);
			((UnityEngine.MonoBehaviour)(object)this).StartCoroutine(YY(1.1f, 1));
		}
	}
}

/// <summary>
/// Timed two-shot effect. Start zeroes Light1 and starts the coroutine YY. After 1.1 s, YY flashes
/// Light1 to 10.8 and spawns Fire2 and a Pra with Pra_kind 1 at Light1. It then schedules a second
/// step 2.1 s later, which flashes Light2 and spawns the same pair at Fire2_0 with Pra_kind 2.
/// Update lowers both light intensities by 0.1 per frame, so each flash fades by frame count rather
/// than by time.
/// </summary>
public class YS : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform Light1;

	public UnityEngine.Transform Light2;

	public UnityEngine.Transform Fire2;

	public UnityEngine.Transform Fire2_0;

	public Pra Pra00;

	public YS()
	{
	}

	private void Start()
	{
		((UnityEngine.Component)this.Light1).light.intensity = 0f;
		((UnityEngine.MonoBehaviour)(object)this).StartCoroutine(YY(1.1f, 1));
	}

	private void Update()
	{
		((UnityEngine.Component)this.Light1).light.intensity = ((UnityEngine.Component)this.Light1).light.intensity - 0.1f;
		((UnityEngine.Component)this.Light2).light.intensity = ((UnityEngine.Component)this.Light2).light.intensity - 0.1f;
	}

	private System.Collections.IEnumerator YY(float TIME1, int x)
	{
		yield return new UnityEngine.WaitForSeconds(TIME1);
		if (x == 1)
		{
			((UnityEngine.Component)this.Light1).light.intensity = 10.8f;
			UnityEngine.Object.Instantiate(this.Fire2, ((UnityEngine.Component)this.Light1).transform.position, ((UnityEngine.Component)this.Light1).transform.rotation);
			// Pra_kind is set on the Pra00 template before cloning, so the clone carries that
			// value; the template keeps whichever value was set last.
			this.Pra00.Pra_kind = 1;
			UnityEngine.Object.Instantiate(this.Pra00, ((UnityEngine.Component)this.Light1).transform.position, ((UnityEngine.Component)this.Light1).transform.rotation);
			((UnityEngine.MonoBehaviour)(object)this).StartCoroutine(YY(2.1f, 2));
		}
		if (x == 2)
		{
			((UnityEngine.Component)this.Light2).light.intensity = 10.8f;
			UnityEngine.Object.Instantiate(this.Fire2, ((UnityEngine.Component)this.Fire2_0).transform.position, ((UnityEngine.Component)this.Fire2_0).transform.rotation);
			this.Pra00.Pra_kind = 2;
			UnityEngine.Object.Instantiate(this.Pra00, ((UnityEngine.Component)this.Fire2_0).transform.position, ((UnityEngine.Component)this.Fire2_0).transform.rotation);
		}
	}

	private void OnTriggerEnter(UnityEngine.Collider other)
	{
		Pra pra = (Pra)(object)((UnityEngine.Component)other).gameObject.GetComponent("Pra");
		// Only objects tagged Bullet_E1 whose Pra has Pra_kind 1 are destroyed.
		if (((UnityEngine.Component)other).tag.CompareTo("Bullet_E1") == 0 && pra.Pra_kind == 1)
		{
			UnityEngine.Object.Destroy(((UnityEngine.Component)other).gameObject);
		}
	}
}

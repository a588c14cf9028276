using UnityEngine;

public class HZ3 : MonoBehaviour {
	public GUIText HZ3_1;
	public GUIText HZ3_0;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The shadow copies the main text's alpha so both vanish together, about 2 s from full
		// opacity.
		HZ3_1.color = new Color (HZ3_1.color.r , HZ3_1.color.g , HZ3_1.color.b , HZ3_1.color.a - 0.5f * Time.deltaTime);
		HZ3_0.color = new Color (HZ3_0.color.r , HZ3_0.color.g , HZ3_0.color.b , HZ3_1.color.a);
	}
}

using UnityEngine;
using NorlerelDll;
public class DllTest : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Start only prints to the console and calls into the external library.
		print("123");
		print(Math3D.Add(2,3)+"");
        Math3D.CreateGameObject();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

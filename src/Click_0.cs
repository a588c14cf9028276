using UnityEngine;

public class Click_0 : MonoBehaviour {
    public bool Is_Click;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Sets a flag and never clears it, so the reader must reset Is_Click after acting on it.
    /// </summary>
    void OnClick()
    {
        Is_Click = true;
    }
}

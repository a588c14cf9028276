/*
 * Empty MonoBehaviour; its Start and Update hooks do nothing.
 */
using UnityEngine;

public class Floor : MonoBehaviour
{
	void Start () {
	
	}
	
	void Update () {
	
	}
}

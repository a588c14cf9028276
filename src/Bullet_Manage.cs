/*
 * Component with no fields or methods, so attaching it adds no behavior.
 */
using UnityEngine;

public class Bullet_Manage : MonoBehaviour {

}

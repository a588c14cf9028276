/*
 * A simple target with 40 hit points. Each trigger contact from an object tagged Bullet1 or
 * Bullet_E1 spawns a hit effect, destroys that object and costs a point, and the target is removed
 * at zero.
 */
using UnityEngine;

public class Building1 : MonoBehaviour
{
	public Transform Build_HIT;
	public Transform Build_FIRE1;
	public Transform Build_FIRE2;
	public Transform Build_BOOM;
	public int build_life;
	public int build_life_0;
    private Transform this_transform;
	void Start ()
	{
        this_transform = transform;
		build_life_0 = 40;
		build_life = build_life_0;
	}

	void Update ()
	{
		// The first hit takes life from 40 to 39, which spawns fire at ground level and costs one
		// more point, so that hit counts double. The check at 10 likewise takes one extra point.
		if (build_life == 39) {
			Instantiate (Build_FIRE1, new Vector3 (this_transform.position.x, 0, this_transform.position.z), Build_FIRE1.rotation);
			build_life--;
		}
		if (build_life == 10) {
		
			build_life--;
		}
		if (build_life <= 0) {
			Destroy (gameObject);
		}
	}

	void OnTriggerEnter (Collider other)
	{
        
		if (other.tag.CompareTo ("Bullet1") == 0) {
			Instantiate (Build_HIT, other.transform.position, other.transform.rotation);
			Destroy (other.gameObject);
			build_life--;
		}
		
		if (other.tag.CompareTo ("Bullet_E1") == 0) {
			Instantiate (Build_HIT, other.transform.position, other.transform.rotation);
			Destroy (other.gameObject);
			build_life--;
		}
		
    }
}

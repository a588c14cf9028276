/*
 * Destroys its object after dis seconds, first spawning the TX_Bullet_Des effect at its position
 * if it carries a Bullet whose kind is below 3.
 */
using UnityEngine;
using System.Collections;

public class DIS_3S : MonoBehaviour {
    Transform this_transform;
    /// <summary>
    /// Read once in Start; changing it later does not reset the timer.
    /// </summary>
    public float dis=3.0f;
    // Use this for initialization
	void Start () {
        this_transform = transform;
        StartCoroutine(DD(dis));
	}
	
	// Update is called once per frame
	void Update () {
	}
    IEnumerator DD(float TIME1)
    {
        yield return new WaitForSeconds(TIME1);
        if (GetComponent<Bullet>() && GetComponent<Bullet>().bullet_kind < 3.0f)
        {
            Instantiate(TX_Manage.Instance.TX_Bullet_Des, new Vector3(this_transform.position.x, this_transform.position.y, this_transform.position.z), TX_Manage.Instance.TX_Bullet_Des.transform.rotation);
        }
        Destroy(gameObject);
    }
}

/*
 * Handles a Bullet1-tagged projectile passed to TriggerEnter by a caller, spawning the hit effect
 * and a Chest_Boom copy at its position and rotation.
 */
using UnityEngine;

public class Chest : MonoBehaviour {
	public Transform Chest_Boom;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void TriggerEnter(Transform other)
	{
		if(other.tag.CompareTo("Bullet1")==0)
		{
			Bullet x=(Bullet)other.gameObject.GetComponent("Bullet");
		    // The listed kinds only get the effects and keep existing; any other kind may also be
		    // destroyed.
		    if(x.bullet_kind==5||x.bullet_kind==5.5||x.bullet_kind==10||x.bullet_kind==2||x.bullet_kind==4||x.bullet_kind==1)
			{
						TX_Manage.Instance.TX_Hit_Set(other.transform.position,other.transform.rotation);
                        Instantiate(Chest_Boom,other.transform.position,other.transform.rotation);

				}
			else
			{
					
					TX_Manage.Instance.TX_Hit_Set(other.transform.position,other.transform.rotation);
                    Instantiate(Chest_Boom,other.transform.position,other.transform.rotation);
					// Removal happens only while Main_Stage_Kind is 2 or less.
					if(Main.Instance.Main_Stage_Kind<=2)
					{
							Destroy(other.gameObject);
						}

			}

			}
	}
}

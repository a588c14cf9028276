/*
 * Plays a five-marker bombing run. HZN_Start must be called first: it stores the owning tank,
 * turns the object opposite the turret and sets each marker's particle start rotation, converting
 * degrees to radians with 57.29578. Update moves the plane along local z at 12 units per second.
 * Once the plane passes z = 1, a counter advances every 0.3 s. On counts 1 to 5 the markers fire
 * in the order 1, 4, 0, 2, 3. Each one sets the shared bullet prefab's master, clones it at the
 * marker and destroys the marker.
 */
using UnityEngine;

public class HongZha_New : MonoBehaviour {
	public Tank HZN_Master;
	public Transform HZN_Plane;
    public ParticleSystem[] MB = new ParticleSystem[5];

    private Transform this_transform;
    private float time = 0;
    /// <summary>
    /// After 5 the counter keeps rising but matches no branch, so no further markers fire.
    /// </summary>
    private int mz = 0;
	// Use this for initialization
	void Start () {
		this_transform = transform;
	}
	
	public void  HZN_Start ( Tank tank ) {
		HZN_Master = tank;
		this_transform = transform;
		this_transform.eulerAngles = new Vector3 ( 0 ,  HZN_Master.tank_PT.transform.eulerAngles.y - 180 ,  0 );
        for (int i = 0; i < 5; i++)
        {
            MB[i].startRotation = this_transform.eulerAngles.y  / 57.29578f;   
        }

	}
    private void Update()
    {
        // Forcing x and y to zero keeps the plane on its local z track.
        HZN_Plane.localPosition = new Vector3(0f, 0f, HZN_Plane.localPosition.z + 12 * Time.deltaTime);

        if (HZN_Plane.localPosition.z > 1)
		{
            time += Time.deltaTime;
            // The first marker fires 0.3 s after the plane crosses z = 1, and each following
            // marker fires 0.3 s after the previous one.
            if (time >= 0.3f)
            {
                time = 0;
                mz++;
            }
            // A destroyed Unity object compares equal to null, so this check makes each marker
            // fire only once.
            if (mz == 1 && MB[1] != null)
            {
                TX_Manage.Instance.TX_Bullet5_5.Master_Set(HZN_Master);
                Instantiate(TX_Manage.Instance.TX_Bullet5_5, MB[1].transform.position, TX_Manage.Instance.TX_Bullet5_5.transform.rotation);
                Destroy(MB[1].gameObject);
            }
            else if (mz == 2 && MB[4] != null)
            {
                TX_Manage.Instance.TX_Bullet5_5.Master_Set(HZN_Master);
                Instantiate(TX_Manage.Instance.TX_Bullet5_5, MB[4].transform.position, TX_Manage.Instance.TX_Bullet5_5.transform.rotation);
                Destroy(MB[4].gameObject);

            }
            else if (mz == 3 && MB[0] != null)
            {
                TX_Manage.Instance.TX_Bullet5_5.Master_Set(HZN_Master);
                Instantiate(TX_Manage.Instance.TX_Bullet5_5, MB[0].transform.position, TX_Manage.Instance.TX_Bullet5_5.transform.rotation);
                Destroy(MB[0].gameObject);

            }
            else if (mz == 4 && MB[2] != null)
            {
                TX_Manage.Instance.TX_Bullet5_5.Master_Set(HZN_Master);
                Instantiate(TX_Manage.Instance.TX_Bullet5_5, MB[2].transform.position, TX_Manage.Instance.TX_Bullet5_5.transform.rotation);
                Destroy(MB[2].gameObject);

            }
            else if (mz == 5 && MB[3] != null)
            {
                TX_Manage.Instance.TX_Bullet5_5.Master_Set(HZN_Master);
                Instantiate(TX_Manage.Instance.TX_Bullet5_5, MB[3].transform.position, TX_Manage.Instance.TX_Bullet5_5.transform.rotation);
                Destroy(MB[3].gameObject);

            }
		}
	}
    
}

/*
 * Another building health script with five stages. Damage comes in through OnCollisionEnter, while
 * Update checks the remaining fraction every frame and advances one stage whenever it falls under
 * the next threshold. Each stage change spawns smoke and a blast effect from the BuildNo resource
 * folder, then swaps the first child for the matching damaged model. Stages are plain integers
 * from 1 to 5, and hit points are not clamped at zero.
 */
using UnityEngine;

public class Build_new : MonoBehaviour
{

	//建筑物
	public string BuildNo;
	public string BuildDestoryNo;
	public int BuildDestroy = 1;
	//state
	public int BuildLife;
	//now life
	public int BuildLife_0;
	//build life
	public float BuildLife_100;
	//now life/all life
	public int BuildKind;
	public int BuildZY;
	public GameObject BuildDestroyPrefab;
	public Transform Build_HIT1;
    private Transform this_transform;
    void Start ()
    {
        this_transform = transform;

        // With BuildKind 0, BuildLife_0 keeps its inspector value and Update never checks stages.
        if (BuildKind != 0)
        {
           
            
            BuildLife_0 = 100;
            //建筑物血量设置
            BuildLife = BuildLife_0;
            
        }

	}

	public void ReadBuildDestroyPrefab ()
	{
        // Smoke size is taken from the parent's collider, not this object's.
        TX_Manage.Instance.BuildDestoryYan.transform.localScale = new Vector3(transform.parent.GetComponent<BoxCollider>().size.x * transform.parent.localScale.x, transform.parent.GetComponent<BoxCollider>().size.z * transform.parent.localScale.z, transform.parent.GetComponent<BoxCollider>().size.y * transform.parent.localScale.y);
        // For example, entering stage 2 gives a rate of 10*(5-2) = 30, and stage 5 gives 0.
        TX_Manage.Instance.BuildDestoryYan.emissionRate = 10 * (5 - BuildDestroy);
        Instantiate(TX_Manage.Instance.BuildDestoryYan, transform.position, transform.rotation);

        // Loads "Build/BuildingDsty<BuildNo>/BuildBang_<BuildNo>" as a one-off blast effect.
        GameObject _yan = Resources.Load("Build/BuildingDsty" + BuildNo + "/BuildBang_" + BuildNo) as GameObject;
        Instantiate(_yan, transform.position, transform.rotation);
        Vector3 pos = transform.GetChild(0).localPosition;
        Quaternion rot = transform.GetChild(0).localRotation;
        Vector3 scale = transform.GetChild(0).localScale;
        Destroy(transform.GetChild(0).gameObject);
        BuildDestroyPrefab = Resources.Load("Build/BuildingDsty" + BuildNo + "/Build" + BuildNo + "_" + BuildDestoryNo) as GameObject;
        Transform _build1 = Instantiate(BuildDestroyPrefab.transform, BuildDestroyPrefab.transform.position, BuildDestroyPrefab.transform.rotation) as Transform;
        _build1.parent = transform;
        _build1.localPosition = pos;
        _build1.localRotation = rot;
        _build1.localScale=scale;
	}

	void Update ()
    {
        if (BuildKind != 0)
        {
            // Thresholds are strict: with 100 points, 80 left stays in stage 1 and 79 moves to
            // stage 2. Only one stage is taken per frame, so a large hit walks down over several
            // frames and loads a model each time.
            BuildLife_100 = (float)BuildLife / (float)BuildLife_0;
            if (BuildDestroy == 1)
            {
                if (BuildLife_100 < 0.8f)
                {
                    BuildDestroy = 2;
                    BuildDestoryNo = "01";
                    ReadBuildDestroyPrefab();
                }
            }
            else if (BuildDestroy == 2)
            {
                if (BuildLife_100 < 0.6f)
                {
                    BuildDestroy = 3;
                    BuildDestoryNo = "02";
                    ReadBuildDestroyPrefab();
                }
            }
            else if (BuildDestroy == 3)
            {
                if (BuildLife_100 < 0.4f)
                {
                    BuildDestroy = 4;
                    BuildDestoryNo = "03";
                    ReadBuildDestroyPrefab();
                }
            }
            else if (BuildDestroy == 4)
            {
                if (BuildLife_100 < 0.2f)
                {
                    BuildDestroy = 5;
                    BuildDestoryNo = "04";
                    ReadBuildDestroyPrefab();
                    // The final stage shrinks this collider to 80% and sets the parent's collider
                    // size to zero.
                    transform.GetComponent<BoxCollider>().size = new Vector3(transform.GetComponent<BoxCollider>().size.x * 0.8f, transform.GetComponent<BoxCollider>().size.y * 0.8f, transform.GetComponent<BoxCollider>().size.z * 0.8f);
                    transform.parent.GetComponent<BoxCollider>().size = new Vector3(0, 0, 0);
                }
            }             
        }
	}

	public void BuildLifeChange (int x)
	{
		// There is no lower bound, so BuildLife can go negative.
		BuildLife = BuildLife + x;
	}

	void OnCollisionEnter (Collision other)
	{
        Debug.Log(111);
        if ((other.transform.tag.CompareTo("Bullet1") == 0) && BuildDestroy != 5)
		{
	
                Debug.Log(222);
                Bullet building_bull = (Bullet)other.gameObject.GetComponent("Bullet");
			if (BuildKind != 0) {
				// Uses the same parity rule as Build. Side 0 is hit by anyone, and other sides
				// only by bullets whose owner number differs in parity.
				if (BuildZY == 0 || (building_bull.bullet_belongto_tank % 2) != (BuildZY % 2)) {

					// Damage per kind: 0→10, 1→2, 2→none, and 3, 5 and 5.5→1 each.
					if (building_bull.bullet_kind == 0) {
						BuildLifeChange (-10);
					} else {
						if (building_bull.bullet_kind == 1) {
							BuildLifeChange (-2);
						} else {
							if (building_bull.bullet_kind == 2f) {
							} else {
								if (building_bull.bullet_kind == 3) {
									BuildLifeChange (-1);
								} else {
									if (building_bull.bullet_kind == 5) {
										BuildLifeChange (-1);
									} else {
										if (building_bull.bullet_kind == 5.5f) {
											BuildLifeChange (-1);
										}
									}
								}
							}
						}
					}
				}
			}
			// Kinds 1, 2, 5, 5.5 and 10 pass through. All others spawn Build_HIT1 at the bullet
			// and are destroyed, whether or not damage was dealt.
			if (building_bull.bullet_kind != 5 && building_bull.bullet_kind != 5.5f && building_bull.bullet_kind != 10 && building_bull.bullet_kind != 1f && building_bull.bullet_kind != 2f) {
				Instantiate (Build_HIT1, other.transform.position, other.transform.rotation);
				Destroy (other.gameObject);
			}
		}
	}
}

/*
 * Gives a building hit points and five visual damage stages. Start sets the hit points from
 * BuildKind, BuildZY and BuildNo, and registers side-1 and side-2 buildings with the mini-map and
 * Challenge. TriggerEnter takes the hitting object, turns a bullet hit into damage, then calls
 * LifeCheck. LifeCheck compares the remaining fraction with fixed thresholds and moves at most one
 * stage per call. Each stage change calls ReadBuildDestroyPrefab to swap the first child model for
 * the matching damaged prefab, while Update hides the model off camera and steers the camera.
 */
using UnityEngine;

public class Build : MonoBehaviour
{
	//建筑物
	public string BuildNo;
	/// <summary>
	/// Suffix of the damaged-model prefab to load. LifeCheck sets it to "01" through "04" just
	/// before each swap.
	/// </summary>
	private string BuildDestoryNo = "00";
	public BuildState BuildDestroy = BuildState.OneDestroy;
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
    private float buildA001_time1 = 0f;
    public Material selfMat;
    private Transform this_transform;
    private MeshRenderer build_mod;
    public bool a;
    /// <summary>
    /// Bullet from the most recent TriggerEnter call.
    /// </summary>
    private Bullet BB;

	void Start ()
	{
        this_transform = transform;

        // BuildKind 0 skips hit points and renderer caching. LifeCheck and the damage branch of
        // TriggerEnter both ignore such buildings.
        if (BuildKind != 0)
        {
            if (transform.GetChild(0)!=null)
            {
                build_mod = transform.GetChild(0).GetComponent<MeshRenderer>();
            }
            World_UI.Instance.Born_BuildName(transform.GetComponent<Build>());
			// Default pool of 250, replaced below for side 1 or side 2.
			BuildLife_0 = 250;
			//建筑物血量设置
			BuildLife = BuildLife_0;
            // Copies the parent's collider shape onto this one before the parent's collider is
            // destroyed further down. Reversing that order would lose the shape.
            if (transform.parent.GetComponent<BoxCollider>())
            {
                GetComponent<BoxCollider>().size = transform.parent.GetComponent<BoxCollider>().size;
                GetComponent<BoxCollider>().center = transform.parent.GetComponent<BoxCollider>().center;
            }
        }

        if (BuildZY == 1)
        {
            Mini_Map.Instance.ADD_Mini_Map1(transform, 3);
            Challenge.Instance.Challenge_BuildA_Set(transform.GetComponent<Build>());
            // Starts the one-second camera hold that Update runs down.
            buildA001_time1 = 1f;
            Main.Instance.Challenge_TS_Text1.text = string.Empty;
            Main.Instance.Challenge_TS_Text2.text=string.Empty;
            // Side 1 gets 500 points, overriding the 250 set above.
            BuildLife_0 = 500;
            //建筑物血量设置
            BuildLife = BuildLife_0;
        }
        else if (BuildZY == 2)
        {
            Mini_Map.Instance.ADD_Mini_Map1(transform, 4);
            Challenge.Instance.Challenge_BuildB_Set(transform.GetComponent<Build>());
            buildA001_time1 = 1f;
            Main.Instance.Challenge_TS_Text1.text = string.Empty;
            Main.Instance.Challenge_TS_Text2.text = string.Empty;
            // Side 2 defaults to 100, and the BuildNo checks below lower it to 50 or 30 for
            // specific models.
            BuildLife_0 = 100;
            if (BuildNo == "30")
            {
                //警卫塔
                BuildLife_0 = 50;
                
            }
            if (BuildNo == "32")
            {
                BuildLife_0 = 30;
                
            }
            if (BuildNo == "33")
            {
                BuildLife_0 = 30;
            }
            if (BuildNo == "35")
            {
                BuildLife_0 = 30;
            }
            if (BuildNo == "70")
            {
                BuildLife_0 = 30;
                //铁丝网
            }
            if (BuildNo == "03")
            {
                //门 
                BuildLife_0 = 50;
            }
            BuildLife = BuildLife_0;

            // Counts side-2 buildings for Challenge, and LifeCheck raises EnemyBuild_Over when one
            // falls.
            Challenge.Instance.EnemyBuild_Max++;
            Challenge.Instance.EnemyBuild_HitNow = GetComponent<Build>();
        }

        // Removes the parent's collider and this object's rigidbody and makes this object's own
        // collider solid, so hits arrive through this object.
        if (transform.parent.GetComponent<BoxCollider>())
        {
            Destroy(transform.parent.GetComponent<BoxCollider>());
        }
        if (transform.GetComponent<Rigidbody>())
        {
            Destroy(transform.GetComponent<Rigidbody>());
        }
        transform.GetComponent<BoxCollider>().isTrigger = false;
        // In mission 10002, building "27" gets 10000 points, far above any other pool.
        if (Challenge.Instance.Challenge_MinMission == 10002 && BuildNo == "27")
        {
            BuildLife = 10000;
            BuildLife_0 = 10000;
        }
	}

	public void ReadBuildDestroyPrefab ()
	{
        // The burst and smoke effects spawn only when the building is on camera, but the model
        // swap below always happens.
        if (Camera_0.Instance.InCamera(transform))
        {
            TX_Manage.Instance.TX_Build_Des.transform.localScale = new Vector3(1, 1, 1);
            Instantiate(TX_Manage.Instance.TX_Build_Des, new Vector3(transform.position.x, transform.position.y, transform.position.z), TX_Manage.Instance.TX_Build_Des.transform.rotation);
            
            // The smoke template is scaled by collider size times parent scale, with y and z
            // swapped. Its rate is set to 10*(5 - stage value), so later stages emit less. These
            // values are written onto the shared template, so they stay on it for later spawns.
            TX_Manage.Instance.BuildDestoryYan.transform.localScale = new Vector3(transform.GetComponent<BoxCollider>().size.x * transform.parent.localScale.x, transform.GetComponent<BoxCollider>().size.z * transform.parent.localScale.z, transform.GetComponent<BoxCollider>().size.y * transform.parent.localScale.y);
            TX_Manage.Instance.BuildDestoryYan.emissionRate = 10 * (5 - (int)BuildDestroy);
            Instantiate(TX_Manage.Instance.BuildDestoryYan, transform.position, transform.rotation);
        }
        
        // The new model takes over the old child's local position, rotation and scale so that it
        // lines up in the same place.
        Vector3 pos = transform.GetChild(0).localPosition;
        Quaternion rot = transform.GetChild(0).localRotation;
        Vector3 scale = transform.GetChild(0).localScale;
        Destroy(transform.GetChild(0).gameObject);
        // For example, BuildNo "30" with suffix "02" loads "Build/BuildingDsty30/Build30_02".
        BuildDestroyPrefab = Resources.Load("Build/BuildingDsty" + BuildNo + "/Build" + BuildNo + "_" + BuildDestoryNo) as GameObject;
        Transform _build1 = Instantiate(BuildDestroyPrefab.transform, BuildDestroyPrefab.transform.position, BuildDestroyPrefab.transform.rotation) as Transform;
        _build1.parent = transform;
        _build1.localPosition = pos;
        _build1.localRotation = rot;
        _build1.localScale = scale;
        _build1 = null;

        build_mod = transform.GetChild(0).GetComponent<MeshRenderer>();

        Resources.UnloadUnusedAssets();
	}

	void Update ()
	{
        // Whenever the building is out of camera, its renderer and both shadow settings are
        // switched off.
        a = Camera_0.Instance.InCamera(transform);
        if (build_mod != null)
        {
            build_mod.castShadows = a;
            build_mod.receiveShadows = a;
            build_mod.enabled = a;
        }
        if (BuildZY == 1 || BuildZY == 2)
        {
            // The camera hold runs down only while Girl_Talk_0 is false.
            if (!Girl_Talk.Instance.Girl_Talk_0)
            {
                buildA001_time1 -= Time.deltaTime;
            }
            if (buildA001_time1 > 0)
            {
                if (BuildZY == 2)
                {
                    // For side 2, only the building in the first slot of BuildB_Transform moves
                    // the camera.
                    if (Challenge.Instance.BuildB_Transform[0] == transform.GetComponent<Build>())
                    {
                        Main.Instance.Main_SJ00.position = transform.position;
                        Main.Instance.Main_Camera.x = 1;
                    }
                }
                else
                {
                    Main.Instance.Main_SJ00.position = transform.position;
                    Main.Instance.Main_Camera.x = 1;
                }
            }
            // A fully destroyed side-1 building keeps the camera on itself every frame.
            if (BuildDestroy == BuildState.FiveDestroy && BuildZY == 1)
            {
                Main.Instance.Main_SJ00.position = transform.position;
                Main.Instance.Main_Camera.x = 1;
            }

        }
	}

    public void LifeCheck()
    {
        if (BuildKind != 0)
        {
            // Fraction left. For example, 180/250 = 0.72, which moves OneDestroy to TwoDestroy. A
            // drop from 1.0 straight to 0.2 still moves only one stage in this call; later calls
            // go further.
            BuildLife_100 = (float)BuildLife / (float)BuildLife_0;
            if (BuildDestroy == BuildState.OneDestroy)
            {
                if (BuildLife_100 <= 0.75f)
                {
                    BuildDestroy = BuildState.TwoDestroy;
                    BuildDestoryNo = "01";
                    ReadBuildDestroyPrefab();
                }
            }
            else if (BuildDestroy == BuildState.TwoDestroy)
            {
                if (BuildLife_100 <= 0.5f)
                {
                    BuildDestroy = BuildState.ThreeDestroy;
                    BuildDestoryNo = "02";
                    ReadBuildDestroyPrefab();
                }
            }
            else if (BuildDestroy == BuildState.ThreeDestroy)
            {
                if (BuildLife_100 <= 0.25f)
                {
                    // Side 1 gets one warning call on entering the fourth stage and another on
                    // reaching zero.
                    if (BuildZY == 1)
                    {
                        Boss_TS1.Instance.Player_Build_TS2();
                    }

                    BuildDestroy = BuildState.FourDestroy;
                    BuildDestoryNo = "03";
                    ReadBuildDestroyPrefab();
                }
            }
            else if (BuildDestroy == BuildState.FourDestroy)
            {
                // This holds only at exactly zero, because BuildLifeChange clamps at 0.
                if (BuildLife_100 <= 0)
                {

                    if (BuildZY == 1)
                    {
                        Boss_TS1.Instance.Player_Build_TS3();
                        Main.Instance.Build_Dead_Message();
                    }
                    else if (BuildZY == 2)
                    {
                        // Side 2 also adds to EnemyBuild_Over. On any side other than 1, building
                        // "70" in mission 10003 drops energy, and every other case drops a gold
                        // box.
                        Challenge.Instance.EnemyBuild_Over++;
                        if (BuildNo == "70" && Challenge.Instance.Challenge_MinMission == 10003)
                        {
                            TX_Manage.Instance.Drop_Energy(transform);    
                        }
                        else
                        {
                            TX_Manage.Instance.Drop_Box_Gold(transform);    
                        }
                        
                    }
                    else
                    {
                        if (BuildNo=="70" && Challenge.Instance.Challenge_MinMission==10003)
                        {
                            TX_Manage.Instance.Drop_Energy(transform);    
                        }
                        else
                        {
                             TX_Manage.Instance.Drop_Box_Gold(transform);    
                        }
                        
                    }

                    // In the final stage the collider becomes a trigger and shrinks to 80% on each
                    // axis, so units no longer collide with the ruin.
                    BuildDestroy = BuildState.FiveDestroy;
                    BuildDestoryNo = "04";
                    ReadBuildDestroyPrefab();
                    transform.GetComponent<BoxCollider>().isTrigger = true;
                    transform.GetComponent<BoxCollider>().size = new Vector3(transform.GetComponent<BoxCollider>().size.x * 0.8f, transform.GetComponent<BoxCollider>().size.y * 0.8f, transform.GetComponent<BoxCollider>().size.z * 0.8f);
                }
            }             
        }
    }
    public void BuildLifeChange(int x)
    {
        BuildLife += x;
        // Hit points never go below 0, which the zero check in LifeCheck relies on.
        BuildLife = Mathf.Max(BuildLife, 0);
       
    }

    public void TriggerEnter(Transform other)
    {
        // Ignores anything not tagged Bullet1, and any building already at FiveDestroy.
        if ((other.tag.CompareTo("Bullet1") == 0) && BuildDestroy != BuildState.FiveDestroy)
		{
            BB = (Bullet)other.gameObject.GetComponent("Bullet");
			if (BuildKind != 0) {
                // Side 0 takes hits from anyone. Otherwise the bullet's owner must differ in
                // parity from the side. For example, owner 1 on side 2 gives 1 against 0 and deals
                // damage, while owner 1 on side 1 does not.
                if ((BuildZY == 0) || ((BB.bullet_belongto_tank % 2) != (BuildZY % 2)))
                {
                    // Damage per bullet_kind: 0→5, 1→10, 2→5, 3→3, 5→1, 5.5→15. Any other kind
                    // deals none, but LifeCheck still runs.
                    if (BB.bullet_kind == 0)
                    {
                        BuildLifeChange(-5);
                    }
                    else if (BB.bullet_kind == 1)
                    {
                        BuildLifeChange(-10);
                    }
                    else if (BB.bullet_kind == 2f)
                    {
                        BuildLifeChange(-5);
                    }
                    else if (BB.bullet_kind == 3)
                    {
                        BuildLifeChange(-3);
                    }
                    else if (BB.bullet_kind == 5)
                    {
                        BuildLifeChange(-1);
                    }
                    else if (BB.bullet_kind == 5.5f)
                    {
                        BuildLifeChange(-15);
                    }

                    if (BuildZY == 1)
                    {
                        Boss_TS1.Instance.Player_Build_TS1();
                    }
                    // Only hits from owner 1 mark a side-2 building as the current target.
                    if (BuildZY == 2 && BB.bullet_belongto_tank == 1)
                    {
                        Challenge.Instance.EnemyBuild_HitNow = GetComponent<Build>();
                    }
                    LifeCheck();    
                } 
			}
			// Kinds 1, 2, 5, 5.5 and 10 are left alive, and all others are destroyed here. Kind 3
			// skips the hit effect, while the rest spawn it only when on camera. This runs whether
			// or not damage was dealt.
			if (BB.bullet_kind != 5 && BB.bullet_kind != 5.5f && BB.bullet_kind != 10 && BB.bullet_kind != 1f && BB.bullet_kind != 2f)
			{
				if (BB.bullet_kind != 3f)
				{
					if (Camera_0.Instance.InCamera (transform)) {
						Instantiate (TX_Manage.Instance.TX_Build_Hit, other.transform.position, other.transform.rotation);
					}
					
				}
				Destroy (other.gameObject);
			}
		}
	}
}

/*
 * Spawns minimap icons as children of this object, one for each tracked Transform.
 */
using UnityEngine;

public class WarUI_MiniMap : MonoBehaviour {
	public static WarUI_MiniMap Instance;
    Transform this_transform;
    public WarUI_MiniMapBMP MM_BMP;
    WarUI_MiniMapBMP mm_bmp_clone;

	
	void Awake () {
		Instance = this;
	}

	// Use this for initialization
	void Start () {
        this_transform = transform;
    }

    // Update is called once per frame
    void Update () {
	
	}

    /// <summary>
    /// The kind and master are set on the prefab before Instantiate so that the clone copies them.
    /// This_transform is only set in Start, so calls must come after it.
    /// </summary>
    public void MM_ADD(int kind, Transform master)
    {
        MM_BMP.MM_Kind = kind;
        MM_BMP.MM_Master = master;
        mm_bmp_clone = Instantiate(MM_BMP, this_transform.position, this_transform.rotation) as WarUI_MiniMapBMP;

        mm_bmp_clone.transform.parent = this_transform;
    }
}

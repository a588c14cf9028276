/*
 * Draws one minimap icon that follows its master Transform relative to Main_Mass on the ground
 * plane.
 */
using UnityEngine;

public class WarUI_MiniMapBMP : MonoBehaviour
{
    public int MM_Kind;
    public Transform MM_Master;

	public UISprite MM;
	public UIWidget MM_widget;

    Transform this_transform;

    // Use this for initialization
    void Start()
    {
        this_transform = transform;

		MM = this_transform.GetComponent<UISprite>();
		MM_widget = MM.GetComponent<UIWidget>();

		this_transform.localScale = new Vector3(1f, 1f, 1f);

        // Only kind 1 gets the tank sprite, depth 11 and a 25 by 28 rect; any other kind keeps the
        // prefab's sprite settings.
        switch (MM_Kind)
        {
		case 1: 
			MM.spriteName = "tank1";
			MM.depth = 11;
			MM_widget.SetRect(0f,0f,25f,28f);
			break; 
        }
    }

    float x;
    float y;
    // Update is called once per frame
    void Update()
    {
        // The offset is taken on the X/Z ground plane from Main_Mass to the master.
        x = MM_Master.transform.position.x - Main.Instance.Main_Mass.position.x;
        y = MM_Master.transform.position.z - Main.Instance.Main_Mass.position.z;

        // World z maps to icon x, scaled by 9.8, and world x maps to icon y, negated and scaled by
        // 5.5. Example: an offset of x 2 and z 1 places the icon at (9.8, -11).
        this_transform.localPosition = new Vector3(y * 9.8f, -x * 5.5f, 0);
    }
}

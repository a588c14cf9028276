/*
 * Shows player1's reload state with three glow pieces. bl, the remaining fire time divided by its
 * maximum, picks which piece shows and how strongly.
 */
using UnityEngine;

public class PlayerJD2_Guang : MonoBehaviour 
{
	public Player1 player1;//装弹时长-装备时长*100%
	public Transform guang1;
	public Transform guang2;
	public Transform guang3;
    public float firetime;
    public float firetime0;
	public float bl;
    Vector3 sca;
    void Start()
    {
        sca = guang1.transform.localScale;
    }

	// Update is called once per frame
	void Update () 
	{
        firetime = Mathf.Max(0, player1.tank_firetime);
        firetime0 = player1.tank_firetime_0;
        // bl is 1 when firetime equals firetime0 and 0 once it has run out.
        bl = firetime / firetime0;
        
        if(bl >= 0.4f&&bl <= 1)
        {
            guang3.renderer.material.SetColor("_TintColor", new Color(1f, 1, 1, 1));
            guang1.renderer.material.SetColor("_TintColor", new Color(1f, 1, 1, 0));
            guang2.renderer.material.SetColor("_TintColor", new Color(1f, 1, 1, 0));
        }
        else if(bl >= 0.2f&&bl < 0.4f)
        {
            // Between 0.2 and 0.4, guang3 fades in as bl rises while guang1 fades out and
            // stretches. At bl 0.3, both alphas are 0.5 and guang1's y scale is 1 + 0.5 * 6 = 4
            // times its original.
            guang3.renderer.material.SetColor("_TintColor", new Color(1f, 1, 1, (bl-0.2f)/0.2f));
            guang2.renderer.material.SetColor("_TintColor", new Color(1f, 1, 1, 0));
            guang1.renderer.material.SetColor("_TintColor", new Color(1f, 1, 1, 1-(bl - 0.2f) / 0.2f));
            guang1.transform.localScale = new Vector3(sca.x, sca.y * (1 + (bl -0.2f)/0.2f * 6), sca.z);
        }
        else if(bl >= 0&&bl < 0.2f)
        {
            guang3.renderer.material.SetColor("_TintColor", new Color(1f, 1, 1, 0));
            // Multiplying the Color by 0.8 scales every channel, so bl 0 gives (0.8, 0.8, 0.8,
            // 0.8).
            guang2.renderer.material.SetColor("_TintColor", new Color(1f, 1, 1, (1-bl / 0.2f))*0.8f);
            guang1.renderer.material.SetColor("_TintColor", new Color(1f, 1, 1, bl / 0.2f));
        }
	}
}

/*
 * Drives one on-screen thumbstick knob from touches, keeping it within about 0.1 of the point
 * where it starts. Each Update first steps the glow sprite's fade or pulse according to
 * YG1_Light_0. Then, unless Main.Instance.Main_Pause is set, it runs MobileInput1, which picks
 * which of the first two touches owns the knob, moves the knob toward that finger, and snaps it
 * home when the finger strays past 0.25 or lifts. Positions are compared with touch coordinates
 * divided by the screen size, so m_1 and the knob live in 0..1 screen fractions, with vertical
 * offsets scaled by Main.Instance.Main_BL for the distance tests. DesktopInput1 offers the same
 * clamping for keyboard and mouse.
 */
using UnityEngine;

public class Touch1 : MonoBehaviour {

    public Transform YG_1;
    /// <summary>
    /// Set true in any frame where the owning finger is within 0.25 of centre; an Ended phase
    /// resets the knob only while it is still false.
    /// </summary>
    private bool YG1;
    /// <summary>
    /// Distance from pos1 to pos2, recomputed after input in each Update; DesktopInput1 drags the
    /// knob with the mouse only while this is at most 0.2.
    /// </summary>
    public float dist1;
    /// <summary>
    /// Zeroed at the start of every Update, so each distance test against it measures the plain
    /// length of a touch's offset from m_1.
    /// </summary>
    private Vector3 pos1;
    private Vector3 pos2;
    public Transform YG1_Light;
    public bool YG1_Light_0;
    /// <summary>
    /// Set when the owning finger strays past 0.25. While set, Began, Moved, Stationary and
    /// Canceled handling is skipped, and only the Ended release clears it.
    /// </summary>
    private bool SS;
    private float touch_x1;
    private float touch_y1;
    private float x;
    private float y;
    /// <summary>
    /// Centre of the knob's travel, captured from the starting position in Start; every offset and
    /// every snap-back uses it.
    /// </summary>
    public Vector3 m_1=new Vector3();
    /// <summary>
    /// Horizontal half-width allowed at the current height, sqrt(|0.01 - dy²|): 0.1 on the centre
    /// line and 0 at dy = ±0.1.
    /// </summary>
    public float rx1 = 0.1f;
    /// <summary>
    /// Vertical clamp half-height around m_1.y; together with rx1 it bounds the knob to a disc of
    /// radius 0.1, stretched horizontally by Main_BL where that factor is applied.
    /// </summary>
    public float ry1 = 0.1f;
    private bool YG1_0 = true;
    /// <summary>
    /// Index of the touch that owns the knob; 4 means no owner, since only indices 0 and 1 are ever
    /// examined.
    /// </summary>
    private int j=4;
	void Start () {
        // Scales by the swapped screen sides: a 1920×1080 screen gives x = 1080/4000 = 0.27 and y
        // = 1920/4000 = 0.48.
        transform.localScale = new Vector3(Screen.height / 4000.0f, Screen.width / 4000.0f,0);
        YG_1.localScale = new Vector3(Screen.height / 2800.0f, Screen.width / 2800.0f, 0);
        // Starts the glow fully opaque, so with no touch the first Updates fade it out by 0.08 per
        // frame.
        YG1_Light.guiTexture.color = new Color(YG1_Light.guiTexture.color.r, YG1_Light.guiTexture.color.g, YG1_Light.guiTexture.color.b, 1.0f);
        Input.multiTouchEnabled = true;
        // Must be captured before any input handling, as every offset and reset is measured from
        // this point.
        m_1 = transform.position;
	}
	
    /// <summary>
    /// Runs once per unpaused Update. A Began near the knob claims ownership, and j then tracks
    /// that finger across frames until its Ended phase arrives in a frame where YG1 stayed false.
    /// </summary>
    void MobileInput1()
    {
        // Cleared every frame so the Ended check below sees only this frame's in-range reports.
        YG1 = false;
        if (Input.touchCount > 0)
        {
            // A lifted finger drops out of the touches the frame after its Ended, and an owner behind
            // it moves down to the last index.
            if (j != 4 && j >= Input.touchCount)
                j = Input.touchCount - 1;
            // Only the first two touches are scanned, and the owner's phase handling runs on each
            // pass, so with two touches it repeats twice in a frame.
            for (int i = 0; i < 2 && i < Input.touchCount; i++)
            {
                if (SS == false)
                {
                    if (Input.touches[i].phase == TouchPhase.Began)
                    {
                        // The vertical offset is multiplied by Main_BL before the length is taken;
                        // 0.25 is the radius within which a new touch grabs the knob.
                        if (Vector2.Distance(new Vector2(pos1.x, pos1.y), new Vector2(Input.touches[i].position.x / Screen.width - m_1.x, (Input.touches[i].position.y / Screen.height - m_1.y) * Main.Instance.Main_BL)) <= 0.25f)
                        {
                            j = i;
                            // Inside 0.1 the knob follows the finger directly; between 0.1 and
                            // 0.25 it is pinned to the rim.
                            if (Vector2.Distance(new Vector2(pos1.x, pos1.y), new Vector2(Input.touches[j].position.x / Screen.width - m_1.x, (Input.touches[j].position.y / Screen.height - m_1.y) * Main.Instance.Main_BL)) <= 0.1f)
                            {
                                // Example: a vertical offset of 0.06 gives |0.01 - 0.0036| =
                                // 0.0064, and its root, 0.08, becomes the horizontal half-width at
                                // that height.
                                rx1 = ZS1(0.01f - ZS1(Input.touches[j].position.y / Screen.height - m_1.y) * ZS1(Input.touches[j].position.y / Screen.height - m_1.y));
                                if (rx1 != 0)
                                {
                                    rx1 = ZS1(Mathf.Sqrt(rx1));
                                }
                                // Clamps x to m_1.x ± rx1·Main_BL and y to m_1.y ± ry1, and fixes
                                // z at 30.
                                transform.position = new Vector3(Mathf.Max(Mathf.Min(Input.touches[j].position.x / Screen.width, m_1.x + rx1*Main.Instance.Main_BL), m_1.x - rx1 * Main.Instance.Main_BL), Mathf.Max(Mathf.Min(Input.touches[j].position.y / Screen.height, m_1.y + ry1), m_1.y - ry1), 30);
                            }
                            else
                            {
                                // Each JS call returns the finger's point on the 0.1 rim.
                                transform.position = new Vector3(m_1.x + JS(Input.touches[j].position.x, Input.touches[j].position.y).x, m_1.y + JS(Input.touches[j].position.x, Input.touches[j].position.y).y / Main.Instance.Main_BL, transform.position.z);
                            }


                            YG1_Light_0 = true;
                            YG1 = true;
                            if (YG1_0 == true)
                            {
                                YG1_0 = false;
                            }
                        }

                    }
                    // With no owner there is nothing to track, so the phase checks below are
                    // skipped.
                    if (j == 4)
                        continue;
                    // Moved within 0.25 keeps tracking; beyond it the knob drops back to centre
                    // and SS locks out further handling until release.
                    if (Input.touches[j].phase == TouchPhase.Moved)
                    {
                        if (Vector2.Distance(new Vector2(pos1.x, pos1.y), new Vector2(Input.touches[j].position.x / Screen.width - m_1.x, (Input.touches[j].position.y / Screen.height - m_1.y) * Main.Instance.Main_BL)) <= 0.25f)

                        {
                            YG1_Light_0 = true;
                            YG1 = true;
                            rx1 = ZS1(0.01f - ZS1(Input.touches[j].position.y / Screen.height - m_1.y) * ZS1(Input.touches[j].position.y / Screen.height - m_1.y));
                            if (rx1 != 0)
                            {
                                rx1 = ZS1(Mathf.Sqrt(rx1));
                            }

                            if (Vector2.Distance(new Vector2(pos1.x, pos1.y), new Vector2(Input.touches[j].position.x / Screen.width - m_1.x, (Input.touches[j].position.y / Screen.height - m_1.y) * Main.Instance.Main_BL)) <= 0.1f)
                            {
                                // Steps from the centre toward the finger by at most 0.1 in
                                // unscaled screen fractions, so a finger 0.05 from centre gets the
                                // knob right under it.
                                Vector2 v2 = Vector2.MoveTowards(new Vector2(m_1.x, m_1.y), new Vector2(Input.touches[j].position.x / Screen.width, Input.touches[j].position.y / Screen.height), 0.1f);
                                transform.position = new Vector3(v2.x, v2.y, transform.position.z);
                                // Stored so a later JS call with zero vertical offset returns
                                // these values.
                                x = transform.position.x - m_1.x;
                                y = transform.position.y / Main.Instance.Main_BL - m_1.x;
                            }
                            else
                            {
                                transform.position = new Vector3(m_1.x + JS(Input.touches[j].position.x, Input.touches[j].position.y).x, m_1.y + JS(Input.touches[j].position.x, Input.touches[j].position.y).y / Main.Instance.Main_BL, transform.position.z);
                            }
                        }
                        else
                        {
                            // Straying past 0.25 returns the knob to m_1 and switches the glow to
                            // its fade.
                            transform.position = m_1;
                            YG1_Light_0 = false;
                            SS = true;
                            YG1_0 = true;
                        }
                    }
                    // A finger held still leaves the knob in place if it is in range; otherwise it
                    // releases the knob the same way as a stray move.
                    if (Input.touches[j].phase == TouchPhase.Stationary)
                    {
                        if (Vector2.Distance(new Vector2(pos1.x, pos1.y), new Vector2(Input.touches[j].position.x / Screen.width - m_1.x, (Input.touches[j].position.y / Screen.height - m_1.y) * Main.Instance.Main_BL)) <= 0.25f)
                        {

                            YG1 = true;
                            YG1_Light_0 = true;
                        }
                        else
                        {
                            transform.position = m_1;
                            YG1_Light_0 = false;
                            SS = true;
                            YG1_0 = true;
                        }
                    }
                    // Canceled is handled exactly like Stationary: it keeps the knob in range and
                    // releases it otherwise.
                    if (Input.touches[j].phase == TouchPhase.Canceled)
                    {
                        if (Vector2.Distance(new Vector2(pos1.x, pos1.y), new Vector2(Input.touches[j].position.x / Screen.width - m_1.x, (Input.touches[j].position.y / Screen.height - m_1.y) * Main.Instance.Main_BL)) <= 0.25f)
                        {

                            YG1 = true;
                            YG1_Light_0 = true;
                        }
                        else
                        {
                            transform.position = m_1;
                            YG1_Light_0 = false;
                            SS = true;
                            YG1_0 = true;
                        }
                    }
                }
                // Checked outside the SS gate, so an owner that strayed is still released here.
                if (Input.touches[j].phase == TouchPhase.Ended && Input.touches[j].phase != TouchPhase.Canceled)
                {
                    if (YG1 == false)
                    {
                        transform.position = m_1;
                        YG1_Light_0 = false;
                        YG1_0 = true;
                        SS = false;
                        // Back to no owner with SS cleared, so the next Began near the knob can
                        // claim it.
                        j = 4;
                    }
                }
            }

        }
    }
    /// <summary>
    /// Keyboard and mouse counterpart of MobileInput1. It clamps the current position first, then
    /// applies this call's key step, which is clamped on the next call.
    /// </summary>
    void DesktopInput1()
    {

        // Same half-width formula as the touch path, but taken from the knob's own height; the
        // clamp just below does not scale rx1 by Main_BL.
        rx1 = ZS1(0.01f - ZS1(transform.position.y - m_1.y) * ZS1(transform.position.y - m_1.y));
        if (rx1 != 0)
        {
            rx1 = ZS1(Mathf.Sqrt(rx1));
        }
        transform.position = new Vector3(Mathf.Max(Mathf.Min(transform.position.x, m_1.x + rx1), m_1.x - rx1), Mathf.Max(Mathf.Min(transform.position.y, m_1.y + ry1), m_1.y - ry1), 30);
        // Two-key combinations are tested before single keys, so D with W moves diagonally by
        // 0.001 on each axis per call.
        if (Input.GetKey(KeyCode.D) && Input.GetKey(KeyCode.W))
        {
            transform.Translate(new Vector3(0.001f, 0.001f, 0));
        }
        else if (Input.GetKey(KeyCode.D) && Input.GetKey(KeyCode.S))
        {
            transform.Translate(new Vector3(0.001f, -0.001f, 0));
        }
        else if (Input.GetKey(KeyCode.A) && Input.GetKey(KeyCode.S))
        {
            transform.Translate(new Vector3(-0.001f, -0.001f, 0));
        }
        else if (Input.GetKey(KeyCode.A) && Input.GetKey(KeyCode.W))
        {
            transform.Translate(new Vector3(-0.001f, 0.001f, 0));
        }
        else if (Input.GetKey(KeyCode.D))
        {
            transform.Translate(new Vector3(0.001f, 0, 0));
        }
        else if (Input.GetKey(KeyCode.A))
        {
            transform.Translate(new Vector3(-0.001f, 0, 0));
        }
        else if (Input.GetKey(KeyCode.W))
        {
            transform.Translate(new Vector3(0f, 0.001f, 0));
        }
        else if (Input.GetKey(KeyCode.S))
        {
            transform.Translate(new Vector3(0, -0.001f, 0));
        }

        float x1 = Input.GetAxis("Mouse X");
        float y1 = Input.GetAxis("Mouse Y");
        // Mouse input acts only when the pointer moved. A held left button with dist1 at most 0.2
        // drags the knob, and any other movement snaps it home.
        if (x1 != 0 || y1 != 0)
        {
            if (Input.GetMouseButton(0) && dist1 <= 0.2f)
            {
                YG1_Light_0 = true;
                if (YG1_0 == true)
                {
                    YG1_0 = false;
                }
                // Drag distance is the mouse axis times the frame time, so speed does not depend
                // on frame rate.
                transform.Translate(new Vector3(x1 * Time.deltaTime, +y1 * Time.deltaTime, 0));

                rx1 = ZS1(0.01f - ZS1(transform.position.y - m_1.y) * ZS1(transform.position.y - m_1.y));
                if (rx1 != 0)
                {
                    rx1 = ZS1(Mathf.Sqrt(rx1));
                }
                // Re-clamped after the drag, this time with rx1 scaled by Main_BL as in the touch
                // path.
                transform.position = new Vector3(Mathf.Max(Mathf.Min(transform.position.x, m_1.x + rx1 * Main.Instance.Main_BL), m_1.x - rx1 * Main.Instance.Main_BL), Mathf.Max(Mathf.Min(transform.position.y, m_1.y + ry1), m_1.y - ry1), 30);

            }

            else
            {
                transform.position = m_1;
                YG1_0 = true;
                YG1_Light_0 = false;
            }
        }
    }
	/// <summary>
	/// Projects the touch offset onto the 0.1 circle, using y = ±sqrt(0.01 / (1 + (tx/ty)²)) and x
	/// = tx*y/ty. An offset of (0.3, 0.4) gives r2 = 0.01 / 1.5625 = 0.0064, so y = 0.08 and x =
	/// 0.06. When ty is zero the stored x, y are left unchanged and returned.
	/// </summary>
	Vector2 JS(float touch_x1, float touch_y1)
    {
        float touch_x = touch_x1 / Screen.width-m_1.x;
        float touch_y = touch_y1 / Screen.height - m_1.y;
        if (touch_y != 0)
        {
            // Equals 0.01·ty²/(tx²+ty²), the squared height of the point at distance 0.1 along the
            // offset's direction.
            float r2 = 1 + touch_x * touch_x / (touch_y * touch_y);
            r2 = 0.01f / r2;
            // The square root is non-negative, so the offset's sign picks above or below centre.
            if (touch_y > 0)
            {
                y = Mathf.Sqrt(r2);
            }
            else
            {
                y = -Mathf.Sqrt(r2);
            }
            // Keeps the offset's slope, so the point lies on the circle along the finger's
            // direction.
            x = touch_x * y / touch_y;
        }
        return new Vector2(x, y);
    }
	void Update ()
    {
    // With the glow off, alpha drops 0.08 per frame while above zero; starting from 1.0, the 13th
    // step leaves it at -0.04, below the test.
    if (YG1_Light_0 == false)
        {
            if (YG1_Light.guiTexture.color.a > 0)
            {
                
                YG1_Light.guiTexture.color = new Color(YG1_Light.guiTexture.color.r, YG1_Light.guiTexture.color.g, YG1_Light.guiTexture.color.b, YG1_Light.guiTexture.color.a - 0.08f);
                
            }
        }
        if (YG1_Light_0 == true)
        {

            // With the glow on, alpha swings around 0.5. From 1.0 it falls by 0.111 to about 0.445
            // in five frames, then alternates between about 0.556 and 0.445 while the scale
            // switches between 3 and 2.8, which makes the glow pulse. At exactly 0.5 neither
            // branch runs.
            if (YG1_Light.guiTexture.color.a > 0.5f)
            {
                YG1_Light.guiTexture.color = new Color(YG1_Light.guiTexture.color.r, YG1_Light.guiTexture.color.g, YG1_Light.guiTexture.color.b, YG1_Light.guiTexture.color.a - 0.111f);
                YG1_Light.localScale = new Vector3(3*1,3*1, 0);
            }
            else if (YG1_Light.guiTexture.color.a < 0.5f)
            {
                YG1_Light.guiTexture.color = new Color(YG1_Light.guiTexture.color.r, YG1_Light.guiTexture.color.g, YG1_Light.guiTexture.color.b, YG1_Light.guiTexture.color.a + 0.111f);
                YG1_Light.localScale = new Vector3(2.8f*1,2.8f*1, 0);
            }
        }
        pos1 = new Vector3(0, 0, 0);
        // While Main_Pause is set, the knob stays wherever it is, though the glow above still
        // animates.
        if(Main.Instance.Main_Pause==false)
        MobileInput1();
        dist1 = Vector2.Distance(new Vector2(pos1.x, pos1.y), new Vector2(pos2.x, pos2.y));


        
	}
    /// <summary>
    /// Absolute value, the same result as Mathf.Abs; it keeps the half-width root's argument
    /// non-negative.
    /// </summary>
    float ZS1(float x)
    {
        if (x >= 0)
            return x;
        else
            return -x;
    }

    void OnGUI()
    {
        // Draws j and SS joined with no separator, for example "j1:4False" when no finger owns the
        // knob.
        GUI.Label(new Rect(500, 300, Screen.width, Screen.height), "j1:" + j+SS);
    }
}

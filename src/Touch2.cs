/*
 * Drives a second on-screen thumbstick knob from touches, clamped to about 0.1 around its starting
 * point m_2. Each Update animates the glow sprite from YG2_Light_0, then, unless
 * Main.Instance.Main_Pause is set, calls MobileInput2. Unlike Touch1, a Began phase is handled
 * even while SS is set: it reassigns the owner from touches 0 and 1, whichever touch began. Moved,
 * Stationary and Canceled are handled as one exclusive chain, and only while SS is clear.
 * DesktopInput2 gives the same clamping for numeric-keypad keys and mouse drags.
 */
using UnityEngine;

public class Touch2 : MonoBehaviour {

    public Transform YG_2;
    /// <summary>
    /// True in a frame where the owning finger was seen within 0.25 of centre; the Ended release
    /// below acts only while it is false.
    /// </summary>
    private bool YG2;
    /// <summary>
    /// Distance from pos1 to pos2, refreshed after input in each Update; DesktopInput2 allows mouse
    /// drags only while it is at most 0.2.
    /// </summary>
    public float dist2;
    /// <summary>
    /// Zeroed at the start of each Update, so distance tests against it give the length of a
    /// touch's offset from m_2.
    /// </summary>
    private Vector3 pos1;
    private Vector3 pos2;
    public Transform YG2_Light;
    public bool YG2_Light_0;
    /// <summary>
    /// Set once the owner strays beyond 0.25. While set, Moved, Stationary and Canceled are ignored
    /// until the owner's Ended clears it; a Began can still reposition the knob.
    /// </summary>
    private bool SS;
    private float touch_x1;
    private float touch_y1;
    private float x;
    private float y;
    /// <summary>
    /// Centre of travel, taken from the starting position in Start; offsets, clamps and snap-backs
    /// are all relative to it.
    /// </summary>
    public Vector3 m_2 = new Vector3();
    /// <summary>
    /// Horizontal half-width at the current height, sqrt(|0.01 - dy²|), which is 0.1 at dy = 0 and
    /// 0 at dy = ±0.1.
    /// </summary>
    public float rx2 = 0.1f;
    /// <summary>
    /// Vertical half-height of the clamp box around m_2.y.
    /// </summary>
    public float ry2 = 0.1f;
    private bool YG2_0 = true;
    /// <summary>
    /// Index of the owning touch; 4 marks no owner, since only touches 0 and 1 are looked at.
    /// </summary>
    private int j = 4;
	void Start () {
        // The x scale follows screen height and the y scale screen width: 1080/4000 = 0.27 and
        // 1920/4000 = 0.48 on a 1920×1080 screen.
        transform.localScale = new Vector3(Screen.height / 4000.0f, Screen.width / 4000.0f, 0);
        YG_2.localScale = new Vector3(Screen.height / 2800.0f, Screen.width / 2800.0f, 0);
        // Opaque at start, so the glow fades out over the first frames unless a finger grabs the
        // knob.
        YG2_Light.guiTexture.color = new Color(YG2_Light.guiTexture.color.r, YG2_Light.guiTexture.color.g, YG2_Light.guiTexture.color.b, 1.0f);
        Input.multiTouchEnabled = true;
        // Captured once here, before any input runs; all later offsets depend on it.
        m_2 = transform.position;
	}
	
    /// <summary>
    /// Runs in each unpaused Update. A Began near the knob sets j, and the owner's later phases
    /// drive the knob until an Ended arrives in a frame where YG2 is still false.
    /// </summary>
    void MobileInput2()
    {
        // Cleared every frame so the release test sees only this frame's in-range reports.
        YG2 = false;
        if (Input.touchCount > 0)
        {
            // A lifted finger drops out of the touches the frame after its Ended, and an owner behind
            // it moves down to the last index.
            if (j != 4 && j >= Input.touchCount)
                j = Input.touchCount - 1;
            // Only touches 0 and 1 are scanned; the owner's phases are re-examined on each pass,
            // so they are processed twice when two touches are down.
            for (int i = 0; i < 2 && i < Input.touchCount; i++)
            {
                // Any touch beginning triggers a fresh ownership check of both touches, even while
                // SS is set.
                if (Input.touches[i].phase == TouchPhase.Began)
                {
                    // The vertical offset is scaled by Main_BL before the length is compared with
                    // the 0.25 grab radius.
                    if (Vector2.Distance(new Vector2(pos1.x, pos1.y), new Vector2(Input.touches[0].position.x / Screen.width - m_2.x, (Input.touches[0].position.y / Screen.height - m_2.y) * Main.Instance.Main_BL)) <= 0.25f)
                    {
                        j = 0;
                    }
                    // Checked after touch 0, so when both touches are within 0.25 the second one
                    // wins and j becomes 1.
                    if (Input.touchCount > 1 && Vector2.Distance(new Vector2(pos1.x, pos1.y), new Vector2(Input.touches[1].position.x / Screen.width - m_2.x, (Input.touches[1].position.y / Screen.height - m_2.y) * Main.Instance.Main_BL)) <= 0.25f)
                    {
                        j = 1;
                    }
                    // If neither touch is near and no earlier owner exists, this pass does
                    // nothing; with an earlier owner, j keeps it and the knob is placed from that
                    // finger.
                    if (j == 4)
                        continue;

                    // Within 0.1 the knob follows the finger inside the clamp; farther out it sits
                    // on the rim.
                    if (Vector2.Distance(new Vector2(pos1.x, pos1.y), new Vector2(Input.touches[j].position.x / Screen.width - m_2.x, (Input.touches[j].position.y / Screen.height - m_2.y) * Main.Instance.Main_BL)) <= 0.1f)
                    {
                        // For a vertical offset of 0.06: |0.01 - 0.0036| = 0.0064, whose root
                        // gives a half-width of 0.08.
                        rx2 = ZS2(0.01f - ZS2(Input.touches[j].position.y / Screen.height - m_2.y) * ZS2(Input.touches[j].position.y / Screen.height - m_2.y));
                        if (rx2 != 0)
                        {
                            rx2 = ZS2(Mathf.Sqrt(rx2));
                        }
                        // Clamps x to m_2.x ± rx2·Main_BL and y to m_2.y ± ry2, with z fixed at
                        // 30.
                        transform.position = new Vector3(Mathf.Max(Mathf.Min(Input.touches[j].position.x / Screen.width, m_2.x + rx2 * Main.Instance.Main_BL), m_2.x - rx2 * Main.Instance.Main_BL), Mathf.Max(Mathf.Min(Input.touches[j].position.y / Screen.height, m_2.y + ry2), m_2.y - ry2), 30);
                    }
                    else
                    {
                        // Each JS call yields the finger's point on the 0.1 rim.
                        transform.position = new Vector3(m_2.x + JS(Input.touches[j].position.x, Input.touches[j].position.y).x, m_2.y + JS(Input.touches[j].position.x, Input.touches[j].position.y).y / Main.Instance.Main_BL, transform.position.z);
                    }

                    YG2_Light_0 = true;
                    YG2 = true;
                    if (YG2_0 == true)
                    {
                        YG2_0 = false;
                    }
                }
                else if (SS == false && j != 4)
                {
                    // Only one of Moved, Stationary or Canceled is handled per pass, because these
                    // branches are an else-if chain.
                    if (Input.touches[j].phase == TouchPhase.Moved)
                    {
                        if (Vector2.Distance(new Vector2(pos1.x, pos1.y), new Vector2(Input.touches[j].position.x / Screen.width - m_2.x, (Input.touches[j].position.y / Screen.height - m_2.y) * Main.Instance.Main_BL)) <= 0.25f)

                        {
                            YG2_Light_0 = true;
                            YG2 = true;
                            rx2 = ZS2(0.01f - ZS2(Input.touches[j].position.y / Screen.height - m_2.y) * ZS2(Input.touches[j].position.y / Screen.height - m_2.y));
                            if (rx2 != 0)
                            {
                                rx2 = ZS2(Mathf.Sqrt(rx2));
                            }
                            if (Vector2.Distance(new Vector2(pos1.x, pos1.y), new Vector2(Input.touches[j].position.x / Screen.width - m_2.x, (Input.touches[j].position.y / Screen.height - m_2.y) * Main.Instance.Main_BL)) <= 0.1f)
                            {
                                // Moves from the centre toward the finger by at most 0.1, so a
                                // finger 0.05 from centre gets the knob directly under it.
                                Vector2 v2 = Vector2.MoveTowards(new Vector2(m_2.x, m_2.y), new Vector2(Input.touches[j].position.x / Screen.width, Input.touches[j].position.y / Screen.height), 0.1f);
                                transform.position = new Vector3(v2.x, v2.y, transform.position.z);
                                // Kept so JS returns these values when a later call sees a zero
                                // vertical offset.
                                x = transform.position.x - m_2.x;
                                y = transform.position.y / Main.Instance.Main_BL - m_2.x;
                            }
                            else
                            {
                                transform.position = new Vector3(m_2.x + JS(Input.touches[j].position.x, Input.touches[j].position.y).x, m_2.y + JS(Input.touches[j].position.x, Input.touches[j].position.y).y / Main.Instance.Main_BL, transform.position.z);
                            }
                        }
                        else
                        {
                            // Leaving the 0.25 radius sends the knob back to centre, starts the
                            // glow fade and sets SS.
                            transform.position = m_2;
                            YG2_Light_0 = false;
                            SS = true;
                            YG2_0 = true;
                        }
                    }
                    else if (Input.touches[j].phase == TouchPhase.Stationary)
                    {
                        // A still finger keeps its in-range report; outside 0.25 it releases the
                        // knob the same way as a stray move.
                        if (Vector2.Distance(new Vector2(pos1.x, pos1.y), new Vector2(Input.touches[j].position.x / Screen.width - m_2.x, (Input.touches[j].position.y / Screen.height - m_2.y) * Main.Instance.Main_BL)) <= 0.25f)
                        {
                            YG2 = true;
                            YG2_Light_0 = true;
                        }
                        else
                        {
                            transform.position = m_2;
                            YG2_Light_0 = false;
                            SS = true;
                            YG2_0 = true;
                        }
                    }
                    else if (Input.touches[j].phase == TouchPhase.Canceled)
                    {
                        // Canceled follows the same in-range test as Stationary.
                        if (Vector2.Distance(new Vector2(pos1.x, pos1.y), new Vector2(Input.touches[j].position.x / Screen.width - m_2.x, (Input.touches[j].position.y / Screen.height - m_2.y) * Main.Instance.Main_BL)) <= 0.25f)
                        {
                            YG2 = true;
                            YG2_Light_0 = true;
                        }
                        else
                        {
                            transform.position = m_2;
                            YG2_Light_0 = false;
                            SS = true;
                            YG2_0 = true;
                        }
                    }
                }
                // The j != 4 guard keeps the owner lookup from running without an owner; this
                // check also runs while SS is set, so a stray owner is still released.
                if (j != 4 && Input.touches[j].phase == TouchPhase.Ended && Input.touches[j].phase != TouchPhase.Canceled )  
                {
                    if (YG2 == false)
                    {
                        transform.position = m_2;
                        YG2_Light_0 = false;
                        YG2_0 = true;
                        SS = false;
                        // With no owner and SS cleared, the next nearby Began can take the knob.
                        j = 4;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Keypad and mouse counterpart of MobileInput2. It clamps the current position before applying
    /// this call's key step, so that step is clamped on the following call.
    /// </summary>
    void DesktopInput2()
    {
        // Half-width from the knob's own height; the clamp just below uses rx2 without the Main_BL
        // factor.
        rx2 = ZS2(0.01f - ZS2(transform.position.y - m_2.y) * ZS2(transform.position.y - m_2.y));
        if (rx2 != 0)
        {
            rx2 = ZS2(Mathf.Sqrt(rx2));
        }
        transform.position = new Vector3(Mathf.Max(Mathf.Min(transform.position.x, m_2.x + rx2), m_2.x - rx2), Mathf.Max(Mathf.Min(transform.position.y, m_2.y + ry2), m_2.y - ry2), 30);
        // Keypad 8, 4, 5 and 6 act as up, left, down and right; pairs are checked first, so 6 with
        // 8 steps 0.001 on both axes.
        if (Input.GetKey(KeyCode.Keypad6) && Input.GetKey(KeyCode.Keypad8))
        {
            transform.Translate(new Vector3(0.001f, 0.001f, 0));
        }
        else if (Input.GetKey(KeyCode.Keypad6) && Input.GetKey(KeyCode.Keypad5))
        {
            transform.Translate(new Vector3(0.001f, -0.001f, 0));
        }
        else if (Input.GetKey(KeyCode.Keypad4) && Input.GetKey(KeyCode.Keypad5))
        {
            transform.Translate(new Vector3(-0.001f, -0.001f, 0));
        }
        else if (Input.GetKey(KeyCode.Keypad4) && Input.GetKey(KeyCode.Keypad8))
        {
            transform.Translate(new Vector3(-0.001f, 0.001f, 0));
        }
        else if (Input.GetKey(KeyCode.Keypad6))
        {
            transform.Translate(new Vector3(0.001f, 0, 0));
        }
        else if (Input.GetKey(KeyCode.Keypad4))
        {
            transform.Translate(new Vector3(-0.001f, 0, 0));
        }
        else if (Input.GetKey(KeyCode.Keypad8))
        {
            transform.Translate(new Vector3(0f, 0.001f, 0));
        }
        else if (Input.GetKey(KeyCode.Keypad5))
        {
            transform.Translate(new Vector3(0, -0.001f, 0));
        }

        float x1 = Input.GetAxis("Mouse X");
        float y1 = Input.GetAxis("Mouse Y");
        // Mouse handling runs only in a frame where the pointer moved; a drag needs the left
        // button held and dist2 at most 0.2, otherwise the knob snaps home.
        if (x1 != 0 || y1 != 0)
        {
            if (Input.GetMouseButton(0) && dist2 <= 0.2f)
            {
                YG2_Light_0 = true;
                if (YG2_0 == true)
                {
                    YG2_0 = false;
                }
                // Moves by the mouse axis times the frame time, so drag speed does not depend on
                // frame rate.
                transform.Translate(new Vector3(x1 * Time.deltaTime, +y1 * Time.deltaTime, 0));
                rx2 = ZS2(0.01f - ZS2(transform.position.y - m_2.y) * ZS2(transform.position.y - m_2.y));
                if (rx2 != 0)
                {
                    rx2 = ZS2(Mathf.Sqrt(rx2));
                }
                // Clamped again after the drag, here scaling rx2 by Main_BL as the touch path
                // does.
                transform.position = new Vector3(Mathf.Max(Mathf.Min(transform.position.x, m_2.x + rx2 * Main.Instance.Main_BL), m_2.x - rx2 * Main.Instance.Main_BL), Mathf.Max(Mathf.Min(transform.position.y, m_2.y + ry2), m_2.y - ry2), 30);
            }
            else
            {
                transform.position = m_2;
                YG2_0 = true;
                YG2_Light_0 = false;
            }
        }
    }
    /// <summary>
    /// Places the touch direction on the 0.1 circle. An offset of (0.3, 0.4) maps to (0.06, 0.08).
    /// It leaves the stored values unchanged, and returns them, when ty is zero.
    /// </summary>
    Vector2 JS(float touch_x1, float touch_y1)
    {
        float touch_x = touch_x1 / Screen.width-m_2.x;
        float touch_y = touch_y1 / Screen.height - m_2.y;
        if (touch_y != 0)
        {
            // Gives 0.01·ty²/(tx²+ty²), the squared height of the point 0.1 from centre along the
            // offset's direction.
            float r2 = 1 + touch_x * touch_x / (touch_y * touch_y);
            r2 = 0.01f / r2;
            // The root is non-negative, so the offset's sign decides whether the point lies above
            // or below centre.
            if (touch_y > 0)
            {
                y = Mathf.Sqrt(r2);
            }
            else
            {
                y = -Mathf.Sqrt(r2);
            }
            // Scales tx by the same ratio as ty, so the returned point keeps the finger's
            // direction.
            x = touch_x * y / touch_y;
        }
        return new Vector2(x, y);
    }
	void Update ()
    {
        // While the glow is off, alpha falls 0.08 per frame until it is no longer above zero; from
        // 1.0 that takes 13 frames and ends at -0.04.
        if (YG2_Light_0 == false)
        {
            if (YG2_Light.guiTexture.color.a > 0)
            {

                YG2_Light.guiTexture.color = new Color(YG2_Light.guiTexture.color.r, YG2_Light.guiTexture.color.g, YG2_Light.guiTexture.color.b, YG2_Light.guiTexture.color.a - 0.08f);

            }
        }
        if (YG2_Light_0 == true)
        {

            // While the glow is on, alpha falls from 1.0 by 0.111 per frame to about 0.445, then
            // flips between about 0.556 and 0.445, toggling scale between 3 and 2.8 for a pulse;
            // an alpha of exactly 0.5 leaves both unchanged.
            if (YG2_Light.guiTexture.color.a > 0.5f)
            {
                YG2_Light.guiTexture.color = new Color(YG2_Light.guiTexture.color.r, YG2_Light.guiTexture.color.g, YG2_Light.guiTexture.color.b, YG2_Light.guiTexture.color.a - 0.111f);
                YG2_Light.localScale = new Vector3(3 * 1, 3 * 1, 0);
            }
            else if (YG2_Light.guiTexture.color.a < 0.5f)
            {
                YG2_Light.guiTexture.color = new Color(YG2_Light.guiTexture.color.r, YG2_Light.guiTexture.color.g, YG2_Light.guiTexture.color.b, YG2_Light.guiTexture.color.a + 0.111f);
                YG2_Light.localScale = new Vector3(2.8f * 1, 2.8f * 1, 0);
            }
        }
        pos1 = new Vector3(0, 0, 0);
        // While paused the knob is not updated, though the glow keeps animating.
        if(Main.Instance.Main_Pause==false)
        MobileInput2();
        dist2 = Vector2.Distance(new Vector2(pos1.x, pos1.y), new Vector2(pos2.x, pos2.y));   
	}
    /// <summary>
    /// Absolute value, matching Mathf.Abs; it keeps the half-width root's argument non-negative.
    /// </summary>
    float ZS2(float x)
    {
        if (x >= 0)
            return x;
        else
            return -x;
    }
    void OnGUI()
    {
        // Shows j and SS run together, for example "j2:4False" when no finger owns the knob.
        GUI.Label(new Rect(500, 350, Screen.width, Screen.height), "j2:" + j+SS);
    }
}

/*
 * Runs a match countdown and shows it as mm:ss. Each frame it lowers the remaining seconds while
 * the timer is switched on, no girl dialogue is open and challenge missions remain. It then writes
 * the text to its own GUIText, a shadow GUIText child and the War_UI rob-time label, and tints the
 * text as time runs low. At zero it ends the match through Main. It also holds routines that blend
 * a scene light and rain emission by the current minute, plus a flash that sets the light bright
 * and raises the blend speeds.
 */
using UnityEngine;

public class WarTime : MonoBehaviour {
	public static WarTime Instance;

	public bool WarTime_0;
	public float WarTime_time1;
    /// <summary>
    /// Whole minutes and leftover seconds of WarTime_time1, recomputed every frame in Update and
    /// also read by Environment.
    /// </summary>
    private int time_a;
    private int time_b;
    public GUIText guitext;
	private GUIText guitext_ying;


	public bool Environment_0 = true;
    public int Environment_ZT = 0;
    public Light Environment_Light;
    public ParticleSystem Environment_Rain;

    public Color Environment_Color_Moon = new Color(1f, 1f, 0.95f, 1f);
    public Color Environment_Color_Night = new Color(1f, 1f, 0.95f, 1f);

    private float a1;
    private Color san_0;

    /// <summary>
    /// Per-second blend rates for the light: speed for colour channels, speed1 for intensity.
    /// </summary>
    float speed = 0.01f;
    float speed1 = 0.02f;
    float san_Time;


	void Awake () {
		Instance = this;
	}

	void Start () {
		// The starting time is sent to Screen_QH before the AI check, so it is set even when this
		// object is then destroyed.
		Screen_QH.Instance.CC_Time_M = (int)WarTime_time1;
        if (!AI.Instance.AI_0)
        {
            // Destroy only takes effect at the end of the frame, so the lookups below still run.
            Destroy(gameObject);
        }

		guitext = GetComponent<GUIText>();
		guitext_ying = transform.FindChild("Time").GetComponent<GUIText>();
    }

    void Update()
    {
		if(WarTime_time1 > 0 && WarTime_0 == true && Girl_Talk.Instance.Girl_Talk_0 == false && Challenge.Instance.Challenge_MinMission > 0) {
			WarTime_time1 -= 1f*Time.deltaTime;
		}

		// Example: 125.7 seconds gives time_a 2 and time_b 125 - 120 = 5, shown as "02:05".
		time_a = (int)(WarTime_time1 / 60.0f);
        time_b = ((int)WarTime_time1) - (60 * time_a);
		if (time_a < 10 && time_b < 10)
        {
            guitext.text = "0" + time_a + ":0" + time_b;
            War_UI.Instance.robTimeLabel.text = guitext.text;
        }
        else if (time_a < 10)
        {
            guitext.text = "0" + time_a + ":" + time_b;
            War_UI.Instance.robTimeLabel.text = guitext.text;
        }
        else if (time_b < 10)
        {
            guitext.text = time_a + ":0" + time_b;
            War_UI.Instance.robTimeLabel.text = guitext.text;
        }
        else
        {
            guitext.text = time_a + ":" + time_b;
            War_UI.Instance.robTimeLabel.text = guitext.text;
        }

		guitext_ying.text = guitext.text;


		// Above 60 seconds the colour is left as it is.
		if(WarTime_time1 <= 10) {
			guitext.color = new Color (1f, 0f, 0f, 1f);
		}else if (WarTime_time1 <= 30){
			guitext.color = new Color (1f, 1f, 0f, 1f);
		}else if (WarTime_time1 <= 60){
			guitext.color = new Color (0f, 1f, 0f, 1f);
		}

		// This runs on every frame once time is at or below zero, so the result calls repeat until
		// something stops this object.
		if(WarTime_time1 <= 0) {
			if(Challenge.Instance.Challenge_0 == false ) {
				Main.Instance.Main_Result();
			}else{
				// In a challenge the match is lost only if Challenge_Result is not 1 and fewer
				// than 100 kills were made.
				if(Challenge.Instance.Challenge_Result != 1 && Challenge.Instance.Challenge_Kill < 100) {
					Main.Instance.Main_Result_False();
				}
			}
		}
	}

	void Environment () {
		// Minutes 1 to 3 of the remaining time select the rainy state 1, and any other minute
		// selects state 0.
		if(time_a <= 3 && time_a >= 1) {
			Environment_ZT = 1;
		}else{
			Environment_ZT = 0;
		}
		
		
		if(time_a <= 3 && time_a >= 1) {
			Environment_Rain.enableEmission = true;
			Environment_Rain.emissionRate = Mathf.MoveTowards(Environment_Rain.emissionRate, 500f,50f*Time.deltaTime);

			// San_Time counts down only inside this window, and when it goes negative the blend
			// rates drop to the slow values.
			san_Time -= Time.deltaTime;
			if(san_Time < 0) {
				speed1 = 0.01f;
				speed = 0.02f;
			}
		}else{
			Environment_Rain.enableEmission = true;
			Environment_Rain.emissionRate = Mathf.MoveTowards(Environment_Rain.emissionRate, 0f,50f*Time.deltaTime);
		}

		if(Environment_ZT == 0) {
			Environment_Light.intensity = Mathf.MoveTowards(Environment_Light.intensity, 1.2f,speed1*Time.deltaTime);
			// MoveTowards steps each channel by at most speed times deltaTime, so the light drifts
			// toward intensity 1.2 and the moon colour.
			Environment_Light.color = new Color(Mathf.MoveTowards(Environment_Light.color.r, Environment_Color_Moon.r, speed*Time.deltaTime),Mathf.MoveTowards(Environment_Light.color.g, Environment_Color_Moon.g, speed*Time.deltaTime),Mathf.MoveTowards(Environment_Light.color.b, Environment_Color_Moon.b, speed*Time.deltaTime),Mathf.MoveTowards(Environment_Light.color.a, Environment_Color_Moon.a, speed*Time.deltaTime));
		}
		if(Environment_ZT == 1) {
			Environment_Light.intensity = Mathf.MoveTowards(Environment_Light.intensity, 0.95f,speed1*Time.deltaTime);
			Environment_Light.color = new Color(Mathf.MoveTowards(Environment_Light.color.r, Environment_Color_Night.r, speed*Time.deltaTime),Mathf.MoveTowards(Environment_Light.color.g, Environment_Color_Night.g, speed*Time.deltaTime),Mathf.MoveTowards(Environment_Light.color.b, Environment_Color_Night.b, speed*Time.deltaTime),Mathf.MoveTowards(Environment_Light.color.a, Environment_Color_Night.a, speed*Time.deltaTime));
		}
	}

	void San() {
		// Saves the current light into san_0 and a1, then sets a bluish light at intensity 3. It
		// gives san_Time one second and raises speed1 to 8 and speed to 10, so Environment pulls
		// the light back quickly.
		Color san_1 = new Color(0.5f, 0.7f, 1f, 1f);
		san_0 = Environment_Light.color;
		a1 = Environment_Light.intensity;
		Environment_Light.color = san_1;
		Environment_Light.intensity = 3f;

		san_Time = 1;
		speed1 = 8f;
		speed = 10f;
	}
}

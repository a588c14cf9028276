/*
 * Plays one of two texture flipbooks on this object's material. Play1 or Play2 restarts from frame
 * 0, and Update shows the next frame each time accumulated time reaches 0.0525 seconds
 * (0.021/0.4). When a sequence ends, the material returns to TankUP_TX2_BMP[28], the texture also
 * set at start.
 */
using UnityEngine;

public class TankUP_TX1 : MonoBehaviour
{
	public Texture[] TankUP_TX1_BMP = new Texture[30];
	public Texture[] TankUP_TX2_BMP = new Texture[29];
	Transform this_transform;
	bool play1;
	bool play2;
	float time1;
	int no;
	void Start ()
	{
		this_transform = transform;
		this_transform.renderer.material.mainTexture = TankUP_TX2_BMP [28];
	}

	public void Play1()
	{
		no = 0;
		play1 = true;
		play2 = false;
	}
	public void Play2()
	{
		no = 0;
		play2 = true;
		play1 = false;
	}
	void Update ()
	{
		// Checked first, so play1 wins if both flags were ever set.
		if (play1) {
			time1+=Time.deltaTime;
			if(time1>=(0.021f/0.4f))
			{
				this_transform.renderer.material.mainTexture = TankUP_TX1_BMP[no];
				time1=0;
				no++;
				// 30 is one past the last index, so the rest texture is restored before an
				// out-of-range read.
				if(no==30)
				{
					this_transform.renderer.material.mainTexture = TankUP_TX2_BMP[28];
					no=0;
					play1 = false;
				}
			}

		}
		else if(play2) {
			time1+=Time.deltaTime;
			if(time1>=(0.021f/0.4f))
			{
				this_transform.renderer.material.mainTexture = TankUP_TX2_BMP[no];
				time1=0;
				no++;
				if(no==29)
				{
					this_transform.renderer.material.mainTexture = TankUP_TX2_BMP[28];
					no=0;
					play2 = false;
				}
			}		
		}
	}
}

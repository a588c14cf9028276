/*
 * Builds a burst of eight pieces. Start clones the MX effect once per MX target and gives each
 * piece a random heading and random speeds. Update then moves each Bang_1 in its own local frame
 * and spins the matching Bang_2. Li1, Li2 and Li3 hold each piece's sideways speed, upward speed
 * and spin rate, and Li2 falls by g each second, so the pieces arc up and come down.
 */
using UnityEngine;

public class Bang : MonoBehaviour {
	
	public MX Bang_Yan;
	
	public float Li1_0 ;
	public float []Li1 = new float[8];
	
	public float Li2_0 ;
	public float []Li2 = new float[8];
	public float g;
	
	public float Li3_0 ;
	public float []Li3 = new float[8];
	
	public Transform[] Bang_1 = new Transform[8];
	public Transform[] Bang_2 = new Transform[8];
	
	public Transform[] MX = new Transform[8];
	
	void Start () {
		// MX_0 and MX_Down are set on the referenced object just before each Instantiate, so each
		// of the eight clones copies a different MX target.
		Bang_Yan.MX_0 = MX[0];
		Bang_Yan.MX_Down = new Vector3(0,0,0);
		 Instantiate (Bang_Yan, transform.position, transform.rotation );
		Bang_Yan.MX_0 = MX[1];
		Bang_Yan.MX_Down = new Vector3(0,0,0);
		Instantiate (Bang_Yan, transform.position, transform.rotation );
		Bang_Yan.MX_0 = MX[2];
		Bang_Yan.MX_Down = new Vector3(0,0,0);
		Instantiate (Bang_Yan, transform.position, transform.rotation );
		Bang_Yan.MX_0 = MX[3];
		Bang_Yan.MX_Down = new Vector3(0,0,0);
		Instantiate (Bang_Yan, transform.position, transform.rotation );
		Bang_Yan.MX_0 = MX[4];
		Bang_Yan.MX_Down = new Vector3(0,0,0);
		Instantiate (Bang_Yan, transform.position, transform.rotation );
		Bang_Yan.MX_0 = MX[5];
		Bang_Yan.MX_Down = new Vector3(0,0,0);
		Instantiate (Bang_Yan, transform.position, transform.rotation );
		Bang_Yan.MX_0 = MX[6];
		Bang_Yan.MX_Down = new Vector3(0,0,0);
		Instantiate (Bang_Yan, transform.position, transform.rotation );
		Bang_Yan.MX_0 = MX[7];
		Bang_Yan.MX_Down = new Vector3(0,0,0);
		Instantiate (Bang_Yan, transform.position, transform.rotation );
		
		// The yaw is random for each piece, so each piece's local x move in Update points a
		// different way.
		Bang_1[0].transform.eulerAngles = new Vector3(0, Random.Range(0,360) ,0 );
		Bang_1[1].transform.eulerAngles = new Vector3(0, Random.Range(0,360) ,0 );
		Bang_1[2].transform.eulerAngles = new Vector3(0, Random.Range(0,360) ,0 );
		Bang_1[3].transform.eulerAngles = new Vector3(0, Random.Range(0,360) ,0 );
		Bang_1[4].transform.eulerAngles = new Vector3(0, Random.Range(0,360) ,0 );
		Bang_1[5].transform.eulerAngles = new Vector3(0, Random.Range(0,360) ,0 );
		Bang_1[6].transform.eulerAngles = new Vector3(0, Random.Range(0,360) ,0 );
		Bang_1[7].transform.eulerAngles = new Vector3(0, Random.Range(0,360) ,0 );
		
		// Integer Random.Range excludes its maximum, so Range(0,1) returns 0 and each Li1 equals
		// Li1_0.
		Li1[0] = Li1_0 + Random.Range(0,1);
		Li1[1] = Li1_0 + Random.Range(0,1);
		Li1[2] = Li1_0 + Random.Range(0,1);
		Li1[3] = Li1_0 + Random.Range(0,1);
		Li1[4] = Li1_0 + Random.Range(0,1);
		Li1[5] = Li1_0 + Random.Range(0,1);
		Li1[6] = Li1_0 + Random.Range(0,1);
		Li1[7] = Li1_0 + Random.Range(0,1);
		
		// Adds an integer from -1 to 2; with Li2_0 of 5, a piece starts at 4 to 7.
		Li2[0] = Li2_0 + Random.Range(-1,3);
		Li2[1] = Li2_0 + Random.Range(-1,3);
		Li2[2] = Li2_0 + Random.Range(-1,3);
		Li2[3] = Li2_0 + Random.Range(-1,3);
		Li2[4] = Li2_0 + Random.Range(-1,3);
		Li2[5] = Li2_0 + Random.Range(-1,3);
		Li2[6] = Li2_0 + Random.Range(-1,3);
		Li2[7] = Li2_0 + Random.Range(-1,3);
		
		// The spin offset is an integer from -2 to 1 added to Li3_0.
		Li3[0] = Li3_0 + Random.Range(-2,2);
		Li3[1] = Li3_0 + Random.Range(-2,2);
		Li3[2] = Li3_0 + Random.Range(-2,2);
		Li3[3] = Li3_0 + Random.Range(-2,2);
		Li3[4] = Li3_0 + Random.Range(-2,2);
		Li3[5] = Li3_0 + Random.Range(-2,2);
		Li3[6] = Li3_0 + Random.Range(-2,2);
		Li3[7] = Li3_0 + Random.Range(-2,2);
		
	}
	
	void Update () {
		// Per-frame gravity: with Li2 at 7 and g at 9.8, the upward speed is -2.8 after one
		// second, so the piece is sinking by then.
		Li2[0] -= g * Time.deltaTime;
		Li2[1] -= g * Time.deltaTime;
		Li2[2] -= g * Time.deltaTime;
		Li2[3] -= g * Time.deltaTime;
		Li2[4] -= g * Time.deltaTime;
		Li2[5] -= g * Time.deltaTime;
		Li2[6] -= g * Time.deltaTime;
		Li2[7] -= g * Time.deltaTime;
		
		for ( int i = 0; i < 8 ; i++ ){
		Bang_1[i].transform.Translate( Li1[i] * Time.deltaTime ,  Li2[i] * Time.deltaTime , 0 );
		Bang_2[i].transform.Rotate( Li3[i] * 50.1F * Time.deltaTime , 0 ,  Li3[i] * 50.1F * Time.deltaTime);	
		}
	}
}

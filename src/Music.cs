/*
 * Plays one background track from music1 at scene start, chosen from
 * Challenge.Instance.Challenge_MinMission; other callers can also use MusicPlay.
 */
using UnityEngine;

public class Music : MonoBehaviour {

	//  0:普通
	//  4.5：斗争
	public static Music Instance;

	public AudioSource[] music1 = new AudioSource[11];

	void Awake ()
	{
		Instance = this;
	}

	void Start () {

		if(Challenge.Instance.Challenge_MinMission == 10001)
		{
			MusicPlay(4);
		}
		else if(Challenge.Instance.Challenge_MinMission == 10002 || Challenge.Instance.Challenge_MinMission == 10003)
		{
			MusicPlay(5);
		}
		else
		{
			// C# % keeps the sign, so a negative odd value gives -1 and falls through to the
			// random choice.
			if(Challenge.Instance.Challenge_MinMission%2 == 1)
			{
				MusicPlay(0);
			}
			else
			{
				// Integer Random.Range excludes its upper bound, so this yields 4 or 5.
				int nb = Random.Range(4,6);
				MusicPlay(nb);
			}
		}
	}

	void Update () {
	
	}

	public void MusicPlay(int x)
	{
		music1[x].Play();
	}
}

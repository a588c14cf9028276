/*
 * Starts background music on load and plays sounds by a 1-based index, so Sound_Play(1) plays the
 * first entry.
 */
using UnityEngine;

public class NewUI_Music : MonoBehaviour {
	public static NewUI_Music Instance;
	public AudioSource NewPanel_BGM;
	public AudioSource []NewPanel_Sound = new AudioSource[10];
	void Awake (){
		Instance = this;
	}
	void Start () {
		NewPanel_BGM.Play();
	}
	public void Sound_Play(int i){
		NewPanel_Sound[i-1].Play();
	}
}

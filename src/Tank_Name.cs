/*
 * Sets a TextMesh label to the name of the Player1_0 or Enemy0 on its grandparent, and destroys
 * itself unless AI.Instance.AI_0 is true. Unless Ying is set, the color depends on AI_Team:
 * without teams, players are white and enemies dark red; with teams, the parity of the number
 * picks red or blue.
 */
using UnityEngine;

public class Tank_Name : MonoBehaviour {
	public TextMesh tn;
	public Player1_0 tn_p0;
	public int tn_x=0;
	public bool Ying = false;
	private Transform this_transform;
	
	void Start () {
	    this_transform = transform;
	    tn = GetComponent<TextMesh>();
		if(Main.Instance.Main_Stage_Kind<=2 && !AI.Instance.AI_0){
		    Destroy (gameObject);
		}
		if(!AI.Instance.AI_0){
		    Destroy (gameObject);
		}
		else if(AI.Instance.AI_0){
		    // The label sits two levels below its owner, so parent.parent must exist when AI_0 is
		    // true.
		    if(this_transform.parent.parent.GetComponent<Player1_0>()!=null){
		        tn.text=this_transform.parent.parent.GetComponent<Player1_0>().Player1_Name;
				if(!Ying){
		        if(!AI.Instance.AI_Team){
		            tn.color=new Color(1f,1f,1f,1f);
				}
				else{
		            // Parity is reversed between players and enemies: odd players and even enemies
		            // are red, so player 1 and enemy 2 share a color.
		            if(this_transform.parent.parent.GetComponent<Player1_0>().Player1_No%2==1){
			            tn.color=new Color(1f,0f,0f,1f);
					}
		            if(this_transform.parent.parent.GetComponent<Player1_0>().Player1_No%2==0){
			            tn.color=new Color(0f,0f,1f,1f);
		            }
				}
	            }
			}
		    if(this_transform.parent.parent.GetComponent<Enemy0>()!=null){
		        tn.text=this_transform.parent.parent.GetComponent<Enemy0>().Enemy0_name;
				if(!Ying){
		        if(!AI.Instance.AI_Team){
		            tn.color=new Color(0.6f,0f,0f,1f);
				}
				else{
		            if(this_transform.parent.parent.GetComponent<Enemy0>().Enemy0_No%2==0){
			            tn.color=new Color(1f,0f,0f,1f);
					}
		            if(this_transform.parent.parent.GetComponent<Enemy0>().Enemy0_No%2==1){
			            tn.color=new Color(0f,0f,1f,1f);
		            }
				}
				}
			}
		}
	}
	
	void Update () {
	}
}

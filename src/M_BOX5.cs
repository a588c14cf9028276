/*
 * A destructible block that starts with 10 life and spins each frame by its remaining life in
 * degrees on x and z, so it slows as it is hit. It is destroyed once life reaches 0. Only Bullet1
 * bullets from an opposing owner, as the stage kind defines it, cost it a life and are destroyed.
 */
using UnityEngine;

public class M_BOX5 : MonoBehaviour 
{	
	private Transform this_transform;
	public int m_box5_life=0;
	public int m_box5_belongto=0;
	
	void Start () 
	{ 
       this_transform=this.transform;
	   m_box5_life=10; 
	}
	
	void Update () 
	{
	 	if(m_box5_life<=0)
		{Destroy(gameObject);}
		
		this_transform.Rotate(new Vector3(m_box5_life,0,m_box5_life));
	}
	void OnTriggerEnter(Collider other) 
	{ 
	if(other.tag.CompareTo ("Bullet1") == 0)
		{
		  Bullet bullet=(Bullet)other.gameObject.GetComponent("Bullet"); 
		  // Kinds 0 and 1 only pair owner 10 against 1 or 9. Kinds 2 and 3 oppose odd and even, so
		  // owner 3 is hit by tank 4. Kind 4 counts any other owner.
		  if(Main.Instance.Main_Stage_Kind==0||Main.Instance.Main_Stage_Kind==1)
		  {
		   if(m_box5_belongto==1&&bullet.bullet_belongto_tank==10||m_box5_belongto==9&&bullet.bullet_belongto_tank==10||m_box5_belongto==10&&bullet.bullet_belongto_tank==1||m_box5_belongto==10&&bullet.bullet_belongto_tank==9)
		   {
			 m_box5_life--;
		     Destroy (other.gameObject);	
		   } 
		  }
		  if(Main.Instance.Main_Stage_Kind==2||Main.Instance.Main_Stage_Kind==3)
		  {
		   if((m_box5_belongto%2==1&&bullet.bullet_belongto_tank%2==0)||
		   (m_box5_belongto%2==0&&bullet.bullet_belongto_tank%2==1))
		   {
			 m_box5_life--;
		     Destroy (other.gameObject);	
		   }	  
		  } 
		  if(Main.Instance.Main_Stage_Kind==4)
		  {
		   if((m_box5_belongto!=bullet.bullet_belongto_tank))
		   {
			 m_box5_life--;
		     Destroy (other.gameObject);	
		   }	  
		  }	 
		}   
	}
}

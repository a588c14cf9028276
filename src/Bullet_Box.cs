/*
 * Keeps a ring of 50 pre-made Bullet0 shells and hands them out in turn.
 */
using UnityEngine;

public class Bullet_Box : MonoBehaviour {
	
	
	public static Bullet_Box  Instance;

	public Bullet0 BB0;
	public  Bullet0[] BB_Bullet0=new Bullet0[50];
	
	 Transform  this_transform;
	
	
	public int bb0;


	void Awake()
	{
	    Instance=this;
	}
	
	// Use this for initialization
	void Start ()
	{
	   
	   
	    
	    this_transform=transform;
	    for(int i=0;i<50;i++)
	    {
	      BB0.bullet_parent=this_transform;
	      // Renaming the prefab before each clone gives the clone the name BB0_i(Clone), and the
	      // next line finds the clone by that name.
	      BB0.name="BB0_"+i;
	      BB0.Bullet_USED=false;
	      Instantiate(BB0,this_transform.position,this_transform.rotation); 
	      BB_Bullet0[i]=GameObject.Find("BB0_"+i+"(Clone)").GetComponent<Bullet0>();
	    }
	   
	    
	    
	    
	    
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	
	//取子弹接口
	public Bullet0 GetBullet0()
	{
	   // The index advances before use, so the first call returns slot 1, and slot 0 follows slot
	   // 49.
	   if(bb0>=49)
	   {
	      bb0=0;
	   }
	   else 
	   {
	     bb0++;
	   }
	   
	   BB_Bullet0[bb0].Bullet_USED=true;
	   return BB_Bullet0[bb0];
	  
	}
	
	
	
}

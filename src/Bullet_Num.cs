/*
 * Updates a HUD widget each frame from the main player tank. The object named Life1_0 shows the
 * active power-up timer, and any other instance shows the remaining shot count and an icon for the
 * current bullet kind.
 */
using UnityEngine;

public class Bullet_Num : MonoBehaviour {

	public  UILabel  Bullet_Num_Text1;
	public  UISprite  Bullet_Num_BMP;
	public   UISprite itemSprite;
	public   UILabel itemTimeLabel;
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	    if(name=="Life1_0")
	    {
	    	ItemTimeShow();
	    }else
	    {
	    	int bullet_kind=Main.Instance.Main_Player_Tank0.tank_bullet_kind;
		    Bullet_Num_Text1.text=" "+Main.Instance.Main_Player_Tank0.tank_bullet_Num;
	       switch(bullet_kind)
		    {
		      // Kind 0 hides the icon and clears the count written just above. A kind without a
		      // case, such as 4, keeps the previous icon.
		      case 0:
		      Bullet_Num_BMP.spriteName=null;
		      Bullet_Num_Text1.text=string.Empty;
		      break;
		      
		      case 1:
		      Bullet_Num_BMP.spriteName="UI_icon_11";
		     
		      break;
		      case 2:
		      Bullet_Num_BMP.spriteName="UI_icon_12";
		     
		      break;
		      case 3:
		      Bullet_Num_BMP.spriteName="UI_icon_13";
		      break;
		      
		      case 5:
		       Bullet_Num_BMP.spriteName="UI_icon_15";
		      break;
		    
		    }
	    }
	    
	 }
	    
	    private void ItemTimeShow(){
		// Only one timer is shown, checked in the order tank_speedup_time, tank_fireup_time,
		// tank_dun_time. When none is above zero, both widgets are hidden and cleared, and that
		// last branch runs only while one of them is still active.
		if(Main.Instance.Main_Player_Tank0.tank_speedup_time>0){
			if(!itemSprite.gameObject.activeInHierarchy||!itemTimeLabel.gameObject.activeInHierarchy){
				itemSprite.gameObject.SetActive(true);
				itemTimeLabel.gameObject.SetActive(true);
			}
			// Sprite names 1, 2 and 5 mark which timer is running.
			itemSprite.spriteName="1";
			// Only whole seconds are shown, padded to two digits below ten: 7.8 gives 00:07 and
			// 23.4 gives 00:23.
			string time = (int)Main.Instance.Main_Player_Tank0.tank_speedup_time<10?
			"00:0"+(int)Main.Instance.Main_Player_Tank0.tank_speedup_time:"00:"+(int)Main.Instance.Main_Player_Tank0.tank_speedup_time;
			itemTimeLabel.text = time;
		}else if(Main.Instance.Main_Player_Tank0.tank_fireup_time>0){
			if(!itemSprite.gameObject.activeSelf&&!itemTimeLabel.gameObject.activeSelf){
				itemSprite.gameObject.SetActive(true);
				itemTimeLabel.gameObject.SetActive(true);
			}
			itemSprite.spriteName="2";
			string time = (int)Main.Instance.Main_Player_Tank0.tank_fireup_time<10?
			"00:0"+(int)Main.Instance.Main_Player_Tank0.tank_fireup_time:"00:"+(int)Main.Instance.Main_Player_Tank0.tank_fireup_time;
			itemTimeLabel.text = time;
		}else if(Main.Instance.Main_Player_Tank0.tank_dun_time>0){
			if(!itemSprite.gameObject.activeInHierarchy||!itemTimeLabel.gameObject.activeInHierarchy){
				itemSprite.gameObject.SetActive(true);
				itemTimeLabel.gameObject.SetActive(true);
			}
			itemSprite.spriteName="5";
			string time = (int)Main.Instance.Main_Player_Tank0.tank_dun_time<10?
			"00:0"+(int)Main.Instance.Main_Player_Tank0.tank_dun_time:"00:"+(int)Main.Instance.Main_Player_Tank0.tank_dun_time;
			itemTimeLabel.text = time;
		}else if(itemSprite.gameObject.activeInHierarchy||itemTimeLabel.gameObject.activeInHierarchy){
			itemSprite.gameObject.SetActive(false);
			itemTimeLabel.gameObject.SetActive(false);
			itemSprite.spriteName=null;
			itemTimeLabel.text=string.Empty;
		}
		
	}
}

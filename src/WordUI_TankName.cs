/*
 * Shows a floating label and health bar above one tank. Start picks text, rank badge and bar
 * colour from the tank's name and ID, and Update keeps the widget over the tank and animates the
 * bar. Update calls ShowHPBar when the tank's life changes and HideHPBar once the bar settles, and
 * the widget destroys itself after the tank is gone.
 */
using UnityEngine;

public class WordUI_TankName : MonoBehaviour
{
    #region 成员变量
    public HPBarState hpbarstate;//血量条状态枚举

    public Tank Master;//跟随的坦克,用来获取位置信息
    public Transform Parent;
    public UISprite Master_Life0;
    public UISprite Master_Life1;
    public UISprite Master_Life2;
    public UISprite Master_Life3;

    public GameObject rank;
    
    #endregion

    #region 成员方法
    private UILabel uilabel;
    private Transform this_transform;
    private Vector3 pos1;
    public float master_life;
    public float master_life100;
    /// <summary>
    /// Start needs Master and Parent set, and any tank not named "Player" must carry an Enemy1
    /// component.
    /// </summary>
    void Start()
    {

        this_transform = transform;
        this_transform.parent = Parent;//设置Parent对象为NGUI的root
        this_transform.GetComponent<UILabel>().enabled = true;
        uilabel = this_transform.GetComponent<UILabel>();
        // The player shows its name; an odd Enemy1 ID gets the rankself1 badge, and an even one
        // keeps the default badge unless it is a boss. A negative odd ID gives -1 from %, matching
        // neither test, and falls through to the empty branch.
        if (Master.name == "Player" || (Master.transform.GetComponent<Enemy1>().Tank_ID % 2 == 1))
        {
            if (Master.name == "Player")
            {
                this_transform.GetComponent<UILabel>().text = string.Empty + Master.Tank_Name;
                rank.gameObject.SetActive(false);
            }
            else
            {
                rank.GetComponent<UISprite>().spriteName = "rankself1";
                Master_Life0.gameObject.SetActive(false);
                this_transform.GetComponent<UILabel>().text = string.Empty;
            }
        }
        else if (Master.transform.GetComponent<Enemy1>().Tank_ID % 2 == 0)//敌人1
        {
            if (Master.transform.GetComponent<Enemy1>().Tank_Boss)
            {
                rank.GetComponent<UISprite>().spriteName = "rank4";
            }
            Master_Life0.gameObject.SetActive(false);
            this_transform.GetComponent<UILabel>().text = string.Empty;
        }
        else//其他
        {

        }

        // Bar colour uses Tank.Tank_ID: odd or 0 is blue, other values orange-red.
        if (Master.Tank_ID % 2 == 1 || Master.Tank_ID == 0)
        {
            Master_Life0.color = new Color(0f, 130 / 255f, 230 / 255f, 0.5f);
        }
        else
        {
            Master_Life0.color = new Color(255 / 255f, 60 / 255f, 0f, 0.5f);
        }
        // The three bars stay transparent until the first life change calls ShowHPBar.
        Master_Life1.color = new Color(1, 0, 0, 0f);
        Master_Life2.color = new Color(1, 1, 1, 0f);
        Master_Life3.color = new Color(0, 0, 0, 0f);
        uilabel.fontSize = 150;//设置字体大小
        transform.localScale = new Vector3(1, 1, 1);//设置scale信息,根据Camera的view高度设置,有问题需要调整！

        Main.Instance.Main_Camera1.cullingMask = -1;
        master_life = Master.tank_life;//master的实时血量
        // Fraction of full life, e.g. 300 of 500 gives 0.6; the bars move toward it.
        master_life100 = (float)Master.tank_life / (float)Master.tank_life_0;//hpbar的白色减至0的速度
        // Background sized to 1.2 times the label's width and twice its height.
        Master_Life0.transform.GetComponent<UIWidget>().SetRect(0, 0, this_transform.GetComponent<UIWidget>().localSize.x * 1.2f, this_transform.GetComponent<UIWidget>().localSize.y * 2f);
        Master_Life0.transform.localPosition = new Vector3(0, 0, 0);
    }

    void Update()
    {
        // Unity's bool test on Master turns false once the tank object is destroyed, which removes
        // this widget too.
        if (Master)
        {
            if (Master.Tank_Boss)
            {
                pos1 = new Vector3(Master.transform.position.x, Master.transform.position.y + 2, Master.transform.position.z);
            }
            else
            {
                pos1 = new Vector3(Master.transform.position.x, Master.transform.position.y + 1, Master.transform.position.z);
            }
            this_transform.position = pos1;//bind坦克位置
            if (master_life != Master.tank_life)//master生命比变化
            {
                ShowHPBar();//血量条出现
            }

            // Red catches up at 2 per second and white at 0.4, so a drop from 1 to 0.6 shows red
            // in 0.2 s while white trails for 1 s.
            Master_Life1.fillAmount = Mathf.MoveTowards(Master_Life1.fillAmount, master_life100, 2f * Time.deltaTime);//白条与血条趋近
            Master_Life2.fillAmount = Mathf.MoveTowards(Master_Life2.fillAmount, master_life100, 0.4f * Time.deltaTime);      
            // While white sits on the target, HideHPBar runs every frame and the bars fade at 1
            // per second.
            if (Master_Life2.fillAmount == master_life100)
            {
                HideHPBar();//血量等于白色时血量血条消失
            }
        }
        else
        {
            hpbarstate = HPBarState.Destroy;//销毁
            Destroy(gameObject);
        }
    }

    public void ShowHPBar()
    {
        master_life100 = (float)Master.tank_life / (float)Master.tank_life_0;//hpbar的白色速度改变
        master_life = Master.tank_life;//master的实时血量
        Master_Life1.color = new Color(1, 0, 0, 1f);
        Master_Life2.color = new Color(1, 1, 1, 1f);
        Master_Life3.color = new Color(0, 0, 0, 1);
    }

    public void HideHPBar()
    {
        // Life2 and Life3 copy Life1's alpha, so all three fade together.
        Master_Life1.color = new Color(1, 0, 0, Master_Life1.color.a - 1 * Time.deltaTime);//血量等于白色时血量血条消失
        Master_Life2.color = new Color(1, 1, 1, Master_Life1.color.a);
        Master_Life3.color = new Color(0, 0, 0, Master_Life1.color.a);
    }

    #endregion
}

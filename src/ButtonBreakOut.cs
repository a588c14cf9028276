/*
 * A drop-down menu: clicking the main button toggles breakout, and every frame Update eases each
 * child button toward either its designed local position or a collapsed point on y = 0, fading it
 * in or out with the distance left. Start must run first, since it records the designed positions
 * and collapses and hides the children. Clicking a child collapses the menu and, only on an object
 * named MaxMissionChange, passes that child's 1-based index to NewUI_MaxMissionChange on the same
 * object.
 */
using UnityEngine;
using Norlerel;

public class ButtonBreakOut : MonoBehaviour
{
    public GameObject This_Button;//主按钮
    public GameObject[] Child_Button = new GameObject[6];//子按钮
    /// <summary>
    /// Designed local positions read in Start; these are the targets while expanded.
    /// </summary>
    Vector3[] Child_Button_Pos = new Vector3[6];//子按钮位置
    public int Child_Button_Num;//子按钮数量
    /// <summary>
    /// After Start this holds the last child's x with y 0, and the collapse branch of Update moves
    /// every child toward that one point.
    /// </summary>
    Vector3 Child_Button_Pos0;

    public bool breakout;//弹出

    public UISprite Tag;//记号在标志（按钮上 三角箭头）

    float speed;
    float speed0;
    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(This_Button).onClick = This_Button_CallBack;

        for (int i = 0; i < Child_Button_Num; i++)
        {
            Child_Button_Pos[i] = Child_Button[i].transform.localPosition;
            Child_Button_Pos0 = new Vector3(Child_Button_Pos[i].x, 0, 0);
            Child_Button[i].transform.localPosition = Child_Button_Pos0;
            // Children start collapsed and invisible while breakout is false, so Update leaves
            // them at rest until the first click.
            Child_Button[i].transform.GetComponent<UISprite>().alpha = 0;

            UIEventListener.Get(Child_Button[i]).onClick = Child_Button_CallBack;
        }
        speed0 = 5;
    }


    void This_Button_CallBack(GameObject backButton)//主按钮控制子按钮弹出
    {
        if (breakout) { breakout = false; }
        else { breakout = true; }

        if (Tag != null)
        {
            if (breakout) { Tag.flip = UIBasicSprite.Flip.Vertically; }
            else { Tag.flip = UIBasicSprite.Flip.Nothing; }
        }

        for (int i = 0; i < Child_Button_Num; i++)
        {
            // Colliders follow breakout, so collapsed, invisible children cannot be clicked.
            Child_Button[i].transform.GetComponent<BoxCollider>().enabled = breakout;
        }

        NewUI_Music.Instance.Sound_Play(2);

    }

    void Child_Button_CallBack(GameObject backButton)//子按钮弹回操作主按钮动作
    {
        if (this.name == "MaxMissionChange")//每个子按钮的独特动作
        {
            for (int i = 0; i < Child_Button_Num; i++)
            {
                if (backButton == Child_Button[i])
                {
                    NewUI_Music.Instance.Sound_Play(1);
                    breakout = false;

                    for (int j = 0; j < Child_Button_Num; j++)
                    {
                        Child_Button[j].transform.GetComponent<BoxCollider>().enabled = breakout;
                    }

                    Tag.flip = UIBasicSprite.Flip.Nothing;

                    // The array index plus one is passed, so the first child gives 1.
                    this.GetComponent<NewUI_MaxMissionChange>().MaxMissionChange(i + 1);
                }
            }
        }
    }


    // Update is called once per frame
    void Update()
    {
        if (breakout)
        {
            for (int i = 0; i < Child_Button_Num; i++)
            {
                // speed is the y distance still to cover, so each step is distance × 5 × deltaTime
                // and motion slows near the target: 100 units left at deltaTime 0.02 gives a
                // 10-unit step. x moves by the same step.
                speed = Mathf.Abs(Child_Button[i].transform.localPosition.y - Child_Button_Pos[i].y);
                Child_Button[i].transform.localPosition = new Vector3(
                    Mathf.MoveTowards(Child_Button[i].transform.localPosition.x, Child_Button_Pos[i].x, speed * speed0 * Time.deltaTime),
                    Mathf.MoveTowards(Child_Button[i].transform.localPosition.y, Child_Button_Pos[i].y, speed * speed0 * Time.deltaTime), 0);
                // Alpha grows as the gap shrinks: with designed y 100 and 50 units left, alpha is
                // 1 - 50/100 = 0.5.
                Child_Button[i].transform.GetComponent<UISprite>().alpha = 1 - speed / Mathf.Abs(Child_Button_Pos[i].y);
            }
        }
        else
        {
            for (int i = 0; i < Child_Button_Num; i++)
            {
                speed = Mathf.Abs(Child_Button[i].transform.localPosition.y - Child_Button_Pos0.y);
                Child_Button[i].transform.localPosition = new Vector3(
                    Mathf.MoveTowards(Child_Button[i].transform.localPosition.x, Child_Button_Pos0.x, speed * speed0 * Time.deltaTime),
                    Mathf.MoveTowards(Child_Button[i].transform.localPosition.y, Child_Button_Pos0.y, speed * speed0 * Time.deltaTime), 0);
                // While collapsing, alpha is the remaining y distance over the designed y, so it
                // falls to 0 as the child reaches y 0.
                Child_Button[i].transform.GetComponent<UISprite>().alpha = speed / Mathf.Abs(Child_Button_Pos[i].y);
            }
        }
    }
}

/*
 * Runs repeating waves: three enemies are added 6 seconds after each wave starts, while a
 * countdown label shows the seconds left. It listens to Enemy1.aienemyNumChanged. When a value of
 * 1 arrives with no AI_RED enemies left, it either starts the next wave or, when waves is a
 * multiple of 4, shows the rest icon and waits for creatEnemyTank to be called.
 */
using UnityEngine;
using System.Collections;

public class CreateEnemyController : ServivalBattleController
{
    private int refreshEnemyCount = 3;//默认刷新数量
    private float time = 6;
    // Use this for initialization
    void Start()
    {
        l1.gameObject.SetActive(false);
        l2.gameObject.SetActive(false);
        Enemy1.aienemyNumChanged += enemyNumChanged;//敌方数量变化时的函数的对应
        StartCoroutine(IEcreateEnemy());
        //提醒敌方坦克刷新
        warn.transform.GetComponent<TweenAlpha>().ResetToBeginning();
        warn.transform.GetComponent<TweenAlpha>().PlayForward();
        warn.text = "第" + waves + "波敌人即将登陆战场";
    }

    /// <summary>
    /// Unsubscribing stops the static event from calling this handler after the object is
    /// destroyed.
    /// </summary>
    void OnDestroy() { Enemy1.aienemyNumChanged -= enemyNumChanged; }

    // Update is called once per frame
    void Update()
    {
        //距离下波敌方坦克出现倒计时
        if (time > 0)
        {
            daojishi.gameObject.SetActive(true);
            // The cast truncates, so 5.9 seconds shows as 5.
            daojishi.text = (int)time + "";
            time -= Time.deltaTime;
        }
        else
        {
            daojishi.gameObject.SetActive(false);
            
        }
    }

    //观察敌方坦克数量是否触发创造敌方下一波坦克
    void enemyNumChanged(int i)
    {
        if (i == 1)
        {
            if (AI.Instance.AI_RED == 0 && waves % 4 != 0)
            {
                creatEnemyTank();
            }
            else if (AI.Instance.AI_RED == 0 && waves % 4 == 0)
            {
                Servival_seiton.transform.GetComponent<TweenScale>().ResetToBeginning();
                Servival_seiton.transform.GetComponent<TweenScale>().PlayForward();
                Servival_seiton.gameObject.SetActive(true);
            }
        }
    }
    //创造敌方下一波坦克
    public void creatEnemyTank()
    {
        //休整图标消失
        Servival_seiton.gameObject.SetActive(false);
        //提醒开始下一波坦克出现，倒计时
        time = 6f;
        warn.transform.GetComponent<TweenAlpha>().ResetToBeginning();
        warn.transform.GetComponent<TweenAlpha>().PlayForward();
        // The text uses the wave number from before the increment below.
        warn.text = "第" + waves + "波敌人即将登陆战场";
        waves++;
        StartCoroutine(IEcreateEnemy());
    }
    #region falsh
    IEnumerator IEcreateEnemy()
    {
        // This delay lines up with the 6 second countdown set above.
        yield return new WaitForSeconds(6);
        for (int i = 0; i < refreshEnemyCount; i++)
        {
            AI.Instance.AI_ADD(1);
        }
    }
    #endregion
}

/*
 * Spawns resource vehicles and ends the stage once they are gone. Roughly every 11 seconds, unless
 * Girl_Talk_0 is set, it adds one through AI.ResoursEnemy_Add with kind 71, for at most 10 spawns.
 * Navigation lowers resourceEnemyNum and resEnemyNumNow when a vehicle reaches an end point.
 */
using UnityEngine;
using System.Collections;

public class CreateResourceEnemyRule : MonoBehaviour
{
    //实例化
    public static CreateResourceEnemyRule _instance;

    public int resourceEnemyNum = 10;//画面上资源车可生成最大数量
    public int fightEnemyNum;
    public int resEnemyNumNow;//画面上资源车现有数量
    private int createResourceEnemyTime = 1;//资源车辆生成次数
    //刷新计时器
    public float refreshTime;

    public void Awake()
    {
        _instance = this;
    }
    void Update()
    {
        // 刷新时间大概为10秒
        if ((int)refreshTime <= 10)
        {
            refreshTime += Time.deltaTime;
        }
        else if ((int)refreshTime > 10 && !Girl_Talk.Instance.Girl_Talk_0)
        {
            refreshTime = 0;
            if (createResourceEnemyTime <= 10)
            {
                createResourceEnemy();
                resEnemyNumNow++;
            }
        }

        if (resourceEnemyNum == 0 && resEnemyNumNow == 0)
        {
            // Setting this to 1 stops the block from starting the win coroutine again on the next
            // frame.
            resEnemyNumNow = 1;
            StartCoroutine(delyWinSettle());
        }
    }
    //生成坦克敌方资源车辆
    void createResourceEnemy()
    {
        createResourceEnemyTime++;
        AI.Instance.ResoursEnemy_Add(1, 71);
    }

    void createFightEnemy()
    {
        for (int i = 0; i < 6; i++)
        {
            AI.Instance.AI_ADD(1);
        }
    }
    /// <summary>
    /// 延时作用（一定延时后开始生成敌方战斗坦克）
    /// </summary>
    IEnumerator delyCreateEnemy()
    {
        //休眠3秒
        yield return new WaitForSeconds(3.0f);
        createFightEnemy();
    }
    IEnumerator delyWinSettle()
    {
        //休眠3秒
        yield return new WaitForSeconds(3.0f);
        Main.Instance.Main_Result();
    }
}

/*
 * Holds the UI references and per-stage counters shared by the survival controllers that derive
 * from it, plus getAward for fragment rewards.
 */
using UnityEngine;

public class ServivalBattleController : MonoBehaviour
{

    public GameObject l1;
    public GameObject l2;
    public UILabel warn;
    public UILabel phaseWarn;
    public int waves = 1;

    public int wavesTotal ;
    public int phaseNum ;

    public UILabel daojishi;
    public GameObject Servival_seiton;

    /// <summary>
    /// Filled by createEnemyNum in CreateEnemyController2 for each wave.
    /// </summary>
    protected int dn;//敌方登场数量
    public float time;
    public float time_total;//时间限制事件,每关设定
    public int LV;

    public Transform _ExitGame;
    public Transform girl_Guide;

    public int killsCount;//击杀计数
    public UILabel killsCountLabel;//过关后结算界面击杀数

    public float timeUse;//时间计数
    public UILabel timeUseLabel;

    public int selfDieCount = 0;//自身死亡计数
    public UILabel selfDieCountLabel;//过关后结算界面死亡数

    public UILabel enemyTankRemainCountLabel;//剩余敌方数量界面

    public UILabel awardFragment;//奖励碎片
    public succeeROfail progress = succeeROfail.FAIL;

    /// <summary>
    /// Enemies waiting because the field was full; enemyNumChanged releases them one per kill.
    /// </summary>
    public int enemyCount_phase;//每关召唤剩余的敌人数量
    public bool wave2_bool;//控制第二波敌人出现的bool
    public bool wave3_bool;//控制第三波敌人出现的bool

    public bool isStartPhase;//判断关卡是否开始的bool，如果关卡开始，开始计时时间使用
    public int once;//执行一次

    public int NO2_fragment;//奖励2号碎片  每关数量0-3之间
    public UILabel fragmentLabel;

    public int EXP; //每关经验
    public UILabel expLabel;

    public int money;//每关钞票
    public UILabel moneyLabel;

    public GameObject joystick;

    public float createEnemyIntervalTime;//敌人来袭间隔时间
    public TweenScale IntervalScale;

    public GameObject battleInfo;//战斗信息界面
    public UILabel phaseLabel;//战斗信息界面 第几关

    public UILabel nextWaveEnemyLabel;//下一波敌人倒计时

    protected void getAward()
    {
        // The int overload excludes the upper bound, so temp1 runs from 0 to 100: 11 of the 101
        // values give 3 fragments, 20 give 2, 20 give 1, and the other 50 give none.
        int temp1 = UnityEngine.Random.Range(0, 101);
        if (temp1 <= 10)
        {
            NO2_fragment += 3;
        }
        else if (temp1 > 10 && temp1 <= 30)
        {
            NO2_fragment += 2;
        }
        else if (temp1 > 30 && temp1 <= 50)
        {
            NO2_fragment += 1;
        }
    }
}

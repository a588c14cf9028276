/*
 * Runs a timed survival stage of three waves on the shared ServivalBattleController state.
 * nextPhase resets the stage and releases the first wave. Update releases the second wave once
 * time_total passes 15 seconds and the third after 35, counts down to the next wave on
 * nextWaveEnemyLabel, and watches WarTime during the last minute. Each wave adds enemies while
 * AI_RED is under 6 and queues the rest in enemyCount_phase; each kill reported through
 * Enemy1.aienemyNumChanged can release one queued enemy. The stage is won when nothing is queued,
 * AI_RED is 0 and no waves remain, and it is lost when WarTime reaches 0.
 */
using UnityEngine;
using System.Collections;

public class CreateEnemyController2 : ServivalBattleController
{
    //实例化
    public static CreateEnemyController2 _instance;

    private float time1;
    void Start()
    {
        _instance = this;

        //设定两个文字关闭
        l1.gameObject.SetActive(false);
        l2.gameObject.SetActive(false);

        //设定战斗信息界面开启
        battleInfo.gameObject.SetActive(true);
        _ExitGame.gameObject.SetActive(true);

        Enemy1.aienemyNumChanged += enemyNumChanged;
        Servival_Guider._instance.openGuider(IntroGuide.OpenJoystick);

        // Counts the waves still to release; IEcreateEnemy lowers it, so 3 means the first wave is
        // next and 0 means all waves have started.
        wavesTotal = 3;
        // One below the stage chosen in NewUI_Survive: the briefing's nextPhase steps it up.
        phaseNum = MessageManager.Instance.choose_mission - 1;
        nextWaveEnemyLabel.text = "00:00";
        IntervalScale = nextWaveEnemyLabel.GetComponent<TweenScale>();
        
    }

    void OnDestroy() { Enemy1.aienemyNumChanged -= enemyNumChanged; }

    // Update is called once per frame
    void Update()
    {
        // time_total stops at 43, past the 35 second mark of the last wave, until nextPhase resets
        // it to 0.
        if (time_total < 43)
        {
            time_total += Time.deltaTime;
        }
        // The bool flags make each wave fire only once per stage; nextPhase sets them back to
        // true.
        if (time_total > 15 && time_total < 35 && wave2_bool)
        {
            wave2_bool = false;
            creatEnemyTank();
            // After the second wave, the label counts down 20 seconds toward the third wave near
            // the 35 second mark.
            createEnemyIntervalTime = 20;
        }
        if (time_total > 35 && wave3_bool)
        {
            wave3_bool = false;
            creatEnemyTank();
        }

        //敌人来袭间隔倒计时
        if (wave2_bool && createEnemyIntervalTime > 0)
        {
            createEnemyIntervalTime -= Time.deltaTime;
            // Pads to two digits: 7.4 shows 00:07 and 12.3 shows 00:12.
            nextWaveEnemyLabel.text = "00:" + ((int)createEnemyIntervalTime < 10 ? "0" + (int)createEnemyIntervalTime : (int)createEnemyIntervalTime + "");
            
        }
        else if (!wave2_bool && createEnemyIntervalTime > 0)
        {
            createEnemyIntervalTime -= Time.deltaTime;
            nextWaveEnemyLabel.text = "00:" + ((int)createEnemyIntervalTime < 10 ? "0" + (int)createEnemyIntervalTime : (int)createEnemyIntervalTime + "");
            
        }
        // fontSize is an int, so subtracting a small amount and truncating removes one point each
        // frame; after the red 65, it shrinks back to 53 in 12 frames and then turns white.
        nextWaveEnemyLabel.fontSize = Mathf.Max(53, (int)(nextWaveEnemyLabel.fontSize - 0.03f * Time.deltaTime));
        if (nextWaveEnemyLabel.fontSize <= 53)
        {
            nextWaveEnemyLabel.color = new Color(1, 1, 1, 1);
        }
        // time1 remembers the last second shown, so the red, enlarged text is applied once per
        // second during the last five; for example, 4.6 shows 00:04.
        if ((int)createEnemyIntervalTime <= 5 && time1 != (int)createEnemyIntervalTime)
        {
            time1 = (int)createEnemyIntervalTime;
            nextWaveEnemyLabel.text = "00:0" + (int)createEnemyIntervalTime;
            nextWaveEnemyLabel.color = new Color(255f, 0, 0, 1);//设置字体变红、字号变大
            nextWaveEnemyLabel.fontSize = 65;
        }

        if (isStartPhase)
            timeUse += Time.deltaTime;
        // once moves from 1 to 2 at the one-minute warning and from 2 to 3 on failure, so each of
        // these fires once; between 30 and 0 seconds, the remaining-time text is rewritten every
        // frame.
        if (WarTime.Instance.WarTime_time1 <= 60 && WarTime.Instance.WarTime_time1 > 30 && once == 1)
        {
            once += 1;
            warnTimeEffect();
        }
        else if (WarTime.Instance.WarTime_time1 < 30 && WarTime.Instance.WarTime_time1 > 0 && once == 2)
        {
            warnTimeEffect();
        }
        else if ((int)(WarTime.Instance.WarTime_time1) == 0 && once == 2)
        {
            once += 1;
            progress = succeeROfail.FAIL;
            warnPassEffect();//播放时间不足，任务失败
            StartCoroutine(IEdelaySettle());
        }
    }

    //观察敌方坦克数量是否触发创造敌方下一波坦克
    void enemyNumChanged(int i)
    {
        if (i == 1)
        {
            killsCount += 1;
            // Shows the enemies on the field plus those still queued.
            enemyTankRemainCountLabel.text = "    剩余敌人数量:" + (AI.Instance.AI_RED + enemyCount_phase) + "个";
            // Releases one queued enemy per kill while fewer than 6 are on the field.
            if (enemyCount_phase > 0 && AI.Instance.AI_RED < 6)
            {
                AI.Instance.AI_ADD(1);
                enemyCount_phase -= 1;
            }
            // All three conditions must hold, so a kill while waves remain or enemies are still
            // queued does not end the stage.
            if (enemyCount_phase == 0 && AI.Instance.AI_RED == 0 && wavesTotal ==0 )
            {
                completeHandle();
                //过关
                warnPassEffect();
            }
        }
    }
    //创造敌方下一波坦克
    public void creatEnemyTank()
    {
        Servival_seiton.gameObject.SetActive(false);
        warnEnemyComing();
        StartCoroutine(IEcreateEnemy());

    }
    //下一关
    public void nextPhase()
    {
        // waves is not reset here, so wave numbers keep rising across stages.
        phaseNum += 1;
        //每一关都初始化数据
        progress = succeeROfail.FAIL;
        wave2_bool = true;
        wave3_bool = true;
        time_total = 0;//每关时间限制
        EXP = 0;
        money = 0;
        warn.gameObject.SetActive(true);
        time = 4;
        NO2_fragment = 0;
        battleInfo.gameObject.SetActive(true);
        warnEnemyComing();
        StartCoroutine(IEcreateEnemy());
        // The player tank that completeHandle disabled is enabled again 1.5 seconds later.
        StartCoroutine(IEDelayMove());
    }

    public void warnPassEffect()
    {
        // If no label is assigned, the one tagged Warn is looked up.
        if (warn == null)
        {
            warn = GameObject.FindGameObjectWithTag("Warn").GetComponent<UILabel>();
        }
        warn.transform.GetComponent<TweenPosition>().ResetToBeginning();
        warn.transform.GetComponent<TweenPosition>().PlayForward();
        warn.transform.GetComponent<TweenScale>().ResetToBeginning();
        warn.transform.GetComponent<TweenScale>().PlayForward();
        warn.transform.GetComponent<TweenAlpha>().ResetToBeginning();
        if (progress == succeeROfail.SUCCEED)
        {
            warn.text = "击破完成";
        }
        else
        {
            warn.text = "任务失败";
        }
        warn.transform.GetComponent<TweenAlpha>().PlayForward();
        warn.transform.GetComponent<TweenAlpha>().duration = 3;
        warn.transform.GetComponent<TweenAlpha>().delay = 0.5f;
    }

    //敌人到达战场之前的提醒
    public void warnEnemyComing()
    {
        warn.transform.GetComponent<TweenPosition>().ResetToBeginning();
        warn.transform.GetComponent<TweenScale>().ResetToBeginning();
        warn.transform.GetComponent<TweenAlpha>().ResetToBeginning();
        // Called before IEcreateEnemy raises waves, so the text names the wave about to land.
        phaseLabel.text = phaseNum + "";
        //设置界面持续时间会比页面变化持续时间长
        warn.transform.GetComponent<TweenAlpha>().duration = 5;
        warn.transform.GetComponent<TweenAlpha>().PlayForward();
        warn.text = "第" + waves + "波敌人登陆战场";
    }

    //最后30秒提醒剩余时间
    public void warnTimeEffect()
    {
        if (WarTime.Instance.WarTime_time1 <= 60 && WarTime.Instance.WarTime_time1 > 30)
        {
            warn.text = "剩余时间  01:00";
            warn.transform.GetComponent<TweenAlpha>().ResetToBeginning();
            warn.transform.GetComponent<TweenAlpha>().duration = 10;
            warn.transform.GetComponent<TweenAlpha>().PlayForward();
        }
        else if (WarTime.Instance.WarTime_time1 <= 30)
        {
            warn.alpha = 1;
            warn.text = "剩余时间 " + WarTime.Instance.guitext.text;
        }

    }
    //再生成坦克后展示前一文字淡出效果
    #region falsh
    public void InitCreateTank()
    {
        creatEnemyTank();
        warn.transform.GetComponent<TweenAlpha>().ResetToBeginning();
        warn.transform.GetComponent<TweenAlpha>().PlayForward();
        warn.text = "第" + waves + "波敌人登陆战场";
    }
    #endregion 
    //完成战斗
    void completeHandle()
    {
        progress = succeeROfail.SUCCEED;
        WarTime.Instance.WarTime_time1 = -1;//当倒计时为-1时，设置为游戏通关成功

        // Turns off the joystick, the phase timer and player control, so nothing changes after the
        // stage is won.
        joystick.SetActive(false);
        Servival_Guider._instance.openGuider(IntroGuide.CloseJoystick);
        isStartPhase = false;
        enemyTankRemainCountLabel.gameObject.SetActive(false);
        // 主坦克禁止移动
        GameObject.FindGameObjectWithTag("Player_1").GetComponent<Player1>().enabled = false;
        // 主坦克禁止再次射击
        Main.Instance.Main_Player_Tank0.Cannot_Fire = true;

    }
    void createEnemyNum(int phase_num,int wavesTotal)
    {
        #region falsh 每关刷新敌人
        // wavesTotal drops by one per wave, so case 3 is the first wave, 2 the second and 1 the
        // third, each adding one more enemy. Phases after 6 or below 1 take the else value; phase
        // 2, for example, gives 5, 6 and 7. Any other wavesTotal keeps dn's previous value.
        switch (wavesTotal)
        {
            case 3:
                if (phase_num == 1)
                    dn = 4;
                else if (phase_num == 2)
                    dn = 5;
                else if (phase_num == 3)
                    dn = 6;
                else if (phase_num == 4)
                    dn = 5;
                else if (phase_num == 5)
                    dn = 6;
                else if (phase_num == 6)
                    dn = 5;
                else
                    dn = 6;
                break;
            case 2:
                if (phase_num == 1)
                    dn = 5;
                else if (phase_num == 2)
                    dn = 6;
                else if (phase_num == 3)
                    dn = 7;
                else if (phase_num == 4)
                    dn = 6;
                else if (phase_num == 5)
                    dn = 7;
                else if (phase_num == 6)
                    dn = 6;
                else
                    dn = 7;
                break;
            case 1:
                if (phase_num == 1)
                    dn = 6;
                else if (phase_num == 2)
                    dn = 7;
                else if (phase_num == 3)
                    dn = 8;
                else if (phase_num == 4)
                    dn = 7;
                else if (phase_num == 5)
                    dn = 8;
                else if (phase_num == 6)
                    dn = 7;
                else
                    dn = 8;
                break;
            default:
                break;
        }
        #endregion
    }
    IEnumerator IEDelayBack()
    {
        yield return new WaitForSeconds(2);
        Servival_Guider._instance.openGuider(IntroGuide.CloseJoystick);
    }
    IEnumerator IEDelayMove()
    {
        //休息1.5s
        yield return new WaitForSeconds(1.5f);
        //主坦克可以动
        GameObject.FindGameObjectWithTag("Player_1").GetComponent<Player1>().enabled = true;
    }
    IEnumerator IEdelaySettle()
    {
        // The 3 second wait leaves time for the failure text from warnPassEffect before the
        // settlement opens.
        Main.Instance.NotHurt();
        yield return new WaitForSeconds(3);
        ExitGame.Instance.settlement();
        ExitGame.Instance.settlementCloseOther();
    }
    IEnumerator IEcreateEnemy()
    {
        // The zero wait defers spawning until after the caller has set up the warning.
        yield return new WaitForSeconds(0);

        createEnemyNum(phaseNum, wavesTotal);

        // Each of the dn enemies is added while AI_RED is below 6 and queued otherwise;
        // enemyNumChanged releases the queue later.
        for (int i = 0; i < dn; i++)
        {
            if (AI.Instance.AI_RED < 6)
            {
                AI.Instance.AI_ADD(1);
            }
            else
            {
                enemyCount_phase += 1;
            }

        }
        waves += 1;
        LV += 1;
        wavesTotal -= 1;
        // waves is already increased here, so the first wave gives 515 EXP and 310 money, and the
        // second 530 and 320.
        EXP += 500 + (waves - 1) * 15;
        money += 300 + (waves - 1) * 10;
        // getAward adds 0 to 3 fragments per wave.
        getAward();
    }
}

/*
 * Runs the player tank. Start registers it with the minimap and the blue list, takes its tag, ID,
 * model and life from Player1_0, Data and GameDataManager, then resets its stats through
 * Player_Restart. Each Update, once the up_time1 countdown runs out, Player_Move handles death and
 * then, while alive, calls UpdateMove, YG, and Fire when the aim stick is used. YG turns stick
 * offsets into headings JD1 and JD2; with aim assist on it keeps a pressed target or calls
 * FindTank. FindTank picks the nearest live opposing tank within 5 units or building within 4
 * units inside the cone tested by FindTankJD, and shares scratch fields such as pos1 and dist with
 * the other searches.
 */
using UnityEngine;
using Norlerel;
using System.Linq;
using System;

public class Player1 : Tank
{
    //玩家一坦克的参数
    //坦克固定相关参数
    //1、形状
    public MX Tank_cube;//创建MX的变量名Tank_cube
    //2、坦克摇杆1根据设置位置名tank_yg1
    public Transform tank_yg1;//获取直线1获摇杆1
    //坦克摇杆2，也就是坦克炮管的方向或者轮胎的方向
    public Transform tank_yg2;
    /// <summary>
    /// Movement stick offsets. x comes from InputStatus's move direction z and y from its negated
    /// x, and both being zero means no movement input.
    /// </summary>
    private float yg1_x;
    private float yg1_y;
    /// <summary>
    /// Movement stick angle, first in radians from the arcsine and then as a 0 to 360 degree
    /// heading that YG copies into JD1.
    /// </summary>
    private float yg1_JD1;
    private float yg1_JD11;
    /// <summary>
    /// Aim stick offsets, taken as tank_yg2's position minus the centre (0.83, 0.25), plus their
    /// angle in radians and in degrees. yg2_JD22 becomes JD2 whenever there is no auto-aim target.
    /// </summary>
    public float yg2_x;
    public float yg2_y;
    public float yg2_JD2;
    public float yg2_JD22;

    //坦克的生成和行为
    public Transform SJ0;//生成坦克的随机
    public Vector3 born_position;//坦克生成位
    public Enemy1 Player_MB;//附近的自己一方的坦克
    public Transform Player_MB_TX;//附近的自己一方的坦克的光圈
    public float MBJD;//附近的自己一方的坦克的角度

    public Transform Player_SJ;
    private bool PTisBack;

    public bool IsUse = true;
    public Player1_0 Player1_0_0;
    public GameDataManager Player_Data;

    public bool player_LIFE = true;
    //自动瞄准
    public Transform ZDMZ_MB;
    /// <summary>
    /// Last target that passed the alive check while the touch was held.
    /// </summary>
    private Transform ZDMZ_OLD;
    /// <summary>
    /// ZDMZ_JD2 is the aim stick heading in whole degrees and is the centre of the cone that
    /// FindTankJD tests. ZDMZ_jd2 is the cone half-width, read again from Touch0 on each test.
    /// </summary>
    public int ZDMZ_JD2;
    public int ZDMZ_jd2;

    //10、其他的新变量
    private InputStatus inputstatus;
    public Transform ZDMZ_TX;

    private Vector3 pos1;
    private Vector3 pos2;
    private float dist;
    private float dist_min;
    private Vector3 pos3;
    private float dist1;
    private float dist_min1;
    private float distBuild;
    private float distEnemy;
    public Transform MB_Build;
    public Transform MB_Enemy;

    /// <summary>
    /// Heading from Get_JD toward the current auto-aim target, used as JD2 while that target is
    /// set.
    /// </summary>
    public int ZDMZ_JD2_0;
    private float tx1;
    private float ty1;
    private float ex1;
    private float ey1;
    private float zx1;
    private float zy1;
    private float jd1;
    private float jd2;

    public bool ZDMZ_0=true;//默认打开辅助瞄准

    /// <summary>
    /// Countdown for Player_Move. Whenever a frame takes longer than 0.001 s (60 fps gives about
    /// 0.0167 s), the countdown goes negative every frame, so movement runs once per frame.
    /// </summary>
    private float up_time1 = 0.001f;
    private float up_time0 = 0.001f;

    public void Start()
    {
        //获取输入状态的脚本，然后赋予给下面的变量inputstatus
        //用于掌控记录玩家的摇杆输入信息
        inputstatus = GetComponent<InputStatus>();
        this_transform = transform;
        Tank_Start();//复制上一级脚本里面原初的参数，坦克固有的
        if (GameObject.FindGameObjectWithTag("GameDataManager"))//如果查找到一个有GameDataManager这个tag的物体
        {
            GameObject Player_Data0 = GameObject.FindGameObjectWithTag("GameDataManager");//把找到这个物体的gameobject创建出来
            Player_Data = Player_Data0.GetComponent<GameDataManager>();//获取这个物体的GameDataManager并且用这个变量储存
            // Load fills gameData, so that Player_Tank_Kind is available to MX_Start further down.
            Player_Data.Load();
        }
        Mini_Map.Instance.ADD_Mini_Map1(this_transform, 1);

        Main.Instance.m_EnemyList_Blue.Add(this);

        // The scene must contain objects tagged YG1 and YG2, because YG reads tank_yg2's position
        // on every tick.
        tank_yg1 = GameObject.FindGameObjectWithTag("YG1").GetComponent<Transform>();
        tank_yg2 = GameObject.FindGameObjectWithTag("YG2").GetComponent<Transform>();

        // The ID from Player1_0 matters beyond display, since FindTank treats tanks with the same
        // ID parity as allies.
        if (Player1_0_0 != null)
        {
            tag = Player1_0_0.Player1_0_Tag;
            Tank_ID = Player1_0_0.Player1_0_ID;
        }
        //自由选骑
        if (AI.Instance.AI_0)
        {
            Tank_ID = Player1_0_0.Player1_No;//主机
            Tank_Name = Main.Instance.Main_Gamedata.gameData.PlayerName;//名字
        }
        // Stage kinds up to 2 take the model from Data, except in admin mode, which forces model
        // 1, life 150 and bullet kind 4. Later stages always use model 1.
        if (Main.Instance.Main_Stage_Kind <= 2)
        {
            if (GameObject.FindGameObjectWithTag("Data"))//读取设计的难度
            {
                if (!Data.Instance.Date_Adminer)
                {
                    this.Tank_MX = Data.Instance.Date_DJ_Player_Kind;
                }
                else
                {
                    this.Tank_MX = 1;
                    this.tank_life_0 = 150;
                    this.tank_bullet_kind = 4;
                }
            }
        }
        else
        {
            this.Tank_MX = 1;
        }
        if (Player_Data != null)
        {
            int kind = Player_Data.gameData.Player_Tank_Kind;//战车类型
            MX_Start(kind);
        }
        Music_Start();

        // Only a used tank records its spawn point and resets its stats. An unused one is lowered
        // 1 unit, and Update never calls Player_Move for it.
        if (IsUse)
        {
            born_position = this_transform.position;
            tank_getbox = true;
            Player_Restart();
        }
        else
        {
            Tank_0.transform.position = new Vector3(Tank_0.transform.position.x, Tank_0.transform.position.y - 1f,
                Tank_0.transform.position.z);
        }

    }
    public void Player_Restart()
    {
        if (IsUse)
        {
            player_LIFE = true;

            int gamelevel = 1;
            if (Main.Instance.Main_Stage_Kind > 2)
            {
                tank_life_0 = 10000;
            }
            else
            {
                if (GameObject.FindGameObjectWithTag("Data"))//读取设计的难度
                {
                    if (!Data.Instance.Date_Adminer)
                    {
                        tank_life_0 = 10 + gamelevel * 5;
                    }
                    else
                    {
                        tank_life_0 = 150 + gamelevel * 5;
                    }
                }
                else
                {
                    tank_life_0 = 100000 + gamelevel * 5;
                }
            }
            // Life and attack are read from the saved game data, and tank_life starts full at that
            // maximum.
            tank_life_0 = Main.Instance.Main_Gamedata.gameData.Game_Player_Tank_Life;
            tank_power = Main.Instance.Main_Gamedata.gameData.Game_Player_Tank_Att;
            tank_life = tank_life_0;

            // For stage kinds above 2, the root is put at height -0.12 and the body and turret
            // orientations are reset.
            if (Main.Instance.Main_Stage_Kind > 2)
            {
                Tank_0.transform.position = new Vector3(Tank_0.transform.position.x,
                -0.12f, Tank_0.transform.position.z);
                this_transform.rotation = new Quaternion(0, 0, 0, 0);
                tank_PT.transform.rotation = new Quaternion(0, 1, 0, 0);
            }
            tank_movespeed = 0;
            // Because gamelevel is 1, this gives Min(0.101, 0.15) = 0.101.
            tank_movespeed_0 = Mathf.Min(0.1f + 0.001f * gamelevel, 0.15f);
            tank_movespeed = -tank_movespeed;
            tank_rotationspeed = 3;
        }

    }
    /// <summary>
    /// Reset variant that takes life from the stage and Data instead of the saved data, and uses a
    /// fixed speed of 0.12. With gamelevel 1 life is 55, or 155 in admin mode, or 1000 for stage
    /// kinds above 2.
    /// </summary>
    public void Player_Restart1()
    {
        if (IsUse)
        {
            player_LIFE = true;

            int gamelevel = 1;
            if (Main.Instance.Main_Stage_Kind > 2)
            {
                tank_life_0 = 1000;
            }
            else if (GameObject.FindGameObjectWithTag("Data"))//读取设计的难度
            {
                if (!Data.Instance.Date_Adminer)
                {
                    tank_life_0 = 50 + gamelevel * 5;
                }
                else
                {
                    tank_life_0 = 150 + gamelevel * 5;
                }
            }
            else
            {
                tank_life_0 = 50 + gamelevel * 5;
            }
            tank_life = tank_life_0;

            tank_movespeed = 0;
            tank_movespeed_0 = 0.12f;
            tank_movespeed = -tank_movespeed;
            tank_rotationspeed = 3;
        }

    }
    public void SJ_Start()
    {
        // Integer Range excludes its top value, so SJ is 0, 1 or 2. Only 2, one chance in three,
        // picks the spawn band at z 9 to 10. Otherwise the tank spawns at z 28 to 29, and x is
        // always 23 to 34.
        int SJ = UnityEngine.Random.Range(0, 3);
        if (SJ >= 2)
        {
        
            Tank_0.transform.position = new Vector3(UnityEngine.Random.Range(23, 35), -0.12f, UnityEngine.Random.Range(9, 11));
            this_transform.localPosition = new Vector3(0, 0, 0);
            this_transform.rotation = new Quaternion(0, 0, 0, 0);
            tank_PT.transform.rotation = new Quaternion(0, 1, 0, 0);
        }
        else
        {
            Tank_0.transform.position = new Vector3(UnityEngine.Random.Range(23, 35), -0.12f, UnityEngine.Random.Range(28, 30));
            this_transform.localPosition = new Vector3(0, 0, 0);
            this_transform.rotation = new Quaternion(0, 1, 0, 0);
            tank_PT.transform.rotation = new Quaternion(0, 0, 0, 0);
        }
    }
    private void Update()
    {
        if (tank_Guang)
        {

            // Turns the ring toward JD2 by at most 500 degrees per second, about 8.3 degrees per
            // frame at 60 fps. The current angle is truncated to whole degrees first.
            float  tmpFloat=Mathf.MoveTowardsAngle((int)tank_Guang.transform.eulerAngles.y, JD2, 
                500f * Time.deltaTime);
            tank_Guang.transform.eulerAngles = new Vector3(0, tmpFloat, 0);

        }
        up_time1 -= Time.deltaTime;
        if (up_time1 < 0)
        {
            tank_speed_net = 1.3f;
        
            // The movement sound flag follows whether the movement stick is off centre.
            if (yg1_x != 0 || yg1_y != 0)
            {
                Tank_Sound_0[0] = true;
            }
            else if (yg1_x == 0 && yg1_y == 0)
            {
                Tank_Sound_0[0] = false;
            }
            if (IsUse)
            {
                Player_Move(); 
            }

            // Keeps the ring 2 units below the tank on every tick.
            tank_Guang.localPosition = new Vector3(0, -2f, 0);
            up_time1 = up_time0;
        }
    }

    public void Player_Move()
    {
        // The player_LIFE guard makes the death explosion and notifications run only on the first
        // tick where life is at or below zero.
        if (tank_life <= 0&&player_LIFE)
        {
        
            tankState = TankState.Die;
            
            Dead_Boom();
            player_LIFE = false;
            Challenge.Instance.Player_Dead = true;
            if (MissionManage.Instance) MissionManage.Instance.Mission_Player = false;
            JD1 = 0;
            JD2 = 0;

            // The dead tank's root drops 1 unit.
            Tank_0.transform.position = new Vector3(Tank_0.transform.position.x, Tank_0.transform.position.y - 1f,
                Tank_0.transform.position.z);
            // In AI_0 mode a kill message is posted unless a boss is on. Resurrection starts when
            // there is no Challenge instance or when Challenge_Message2 returns true.
            if (AI.Instance.AI_0)
            {
                if (!AI.Instance.BOSS_ON)
                {
                    Main.Instance.kill_message(tank_Killer, Tank_ID);
                }
                if (!Challenge.Instance)
                {
                    tankState = TankState.Resurrection;
                    Tank_AI_Dead();
                    Main.Instance.HeiPing_up();
                }
                else if (Challenge.Instance.Challenge_Message2())
                {
                    tankState = TankState.Resurrection;
                    Tank_AI_Dead();
                    Main.Instance.HeiPing_up();
                }
            }
        }
       
        // The per-second step of 0.00001 is tiny, so the clamps decide the result. For example, z
        // at -0.67 with m_BOX2 set gives Min(-0.67+tiny, -1.8) = -1.8 at once, and clearing the
        // box jumps back to -0.67.
        if (m_BOX2)
        {
            SJ0.localPosition = new Vector3(SJ0.localPosition.x, SJ0.localPosition.y,
                 Mathf.Min(SJ0.localPosition.z + 0.00001f * Time.deltaTime, -1.8f));
        }
        else
        {
            SJ0.localPosition = new Vector3(SJ0.localPosition.x, SJ0.localPosition.y,
             Mathf.Max(SJ0.localPosition.z - 0.00001f * Time.deltaTime, -0.67f));
        }
        // Fire runs while the aim stick is off centre or Touch0 reports it held down.
        if (player_LIFE)
        {

            UpdateMove();
            YG();
            if (yg2_x != 0 || yg2_y != 0 || Touch0.Instance.YG2_Down_0)
            {
                Fire();
            }
        }
        // YG_1 and YG_2 mirror whether each stick is off centre, and they keep updating after
        // death.
        if (yg1_x == 0 && yg1_y == 0)
        {
            YG_1 = false;
        }
        else
        {
            YG_1 = true;
        }
        if (yg2_x == 0 && yg2_y == 0)
        {
            YG_2 = false;
        }
        else
        {
            YG_2 = true;
        }
    }
    private void NewJoystick()
    {
    }
    private void YG()
    {
        //获得摇杆的偏移，换算成角度
        if (Challenge.Instance.Challenge_MinMission != 0)
        {
            yg1_x = inputstatus._moveDirection.z;
            yg1_y = -inputstatus._moveDirection.x;
        }
        else
        {
            if (Learn.Instance.Learn_ZT >= 2)
            {
                yg1_x = inputstatus._moveDirection.z;
                yg1_y = -inputstatus._moveDirection.x;
            }
        }
        if (yg1_x == 0 && yg1_y == 0)//当摇杆在固定原点不偏移的时候，给一个标记值，方便判断
        {
            JD1 = 888;
        }
        else if (yg1_x != 0 || yg1_y != 0)
        {
            // The arcsine gives -90 to 90 degrees, and the quadrant branches map it to 0 to 360,
            // which equals atan2(-y, x). For example, (1,1) gives 45 and then 315, (1,-1) gives
            // 45, (-1,1) gives 225, and (-1,-1) gives 135.
            yg1_JD1 = Mathf.Asin(yg1_y / Mathf.Sqrt(yg1_y * yg1_y + yg1_x * yg1_x));
            yg1_JD11 = yg1_JD1 / 3.1415927f * 180;

            if (yg1_x >= 0 && yg1_y > 0)
            {
                yg1_JD11 = 360 - yg1_JD11;
            }
            else if (yg1_x > 0 && yg1_y <= 0)
            {
                yg1_JD11 = -yg1_JD11;
            }
            else if (yg1_x <= 0)
            {
                yg1_JD11 = 180 + yg1_JD11;
            }

        }

        // Aim input is read in mini-missions, or from tutorial stage 5 onward.
        if (Challenge.Instance.Challenge_MinMission != 0)
        {
            yg2_x = tank_yg2.position.x - 0.83f;
            yg2_y = tank_yg2.position.y - 0.25f;
        }
        else
        {
            if (Learn.Instance.Learn_ZT >= 5)
            {
                yg2_x = tank_yg2.position.x - 0.83f;
                yg2_y = tank_yg2.position.y - 0.25f;
            }
        }
        if (yg2_x == 0 && yg2_y == 0)
        {
            // With the aim stick centred, the current JD2 is kept, so the turret holds its
            // heading.
            yg2_JD22 = JD2;
        }
        else if (yg2_x != 0 || yg2_y != 0)
        {
            yg2_JD2 = Mathf.Asin(yg2_y / Mathf.Sqrt(yg2_y * yg2_y + yg2_x * yg2_x));
            yg2_JD22 = yg2_JD2 / 3.1415927f * 180;

            if (yg2_x >= 0 && yg2_y > 0)
            {
                yg2_JD22 = 360 - yg2_JD22;
            }
            else if (yg2_x > 0 && yg2_y <= 0)
            {
                yg2_JD22 = -yg2_JD22;
            }
            else if (yg2_x <= 0)
            {
                yg2_JD22 = 180 + yg2_JD22;
            }
        }

        JD1 = (int)yg1_JD11;
        ZDMZ_JD2 = (int)yg2_JD22;
        if (ZDMZ_0)
        {
            // While the touch stays pressed without moving, the current target is kept while alive
            // and its heading refreshed, and a dead target is cleared. Otherwise FindTank searches
            // again on every tick.
            if (Touch0.Instance.pressAndNoMove)//如果触摸停留在炮管的附近的自动瞄准的范围
            {
                if (ZDMZ_MB != null)
                {
                    if (ZDMZ_MB.CompareTag("Enemy1"))
                    {
                        if (ZDMZ_MB.GetComponent<Enemy1>().tank_life > 0)
                        {
                            ZDMZ_JD2_0 = Main.Instance.Get_JD(this_transform, ZDMZ_MB);
                            ZDMZ_OLD = ZDMZ_MB;
                        }
                        else
                        {
                            ZDMZ_MB = null;
                        }
                    }
                    else if (ZDMZ_MB.CompareTag("Build"))
                    {
                        if (ZDMZ_MB.GetComponent<Build>().BuildLife > 0)
                        {
                            ZDMZ_JD2_0 = Main.Instance.Get_JD(this_transform, ZDMZ_MB);
                            ZDMZ_OLD = ZDMZ_MB;
                        }
                        else
                        {
                            ZDMZ_MB = null;
                        }
                    }
                }
                else if (ZDMZ_OLD != null)
                {
                    ZDMZ_JD2_0 = Main.Instance.Get_JD(this_transform, ZDMZ_OLD);
                }
            }
            else
            {
                FindTank();
            }
        }

        // With no target, or with the tank dead, the turret follows the aim stick and the marker
        // is parked at the origin. Otherwise the turret points at the target and the marker sits
        // on it.
        if (ZDMZ_MB == null || tank_life <= 0)
        {
            JD2 = (int)yg2_JD22;
            ZDMZ_TX.transform.position = new Vector3(0, 0, 0);
        }
        else
        {
            JD2 = ZDMZ_JD2_0;

            ZDMZ_TX.transform.position = ZDMZ_MB.transform.position;
        }
    }

    private void FindTank()//寻找在角度上一定范围内的血量大于0的敌人

    {
        // Everything is cleared first, so a search that finds nothing leaves no target.
        ZDMZ_MB = null;
        dist_min = 0;
        dist_min1 = 0;
        distBuild = 0;
        distEnemy = 0;
        MB_Build = null;
        MB_Enemy = null;

        // A building counts only if it is not at or past FiveDestroy, lies within 4 units on the
        // XZ plane at a nonzero distance, and falls inside the aim cone.
        if (Challenge.Instance.BuildB_Num > 0)
        {
            dist_min1 = 0;
            foreach (Build b in Challenge.Instance.BuildB_Transform)
            {
                if (b != null)
                {
                    if (b.BuildDestroy >= BuildState.FiveDestroy)
                    {
                        continue;
                    }
                    pos1 = this_transform.position;
                    pos3 = b.transform.position;
                    dist1 = Vector2.Distance(
                         new Vector2(pos1.x, pos1.z),
                          new Vector2(pos3.x, pos3.z));

                    if (dist1 > 4 || dist1 == 0)
                    {
                        continue;
                    }
                    if (!FindTankJD(this_transform, b.transform))
                    {
                        continue;
                    }

                    // A zero minimum means nothing has been found yet. This works because
                    // candidates at zero distance are excluded above.
                    if (dist_min1 == 0 || dist_min1 > dist1)
                    {
                        dist_min1 = dist1;
                        distBuild = dist1;
                        MB_Build = b.transform;
                    }
                }
            }
        }
        foreach (Tank b in Main.Instance.m_EnemyList_Red)//可以攻击的敌方列表
        {
            if (b != null)
            {
                pos1 = this_transform.position;
                pos2 = b.transform.position;
                dist = Vector2.Distance(
                     new Vector2(pos1.x, pos1.z),
                      new Vector2(pos2.x, pos2.z));

                if (dist > 5 || dist == 0)
                {
                    continue;
                }
                // Same ID parity means same side. For example, IDs 3 and 5 are both odd, so that
                // tank is skipped.
                if (b.Tank_ID % 2 == Tank_ID % 2)//角色不能是自己一方
                {
                    continue;
                }
                if (b.Tank_Dead_Boom_0)
                {
                    continue;
                }
                if (b.tank_life <= 0)//血量
                {
                    continue;
                }
                if (!FindTankJD(this_transform, b.transform))
                {
                    continue;
                }

                if (dist_min == 0 || dist_min > dist)
                {
                    dist_min = dist;
                    distEnemy = dist;
                    MB_Enemy = b.transform;
                }
            }

        }
        // When both kinds are found, the enemy wins only if it is within 4 units. For example, an
        // enemy at 4.5 and a building at 3 gives the building, while an enemy at 3.5 gives the
        // enemy.
        if (MB_Build != null && MB_Enemy != null)
        {
            if (dist_min1 <= 4)//当它们同时存在的时候
            {
                if (dist_min <= 4)//当它们同时存在的时候
                {
                    ZDMZ_MB = MB_Enemy.transform;
                    ZDMZ_JD2_0 = Main.Instance.Get_JD(this_transform, ZDMZ_MB);
                }
                else
                {
                    ZDMZ_MB = MB_Build.transform;
                    ZDMZ_JD2_0 = Main.Instance.Get_JD(this_transform, ZDMZ_MB);
                }
            }
            else
            {
                if (dist_min <= 5)
                {
                    ZDMZ_MB = MB_Enemy.transform;
                    ZDMZ_JD2_0 = Main.Instance.Get_JD(this_transform, ZDMZ_MB);
                }
            }
        }
        else if (MB_Build == null && MB_Enemy != null)
        {
            if (dist_min <= 5)
            {
                ZDMZ_MB = MB_Enemy.transform;
                ZDMZ_JD2_0 = Main.Instance.Get_JD(this_transform, ZDMZ_MB);
            }
        }
        else if (MB_Build != null && MB_Enemy == null)
        {
            if (dist_min1 <= 4)
            {
                ZDMZ_MB = MB_Build.transform;
                ZDMZ_JD2_0 = Main.Instance.Get_JD(this_transform, ZDMZ_MB);
            }
        }

    }

    /// <summary>
    /// Cone test with wraparound at 0 and 360. With centre 10 and half-width 20, c = 355 fails the
    /// first test but passes the second, since 355 &gt;= 350. With centre 350, c = 5 passes the
    /// third, since 5 &lt;= 10.
    /// </summary>
    private bool FindTankJD(Transform a, Transform b)
    {
        ZDMZ_jd2 = Touch0.Instance.ZDMZ_JD2;
        int c = Main.Instance.Get_JD(a, b);
        if (c >= ZDMZ_JD2 - ZDMZ_jd2 && c <= ZDMZ_JD2 + ZDMZ_jd2)
        {
            return true;
        }
        if (ZDMZ_JD2 - ZDMZ_jd2 <= 0 && c >= 360 + (ZDMZ_JD2 - ZDMZ_jd2))
        {
            return true;
        }
        if (ZDMZ_JD2 + ZDMZ_jd2 >= 360 && c <= (ZDMZ_JD2 + ZDMZ_jd2) - 360)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Finds the nearest entry of m_EnemyList_Blue within 50 units that passes JDPD. MBJD is
    /// written for each entry before the distance filter, so it ends up holding the last one
    /// examined.
    /// </summary>
    private void FindEnemy()
    {
        if (Main.Instance.Main_Stage_Kind <= 2)
        {
            Player_MB = null;
            float a = 0;
            foreach (Enemy1 b in Main.Instance.m_EnemyList_Blue)
            {
                if (b != null)
                {
                    pos1 = this_transform.position;
                    pos2 = b.transform.position;
                    dist = Vector2.Distance(
                         new Vector2(pos1.x, pos1.z),
                          new Vector2(pos2.x, pos2.z));
                    MBJD = (int)FindEnemyJD(pos2);
                    if (dist > 50)
                    {
                        continue;
                    }
                    if (JDPD((int)FindEnemyJD(pos2), y, 180))
                    {
                        if (a == 0 || a > dist)
                        {
                            a = dist;
                            Player_MB = b;
                            Player_MB_0 = true;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns the compass heading from the tank to MB on the XZ plane, in whole degrees. A target
    /// toward +x gives 270 before the 180 turn and 90 after it, a target toward -x gives 270, and a
    /// target toward +z (same x) gives 0.
    /// </summary>
    private float FindEnemyJD(Vector3 MB)
    {
        tx1 = this_transform.position.x;
        ty1 = this_transform.position.z;
        ex1 = MB.x;
        ey1 = MB.z;
        jd1 = 0;
        jd2 = 0;

        if (tx1 >= ex1)
        {
            zx1 = tx1 - ex1;
            zy1 = ty1 - ey1;
            jd1 = Mathf.Atan(zy1 / zx1);
            jd2 = 90 - (int)(jd1 / 3.1415927f * 180);

        }
        else if (tx1 <= ex1)
        {
            zx1 = tx1 - ex1;
            zy1 = ty1 - ey1;
            jd1 = Mathf.Atan(zy1 / zx1);
            jd2 = 270 - (int)(jd1 / 3.1415927f * 180);
        }
        if (jd2 >= 180)
        {
            return jd2 - 180;
        }
        else
        {
            return jd2 + 180;
        }
    }

}

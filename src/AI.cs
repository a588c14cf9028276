/*
 * Spawns and sets up AI tank units for a match by writing stats into one shared template,
 * AI_Enemy1, and instantiating copies of it. Update advances a timer while a map task exists, no
 * dialogue is showing and the boss-kill counter is zero. Once spawning is on and the spawn manager
 * is ready, Update places the player once through Player_ADD. After five seconds it rolls a chance
 * every 0.1 s to fill the first free slot of the 20-slot roster through AI_ADD. The boss,
 * practice, resource and turret spawners write the same template, so every value a copy gets
 * depends on the order of assignments before Instantiate.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AI : MonoBehaviour
{
    /// <summary>
    /// Singleton set in Awake; AI_ADD and other scripts reach this component through it, so the
    /// last instance to wake is the one used.
    /// </summary>
    public static AI Instance; 
    public Challenge AI_Challenge;
    public bool AI_0;//开启AI生成
    public bool AI_Team;//组队模式开关
    public bool AI_Learn;//练习模式开关
    public bool AI_Team_Born_Place = false;

    /// <summary>
    /// Filled in Start as the sum of both team maximums.
    /// </summary>
    public int AI_Max; //AI数量最大限制
    /// <summary>
    /// Counts units added by AI_ADD and Player_ADD; Update raises its spawn threshold by AI_Num /
    /// 3, so spawning grows rarer as the roster fills.
    /// </summary>
    public int AI_Num;//AI数量
    public float AI_Add_time1; //AI开始新敌人时间
    /// <summary>
    /// Accumulates frame time and is reset each time it reaches 0.1 s, giving roughly ten spawn
    /// rolls per second.
    /// </summary>
    public float AI_Add_time0 = 0; //AI生成间隔
    public int AI_Add_x = 0;
    public Queue<GameObject> AI_enemy = new Queue<GameObject>();
    /// <summary>
    /// Slot occupancy for the roster; slot index k stands for unit number k + 1, and the name,
    /// kind, level and camp arrays are indexed by the same slot.
    /// </summary>
    public bool[] AI_Player_0 = new bool[20]; //判断是否增加玩家代号
    public float[] AI_Player_Time = new float[20];//记录每个玩家时间
    public string[] AI_Player_Name = new string[20]; //记录玩家名字
    public int[] AI_Player_Kind = new int[20];//记录玩家类型
    public int[] AI_Player_Level = new int[20];//记录玩家等级
    public int[] AI_Player_ZY = new int[20];//记录玩家阵营

    /// <summary>
    /// Stays true until Player_ADD has run in Update; while it is true, AI_ADD posts no entry
    /// message.
    /// </summary>
    public bool AI_Begin = true; //表示新游戏开始，不显示出现信息
    public Player1_0 AI_Player1; //玩家坦克预实例
    /// <summary>
    /// Shared template: each spawner changes its fields and then instantiates it, so values left by
    /// one call carry into the next, such as the power that AI_ADD halves.
    /// </summary>
    public Enemy0 AI_Enemy1;//敌人坦克预实例
    public Player1 Playerer;//玩家相关信息
    public int playerLv;
    public Enemy0 bronEnemy;
    public int AI_RED; //红队当前人数
    public int AI_BLUE; //蓝队当前人数
    public int AI_RED_MAX; //红队最大人数
    public int AI_BLUE_MAX; //蓝队最大人数
    public Boss_TS1 boss_ts1;
    private float enemy_time = 0; //出现敌人时间
    public string AI_ADD_Name;
    public GameDataManager AI_Data;
    public Player1 W_Player1;
    //BOSS相关
    private int ai_place;
    public bool BOSS_ON = false;
    public Enemy1[] BOSS = new Enemy1[6];
    public Enemy1 BOSS_0;
    //炮塔相关
    public int PaoTa_Blue_id = 51;
    public int PaoTa_Red_id = 52;
    /// <summary>
    /// Live turret counts per side, each capped at 5 in AI_PaoTaADD.
    /// </summary>
    public int PaoTa_Blue_Num = 0;
    public int PaoTa_Red_Num = 0;

    public delegate void EnemyNumChanged(int num);

    void Awake()
    {
        // Set in Awake so the singleton exists before any Start method reads it.
        Instance = this;
    }
    void Start()
    {
        // Without a tagged GameDataManager, AI_Data stays null, and AI_ADD and AI_PaoTaADD check
        // for that before reading saved data.
        if(GameObject.FindGameObjectWithTag("GameDataManager"))
        {
            GameObject tempGo = GameObject.FindGameObjectWithTag("GameDataManager");
            this.AI_Data = tempGo.GetComponent<GameDataManager>();
            this.AI_Data.Load();
        }
        this.AI_Max = AI_RED_MAX + AI_BLUE_MAX;
        AI_Add_time1 = 2;
        // For missions 10002 and 10003 one blue seat starts out counted, so one fewer blue AI fits
        // under AI_BLUE_MAX.
        if(Challenge.Instance.Challenge_MinMission == 10003||Challenge.Instance.Challenge_MinMission == 10002)
        {
            AI_BLUE = 1;
        }
    }
    public void Boss_TS1_On()
    {
        boss_ts1.Boss_TS_Set1();
    }
    public void Boss_TS2_On()
    {
        boss_ts1.Boss_TS_Set2();
    }
    bool x = true;
    public event EnemyNumChanged enemyNumChanged;
    // Update is called once per frame
    void Update()
    {
        // The five-second spawn delay only counts down while a map task is loaded, no dialogue is
        // open and its boss-kill value is zero.
        if (Challenge.Instance.Challenge_Map_RW != null)
        {
            if (Girl_Talk.Instance.Girl_Talk_0 == false)
            {
                if (Challenge.Instance.Challenge_Map_RW.Map_RW_Kill_Boss == 0)
                {
                    enemy_time += Time.deltaTime;
                }
            }
        }
        if (this.AI_0)
        {
            if (NewBornManage.Instance.NewBorn_OK)
            {
                //在出生点生成敌人
                if (W_Player1.Tank_Name != null && x)
                {

                    Player_ADD(); //正常的敌人生成
                    x = false;
                    this.AI_Begin = false;
                }
                if (this.enemy_time >= 5)
                {
                    // Rolls continue while either team is below its maximum, even if the other
                    // team is full.
                    if (AI_RED < AI_RED_MAX || AI_BLUE < AI_BLUE_MAX)
                    {
                        AI_Add_time0 += Time.deltaTime;
                        if (AI_Add_time0 >= 0.1f)
                        {
                            AI_Add_time0 = 0; //计时器归零
                            AI_Add_x = Random.Range(1, 50); //生成概率
                            // Random.Range(1, 50) yields 1 to 49; with AI_Num 0 the roll must be
                            // at least 40 (10 of 49 values), with AI_Num 27 it must be 49, and
                            // from AI_Num 30 the threshold of 50 cannot be met.
                            if (AI_Add_x >= 40 + AI_Num / 3)
                            {
                                AI_Add_x = 0;
                                int k = 0;
                                // Picks the lowest free slot; when all 20 slots are taken, no unit
                                // is added.
                                foreach (bool ai in AI_Player_0) //找一个没有的角色生成
                                {
                                    if (ai == false)
                                    {
                                        this.AI_ADD(k);
                                        break;
                                    }
                                    k++;
                                }
                            }
                        }
                    }
                }
                //玩家编号为 Tank_ID = 1
            }
        }
    }
    /// <summary>
    /// Prefers red (returns 1), then blue (returns 2); when both teams are full it still increments
    /// AI_BLUE and returns 1.
    /// </summary>
    public int AI_GET_ZY() //得到可生成的坦克阵营
    {
        if (AI_RED < AI_RED_MAX)
        {
            this.AI_RED++;
            return 1;
        }
        else if (AI_BLUE < AI_BLUE_MAX)
        {
            this.AI_BLUE++;
            return 2;
        }
        else
        {
            this.AI_BLUE++;
            return 1;
        }
    }
    //生成AI敌人
    public void AI_ADD(int x) //根据数组空位来生成
    {
        // Claims slot x, then builds the template in stages: random kind and stats, per-unit
        // overrides, name and entry message, level by mission, life and power by mission type,
        // final reduction, helper override, and team-based spawn.
        this.AI_Num++; //单位数量增加 
        this.AI_Player_0[x] = true; //向空位添加玩家

        //===生成机体类型================================
        AI_Enemy1.Enemy0_tank_kind = Random.Range(1, 8);
        // Random.Range(1, 8) yields 1 to 7 and values 5 to 7 fold into 2, so kind 2 is chosen 4
        // times in 7.
        if (AI_Enemy1.Enemy0_tank_kind >= 5)
        {
            AI_Enemy1.Enemy0_tank_kind = 2;
        }

        int k = 1;
        // Speed set here is kept; life is rescaled and then replaced further down, and bullet type
        // is forced to 0 at the end of this block.
        switch (AI_Enemy1.Enemy0_tank_kind)
        {
            case 1: k = 4; AI_Enemy1.Enemy0_Tank_Life = 1 + Random.Range(0, 5); AI_Enemy1.Enemy0_Tank_Buttle = Random.Range(0, 4); AI_Enemy1.Enemy0_Tank_Speed = 0.07f; break;
            case 2: k = 2; AI_Enemy1.Enemy0_Tank_Life = 1 + Random.Range(2, 7); AI_Enemy1.Enemy0_Tank_Buttle = Random.Range(0, 4); AI_Enemy1.Enemy0_Tank_Speed = 0.06f; break;
            case 3: k = 3; AI_Enemy1.Enemy0_Tank_Life = 1 + Random.Range(1, 6); AI_Enemy1.Enemy0_Tank_Buttle = Random.Range(0, 4); AI_Enemy1.Enemy0_Tank_Speed = 0.08f; break;
            case 4: k = 5; AI_Enemy1.Enemy0_Tank_Life = 6 + Random.Range(-5, -3); AI_Enemy1.Enemy0_Tank_Buttle = Random.Range(0, 4); AI_Enemy1.Enemy0_Tank_Speed = 0.09f; break;
            case 7: k = 1; AI_Enemy1.Enemy0_Tank_Life = 1 + Random.Range(5, 6); AI_Enemy1.Enemy0_Tank_Buttle = Random.Range(1, 4); AI_Enemy1.Enemy0_Tank_Speed = 0.07f; break;
        }

        if (this.AI_Data != null)
        {
            int len = 1;
            for (int i = 0; i < this.AI_Data.gameData.Data_Challenge_Mission; i++)
            {
                len = len + i;
            }
        }

        // A bullet roll of 3 is rerolled over 0 to 3; rolls 0 to 2 become 0.
        if (AI_Enemy1.Enemy0_Tank_Buttle >= 3)
        {
            AI_Enemy1.Enemy0_Tank_Buttle = Random.Range(0, 4);
        }

        else
        {
            AI_Enemy1.Enemy0_Tank_Buttle = 0;
        }
        // Rolls 8 or 9 out of 0 to 9 set bullet type 5, a 2-in-10 chance.
        int rnd = Random.Range(0, 10);
        if (rnd > 7)
        {
            AI_Enemy1.Enemy0_Tank_Buttle = 5;
        }
        //================================================
        AI_Player_ZY[x] = AI_Enemy1.Enemy0_ZY;


        // Unit number is slot + 1 and camp is number % 2 + 1, so slot 0 gives unit 1 in camp 2 and
        // slot 1 gives unit 2 in camp 1.
        AI_Enemy1.Enemy0_No = x + 1;
        AI_Enemy1.Enemy0_ZY = (AI_Enemy1.Enemy0_No % 2) + 1;

        int aiBorn = AI_Enemy1.Enemy0_No;
        // Per-unit bullet overrides; Random.Range(3, 4) always gives 3 and Random.Range(0, 1)
        // always gives 0, since the upper bound is exclusive for ints.
        switch (aiBorn)
        {
            case 3: AI_Enemy1.Enemy0_Tank_Buttle = Random.Range(0, 2); break;
            case 5: AI_Enemy1.Enemy0_Tank_Buttle = Random.Range(3, 4); break;
            case 7: AI_Enemy1.Enemy0_Tank_Buttle = 4; break;
            case 9: AI_Enemy1.Enemy0_Tank_Buttle = Random.Range(0, 2); break;
            case 2: AI_Enemy1.Enemy0_Tank_Buttle = Random.Range(2, 4); break;
            case 4: AI_Enemy1.Enemy0_Tank_Buttle = Random.Range(3, 4); break;
            case 6: AI_Enemy1.Enemy0_Tank_Buttle = Random.Range(0, 1); break;
            case 8: AI_Enemy1.Enemy0_Tank_Buttle = 4; break;
            case 10: AI_Enemy1.Enemy0_Tank_Buttle = Random.Range(0, 2); break;
        }
        if (AI_Enemy1.Enemy0_Tank_Buttle == 4)
        {
            AI_Enemy1.Enemy0_Tank_Buttle = 5;
        }
        // In challenge mode the name comes from the challenge for the unit's parity, and life
        // gains Challenge_Mission / 2 with integer division, so mission 5 adds 2.
        if (this.AI_Challenge.Challenge_0)
        {
            AI_Player_Name[x] = AI_Challenge.Challenge_AI_GetName(AI_Enemy1.Enemy0_No % 2, 1);
            AI_Enemy1.Enemy0_Tank_Life = AI_Enemy1.Enemy0_Tank_Life + AI_Challenge.Challenge_Mission / 2;
        }
        else
        {
            AI_Player_Name[x] = AI_GetName(); //随机生成玩家名
        }

        this.AI_ADD_Name = AI_Player_Name[x];

        AI_Enemy1.Enemy0_name = AI_Player_Name[x];
        //添加AI前先在这里取名字

        if (!this.AI_Begin && !(Challenge.Instance.Challenge_0))
        {
            // The message is skipped at game start and in challenge mode; the second argument x +
            // 1 - 1 equals the slot index x.
            Kill_Message.Instance.KM_ADD(Instance.AI_ADD_Name + "進入戰場！", x + 1 - 1); //生成且不是新游戏时，击杀信息有内容
        }

        AI_Enemy1.Enemy0_Tank_BOSS = false;

        //============================
        AI_Enemy1.Enemy0_Tank_Life = (int)(AI_Enemy1.Enemy0_Tank_Life * 0.8f);
        // Power is halved from whatever value an earlier call left in the template, and the next
        // line sets bullet type 0 for every regular AI unit.
        AI_Enemy1.Enemy0_Tank_Power = (int)(AI_Enemy1.Enemy0_Tank_Power * 0.5f);
        AI_Enemy1.Enemy0_Tank_Buttle = 0;

        // Level source by mission id: 10001 reads the enemy controller's LV, 10002 and above use
        // the player level stored by Player_ADD (0 until it runs), and lower ids read table row
        // MinMission - 1, so mission ids start at 1.
        if(Challenge.Instance.Challenge_MinMission == 10001)
        {
            AI_Enemy1.Enemy0_level = CreateEnemyController2._instance.LV;
        }
        else if(Challenge.Instance.Challenge_MinMission >= 10002)
        {
            AI_Enemy1.Enemy0_level = this.playerLv;
        }
        else
        {
            AI_Enemy1.Enemy0_level = GameDictionary.Instance.GD_GD_C0[Challenge.Instance.Challenge_MinMission - 1].Maps_Enemy_Ranks;
            
        }

        // Hard mode adds five levels before stats are derived from level.
        if (Screen_QH.Instance.Mission_Hard == 1)
        {
            AI_Enemy1.Enemy0_level += 5;
        }

        int[] atk_life = { 1, 2, 3, 5, 7, 9, 10, 11, 12, 16 };  //0-1为骷髅鬼子类型　　3-5-7为引导员类型　　９为碾压者　　10为传送神兽
        int tpye = Random.Range(0, atk_life.Length);
        // Picks one of the listed values and subtracts 1, so the kind is one of 0, 1, 2, 4, 6, 8,
        // 9, 10, 11 or 15.
        AI_Enemy1.Enemy0_Tank_Kind = atk_life[tpye] - 1;

        // Stats start at life 100 and power 25. Each of level iterations adds (int)(10 *
        // log5(level)) life and (int)(2 * log5(level)) power. Level 5 gives 10 and 2 per step, so
        // life 150 and power 35. Level 25 gives life 600 and power 125. Level 1 keeps 100 and 25,
        // and level 0 also keeps the base values.
        if(Challenge.Instance.Challenge_MinMission == 10001)
        {
            if (AI_Enemy1.Enemy0_level == 0)
            {
                AI_Enemy1.Enemy0_Tank_Life = 100;
                AI_Enemy1.Enemy0_Tank_Power = 25;
            }
            else
            {
                AI_Enemy1.Enemy0_Tank_Life = 100;
                AI_Enemy1.Enemy0_Tank_Power = 25;
                for (int i = 0; i < AI_Enemy1.Enemy0_level; i++)
                {
                    AI_Enemy1.Enemy0_Tank_Life = AI_Enemy1.Enemy0_Tank_Life + (int)(10 * Mathf.Log(AI_Enemy1.Enemy0_level, 5));
                    AI_Enemy1.Enemy0_Tank_Power = AI_Enemy1.Enemy0_Tank_Power + (int)(2 * Mathf.Log(AI_Enemy1.Enemy0_level, 5));
                }
            }
        }
        else if(Challenge.Instance.Challenge_MinMission>=10002)
        {
            AI_Enemy1.Enemy0_Tank_Life = 100;
            AI_Enemy1.Enemy0_Tank_Power = 25;
            for (int i = 0; i < AI_Enemy1.Enemy0_level; i++)
            {
                AI_Enemy1.Enemy0_Tank_Life = AI_Enemy1.Enemy0_Tank_Life + (int)(10 * Mathf.Log(AI_Enemy1.Enemy0_level, 5));
                AI_Enemy1.Enemy0_Tank_Power = AI_Enemy1.Enemy0_Tank_Power + (int)(2 * Mathf.Log(AI_Enemy1.Enemy0_level, 5));
            }


            
        }
        else
        {
            // Table missions take life and power from the dictionary by kind and level.
            AI_Enemy1.Enemy0_Tank_Life = GameDictionary.Instance.GetLife(AI_Enemy1.Enemy0_Tank_Kind, AI_Enemy1.Enemy0_level);
            AI_Enemy1.Enemy0_Tank_Power = GameDictionary.Instance.GetAtt(AI_Enemy1.Enemy0_Tank_Kind, AI_Enemy1.Enemy0_level);
        }
        

        //此为特殊地图　　野外地图　　与生化地图在表中默认为负值数据　绝对不影响其他所有地图 请不要刻意修正负值数据

        if (Challenge.Instance.Challenge_MinMission == 10001)
        {
            if(AI_Enemy1.Enemy0_level ==0)
            {
                AI_Enemy1.Enemy0_Tank_Life = 100;
                AI_Enemy1.Enemy0_Tank_Power = 25;
            }
        }
        else
        {
            if(Challenge.Instance.Challenge_MinMission >= 10002)
            {
                
            }
            else
            {
                // Only table missions apply the map's life and attack coefficients from row
                // MinMission - 1; missions 10001 and above skip them.
                AI_Enemy1.Enemy0_Tank_Life = (int)(AI_Enemy1.Enemy0_Tank_Life * GameDictionary.Instance.GD_GD_C0[Challenge.Instance.Challenge_MinMission - 1].Maps_Hp_Coefficient);
                AI_Enemy1.Enemy0_Tank_Power = (int)(AI_Enemy1.Enemy0_Tank_Power * GameDictionary.Instance.GD_GD_C0[Challenge.Instance.Challenge_MinMission - 1].Maps_Enemy_Coefficient); ;
            }
        }

        //敌人降低属性

        AI_Enemy1.Enemy0_Tank_Life = (int)(AI_Enemy1.Enemy0_Tank_Life * 0.7f);
        // Final reduction for every regular AI: life 150 and power 35 become 105 and 7.
        AI_Enemy1.Enemy0_Tank_Power = (int)(AI_Enemy1.Enemy0_Tank_Power * 0.2f);

        //助战
        if (AI_Enemy1.Enemy0_No == 3)
        {
            // Unit 3 (slot 2) takes the saved helper's name, kind, life and attack, set after the
            // reductions so they apply unscaled.
            AI_Enemy1.Enemy0_name = "[助战]" + Main.Instance.Main_Gamedata.gameData.Helper_Name;
            AI_Enemy1.Enemy0_Tank_Kind = Main.Instance.Main_Gamedata.gameData.Helper_Kind;
            AI_Enemy1.Enemy0_Tank_Life = Main.Instance.Main_Gamedata.gameData.Helper_Life;
            AI_Enemy1.Enemy0_Tank_Power = Main.Instance.Main_Gamedata.gameData.Helper_Att;
        }
        
        // Even slots, which are odd unit numbers in camp 2, raise AI_BLUE and spawn; odd slots
        // raise AI_RED and spawn only while red is below its maximum.
        if (x % 2 == 0)
        {
            if(AI_BLUE <= AI_BLUE_MAX)
            {
                AI_BLUE++;
                Instantiate(AI_Enemy1, AI_Get_Place(AI_Enemy1.Enemy0_No), AI_Enemy1.transform.rotation);
            }
            
        }
        else if (x % 2 == 1)
        {
            if (AI_RED < AI_RED_MAX)
            {
                AI_RED++;
                // Keeps a reference to the most recent red spawn.
                this.bronEnemy = Instantiate(this.AI_Enemy1, AI_Get_Place(AI_Enemy1.Enemy0_No), AI_Enemy1.transform.rotation);
            }
            
        }
    }
    public void Player_ADD() //生成玩家机
    {
        // Claims the first free slot for the player, gives it Tank_ID 1 so AI_Get_Place uses the
        // A-side point in team spawning, and moves it there keeping its own height.
        this.AI_Num = this.AI_Num + 1; //单位数量增加
        int i = 0;
        foreach (bool ai in AI_Player_0) //找一个没有的角色生成
        {
            if (ai == false)
            {
                AI_Player_0[i] = true;
                AI_Player_Name[i] = W_Player1.Tank_Name;
                W_Player1.Tank_ID = 1;
                Vector3 pos = AI_Get_Place(W_Player1.Tank_ID);
                
                W_Player1.transform.position = new Vector3(pos.x, W_Player1.transform.position.y, pos.z);

                Main.Instance.Main_Player_Tank0.GetBox(0);
                break;
            }
            i++;
        }
        // Caches the player tank and its level; AI_ADD for missions 10002 and above and
        // ResoursEnemy_Add read playerLv.
        this.Playerer = Main.Instance.Main_Player_Tank0;
        this.playerLv = Playerer.playerTankLV;
    }
    public Vector3 AI_Get_Place(int tank_id)
    {
        // Without team spawning every unit uses the shared point; with it, odd ids use point A and
        // even ids point B. A negative odd id gives a remainder of -1, matches neither branch and
        // returns the origin.
        Vector3 place = new Vector3(0, 0, 0);
        if (!this.AI_Team_Born_Place)
        {
            place = NewBornManage.Instance.Get_NewBornS_Place();
        }
        else
        {
            if (tank_id % 2 == 1)
            {
                place = NewBornManage.Instance.Get_NewBornA_Place();
            }
            else if (tank_id % 2 == 0)
            {
                place = NewBornManage.Instance.Get_NewBornB_Place();
            }
        }
        return place;
    }


    //AI_BOSS生成
    public void BOSS_ADD()
    {
        // Builds a boss unit numbered 1002 in camp 2. Kind, life and power set first are replaced
        // below by table lookups at the table level, with kind 3 on mission 2 and kind 30
        // otherwise. Power is then scaled by the map attack coefficient. Life is multiplied by 1.5
        // and power by 0.6, and the boss spawns at the boss point.
        BOSS_ON = true;

        AI_Enemy1.Enemy0_tank_kind = 5;
        AI_Enemy1.Enemy0_Tank_Kind = 5;
        AI_Enemy1.Enemy0_Tank_Life = 1500 + 1500 * Challenge.Instance.Challenge_Mission;
        AI_Enemy1.Enemy0_Tank_Power = 20 + 10 * Challenge.Instance.Challenge_Mission;
        AI_Enemy1.Enemy0_Tank_Buttle = Random.Range(0, 4);
        AI_Enemy1.Enemy0_Tank_Speed = 0.07f;
        AI_Enemy1.Enemy0_Tank_Buttle = 0;
        AI_Enemy1.Enemy0_ZY = 2;
        AI_Enemy1.Enemy0_No = 1002;
        AI_Enemy1.Enemy0_name = "【敌军BOSS】碾压者";
        AI_Enemy1.Enemy0_Tank_BOSS = true;
        
        AI_Enemy1.Enemy0_level = GameDictionary.Instance.GD_GD_C0[Challenge.Instance.Challenge_MinMission - 1].Maps_Enemy_Ranks;

        if (Challenge.Instance.Challenge_Mission == 2)
        {
            AI_Enemy1.Enemy0_Tank_Kind = 3;
        }
        else
        {
            AI_Enemy1.Enemy0_Tank_Kind = 30;
        }
        
        if (Screen_QH.Instance.Mission_Hard == 1)
        {
            AI_Enemy1.Enemy0_level += 5;
        }

        AI_Enemy1.Enemy0_Tank_Life = GameDictionary.Instance.GetLife(AI_Enemy1.Enemy0_Tank_Kind, AI_Enemy1.Enemy0_level);
        AI_Enemy1.Enemy0_Tank_Power = GameDictionary.Instance.GetAtt(AI_Enemy1.Enemy0_Tank_Kind, AI_Enemy1.Enemy0_level);

        AI_Enemy1.Enemy0_Tank_Power = (int)(AI_Enemy1.Enemy0_Tank_Power * GameDictionary.Instance.GD_GD_C0[Challenge.Instance.Challenge_MinMission - 1].Maps_Enemy_Coefficient);

        AI_Enemy1.Enemy0_Tank_Life = (int)(AI_Enemy1.Enemy0_Tank_Life * 1.5f);
        AI_Enemy1.Enemy0_Tank_Power = (int)(AI_Enemy1.Enemy0_Tank_Power * 0.6f);

        Instantiate(AI_Enemy1, NewBornManage.Instance.BOSS_BORN.transform.position, AI_Enemy1.transform.rotation);

    }



    //生成AI_Learn
    public void Learn_AI_ADD()
    {

        // Three stationary practice targets with no attack and life equal to twice the player's
        // power; bullet type -1 and speed 0 keep them passive.
        AI_Enemy1.Enemy0_tank_kind = 1;
        AI_Enemy1.Enemy0_Tank_Kind = 2;
        AI_Enemy1.Enemy0_Tank_Life = Main.Instance.Main_Player_Tank0.tank_power * 2;
        AI_Enemy1.Enemy0_Tank_Power = 0;
        AI_Enemy1.Enemy0_Tank_Buttle = -1;
        AI_Enemy1.Enemy0_Tank_Speed = 0;
        AI_Enemy1.Enemy0_Tank_Buttle = -1;
        AI_Enemy1.Enemy0_ZY = 2;
        AI_Enemy1.Enemy0_name = "教学用敌军";
        AI_Enemy1.Enemy0_Tank_BOSS = false;

        // Instantiate copies the template's current values, so changing the unit number between
        // calls gives the three copies numbers 2, 4 and 6 at different offsets around the player.
        AI_Enemy1.Enemy0_No = 2;
        Instantiate(AI_Enemy1, new Vector3(Main.Instance.Main_Player_Tank0.transform.position.x + 3, Main.Instance.Main_Player_Tank0.transform.position.y, Main.Instance.Main_Player_Tank0.transform.position.z - 3), AI_Enemy1.transform.rotation);
        AI_Enemy1.Enemy0_No = 4;
        Instantiate(AI_Enemy1, new Vector3(Main.Instance.Main_Player_Tank0.transform.position.x - 3, Main.Instance.Main_Player_Tank0.transform.position.y, Main.Instance.Main_Player_Tank0.transform.position.z), AI_Enemy1.transform.rotation);
        AI_Enemy1.Enemy0_No = 6;
        Instantiate(AI_Enemy1, new Vector3(Main.Instance.Main_Player_Tank0.transform.position.x + 1, Main.Instance.Main_Player_Tank0.transform.position.y, Main.Instance.Main_Player_Tank0.transform.position.z + 4), AI_Enemy1.transform.rotation);
    }
    //ai退出动画
    public void AI_EXIT()
    {
        // Shifts this object 0.1 units per second along x, so it has to be called every frame to
        // animate.
        this.transform.position = new Vector3(this.transform.position.x + 0.1f * Time.deltaTime, this.transform.position.y, this.transform.position.z);
    }

    //增加泛用资源怪物
    public void ResoursEnemy_Add(int x, int id)
    {
        //让资源怪物不会爆炸伤人
        this.AI_Enemy1.Enemy0_No = 20;

        //控制器控制
        AI_Enemy1.Enemy0_Tank_Kind = id;

        // Resource unit number 20 with kind id, life 300, no attack and the player's level.
        this.AI_Enemy1.Enemy0_Tank_Life = 300;
        this.AI_Enemy1.Enemy0_Tank_Power = 0;
        this.AI_Enemy1.Enemy0_level = this.playerLv;

        //降低高度到与地面相同
        AI_Enemy1.transform.Find("Enemy1/FOOT1").transform.localPosition = new Vector3(0, 3f, 0);

        // Each of playerLv iterations adds twice (int)(10 * log5(level)); at level 5 that is 20
        // per step, so life reaches 400.
        for (int i = 0; i < this.playerLv; i++)  //提升2倍
        {
            AI_Enemy1.Enemy0_Tank_Life = AI_Enemy1.Enemy0_Tank_Life + (int)(10 * Mathf.Log(AI_Enemy1.Enemy0_level, 5)) * 2;
        }

        AI_Enemy1.Enemy0_Tank_Speed = 0.1f;

        // Only odd x spawns, always at spawn point index 10.
        if (x % 2 == 1)
        {
            //生成
            int vs = Random.Range(9, 13);
            Instantiate(AI_Enemy1, NewBornManage.Instance.NewBorn_Place[10].transform.position, AI_Enemy1.transform.localRotation);
        }
    }


    //友军炮塔生成
    public void AI_PaoTaADD(Tank master, Vector3 pos)
    {
        int len = 1;
        if (this.AI_Data != null)
        {
            int i = 1;
            for (i = 0; i < this.AI_Data.gameData.Data_Challenge_Mission; i++)
            {
                len = len + i;
            }
        }

        //生成机体数据修改
        AI_Enemy1.Enemy0_Tank_Buttle = 0;

        // The owner's id parity picks the side: odd ids get turret number 51 and the allied name,
        // even ids get 52 and the enemy name.
        if ((master.Tank_ID % 2) == 1)//根据阵营生成喷炮塔
        {
            AI_Enemy1.Enemy0_No = this.PaoTa_Blue_id;
            AI_Enemy1.Enemy0_name = "【友军】防御炮塔";
        }
        else if ((master.Tank_ID % 2) == 0)
        {
            AI_Enemy1.Enemy0_No = this.PaoTa_Red_id;
            AI_Enemy1.Enemy0_name = "【敌军】防御炮塔";
        }


        // Camp follows the turret number: 51 gives camp 2 and 52 gives camp 1.
        AI_Enemy1.Enemy0_ZY = (AI_Enemy1.Enemy0_No % 2) + 1;

        if (this.AI_Challenge.Challenge_0)
        {
            AI_Enemy1.Enemy0_Tank_Life = AI_Enemy1.Enemy0_Tank_Life + AI_Challenge.Challenge_Mission / 2;
        }
        AI_Enemy1.Enemy0_Tank_BOSS = false;

        // Turret stats come from the owner: life 1000 and power 50 give a turret with 600 life and
        // 10 power.
        AI_Enemy1.Enemy0_Tank_Life = (int)(master.tank_life_0 * 0.6f);
        AI_Enemy1.Enemy0_Tank_Power = (int)(master.tank_power * 0.2f);
        AI_Enemy1.Enemy0_Tank_Buttle = 0;

        AI_Enemy1.Enemy0_Tank_Kind = 10001;//炮塔
        AI_Enemy1.Enemy0_Tank_Speed = 0;
        // Each side builds at most 5 turrets; success and refusal both post a message tagged with
        // the owner's id + 1.
        if ((master.Tank_ID % 2) == 1)//根据阵营生成喷炮塔
        {
            if (this.PaoTa_Blue_Num < 5)
            {
                Kill_Message.Instance.KM_ADD("【友军】防御炮塔建造成功！", master.Tank_ID + 1); //生成招呼
                Instantiate(AI_Enemy1, pos, AI_Enemy1.transform.rotation);
                this.PaoTa_Blue_Num++;
            }
            else
            {
                Kill_Message.Instance.KM_ADD("【友军】防御炮塔超出数量，建造失败！", master.Tank_ID + 1); //生成招呼
            }
        }
        else if((master.Tank_ID % 2) == 0)
        {
            if (this.PaoTa_Red_Num < 5)
            {
                Kill_Message.Instance.KM_ADD("【敌军】防御炮塔建造成功！", master.Tank_ID + 1); //生成招呼
                Instantiate(AI_Enemy1, pos, AI_Enemy1.transform.rotation);
                this.PaoTa_Red_Num++;
            }
            else
            {
                Kill_Message.Instance.KM_ADD("【敌军】防御炮塔超出数量，建造失败！", master.Tank_ID + 1); //生成招呼
            }
        }

        int a = 0;
    }//生成炮塔




    ////根据随机数来命名
    public string AI_GetName()
    {
        // Picks one of two name styles with equal chance.
        string name = string.Empty;
        int i = Random.Range(0, 2);
        if (i == 0)//字母与数字为名字
        {
            // Letter and digit style: h uppercase letters (0 to 3), then t lowercase (2 to 5 - h),
            // then digits up to length k (6 to t + h + 4). For h = 1 and t = 3, k is 6 to 8, so k
            // = 8 gives one capital, three lowercase letters and four digits.
            int h = Random.Range(0, 4);//有无大写字母
            int t = Random.Range(2, 6 - h); //有无小写字母
            int k = Random.Range(6, (t + h) + 5);
            for (int j = 0; j < k; j++)
            {
                if (h > 0)
                {
                    name = name + this.AI_Name0();
                    h = h - 1;
                }
                else if (t > 0)
                {
                    name = name + this.AI_Name1();
                    t = t - 1;
                }
                else
                {
                    name = name + this.AI_Name2();
                }
            }
        }
        else if (i == 1)//固定罗马字
        {
            // Syllable style: one to three consonant-plus-vowel pairs; a result shorter than 6
            // characters gets 4 to 9 - length digits, so "ba" gets 4 to 7.
            int k = Random.Range(1, 4);
            for (int j = 0; j < k; j++)
            {
                name = name + this.AI_Name4() + this.AI_Name3();
            }
            int g = name.Length;
            if (g < 6)
            {
                int f = Random.Range(4, 10 - g);
                for (int j = 0; j < f; j++)
                {
                    name = name + this.AI_Name2();
                }
            }
        }

        return name;
    }
    public string AI_Name0() //大写字母
    {
        // Random.Range(0, 26) is upper-exclusive, so the index always falls inside the 26-letter
        // string.
        int i = Random.Range(0, 26);
        string name = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
        name = name.Substring(i, 1);
        return name;
    }
    public string AI_Name1() //小写字母
    {
        int i = Random.Range(0, 26);
        string name = "abcdefghijklmnopqrstuvwxyz";
        name = name.Substring(i, 1);
        return name;
    }
    public string AI_Name2() //数字
    {
        // Index 0 to 9 picks one character from the ten-digit string.
        int i = Random.Range(0, 10);
        string name = "1234567890";
        name = name.Substring(i, 1);
        return name;
    }
    public string AI_Name3() //固定元音
    {
        // Uniform choice among 24 vowel endings, each returned as a string of one to four letters.
        int i = Random.Range(0, 24);
        string name = string.Empty;
        switch (i)
        {
            case 0: name = "a"; break;
            case 1: name = "i"; break;
            case 2: name = "u"; break;
            case 3: name = "e"; break;
            case 4: name = "o"; break;
            case 5: name = "ai"; break;
            case 6: name = "ao"; break;
            case 7: name = "an"; break;
            case 8: name = "ang"; break;
            case 9: name = "en"; break;
            case 10: name = "eng"; break;
            case 11: name = "ong"; break;
            case 12: name = "ing"; break;
            case 13: name = "ou"; break;
            case 14: name = "in"; break;
            case 15: name = "un"; break;
            case 16: name = "ua"; break;
            case 17: name = "uai"; break;
            case 18: name = "uan"; break;
            case 19: name = "uang"; break;
            case 20: name = "ue"; break;
            case 21: name = "ie"; break;
            case 22: name = "ia"; break;
            case 23: name = "iu"; break;
        }
        return name;
    }
    public string AI_Name4() //固定辅音
    {
        // Uniform choice among 24 cases; each case maps to one consonant string of one or two
        // letters.
        int i = Random.Range(0, 24);
        string name = string.Empty;
        switch (i)
        {
            case 0: name = "q"; break;
            case 1: name = "w"; break;
            case 2: name = "f"; break;
            case 3: name = "b"; break;
            case 4: name = "t"; break;
            case 5: name = "y"; break;
            case 6: name = "p"; break;
            case 7: name = "s"; break;
            case 8: name = "sh"; break;
            case 9: name = "d"; break;
            case 10: name = "f"; break;
            case 11: name = "g"; break;
            case 12: name = "h"; break;
            case 13: name = "j"; break;
            case 14: name = "k"; break;
            case 15: name = "l"; break;
            case 16: name = "z"; break;
            case 17: name = "x"; break;
            case 18: name = "c"; break;
            case 19: name = "ch"; break;
            case 20: name = "zh"; break;
            case 21: name = "b"; break;
            case 22: name = "n"; break;
            case 23: name = "m"; break;
        }
        return name;
    }
}

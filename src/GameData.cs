/*
 * Holds a player's whole saved state as one plain object. It covers account fields, settings,
 * currencies and stamina, plus a save timestamp split into six integers and the bag contents. It
 * also holds per-tank unlock and upgrade tables, challenge and survival progress, helper stats and
 * a twelve-row results table. The per-tank arrays have 20 slots each and share one tank index. The
 * results table is six parallel arrays that PX sorts together and DELETE clears, so one row is the
 * same index in all six.
 */
using UnityEngine;

//===============================================================保存全部游戏数据
public class GameData {

    //===============================储存密码
    public string key;

    //===============================游戏版本
    public string Game_Version;
    //===============================账号
    public string Player_ID;
    //===============================密码
    public string Player_password;

    //===============================角色昵称
    public string PlayerName = "Player";
    public bool First_Game = true;

    //=============================================背景音量
    public float MusicVolume = 0.6f;
    //==============================背景音量等级
    public int Music_Level = 0;
    //=============================游戏难度等级
    public int Screen_Level = 0;

    //----------------------------------玩家资产
    //----------------------------------游戏币
    public int User_Money;
    //----------------------------------战绩点
    public int User_Medal;
    //----------------------------------金条
    public int User_Gold;
    //----------------------------------剩余背包格
    public int User_Bag_Num;
    //----------------------------------复活币
    public int ReBorn_Coin;

    public int Mission_Life;            //====体力
    public int Mission_Life_Max;        //====体力上限
    public float Mission_Life_time;      //====体力计时

    /// <summary>
    /// The save moment is kept as six separate integers rather than as one timestamp value.
    /// </summary>
    public int SaveTime_Year;           //===年份
    public int SaveTime_Month;          //===月份
    public int SaveTime_Day;            //===日
    public int SaveTime_Hour;           //===时
    public int SaveTime_Minute;         //===分
    public int SaveTime_Seconds;        //===秒

    //----------------------------------新版赠送碎片
    public bool NewPlayer_Present_Get;
    //----------------------------------签到天数
    public int Sign_Day;

    /// <summary>
    /// These fixed lengths are part of the layout: 12 box kinds, 20 chip kinds and 6 BOX slots. Any
    /// index outside them throws.
    /// </summary>
    public int[] User_Bag_Box_Num = new int[12];    //===背包里的箱子种类
    public int[] User_Bag_Chip_Num = new int[20];   //===背包里的碎片种类
    public int[] User_Bag_Box = new int[6];         //===BOX里的箱子种类

    //============================================BOXID-每种可以生产的物资
    //---------------------------------------------上半部份-------------------------------服战战
    //-------开战斗时，选择坦克绑定的变数
    public int Player_Tank_Kind;

    //-------------------------战斗时传给Tree的变数，用完要清空
    public int Game_Player_Tank_Life;       //-------生命
    public int Game_Player_Tank_Att;        //-------攻击力
    public int Game_Player_Tank_Speed;      //-------机动
    //---------------------------------------------下半部分------------------------服战战

    public int[] Player_Tank_LockOpen = new int[20];//============是否解锁。
    //-------开战斗时，从数据库叫出来付给Tree的变数，战斗结束后要清空，并用变数从战斗后结果的数据库内叫回来存档，再清空战斗结果的数据库



    public int[] Player_Tank_Level = new int[20];
    /// <summary>
    /// Level, experience and ID share the tank index used by the unlock array above.
    /// </summary>
    public int[] Player_Tank_Exp = new int[20];
    public int[] Player_Tank_ID = new int[20];

    //-----------------------------------升级-------------------生命值
    public int[] Player_Tank_Life_Level = new int[20];      //---生命等级
    public int[] Player_Tank_Life_Level_0 = new int[20];    //---生命升级图档等级
    public int[] Player_Tank_Life_Level_Exp = new int[20];  //---生命升级EXP

    //-----------------------------------升级-------------------攻击力
    public int[] Player_Tank_Att_Level = new int[20];
    /// <summary>
    /// Attack, armour and speed repeat the life pattern: a level, a second level value and an
    /// experience counter, all indexed by tank slot.
    /// </summary>
    public int[] Player_Tank_Att_Level_0 = new int[20];
    public int[] Player_Tank_Att_Level_Exp = new int[20];

    //-----------------------------------升级-------------------装甲
    public int[] Player_Tank_Def_Level = new int[20];
    public int[] Player_Tank_Def_Level_0 = new int[20];
    public int[] Player_Tank_Def_Level_Exp = new int[20];

    //-----------------------------------升级-------------------机动
    public int[] Player_Tank_Speed_Level = new int[20];
    public int[] Player_Tank_Speed_Level_0 = new int[20];
    public int[] Player_Tank_Speed_Level_Exp = new int[20];

    /// <summary>
    /// Challenge and survival progress start at 1, not 0, on a new object.
    /// </summary>
    public int Data_Challenge_Mission = 1;
    public int Data_Challenge_Mission_Max = 1;
    public int Data_Challenge_MinMission = 1;
    public int Data_Challenge_MinMission_Max = 1;
    //----因为胜利条件不是到第几波，用来判断是不是挑战生存模式第一个魔王关卡。
    public int Survive_MaxMission = 1;
    public int Survive_MinMission = 1;

    /// <summary>
    /// Entry i of each array below belongs to the same results row.
    /// </summary>
    public bool Result_0;
    public string[] Result_Name = new string[12];
    public int[] Result_Kill = new int[12];
    public int[] Result_Dead = new int[12];
    public int[] Result_Score = new int[12];
    public int[] Result_Time = new int[12];
    public int[] Result_Other = new int[12];
    //-------------------------------新任务关卡星星-----20150608
    public int[] Mission_Result_Star = new int[120];

    public string Helper_Name;
    public int Helper_Kind;
    public int Helper_Level;
    public int Helper_Life;
    public int Helper_Att;

    public bool Player_Learn_Pass;
    public int UI_Learn_Pass;
    public bool Data_Challenge_0;
    public bool Data_Challenge_Mission_New;
    public int Survive_Num;


    public void Tank_Attribute_Get(int x)
    {
    }

    /// <summary>
    /// 战绩,按击杀数排序
    /// </summary>
    public void PX()
    {
        //排序
        for (int a = 0; a < 10; a++)
        {
            // Only rows 0–9 are prepared and sorted; rows 10 and 11 keep their values and
            // positions. A null or empty name gets -1 kills, so it sinks below any real row, even
            // one with 0 kills.
            if (string.IsNullOrEmpty(Result_Name[a]))
            {
                Result_Kill[a] = -1;
            }
        }
        // This is a bubble sort: ten passes over the pairs (0,1) to (8,9). Nine passes would
        // already settle ten rows.
        for (int z = 10; z > 0; z--)
        {
            for (int i = 0; i < 9; i++)
            {
                // The order puts most kills first, and equal kills put fewer deaths first. For
                // example, kills 3 and 5 swap, and kills 4 and 4 with deaths 2 and 1 swap. Rows
                // with equal kills and deaths keep their order.
                if (Result_Kill[i] < Result_Kill[i + 1])
                {
                    // All six arrays swap together so each row stays aligned across them.
                    string Result_Name_0 = Result_Name[i];
                    Result_Name[i] = Result_Name[i + 1];
                    Result_Name[i + 1] = Result_Name_0;
                    int Result_Kill_0 = Result_Kill[i];
                    Result_Kill[i] = Result_Kill[i + 1];
                    Result_Kill[i + 1] = Result_Kill_0;
                    int Result_Dead_0 = Result_Dead[i];
                    Result_Dead[i] = Result_Dead[i + 1];
                    Result_Dead[i + 1] = Result_Dead_0;
                    int Result_Score_0 = Result_Score[i];
                    Result_Score[i] = Result_Score[i + 1];
                    Result_Score[i + 1] = Result_Score_0;
                    int Result_Time_0 = Result_Time[i];
                    Result_Time[i] = Result_Time[i + 1];
                    Result_Time[i + 1] = Result_Time_0;
                    int Result_Other_0 = Result_Other[i];
                    Result_Other[i] = Result_Other[i + 1];
                    Result_Other[i + 1] = Result_Other_0;


                }
                else if (Result_Kill[i] == Result_Kill[i + 1])
                {
                    // The tie on kills is broken by deaths, using the same six-array swap.
                    if (Result_Dead[i] > Result_Dead[i + 1])
                    {
                        string Result_Name_0 = Result_Name[i];
                        Result_Name[i] = Result_Name[i + 1];
                        Result_Name[i + 1] = Result_Name_0;
                        int Result_Kill_0 = Result_Kill[i];
                        Result_Kill[i] = Result_Kill[i + 1];
                        Result_Kill[i + 1] = Result_Kill_0;
                        int Result_Dead_0 = Result_Dead[i];
                        Result_Dead[i] = Result_Dead[i + 1];
                        Result_Dead[i + 1] = Result_Dead_0;
                        int Result_Score_0 = Result_Score[i];
                        Result_Score[i] = Result_Score[i + 1];
                        Result_Score[i + 1] = Result_Score_0;
                        int Result_Time_0 = Result_Time[i];
                        Result_Time[i] = Result_Time[i + 1];
                        Result_Time[i + 1] = Result_Time_0;
                        int Result_Other_0 = Result_Other[i];
                        Result_Other[i] = Result_Other[i + 1];
                        Result_Other[i + 1] = Result_Other_0;
                    }

                }
            }
        }
    }

    /// <summary>
    /// Clears rows 0 to 10; index 11 keeps its values. The name becomes null, which a later PX treats
    /// as empty (-1 kills).
    /// </summary>
    public void DELETE()
    {
        for (int i = 0; i < 11; i++)
        {
            Result_Name[i] = null;
            Result_Kill[i] = 0;
            Result_Dead[i] = 0;
            Result_Score[i] = 0;
            Result_Time[i] = 0;
            Result_Other[i] = 0;
        }
    }

}

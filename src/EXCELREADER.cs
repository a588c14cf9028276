/*
 * Loads Sheet1 of Book1.xls from the data folder into a DataTable through ODBC, then exposes
 * per-row stat lookups. Start runs readXLS, which fills dtYourData and then calls
 * EX_load.EX_Load_Start, so EX_load can query stats as soon as the table exists. Every getter
 * takes a 1-based row number, turns it into a 0-based index and reads a fixed column position. The
 * EX_Get* methods combine a base column, a per-level column and a bonus column into one derived
 * stat.
 */
using UnityEngine;
using System.Data;
using System.Data.Odbc;
public class EXCELREADER : MonoBehaviour {

    /// <summary>
    /// Must be assigned, because readXLS calls EX_Load_Start on it once loading finishes.
    /// </summary>
    public EX_Load EX_load;
    /// <summary>
    /// Set in Awake, before Start loads data, so other scripts can hold the reference early but
    /// must not query stats until readXLS has run.
    /// </summary>
    public static EXCELREADER Instance = null;

    public string E_name;
    public int E_Life, E_Att, E_Def, E_Speed;
    /// <summary>
    /// 1-based row whose name Update copies into E_name every frame, so it must stay between 1 and
    /// the row count once the table is loaded.
    /// </summary>
    public int aa;

    public int lv;
    public int lv_q;


    /// <summary>
    /// Holds all of Sheet1; rows and columns are addressed only by position.
    /// </summary>
    DataTable dtYourData = new DataTable("YourData");

    string str = string.Empty;

    void Awake()
    {
        Instance = this;
    }

	// Use this for initialization
    void Start () {
        readXLS(Application.dataPath + "/Book1.xls");

        // Reads row index 2, column index 2, so the sheet needs at least three data rows or Start
        // throws.
        str = string.Empty + dtYourData.Rows[2][dtYourData.Columns[2].ColumnName].ToString();
    }
	
	// Update is called once per frame
	void Update () {
        // With aa at 0, the row index becomes -1 and the lookup throws every frame.
        E_name = EX_GetName(aa);
	}

    public string EX_GetName(int x)
    {
        // Converts the 1-based row number to a DataTable index; for example, x = 1 reads Rows[0].
        x--;
        string E_Name = dtYourData.Rows[x][dtYourData.Columns[1].ColumnName].ToString(); ;
        return E_Name;
    }

    public int EX_Life_Basic(int x)
    {
        x--;
        // int.Parse throws if the cell is empty or not a whole number, and this applies to every
        // numeric getter.
        int Life_Basic = int.Parse(dtYourData.Rows[x][dtYourData.Columns[3].ColumnName].ToString());
        return Life_Basic;
    }

    public int EX_Att_Basic(int x)
    {
        x--;
        int Att_Basic = int.Parse(dtYourData.Rows[x][dtYourData.Columns[4].ColumnName].ToString());
        return Att_Basic;
    }

    public int EX_Def_Basic(int x)
    {
        x--;
        int Def_Basic = int.Parse(dtYourData.Rows[x][dtYourData.Columns[5].ColumnName].ToString());
        return Def_Basic;
    }

    public int EX_ShootTime_Basic(int x)
    {
        x--;
        int ShootTime_Basic = int.Parse(dtYourData.Rows[x][dtYourData.Columns[6].ColumnName].ToString());
        return ShootTime_Basic;
    }

    public int EX_Speed_Move_Basic(int x)
    {
        x--;
        int Speed_Move_Basic = int.Parse(dtYourData.Rows[x][dtYourData.Columns[7].ColumnName].ToString());
        return Speed_Move_Basic;
    }

    public int EX_Speed_Rotation_Basic(int x)
    {
        x--;
        int Speed_Rotation_Basic = int.Parse(dtYourData.Rows[x][dtYourData.Columns[8].ColumnName].ToString());
        return Speed_Rotation_Basic;
    }

    public int EX_ShootFar_Basic(int x)
    {
        x--;
        int ShootFar_Basic = int.Parse(dtYourData.Rows[x][dtYourData.Columns[9].ColumnName].ToString());
        return ShootFar_Basic;
    }

    /// <summary>
    /// Reads column 14, the same bonus column EX_GetLife multiplies.
    /// </summary>
    public int EX_QH_Life(int x)
    {
        x--;
        int QH_Life = int.Parse(dtYourData.Rows[x][dtYourData.Columns[14].ColumnName].ToString());
        return QH_Life;
    }

    public int EX_QH_Att(int x)
    {
        x--;
        int QH_Att = int.Parse(dtYourData.Rows[x][dtYourData.Columns[15].ColumnName].ToString());
        return QH_Att;
    }

    public int EX_QH_Speed(int x)
    {
        x--;
        int QH_Speed = int.Parse(dtYourData.Rows[x][dtYourData.Columns[16].ColumnName].ToString());
        return QH_Speed;
    }

    public int EX_LV_Life(int x)
    {
        x--;
        int LV_Life = int.Parse(dtYourData.Rows[x][dtYourData.Columns[18].ColumnName].ToString());
        return LV_Life;
    }

    public int EX_LV_Att(int x)
    {
        x--;
        int LV_Att = int.Parse(dtYourData.Rows[x][dtYourData.Columns[19].ColumnName].ToString());
        return LV_Att;
    }

    public int EX_LV_Def(int x)
    {
        x--;
        int LV_Def = int.Parse(dtYourData.Rows[x][dtYourData.Columns[20].ColumnName].ToString());
        return LV_Def;
    }

    public int EX_GetLife(int x, int y, int z)
    {
        x--;
        // y is treated as a level: values below 1 become 1, then one is subtracted, so level 1
        // adds no per-level growth.
        y = Mathf.Max(y, 1);
        y--;

        int Life = 1;
        Life = int.Parse(dtYourData.Rows[x][dtYourData.Columns[3].ColumnName].ToString());
        Life += y * int.Parse(dtYourData.Rows[x][dtYourData.Columns[18].ColumnName].ToString());
        // The hundreds digit of z (z / 100) is added to y * 3 to scale the column 14 bonus. For
        // example, row 1, level 3, z = 245 gives the base life + 2 * the level value + the bonus *
        // (6 + 2).
        Life += int.Parse(dtYourData.Rows[x][dtYourData.Columns[14].ColumnName].ToString()) * (y * 3 + z / 100);

        return Life;
    }

    public int EX_GetAtt(int x, int y, int z)
    {
        x--;
        y = Mathf.Max(y, 1);
        y--;

        int Att = 1;
        Att = int.Parse(dtYourData.Rows[x][dtYourData.Columns[4].ColumnName].ToString());
        Att += y * int.Parse(dtYourData.Rows[x][dtYourData.Columns[19].ColumnName].ToString());
        // Uses the tens digit of z (z % 100 / 10); with z = 245 the multiplier is 2 * 3 + 4 = 10
        // at level 3.
        Att += int.Parse(dtYourData.Rows[x][dtYourData.Columns[15].ColumnName].ToString()) * (y * 3 + z % 100 / 10);


        return Att;
    }

    public int EX_GetDef(int x, int y, int z)
    {
        x--;
        y = Mathf.Max(y, 1);
        y--;

        // Defence uses only the base and per-level columns; z has no effect.
        int Def = 1;
        Def = int.Parse(dtYourData.Rows[x][dtYourData.Columns[5].ColumnName].ToString());
        Def += y * int.Parse(dtYourData.Rows[x][dtYourData.Columns[20].ColumnName].ToString());


        return Def;
    }

    public int EX_GetSpeed(int x, int y, int z)
    {
        x--;
        y = Mathf.Max(y, 1);
        y--;

        int Speed = 1;
        Speed = int.Parse(dtYourData.Rows[x][dtYourData.Columns[7].ColumnName].ToString());
        // Uses the units digit of z (z % 10); with z = 245 at level 3 the multiplier is 6 + 5 =
        // 11.
        Speed += int.Parse(dtYourData.Rows[x][dtYourData.Columns[16].ColumnName].ToString()) * (y * 3 + z % 10);


        return Speed;
    }

    void OnGUI()
    {
        
    }



    #region Excel Read
    /// <summary>
    /// Reads the whole sheet into dtYourData in one pass, then signals EX_load. Any ODBC failure
    /// throws out of Start before EX_Load_Start runs.
    /// </summary>
    void readXLS(string filetoread)
    {
        string constr = "Driver={Microsoft Excel Driver (*.xls)}; DriverId=790; Dbq=" + filetoread + ";";
        Debug.Log(constr);
        // Sheet1$ is the ODBC name for the worksheet called Sheet1.
        string query = "SELECT * FROM [Sheet1$]";
        OdbcConnection conn = new OdbcConnection(constr);
        OdbcCommand oConn = new OdbcCommand(query, conn);
        conn.Open();

        OdbcDataReader sdr;
        sdr = oConn.ExecuteReader();

        // Load takes the column names from the sheet's first row and adds every following row.
        dtYourData.Load(sdr);

        sdr.Close();
        conn.Close();

        // Called only after the reader and connection are closed, when the table is fully filled.
        EX_load.EX_Load_Start();

    }
    #endregion Excel Read


}

/*
 * Singleton component that receives integer codes through CM_Destroy_SendMessage. Awake publishes
 * the instance in the static Instance field. The switch has a case for each code from 101 to 114,
 * but no case does anything, so the only effect for any value is a console line with the code.
 */
using UnityEngine;

public class Command_Manage : MonoBehaviour {

    /// <summary>
    /// Overwritten by each Awake, so with several copies in a scene the last one awakened wins.
    /// </summary>
    public static Command_Manage Instance = null;


    #region CM_DestroySendMessage

    public void CM_Destroy_SendMessage(int x)
    {
        switch (x)
        {
            case 101:
                break;
            case 102:
                break;
            case 103:
                break;
            case 104:
                break;
            case 105:
                break;
            case 106:
                break;
            case 107:
                break;
            case 108:
                break;
            case 109:
                break;
            case 110:
                break;
            case 111:
                break;
            case 112:
                break;
            case 113:
                break;
            case 114:
                break;
            default:
                break;
        }

        // Runs after the switch for every code, including values outside 101–114.
        Debug.Log("CM_Destroy_Send:" + x);
    }

    #endregion CM_DestroySendMessage

    void Awake()
    {
		Instance = this;
    }

	void Start () {
	
	}

	void Update () {
	
	}
}

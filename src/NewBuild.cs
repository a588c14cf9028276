/*
 * Holds a building's kind, main resource and damage level as inspector numbers, and reacts to any
 * object tagged Bullet1 that enters its trigger or collides with it by asking TX_Manage for a hit
 * effect at the bullet's position and rotation, then destroying the bullet.
 */
using UnityEngine;
using Norlerel;

public class NewBuild : MonoBehaviour
{
    public int BuildKind;//建筑的种类
    //默认0-地球，1-防御塔，2-防御雷达，3-研究所，4-生态舱，

    public int BuildZY;//建筑的主要资源
    //默认0-食物，1-水资源，2-空气资源，3-钛金属，4-稀土，

    public int BuildDestroy;//建筑的毁灭程度（损坏度等级0-无破坏，1-轻微破坏，2-破坏，3-重度破坏，4-完全毁灭）
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void BuildLifeChange(int x)
    {

    }

    public void LifeChange()
    {

    }
    /// <summary>
    /// The trigger and collision handlers do the same work, so a bullet is handled whether or not a
    /// trigger collider is involved.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.tag.CompareTo("Bullet1") == 0)
        {
            Debug.Log(12341234);
            TX_Manage.Instance.TX_Hit_Set(other.transform.position, other.transform.rotation);
            Destroy(other.gameObject);

        }
    }
    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag.CompareTo("Bullet1") == 0)
        {
            Debug.Log(123123);
            TX_Manage.Instance.TX_Hit_Set(other.transform.position, other.transform.rotation);
            Destroy(other.gameObject);
        }
    }
}

/*
 * On start, pushes every rigidbody whose collider lies within radius of this object's position
 * with an explosion force of power, using an upward modifier of 3.
 */
using UnityEngine;

public class DeadAddForce : MonoBehaviour {
    //爆炸影响范围和力度
    public float radius = 5.0F;
    public float power = 10.0F;
    // Use this for initialization
    void Start () {
        // 增加一个爆炸作用力
        Vector3 vec1 = this.transform.position; //设置爆炸点
        Collider[] colliders = Physics.OverlapSphere(vec1, radius);//获取爆炸点周围
        foreach (Collider col in colliders)
        {
            //判断碰撞体是否为null
            if (col == null)
            {
                continue;
            }
            //判断是否有刚体
            if (col.rigidbody)
            {
                col.rigidbody.AddExplosionForce(power, vec1, radius, 3.0f);
            }
        }
    }
}

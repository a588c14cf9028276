/*
 * Expands qq in x and y while fading its tint alpha, which gives a growing, vanishing effect.
 */
using UnityEngine;

public class Tank_UP_TX : MonoBehaviour {

    public Transform qq;

    void Start () {
        
    }

    void Update () {
        
        // Both axes grow by 5 units per second, and z stays the same.
        qq.transform.localScale = new Vector3(qq.transform.localScale.x + 5 * Time.deltaTime,qq.transform.localScale.y + 5 * Time.deltaTime,qq.transform.localScale.z);
        // Alpha drops 2 per second, so a fully opaque tint becomes transparent after 0.5 seconds.
        qq.renderer.material.SetColor ("_TintColor" , new Color (qq.renderer.material.GetColor ("_TintColor").r , qq.renderer.material.GetColor ("_TintColor").g , qq.renderer.material.GetColor ("_TintColor").b , qq.renderer.material.GetColor ("_TintColor").a - 2 * Time.deltaTime));
    }
}

/*
 * Spawns copies of a ParticleSystem prefab at this object's position. The first copy appears
 * particleStartTime seconds after Start, and if isLoop is set, another appears every ratetime
 * seconds until Time.time passes particleEndTime. Both times are compared with Time.time, which
 * counts from game start, not from this object's creation.
 */
using UnityEngine;
using System.Collections;

public class ParticlePlay : MonoBehaviour 
{

	public float particleStartTime;  //特效开始时间
	public float particleEndTime;    //特效结束时间
	
	public bool isLoop;          //是否循环播放
	
	public ParticleSystem partcileSelf;
	private float gameTime; //已播放时长

	/// <summary>
	/// Seconds between looped spawns; gameTime counts up to it and then resets to 0.
	/// </summary>
	public float ratetime = 1.5f;
	
    void Start()
    {
		StartCoroutine(startDelay(particleStartTime));
    }
    

    void Update()
    {
		if(Time.time<particleEndTime)  //在特效有效时间内
		{
			if(isLoop) //如果循环播放的话
			{
				gameTime += Time.deltaTime;
				if(gameTime>ratetime && Time.time>particleStartTime)
				{
					initParticle();
					gameTime = 0;
				}
			}
		}
		else
		{
			// Removes only this component; the GameObject and the copies already spawned remain.
			Destroy(transform.GetComponent<ParticlePlay>());
		}
    }


    IEnumerator startDelay(float time)  // 等待一定时间再启动粒子特效
    {
        yield return new WaitForSeconds(time);
        initParticle();
    }
	
	private void initParticle()
	{
		// 实例化该游戏对象
		ParticleSystem par = Instantiate(partcileSelf, transform.position, transform.rotation) as ParticleSystem;
		// Each spawned copy is destroyed five seconds after creation, whatever its own duration.
		Destroy(par.transform.gameObject, 5);
	}
}

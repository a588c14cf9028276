/*
 * Adds four enemies through AI.AI_ADD, directly or from a coroutine after a given number of
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class CreateFightEnemyRule : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
    }
    void Update()
    {
    }

    void createFightEnemy()
    {
        for (int i = 0; i < 4; i++)
        {
            AI.Instance.AI_ADD(1);
        }
    }
    IEnumerator delyCreateEnemy(int time)
    {
        yield return new WaitForSeconds(time);
        createFightEnemy();
    }
}

/*
 * Requests the text at timeURL when the object starts, waits for the download inside a coroutine,
 * then splits the reply on ';' and each piece on '=' and logs every fragment; nothing is stored or
 * returned.
 */
using UnityEngine;
using System.Collections;
using System;



public class GetTime : MonoBehaviour
{
    public string timeURL = "http://www.beijing-time.org/time.asp";

    private void Start()
    {
        StartCoroutine(GetTimeNow());
    }

    IEnumerator GetTimeNow()
    {
        Debug.Log("Start get web time");
        WWW www = new WWW(timeURL);
        while (!www.isDone)
        {
            Debug.Log("Getting web time");
            // Yielding the WWW resumes the coroutine once the download is done, so the loop body
            // runs once.
            yield return www;
            Debug.Log("Finish getting web time and whole xml is :   " + www.text);
            SplitString(www);
        }

    }
    public void SplitString(WWW www)
    {
        string[] parts = www.text.Split(';');
        for (int i = 0; i < parts.Length; i++)
        {
            string[] newstring = parts[i].Split('=');

            foreach (string str in newstring)
            {
                Debug.Log(str);
            }


        }

    }
}

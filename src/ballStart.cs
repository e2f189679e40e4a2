using UnityEngine;
using System.Collections;

/// <summary>
/// The ball: keeps who touched it last, and reports goals and outs to MainScript.
/// </summary>
public class ballStart : MonoBehaviour
{
    public string balllastHitTagName = string.Empty;
    public float fadeTime = 1f;

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "bluePlayer" || col.gameObject.tag == "redPlayer")
        {
            balllastHitTagName = col.gameObject.tag;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        MainScript m = GameObject.Find("MainObj").GetComponent<MainScript>();
        // Red's goal at +z is a goal for blue, blue's goal at -z one for red.
        if (other.tag == "redKale" && m.canGoal)
        {
            m.goalFlagChangerTrigger();
            m.StartCoroutine(m.blueGoal_InFunction());
        }
        else if (other.tag == "blueKale" && m.canGoal)
        {
            m.goalFlagChangerTrigger();
            m.StartCoroutine(m.redGoal_InFunction());
        }
        else if (other.tag == "aut" && m.canAutTrig && m.canGoal)
        {
            m.autFlagChangerTrigger();
            // Out after a blue touch: red's ball.
            if (balllastHitTagName == "bluePlayer")
            {
                m.StartCoroutine(m.redAut_InFunction());
            }
            else
            {
                m.StartCoroutine(m.blueAut_InFunction());
            }
        }
    }

    public void startFade()
    {
        StartCoroutine("fadeIn");
    }

    public void stopFade()
    {
        StopCoroutine("fadeIn");
        GetComponent<Renderer>().material.color = new Color(1f, 1f, 1f, 1f);
    }

    IEnumerator fadeIn()
    {
        for (float t = 0f; t < fadeTime; t += Time.deltaTime)
        {
            GetComponent<Renderer>().material.color = new Color(1f, 1f, 1f, t / fadeTime);
            yield return null;
        }
        GetComponent<Renderer>().material.color = new Color(1f, 1f, 1f, 1f);
    }
}

/*
 * Spawns trigger pick-ups and applies them. powerUpSpawn, started and stopped by name, adds an
 * object tagged powerUp every spawnTime seconds and records it in currentPowerUps. When this
 * object enters one, the pick-up leaves the list and is destroyed, and the side named in lastHit
 * grows. deleteCurrentPowerUps and fullReset each undo one part of this, but neither stops
 * spawning.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Power-ups during a match: one appears on the field every few seconds; the ball picking one up
/// grows the players of the team that touched it last, until fullReset.
/// </summary>
public class powerUps_ : MonoBehaviour
{
    public string lastHit = string.Empty;
    public float spawnTime = 6f;
    public Vector3 grownScale = new Vector3(1.5f, 1.5f, 1.5f);
    List<GameObject> currentPowerUps = new List<GameObject>();

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "bluePlayer")
        {
            lastHit = "Blue";
        }
        else if (col.gameObject.tag == "redPlayer")
        {
            lastHit = "Red";
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "powerUp")
        {
            currentPowerUps.Remove(other.gameObject);
            Destroy(other.gameObject);
            // Before any player has touched this object, lastHit is empty and a pick-up is used up
            // without growing anyone. Otherwise it is the prefix of the player names, as in Red +
            // Player1.
            if (lastHit != string.Empty)
            {
                GameObject.Find(lastHit + "Player1").transform.localScale = grownScale;
                GameObject.Find(lastHit + "Player2").transform.localScale = grownScale;
            }
        }
    }

    public void startpowerUpSpawn()
    {
        StartCoroutine("powerUpSpawn");
    }

    public void stoppowerUpSpawn()
    {
        StopCoroutine("powerUpSpawn");
    }

    IEnumerator powerUpSpawn()
    {
        while (true)
        {
            yield return new WaitForSeconds(spawnTime);
            GameObject p = new GameObject("powerUp");
            p.tag = "powerUp";
            p.AddComponent<BoxCollider>().isTrigger = true;
            // x lies within ±1.5 and z within ±6, at a fixed height of 0.36.
            p.transform.position = new Vector3(Random.Range(-1.5f, 1.5f), 0.36f, Random.Range(-6f, 6f));
            currentPowerUps.Add(p);
        }
    }

    public void deleteCurrentPowerUps()
    {
        for (int i = 0; i < currentPowerUps.Count; i++)
        {
            Destroy(currentPowerUps[i]);
        }
        currentPowerUps.Clear();
    }

    public void fullReset()
    {
        GameObject.Find("BluePlayer1").transform.localScale = Vector3.one;
        GameObject.Find("BluePlayer2").transform.localScale = Vector3.one;
        GameObject.Find("RedPlayer1").transform.localScale = Vector3.one;
        GameObject.Find("RedPlayer2").transform.localScale = Vector3.one;
    }
}

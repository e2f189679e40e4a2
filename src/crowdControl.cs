using UnityEngine;

/// <summary>
/// The crowd of each side cheers at its own speed; a goal flow slows the scorer's crowd.
/// </summary>
public class crowdControl : MonoBehaviour
{
    public float redCrowdSpeed = 0.6f, blueCrowdSpeed = 0.6f;
    public GameObject[] redCrowd, blueCrowd;

    void Update()
    {
        for (int i = 0; i < redCrowd.Length; i++)
        {
            redCrowd[i].GetComponent<Animator>().speed = redCrowdSpeed;
        }
        for (int i = 0; i < blueCrowd.Length; i++)
        {
            blueCrowd[i].GetComponent<Animator>().speed = blueCrowdSpeed;
        }
    }
}

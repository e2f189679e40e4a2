using UnityEngine;

/// <summary>
/// The ball's sound (tag effectSourceBall).
/// </summary>
public class effectControllerBall : MonoBehaviour
{
    public AudioClip basketClip;

    public void PlayBasket()
    {
        GetComponent<AudioSource>().PlayOneShot(basketClip);
    }
}

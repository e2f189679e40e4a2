/*
 * Each public method plays one fixed clip through PlayOneShot, looking up the AudioSource at call
 * time, so calls can overlap and a new one never cuts off a sound already playing.
 */
using UnityEngine;

/// <summary>
/// The game's sound effects, played on this object's AudioSource (tag effectSource).
/// </summary>
public class effectController : MonoBehaviour
{
    public AudioClip coinSpendClip, clickClip, hakemDudukKisaClip, macSonuClip, bigWinGoldClip;

    public void coin_spending()
    {
        GetComponent<AudioSource>().PlayOneShot(coinSpendClip);
    }

    public void PlayClick()
    {
        GetComponent<AudioSource>().PlayOneShot(clickClip);
    }

    public void PlayhakemDudukKisa()
    {
        GetComponent<AudioSource>().PlayOneShot(hakemDudukKisaClip);
    }

    public void PlaymacSonu()
    {
        GetComponent<AudioSource>().PlayOneShot(macSonuClip);
    }

    public void bigwingold()
    {
        GetComponent<AudioSource>().PlayOneShot(bigWinGoldClip);
    }
}

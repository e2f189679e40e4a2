using UnityEngine;

/// <summary>
/// The replay buttons, through the Everyplay SDK: each round is recorded, the last one can be
/// watched, and the SDK's own panel opened.
/// </summary>
public class EveryplayRecButtons : MonoBehaviour
{
    public void StartRecording()
    {
        Everyplay.StartRecording();
    }

    public void StopRecording()
    {
        Everyplay.StopRecording();
    }

    public void WatchGoal()
    {
        Everyplay.PlayLastRecording();
    }

    public void OpenEveryPlayPanel()
    {
        Everyplay.Show();
    }
}

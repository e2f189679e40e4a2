// Stand-in for the Everyplay SDK, a service that recorded game play and played it back: it keeps
// whether a recording runs and prints each call; nothing is recorded.
using UnityEngine;

public static class Everyplay
{
    static bool recording;
    static bool hasRecording;

    public static void StartRecording()
    {
        recording = true;
        Debug.Log("Everyplay: recording started");
    }

    public static void StopRecording()
    {
        if (recording) hasRecording = true;
        recording = false;
        Debug.Log("Everyplay: recording stopped");
    }

    public static bool IsRecording() { return recording; }

    public static void PlayLastRecording()
    {
        Debug.Log(hasRecording ? "Everyplay: playing the last recording" : "Everyplay: no recording to play");
    }

    public static void Show() { Debug.Log("Everyplay: panel shown"); }
}

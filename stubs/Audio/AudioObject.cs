// Stand-in for the audio toolkit's AudioObject: one playing sound, its id and pan. No sound is made: starting it
// writes a line to the console, and it plays until it is stopped.
using System;
using UnityEngine;

public class AudioObject : MonoBehaviour
{
    public float pan;

    bool _playing;

    public string audioID { get; private set; }

    public void Play(string id)
    {
        audioID = id;
        _playing = true;
        Console.WriteLine("AudioObject " + name + " plays '" + id + "'");
    }

    public void Stop()
    {
        _playing = false;
    }

    public bool IsPlaying()
    {
        return _playing;
    }
}

using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays the named clips of clip on a pool of AudioSources; clip[0] is the click.
/// </summary>
public class SoundController : MonoBehaviour
{
    public static SoundController Instance;
    public AudioClip[] clip;
    private readonly List<AudioSource> sources = new List<AudioSource>();

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
    }

    /// <summary>
    /// Reuses the source that already holds the clip, else an empty or a finished one, and adds a
    /// source only when all of them are playing.
    /// </summary>
    public void Play(string name, bool loop = false)
    {
        AudioSource src = sources.GetElementAtName(name) ?? sources.GetEmptySrc() ?? sources.GetNotPlaying();
        if (src == null)
        {
            src = gameObject.AddComponent<AudioSource>();
            sources.Add(src);
        }

        src.clip = clip.First(c => c.name == name);
        src.loop = loop;
        src.Play();
    }

    public void Stop(string name)
    {
        AudioSource src = sources.GetElementAtName(name);
        if (src != null)
        {
            src.Stop();
        }
    }
}

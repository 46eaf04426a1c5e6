/*
 * Lazily created singleton that loads clips from the Resources folder "Audios" and wraps each in a
 * non-playing AudioSource on its own GameObject. Sources are parented under a shared container,
 * which also serves as a cache keyed by object name. The Instance getter creates that container,
 * so it must run before GetAudio; Unity's null test means a destroyed container is recreated on
 * the next access.
 */
using UnityEngine;

public class Audios
{
    const string AudioPath = "Audios";
    private static GameObject audiosContainer;
    /// <summary>
    /// Member names become resource names through ToString; BGM_ is a prefix to which a number is
    /// appended.
    /// </summary>
    public enum Name
    {
        ButtonOver,
        ButtonClick,
        Counter,
        CounterDown,
        CounterDownOver,
        DiskDropdown,
        DiskPopup,
        ShowPanel,
        StackPushError,
        Recover,
        Forzen,
        Warning,
        BGM_
    }

    public static Audios Instance
    {
        get
        {
            if (audiosContainer == null)
            {
                audiosContainer = new GameObject("AudiosContainer");
            }
            if (instance == null)
            {
                instance = new Audios();
            }
            return instance;
        }
    }

    public AudioSource GetAudio(string resourceName, bool inContainer = true, bool loop = false, string loadedName = "")
    {
        if (loadedName == string.Empty)
        {
            loadedName = resourceName;
        }
        // Cached sources are looked up by the name that new objects are given.
        var audio = audiosContainer.transform.Find(loadedName);
        if (audio != null)
        {
            return audio.GetComponent<AudioSource>();
        }

        // A missing or non-clip asset gives a null clip, which is still assigned to the new
        // source.
        AudioClip clip = Resources.Load(AudioPath + "/" + resourceName, typeof(AudioClip)) as AudioClip;

        GameObject go = new GameObject(loadedName);
        if (inContainer)
        {
            go.transform.parent = audiosContainer.transform;
        }
        AudioSource a = go.AddComponent<AudioSource>();
        a.clip = clip;
        a.playOnAwake = false;
        a.loop = loop;
        return a;
    }

    public AudioClip GetClip(string resourceName)
    {
        return Resources.Load(AudioPath + "/" + resourceName, typeof(AudioClip)) as AudioClip;
    }

    private static Audios instance = null;
}

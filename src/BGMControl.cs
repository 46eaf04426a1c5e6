/*
 * Keeps one looping background-music source alive across scene loads and switches it to a random
 * track whenever the current clip has run its length. The first Instance access builds the source
 * through Audios, attaches this component to its object and stores both statically; BGM then
 * exposes the source.
 */
using System;
using UnityEngine;

public class BGMControl : MonoBehaviour
{
    private static AudioSource bgm;
    private static BGMControl instance = null;
    public static BGMControl Instance
    {
        get
        {
            if (bgm == null)
            {
                // Integer Random.Range excludes 3, so the track is BGM_0, BGM_1 or BGM_2.
                bgm = Audios.Instance.GetAudio(Audios.Name.BGM_.ToString() + UnityEngine.Random.Range(0, 3), false, true, "BGMPlaying");
                instance = bgm.gameObject.AddComponent<BGMControl>();
                DontDestroyOnLoad(bgm);
            } 
            return instance;
        }
    }

    public static AudioSource BGM
    {
        get
        {
            return bgm;
        }
    }
    private float playedLength = 0f;
    public void ContinuePlay()
    {
        if(!BGM.isPlaying) BGM.Play();
    }


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Counts the frame's time, so the counted play time follows the clip.
        playedLength += Time.deltaTime;
        if(playedLength >= BGM.clip.length)
        {
            playedLength = 0;
            BGM.Stop();
            BGM.clip = Audios.Instance.GetClip(Audios.Name.BGM_.ToString() + UnityEngine.Random.Range(0, 3));
            BGM.Play();
        }
    }
}

/*
 * These tests drive a two-scene loading flow frame by frame through Host. LoadScene registers a
 * "Load" scene, whose Canvas carries a Loader, a bar Image and a Text, and an empty "Start" scene,
 * then enters "Load". The tests follow the loader's displayed percentage until "Start" becomes
 * active. They also follow the background music, which outlives the scene change and swaps its
 * clip near the end of each clip. The last two tests check Audios' per-name caching and step
 * LoadResources by hand to count its yields.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LoaderTests
{
    /// <summary>
    /// Starts a run in "Load", whose Canvas holds the Loader, its bar and its text; "Start" is empty.
    /// </summary>
    private static void LoadScene()
    {
        // The tests look these objects up with GameObject.Find by exactly these paths, so the
        // hierarchy names must stay in step with the Find calls below.
        Host.Register("Load", () =>
        {
            Host.Make("Canvas").AddComponent<Loader>();
            Host.Make("Canvas/PanelContainer/SceneLoader/LoadingBar").AddComponent<Image>();
            Host.Make("Canvas/PanelContainer/SceneLoader/Text").AddComponent<Text>();
        });
        Host.Register("Start", () => { });
        Host.Load("Load");
    }

    [Fact]
    public void LoadingBarAndTextFollowTheLoadThenStartBecomesActive()
    {
        LoadScene();
        Image bar = GameObject.Find("Canvas/PanelContainer/SceneLoader/LoadingBar").GetComponent<Image>();
        Text text = GameObject.Find("Canvas/PanelContainer/SceneLoader/Text").GetComponent<Text>();
        List<string> shown = new List<string>();
        // The loop ends when the Text compares equal to null, which Unity's overloaded equality
        // reports once "Load" is unloaded and its objects are destroyed; the 20-reading cap stops
        // a load that never finishes.
        for (Host.Frame(1 / 60f); text != null && shown.Count < 20; Host.Frame(1 / 60f))
        {
            Assert.Equal("Load", SceneManager.GetActiveScene().name);
            // The text is the fill rounded up, so a fillAmount of 0.421 gives ceil(42.1) = 43 and
            // shows "43%".
            Assert.Equal(Mathf.CeilToInt(bar.fillAmount * 100) + "%", text.text);
            shown.Add(text.text);
        }
        Assert.Equal("Start", SceneManager.GetActiveScene().name);
        Assert.True(shown.Count > 2 && shown[0] == "0%" && shown[shown.Count - 1] == "100%");
    }

    [Fact]
    public void MusicStartsFromLoaderSurvivesTheLoadAndSwapsItsClipAtTheEnd()
    {
        LoadScene();
        // One frame lets the Loader create and start the music source before it is inspected.
        Host.Frame(1 / 60f);
        AudioSource bgm = BGMControl.BGM;
        Assert.True(bgm.isPlaying && bgm.loop);
        Assert.Equal("BGMPlaying", bgm.gameObject.name);
        // Ten frames are enough here for "Load" to finish, and the same AudioSource instance must
        // still be BGMControl.BGM afterwards.
        Stage.Frames(10);
        Assert.Equal("Start", SceneManager.GetActiveScene().name);
        Assert.True(bgm != null && bgm == BGMControl.BGM && bgm.isPlaying);
        AudioClip clip = bgm.clip;
        Assert.Contains(clip.name, new[] { "BGM_0", "BGM_1", "BGM_2" });
        int frames = 0;
        // The loop steps a quarter second at a time until the clip changes, capped at 1000 frames.
        for (; bgm.clip == clip && frames < 1000; frames++) Host.Frame(0.25f);
        // For a 2-second clip swapped on the 8th step, 8 × 0.25 = 2.0 lies within [1.75, 2], so
        // the swap lands in the clip's last quarter second.
        Assert.InRange(frames * 0.25f, clip.length - 0.25f, clip.length);
        Assert.True(bgm.isPlaying);
    }

    [Fact]
    public void AudiosGivesOneCachedSourcePerNameUnderItsContainer()
    {
        Stage.Fresh();
        AudioSource source = Audios.Instance.GetAudio("BGM_0");
        Assert.Equal("AudiosContainer", source.transform.parent.gameObject.name);
        // The test resources give BGM_0 a length of 1 and BGM_1 a length of 2, which tells the two
        // clips apart.
        Assert.Equal(1, source.clip.length);
        Assert.Same(source, Audios.Instance.GetAudio("BGM_0"));
        // The cache also holds with the extra arguments and an explicit "Named" source name.
        Assert.Same(Audios.Instance.GetAudio("BGM_1", true, false, "Named"), Audios.Instance.GetAudio("BGM_1", true, false, "Named"));
        Assert.Equal(2, Audios.Instance.GetClip("BGM_1").length);
        Assert.Null(Audios.Instance.GetClip("Nothing"));
        // An unknown name yields no clip from GetClip, yet GetAudio still returns a source, whose
        // clip is empty.
        Assert.Null(Audios.Instance.GetAudio("Nothing").clip);
    }

    [Fact]
    public void LoadResourcesAsksAfterTheEndOfTheFrameAndEndsWhenDone()
    {
        Stage.Fresh();
        Loader loader = Host.Make("Canvas").AddComponent<Loader>();
        IEnumerator load = loader.LoadResources("Audios/BGM_0");
        Assert.True(load.MoveNext());
        // The first yield waits for the end of the frame, before any resource request.
        Assert.IsType<WaitForEndOfFrame>(load.Current);
        int frames = 0;
        while (load.MoveNext())
        {
            Assert.Null(load.Current);
            Host.Frame(1 / 60f);
            frames++;
        }
        // Every later yield is null, and exactly five of them pass before the coroutine reports
        // completion.
        Assert.Equal(5, frames);
    }
}

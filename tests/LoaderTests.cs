using System.Collections;
using UnityEngine;
using Xunit;

public class LoaderTests
{
    [Fact]
    public void LoadResourcesAsksAfterTheEndOfTheFrameAndEndsWhenDone()
    {
        Stage.Fresh();
        Loader loader = Host.Make("Canvas").AddComponent<Loader>();
        IEnumerator load = loader.LoadResources("Audios/BGM_0");
        Assert.True(load.MoveNext());
        Assert.IsType<WaitForEndOfFrame>(load.Current);
        int frames = 0;
        while (load.MoveNext())
        {
            Assert.Null(load.Current);
            Host.Frame(1 / 60f);
            frames++;
        }
        Assert.Equal(5, frames);
    }
}

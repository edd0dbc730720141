/*
 * Exercises the audio singleton through the AudioSource components on its game object. The first
 * four sources act as effect channels and the fifth and sixth as music channels. The constructor
 * boots the host and stops every source, so each test starts from silent channels. The tests then
 * call Play, Stop, mute, the volume calls, Dispose and the BGM calls, and read the sources' state
 * directly. They pump frames through GameHost where music loads asynchronously.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AudioTests
{
    readonly AudioManager audio;
    readonly AudioSource[] sources;

    public AudioTests()
    {
        GameHost.Boot();
        audio = AudioManager.Instance;
        sources = audio.gameObject.GetComponents<AudioSource>();
        // The sources belong to the shared singleton, so without stopping them here playback left
        // by an earlier test could satisfy the isPlaying checks.
        foreach (var s in sources) s.Stop();
    }

    [Fact]
    public void EffectsUseFourChannelsAndStopByPrefix()
    {
        for (int i = 0; i < 4; i++) audio.Play("hit");
        Assert.All(sources.Take(4), s => Assert.True(s.isPlaying));
        var clip = sources[0].clip;
        Assert.Equal("hit", clip.name);
        // All four channels share one clip object, so four plays of the same name load the clip
        // once and reuse it.
        Assert.All(sources.Take(4), s => Assert.Same(clip, s.clip));
        // With all four effect channels busy, the looping fifth play lands on channel 0.
        audio.Play("click", true);
        Assert.Equal("click", sources[0].clip.name);
        Assert.True(sources[0].loop);

        // Stopping "hit_big" halts the channels playing "hit" but leaves the looping "click"
        // playing.
        audio.Stop("hit_big");
        Assert.False(sources[1].isPlaying);
        Assert.True(sources[0].isPlaying);
        // Thirty frames of 0.05 seconds, 1.5 seconds in all, leave the looping channel still
        // playing.
        GameHost.Frames(30, 0.05f);
        Assert.True(sources[0].isPlaying);
        audio.Stop();
        Assert.False(sources[0].isPlaying);

        audio.mute = true;
        Assert.All(sources.Take(4), s => Assert.True(s.mute));
        Assert.False(sources[4].mute);
        audio.mute = false;

        // SetVolume(0f) applies zero to the channels, yet audioVolune keeps 0.8, and ResetVolume
        // pushes that stored value back to all four.
        audio.SetVolume(0.8f);
        audio.SetVolume(0f);
        Assert.Equal(0f, sources[2].volume);
        audio.ResetVolume();
        Assert.Equal(0.8f, audio.audioVolune);
        Assert.All(sources.Take(4), s => Assert.Equal(0.8f, s.volume));

        audio.Dispose();
        audio.Play("hit");
        // After Dispose the same name yields a different clip object, so the cached clip was
        // dropped and loaded again.
        Assert.NotSame(clip, sources.First(s => s.isPlaying).clip);
    }

    [Fact]
    public void EmptyNamesAreLoggedAndMissingClipsPlayNothing()
    {
        string error = null;
        // Only Error messages are captured, and the listener is removed straight after the call so
        // later log lines cannot overwrite the value.
        Application.LogCallback listen = (c, s, t) => { if (t == LogType.Error) error = c; };
        Application.logMessageReceived += listen;
        audio.Play("");
        Application.logMessageReceived -= listen;
        Assert.Equal("声音文件名为空！！！！！", error);
        audio.Play("nothing", false);
        Assert.DoesNotContain(sources, s => s.isPlaying);
    }

    [Fact]
    public void MusicPlaysOnTwoChannelsAsynchronously()
    {
        audio.PlayBGM("bgm", true, 0.5f);
        audio.PlayBGM("bgm2", false, 0.3f, 2);
        // PlayBGM loads asynchronously, so the test pumps frames until both music channels play;
        // the trailing 2 picks the second channel, source 5.
        Assert.True(GameHost.Frames(() => sources[4].isPlaying && sources[5].isPlaying));
        Assert.Equal("bgm", sources[4].clip.name);
        Assert.Equal(0.5f, sources[4].volume);
        Assert.True(sources[4].loop);
        Assert.Equal("bgm2", sources[5].clip.name);
        Assert.False(sources[5].loop);

        audio.SetBGMVolume(0.2f);
        Assert.Equal(0.2f, sources[4].volume);
        Assert.True(audio.PauseBGM());
        Assert.False(sources[4].isPlaying);
        Assert.True(audio.UnpauseBGM());
        Assert.True(sources[4].isPlaying);
        audio.StopBGM();
        Assert.False(sources[4].isPlaying);
        audio.PlayBGM("bgm", true, 0.5f);
        // Replaying the clip just stopped needs no frames before it plays.
        Assert.True(sources[4].isPlaying);
        audio.muteBGM = true;
        Assert.True(sources[4].mute);
        audio.muteBGM = false;
        audio.StopBGM();
        audio.StopBGM(2);

        // After Dispose, neither a clip already loaded synchronously nor an unknown name gets
        // channel 4 playing within ten frames.
        audio.Dispose();
        ResourceManager.Instance.LoadAssetSync("Audio/click");
        audio.PlayBGM("click", true, 0.5f);
        audio.PlayBGM("none", true, 0.5f);
        GameHost.Frames(10);
        Assert.False(sources[4].isPlaying);
    }
}

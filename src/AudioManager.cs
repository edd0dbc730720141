/*
 * Plays short sounds on a rotation of four effect sources and background music on two separate
 * channels, caching each loaded clip by the name it was requested with. Init must run first,
 * because it creates the cache and all six sources, and most members use them without a null
 * check. Effect sounds load synchronously and go to an idle source picked by SelectAudioSource.
 * Background tracks load asynchronously, and PlayBgSound applies a track when its load returns,
 * but only if that channel still wants it. Volume, mute and stop act on the four effect sources,
 * while BGM members take a bgType where 1 is the first channel and any other value the second.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using XLua;

[Hotfix]
[LuaCallCSharp]
public class AudioManager : SingletonMono<AudioManager>
{
    /// <summary>
    /// Clip cache keyed by the bare name, without the "Audio/" prefix, and shared by effect sounds
    /// and both music channels, so one name always resolves to one clip.
    /// </summary>
    Dictionary<string, object> mAudioCacheDic;
    /// <summary>
    /// Prefixed to every requested name before loading, so "click" loads "Audio/click".
    /// </summary>
    const string path = "Audio/";
    /// <summary>
    /// Source the latest effect sound went to. Stop(), Pause, Unpause, PlayDelayed and the mute
    /// getter act on this source only.
    /// </summary>
    AudioSource curAudioSource;
    /// <summary>
    /// Four sources let up to four effect sounds overlap.
    /// </summary>
    AudioSource audioSrcA;
    AudioSource audioSrcB;
    AudioSource audioSrcC;
    AudioSource audioSrcD;

    /// <summary>
    /// Scratch slot shared by PlaySound and PlayBgSound for the clip just resolved.
    /// </summary>
    AudioClip mAudioClip;
    /// <summary>
    /// Name of the last requested effect sound. While it is empty, PlayDelayed, Pause and Unpause
    /// do nothing.
    /// </summary>
    string mSoundName = string.Empty;

 //   /// <summary>
    ///// 播放背景音乐的audio source
 //   /// </summary>
    AudioSource bgAudioSource;
    AudioSource bg2AudioSource;
    /// <summary>
    /// Last track requested per channel, set before its load completes. A repeat request for the
    /// same name replays the current clip, and PlayBgSound compares against it to drop loads that
    /// were superseded.
    /// </summary>
    string bgSoundName = string.Empty;
    string bg2SoundName = string.Empty;

    /// <summary>
    /// Returns -1 until SetVolume has been called.
    /// </summary>
    public float audioVolune
    {
        get { return mVolume; }
    }

    /// <summary>
    /// Adds four effect sources and two music sources to this GameObject, so calling it again would
    /// add six more.
    /// </summary>
    public void Init()
    {
        mAudioCacheDic = new Dictionary<string, object>();
        audioSrcA = gameObject.AddComponent<AudioSource>();
        audioSrcB = gameObject.AddComponent<AudioSource>();
        audioSrcC = gameObject.AddComponent<AudioSource>();
        audioSrcD = gameObject.AddComponent<AudioSource>();
        curAudioSource = audioSrcA;

        bgAudioSource = gameObject.AddComponent<AudioSource>();
        bg2AudioSource = gameObject.AddComponent<AudioSource>();
    }

 //   /// <summary>
    ///// 播放背景音乐
 //   /// </summary>
 //   /// <param name="fileName">音乐名称</param>
 //   /// <param name="loop">是否循环</param>
 //   /// <param name="volume">音量</param>
    public void PlayBGM(string fileName, bool loop, float volume, int bgType = 1)
    {
        // An empty name is ignored silently here, unlike Play, which logs an error.
        if (string.IsNullOrEmpty(fileName))
        {
            return;
        }
        if (bgType == 1)
        {
            // A new name triggers an async load. The same name just calls Play on the channel's
            // current clip, keeping its old loop and volume settings.
            if (!bgSoundName.Equals(fileName))
            {
                bgSoundName = fileName;
                // Order matters: PlayBgSound unpacks this array as loop, volume, bgType, fileName by
                // index and casts each, so the element types must stay bool, float, int and string.
                object[] param = new object[4] { loop, volume, bgType, fileName };
                ResourceManager.Instance.LoadAssetAsync(path + fileName, PlayBgSound, param);
            }
            else
            {
                bgAudioSource.Play();
            }
        }
        else
        {
            // Any bgType other than 1, such as 0 or 2, selects the second channel.
            if (!bg2SoundName.Equals(fileName))
            {
                bg2SoundName = fileName;
                object[] param = new object[4] { loop, volume, bgType, fileName };
                ResourceManager.Instance.LoadAssetAsync(path + fileName, PlayBgSound, param);
            }
            else
            {
                bg2AudioSource.Play();
            }
        }
    }

    public void StopBGM(int bgType = 1)
    {
        if (bgType == 1)
        {
            bgAudioSource.Stop();
        }
        else
        {
            bg2AudioSource.Stop();
        }
    }

    /// <summary>
    /// Mutes only the first music channel; muteBGM2 covers the second, and neither touches effect
    /// sounds.
    /// </summary>
    public bool muteBGM
    {
        get { return bgAudioSource.mute; }
        set { bgAudioSource.mute = value; }
    }

    public bool muteBGM2
    {
        get { return bg2AudioSource.mute; }
        set { bg2AudioSource.mute = value; }
    }

 //   /// <summary>
    ///// 播放声音
 //   /// </summary>
 //   /// <param name="fileName">音乐名称</param>
    public void Play(string fileName)
    {
        if (string.IsNullOrEmpty(fileName))
        {
            Log.Error("声音文件名为空！！！！！");
            return;
        }
        Play(fileName, false);
    }

    /// <summary>
    /// No empty check here: an empty name makes PlaySound clear mSoundName and stop the current
    /// source.
    /// </summary>
    public void Play(string fileName, bool loop)
    {
        mSoundName = fileName;
        PlaySound(loop);
    }

    public void Stop()
    {
        curAudioSource.Stop();
    }

    /// <summary>
    /// Stops every playing effect source whose clip name is a prefix of fileName, so with a clip
    /// named "hit" both Stop("hit") and Stop("hit2") stop it. Paused sources are not playing, so
    /// they are left alone.
    /// </summary>
    public void Stop(string fileName)
    {
        if (string.IsNullOrEmpty(fileName))
        {
            return;
        }

        if (audioSrcA.isPlaying && fileName.StartsWith(audioSrcA.clip.name))
        {
            audioSrcA.Stop();
        }

        if (audioSrcB.isPlaying && fileName.StartsWith(audioSrcB.clip.name))
        {
            audioSrcB.Stop();
        }

        if (audioSrcC.isPlaying && fileName.StartsWith(audioSrcC.clip.name))
        {
            audioSrcC.Stop();
        }

        if (audioSrcD.isPlaying && fileName.StartsWith(audioSrcD.clip.name))
        {
            audioSrcD.Stop();
        }
    }

    /// <summary>
    /// The getter reads only the current source, while the setter applies to all four effect
    /// sources.
    /// </summary>
    public bool mute
    {
        get { return curAudioSource.mute; }
        set
        {
            audioSrcA.mute = value;
            audioSrcB.mute = value;
            audioSrcC.mute = value;
            audioSrcD.mute = value;
        }
    }

    /// <summary>
    /// Replays whatever clip the current source holds after delay seconds, without loading or
    /// choosing a source.
    /// </summary>
    public void PlayDelayed(float delay)
    {
        if (!string.IsNullOrEmpty(mSoundName))
        {
            curAudioSource.PlayDelayed(delay);
        }
    }

    public void Pause()
    {
        if (!string.IsNullOrEmpty(mSoundName))
        {
            curAudioSource.Pause();

        }
    }
    public void Unpause()
    {
        if (!string.IsNullOrEmpty(mSoundName))
        {
            curAudioSource.UnPause();
        }
    }

    /// <summary>
    /// Restarts the current source's clip as is, without resolving a clip or picking a source.
    /// </summary>
    void PlaySound()
    {
        if (!string.IsNullOrEmpty(mSoundName))
        {
            curAudioSource.Play();
        }
    }

    /// <summary>
    /// Resolves the clip from the cache or loads it synchronously. If the load returns null,
    /// nothing plays and mSoundName keeps the failed name.
    /// </summary>
    void PlaySound(bool loop)
    {
        if (!string.IsNullOrEmpty(mSoundName))
        {
            if (mAudioCacheDic.ContainsKey(mSoundName))
            {
                mAudioClip = mAudioCacheDic[mSoundName] as AudioClip;
            }
            else
            {
                mAudioClip = ResourceManager.Instance.LoadAssetSync(path + mSoundName, ResourceLocation.Auto, true) as AudioClip;
                if (mAudioClip == null)
                {
                    return;
                }
                // Only non-null clips reach the cache.
                mAudioCacheDic.Add(mSoundName, mAudioClip);
            }
        }
        else
        {
            mSoundName = string.Empty;
            curAudioSource.Stop();
            return;
        }

        // The source is chosen only after a clip exists, so a failed load never moves
        // curAudioSource.
        SelectAudioSource();
        curAudioSource.clip = mAudioClip;
        curAudioSource.loop = loop;
        curAudioSource.Play();
    }

    /// <summary>
    /// Keeps the current source if it is idle. Otherwise it scans A to D, and the last idle one
    /// wins: with A and B busy and C and D idle, D is chosen. If all four are busy it falls back to
    /// A, whose sound the new clip replaces.
    /// </summary>
    void SelectAudioSource()
    {
        if (curAudioSource.isPlaying)
        {
            curAudioSource = null;
            if (!audioSrcA.isPlaying)
            {
                curAudioSource = audioSrcA;
            }
            if (!audioSrcB.isPlaying)
            {
                curAudioSource = audioSrcB;
            }
            if (!audioSrcC.isPlaying)
            {
                curAudioSource = audioSrcC;
            }
            if (!audioSrcD.isPlaying)
            {
                curAudioSource = audioSrcD;
            }


            if (curAudioSource == null)
            {
                curAudioSource = audioSrcA;
            }
        }
    }

    /// <summary>
    /// Load callback for PlayBGM. A null asset returns before anything is cached, leaving the
    /// channel's requested name set.
    /// </summary>
    void PlayBgSound(object asset, object customParam)
    {
        if (asset == null)
        {
            return;
        }
        // Unpacked by index in the order PlayBGM built the array.
        object[] param = customParam as object[];
        bool loop = (bool)param[0];
        float volume = (float)param[1];
        int bgType = (int)param[2];
        string fileName = (string)param[3];
        if (bgType == 1)
        {
            // The clip is cached under the name it was requested with; if a newer track was
            // requested on this channel meanwhile, that track's own load plays it.
            if (mAudioCacheDic.ContainsKey(fileName))
            {
                // A clip already cached under this name wins over the asset just delivered.
                mAudioClip = mAudioCacheDic[fileName] as AudioClip;
            }
            else
            {
                mAudioClip = asset as AudioClip;
                mAudioCacheDic.Add(fileName, mAudioClip);
            }
            if (!fileName.Equals(bgSoundName))
            {
                return;
            }
            // Volume and loop come from the request and are applied only on this path, not on the
            // replay path in PlayBGM.
            bgAudioSource.clip = mAudioClip;
            bgAudioSource.volume = volume;
            bgAudioSource.loop = loop;
            bgAudioSource.Play();
        }
        else
        {
            // Same handling as the first channel, checked against bg2SoundName.
            if (mAudioCacheDic.ContainsKey(fileName))
            {
                mAudioClip = mAudioCacheDic[fileName] as AudioClip;
            }
            else
            {
                mAudioClip = asset as AudioClip;
                mAudioCacheDic.Add(fileName, mAudioClip);
            }
            if (!fileName.Equals(bg2SoundName))
            {
                return;
            }

            bg2AudioSource.clip = mAudioClip;
            bg2AudioSource.volume = volume;
            bg2AudioSource.loop = loop;
            bg2AudioSource.Play();
        }
    }

 //   /// <summary>
    ///// 设置背景音乐的音量
 //   /// </summary>
 //   /// <param name="volume">音量</param>
    public void SetBGMVolume(float volume, int bgType = 1)
    {
        // Music volume is separate: SetVolume and ResetVolume never change these two sources.
        if (bgType == 1)
        {
            bgAudioSource.volume = volume;
        }
        else
        {
            bg2AudioSource.volume = volume;
        }
    }


    /// <summary>
    /// -1 marks a volume that was never set.
    /// </summary>
    private float mVolume = -1f;
    /// <summary>
    /// Last positive volume before the latest SetVolume call; ResetVolume restores it.
    /// </summary>
    private float lastVolume = -1f;
    /// <summary>
    /// Zero or negative values are not saved as the restore value. Example: SetVolume(0.8) then
    /// SetVolume(0) leaves lastVolume 0.8 and mVolume 0, and ResetVolume brings back 0.8.
    /// </summary>
    public void SetVolume(float volume)
    {

        if (mVolume > 0f)
        {
            lastVolume = mVolume;
        }

        mVolume = volume;

        // Unity's implicit bool skips a source that is null or destroyed.
        if (audioSrcA)
        {
            audioSrcA.volume = volume;
        }
        if (audioSrcB)
        {
            audioSrcB.volume = volume;
        }
        if (audioSrcC)
        {
            audioSrcC.volume = volume;
        }
        if (audioSrcD)
        {
            audioSrcD.volume = volume;
        }
    }

    /// <summary>
    /// Does not update lastVolume, so repeated calls restore the same value.
    /// </summary>
    public void ResetVolume()
    {
        mVolume = lastVolume;
        if (audioSrcA)
        {
            audioSrcA.volume = mVolume;
        }
        if (audioSrcB)
        {
            audioSrcB.volume = mVolume;
        }
        if (audioSrcC)
        {
            audioSrcC.volume = mVolume;
        }
        if (audioSrcD)
        {
            audioSrcD.volume = mVolume;
        }
    }

    /// <summary>
    /// Pauses regardless and reports whether the channel had a clip to pause.
    /// </summary>
    public bool PauseBGM(int bgType = 1)
    {
        if (bgType == 1)
        {
            bgAudioSource.Pause();
            return bgAudioSource.clip != null;
        }
        else
        {
            bg2AudioSource.Pause();
            return bg2AudioSource.clip != null;
        }
    }

    public bool UnpauseBGM(int bgType = 1)
    {
        if (bgType == 1)
        {
            bgAudioSource.UnPause();
            return bgAudioSource.clip != null;
        }
        else
        {
            bg2AudioSource.UnPause();
            return bg2AudioSource.clip != null;
        }
    }

    /// <summary>
    /// Unloads every cached clip and empties the cache, so later requests load again.
    /// </summary>
    public void Dispose()
    {
        foreach (var pair in mAudioCacheDic)
        {
            Resources.UnloadAsset(pair.Value as UnityEngine.Object);
        }
        mAudioCacheDic.Clear();
    }
}

/*
 * The audio host under SoundManager's layers. Create makes the object that carries every audio
 * source the layers play on; clips are kept by file name once loaded from the sounds folder. A
 * sound not loaded yet is loaded on its first play and starts when it arrives, unless its source
 * was stopped or given another sound meanwhile.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SoundServer
{
    private GameObject mRoot;
    private Dictionary<string, AudioClip> mClips = new Dictionary<string, AudioClip>();
    private Dictionary<AudioSource, string> mWaitingPlayers = new Dictionary<AudioSource, string>();

    public void Create(string rootName)
    {
        mRoot = new GameObject(rootName);
        UnityEngine.Object.DontDestroyOnLoad(mRoot);
    }

    public AudioSource CreateSoundPlayer()
    {
        return mRoot.AddComponent<AudioSource>();
    }

    public void DestroySoundPlayer(AudioSource player)
    {
        mWaitingPlayers.Remove(player);
        UnityEngine.Object.Destroy(player);
    }

    public void Play(AudioSource player, string soundName, bool loop)
    {
        AudioClip clip;
        if (mClips.TryGetValue(soundName, out clip))
        {
            mWaitingPlayers.Remove(player);
            StartPlayer(player, clip, loop);
            return;
        }
        mWaitingPlayers[player] = soundName;
        LoadClip(soundName, (loaded) =>
        {
            string waiting;
            if (loaded != null && mWaitingPlayers.TryGetValue(player, out waiting) && waiting == soundName)
            {
                mWaitingPlayers.Remove(player);
                StartPlayer(player, loaded, loop);
            }
        });
    }

    public void Stop(AudioSource player)
    {
        mWaitingPlayers.Remove(player);
        player.Stop();
    }

    public void Mute(AudioSource player, bool mute)
    {
        player.mute = mute;
    }

    /// <summary>
    /// Loads every sound of the list and calls onLoaded once all have answered, loaded or not.
    /// </summary>
    public void LoadSound(List<string> list, Func<bool> onLoaded)
    {
        int waiting = list.Count;
        if (waiting == 0)
        {
            onLoaded();
            return;
        }
        for (int i = 0; i < list.Count; i++)
        {
            LoadClip(list[i], (clip) =>
            {
                waiting--;
                if (waiting == 0)
                {
                    onLoaded();
                }
            });
        }
    }

    private void StartPlayer(AudioSource player, AudioClip clip, bool loop)
    {
        player.clip = clip;
        player.loop = loop;
        player.Play();
    }

    private void LoadClip(string soundName, Action<AudioClip> onDone)
    {
        Singleton<ResourceManager>.instance.ReqResource(soundName, ResType.AUDIO, (resource) =>
        {
            AudioClip clip = (resource as HAudio).m_AudioClip;
            if (clip != null)
            {
                mClips[soundName] = clip;
            }
            onDone(clip);
        }, (resource) =>
        {
            onDone(null);
        }, RequestPriority.HIGH);
    }
}

/*
 * Routes game sounds to layers that share one SoundServer: background music, one-shot effects, UI
 * clicks and looping effects. LoadSound() must run first, because every play and stop call indexes
 * the layer dictionary and would throw KeyNotFoundException before it is filled. PlaySound picks a
 * layer from the sound type or the loop flag, then checks the global music and effect switches,
 * which StartOrPauseSound updates.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class SoundManager
{
    static SoundManager instance;
    SoundServer mSoundServer = new SoundServer();
    Dictionary<SoundLayer, ISoundLayer> mSoundLayers = new Dictionary<SoundLayer, ISoundLayer>();


    public static SoundManager GetInstance()
    {
        if (instance == null)
        {
            instance = new SoundManager();
        }

        return instance;
    }

    //安装声音
    public void LoadSound()
    {
        Create();
    }


    public void PlayBackSound(string soundName)
    {
        if (!string.IsNullOrEmpty(soundName))
            mSoundLayers[SoundLayer.Background].Play(soundName);
    }

    /// <summary>
    /// 播放声音
    /// </summary>
    /// <param name="soundType">声音类型枚举</param>
    public void PlaySound(SoundType soundType, bool bIsLoop = false)
    {
        SoundLayer layer = SoundLayer.None;

        if (bIsLoop)
        {
            layer = SoundLayer.LoopEffect;
        }
        else
        {
            layer = GetSoundLayer(soundType);
        }
        if (layer == SoundLayer.Background)
        {
            // Background music still plays when music is off, only muted, so turning music on
            // later just unmutes it.
            if (!GlobalVariables.RUNGAME_SOUND)
                mSoundLayers[SoundLayer.Background].SetMult(true);
            
        }
        else
        {
            if (!GlobalVariables.RUNGAME_SEFF)
                return;
            
        }

        // The sound name is the enum value's description; an empty one plays nothing.
        string soundName = EnumHandler.GetDescription(soundType);
        if (!string.IsNullOrEmpty(soundName))
            mSoundLayers[layer].Play(soundName);
    }

    /// <summary>
    /// 停止播放循环背景声音
    /// </summary>
    public void StopLoopSound()
    {
        mSoundLayers[SoundLayer.LoopEffect].Stop();
    }

    public void StopAllSound()
    {
        mSoundLayers[SoundLayer.Background].Stop();
        mSoundLayers[SoundLayer.LoopEffect].Stop();
    }

    public void StartOrPauseSound(bool bBackGround, bool bStart)
    {

        if (bBackGround)
        {
            // Acts only when the setting actually changes. Music is toggled through SetMult, while
            // turning effects off stops the Effect, EffectUI and LoopEffect layers, and turning
            // them back on restarts nothing.
            if (GlobalVariables.RUNGAME_SOUND != bStart)
            {

                GlobalVariables.RUNGAME_SOUND = bStart;
                mSoundLayers[SoundLayer.Background].SetMult(!bStart);
            }
        }
        else
        {
            if (GlobalVariables.RUNGAME_SEFF != bStart)
            {
                GlobalVariables.RUNGAME_SEFF = bStart;
                if (!bStart)
                {
                    mSoundLayers[SoundLayer.Effect].Stop();
                    mSoundLayers[SoundLayer.EffectUI].Stop();
                    mSoundLayers[SoundLayer.LoopEffect].Stop();
                }   
            }
        }
    }

    SoundLayer GetSoundLayer(SoundType type)
    {
        SoundLayer layer = SoundLayer.Background;

        int val = (int)type;
        // Relies on the declaration order of SoundType: values from MENU_LOOP to INGAME_LOOP are
        // music, PRESS_OPEN to PRESS_PLAY are UI, and anything else is a plain effect.
        if (val >= (int)SoundType.MENU_LOOP && val <= (int)SoundType.INGAME_LOOP)
            layer = SoundLayer.Background;
        else if (val >= (int)SoundType.PRESS_OPEN && val <= (int)SoundType.PRESS_PLAY)
            layer = SoundLayer.EffectUI;
        else
            layer = SoundLayer.Effect;

        return layer;
    }

    void Create()
    {
        // Dictionary.Add throws on a key that already exists, so calling LoadSound() again without
        // Destroy() in between fails here.
        mSoundServer.Create("sounds");
        mSoundLayers.Add(SoundLayer.Background, new SoundLayerBackground(mSoundServer));
        mSoundLayers.Add(SoundLayer.Effect, new SoundLayerEffect(mSoundServer, 4));
        mSoundLayers.Add(SoundLayer.EffectUI, new SoundLayerUI(mSoundServer, 3));
        mSoundLayers.Add(SoundLayer.LoopEffect, new SoundLayerLoopEff(mSoundServer, 3));
    }

    void SetVolume(SoundLayer layer, float volume)
    {
        mSoundLayers[layer].SetVolume(volume);
    }

    public void Destroy()
    {
        foreach (var item in mSoundLayers)
        {
            item.Value.Destroy();
        }

        // Emptying the dictionary lets a later LoadSound() build the layers again.
        mSoundLayers.Clear();
    }


    public void LoadSound(List<string> list, Func<bool> action)
    {
        mSoundServer.LoadSound(list, action);
    }
}

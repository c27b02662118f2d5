/// <summary>
/// 加载状态
/// </summary>
using UnityEngine;
using System;
public enum LoadState
{
    WAITLOAD,           //等待加载
    LOADED,             //已加载完成
    LOADERROR          //加载错误
}

/// <summary>
/// 资源加载类型
/// </summary>
public enum ResType
{
    TEXTURE, //纹理图
    XML, //xml
    TEXT, //文本文件
    SPRITESHEET, //纹理集
    PREFAB, //prefab
    UNITY3D, //unity3d
    AUDIO,//音效  loadAudio()
    ATLATASSET, //altas图集
    OTHER, //其他类型
    Text, ResType_Txt, ResType_Text, TEXT_HTTP, ResDefault, KResourceTypeBin, KResourceTypeRaw, //the game's names for text: load as TEXT
    R_IMAGE //loads as TEXTURE
};

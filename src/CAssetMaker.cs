/*
 * Declares shared types for the game's resources: resource kinds, platform and resolution choices,
 * path event kinds, a callback delegate, and a serializable per-resource version record.
 */
using System;
using UnityEngine;

public enum ResType
{
    Texture,
    Txt,
    Audioclip,
    Prefab,
    Binary,
}

public delegate void OnSpriteFrameCallbackDelegate();

[Serializable]
public struct ResVersion
{
    public uint ResCrc;
    public uint ResSize;
}

public enum PlatformType
{
    Windows = 0,
    Android = 1,
    IOS = 2,
    OSX = 3,
    /// <summary>
    /// MAX is one past the highest platform value, so it equals the four platforms listed.
    /// </summary>
    MAX = 4,
}

public enum PathEventType
{
    NONE = 0,
    STAY = 1,
    LAUGH = 2,
    BEATTACK = 3,
    ACTTACK = 4,
    ANIMATIONS = 5,
}

public enum ResolutionLevel
{
    RESOLUTION_HIGH = 0,
    RESOLUTION_MID = 1,
    RESOLUTION_LOW = 2,
    RESOLUTION_ORIGNAL = 3,
}

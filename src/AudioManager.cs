/*
 * Keeps the audio state as plain fields: PlayMusic and StopMusic set the current music, PlayAudio
 * records the last sound and the set of looping ones, and StopAudio removes a loop. Both volume
 * settings are stored as whole percentages in PlayerPrefs and saved on every change.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 背景音乐和音效的播放状态。没有声音设备，只记录正在播放什么；
/// 音乐和音效的音量设置存在 PlayerPrefs 里
/// </summary>
public static class AudioManager
{
    const string MusicVolumeKey = "music_volume";
    const string SoundVolumeKey = "sound_volume";

    /// <summary>
    /// 正在播放的背景音乐，没有时为 null
    /// </summary>
    public static string CurMusic;
    public static GameEnum CurMusicGame;
    public static float CurMusicVolume;

    /// <summary>
    /// 正在循环播放的音效
    /// </summary>
    public static List<string> LoopAudios = new List<string>();

    /// <summary>
    /// 最近一次播放的音效
    /// </summary>
    public static string LastAudio;

    /// <summary>
    /// 音乐音量设置，0 到 1
    /// </summary>
    public static float MusicVolume
    {
        // Stored as an int percent, 100 when unset: setting 0.555 stores 55 and reads back 0.55,
        // and anything above 1 reads back 1.
        get { return PlayerPrefs.GetInt(MusicVolumeKey, 100) / 100f; }
        set
        {
            PlayerPrefs.SetInt(MusicVolumeKey, Mathf.Clamp((int)(value * 100), 0, 100));
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// 音效音量设置，0 到 1
    /// </summary>
    public static float SoundVolume
    {
        get { return PlayerPrefs.GetInt(SoundVolumeKey, 100) / 100f; }
        set
        {
            PlayerPrefs.SetInt(SoundVolumeKey, Mathf.Clamp((int)(value * 100), 0, 100));
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// 换成另一首背景音乐，同一首正在播放时不重新开始
    /// </summary>
    public static void PlayMusic(GameEnum game, string name, float volume)
    {
        // A repeat call changes nothing, not even the volume.
        if (CurMusic == name && CurMusicGame == game)
        {
            return;
        }
        CurMusic = name;
        CurMusicGame = game;
        // The product is taken once here, so a later change of MusicVolume leaves it as it is.
        CurMusicVolume = volume * MusicVolume;
    }

    public static void StopMusic()
    {
        CurMusic = null;
    }

    /// <summary>
    /// 音效音量为 0 时不播放；循环音效一直记在 LoopAudios 里，直到 StopAudio
    /// </summary>
    public static void PlayAudio(GameEnum game, string name, bool loop = false, float volume = 1f)
    {
        // A zero or negative result returns before LastAudio is set.
        if (volume * SoundVolume <= 0)
        {
            return;
        }
        LastAudio = name;
        // Loops are keyed by game and name, so one clip name can loop in two games at once;
        // Contains keeps one entry per key.
        string key = AudioKey(game, name);
        if (loop && !LoopAudios.Contains(key))
        {
            LoopAudios.Add(key);
        }
    }

    public static void StopAudio(GameEnum game, string name)
    {
        LoopAudios.Remove(AudioKey(game, name));
    }

    static string AudioKey(GameEnum game, string name)
    {
        return game + "/" + name;
    }
}

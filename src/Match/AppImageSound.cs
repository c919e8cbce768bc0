/*
 * Acts as the sound entry point for the app: a singleton that owns a BGM manager, a UI effect
 * manager and a local sound list, all reached through static methods. Initialize sets up both
 * managers on a root object, registers a GameSoundBGM bridge so that Match code plays and stops
 * BGM through these same methods, and applies volumes from the settings. Destroy undoes these
 * steps in reverse order. GetSound tries SoundListTBL first and falls back to the local list only
 * when that returns null.
 */
using Match;
using UnityEngine;

public class AppSound : Singleton<AppSound>
{
    SoundList lstSound = new SoundList("AppSoundTBL", false);

    UIBGMManager    uiBGMMgr = new UIBGMManager();
    UISoundManager  uiSoundMgr = new UISoundManager();

    public static bool Initialize(GameObject goRoot)
    {
        Inst.uiBGMMgr.Initialize(goRoot);
        Inst.uiSoundMgr.Initialize(goRoot);

        GameSound.RegisterBGMSound(new GameSoundBGM());

        ApplySound();

        return true;
    }

    /// <summary>
    /// The BGM bridge is removed before the managers it forwards to are destroyed.
    /// </summary>
    public static void Destroy()
    {
        GameSound.RemoveBGMSound();

        Inst.uiSoundMgr.Destroy();
        Inst.uiBGMMgr.Destroy();
        Inst.lstSound.Clear();
    }

    public static SoundData GetSound(SoundGroupType groupType, int playType)
    {
        var soundData = SoundListTBL.GetSound(groupType, playType);

        if (null == soundData)
            soundData = Inst.lstSound.GetSound(groupType, playType);

        return soundData;
    }


    #region BGM_Function

    /// <summary>
    /// Checks BGM types from Main up to, but not including, Score. If any of them is playing
    /// nothing changes; otherwise all BGM stops and a random track starts.
    /// </summary>
    public static void PlayRandomBGM()
    {
        bool isPlay = false;
        for (var i = (int)BGMSoundType.Main; i < (int)BGMSoundType.Score; ++i)
        {
            if (Inst.uiBGMMgr.IsPlaying((BGMSoundType)i))
            {
                isPlay = true;
                break;
            }
        }

        if (!isPlay)
        {
            Inst.uiBGMMgr.StopBGM();
            Inst.uiBGMMgr.PlayRandom();
        }
    }

    public static void PlayBGMSound(BGMSoundType eType, bool forcePlay = true, float fadeTime = 0f, float delayTime = 0f)
    {
        Inst.uiBGMMgr.Play(eType, forcePlay, fadeTime, delayTime);
    }

    public static void StopBGMSound()
    {
        Inst.uiBGMMgr.StopBGM();
    }

    public static void StopBGMSound(BGMSoundType eType, float fadeTime = 0f)
    {
        Inst.uiBGMMgr.Stop(eType, fadeTime);
    }

    static void ApplyBGMVolume(float value)
    {
        Inst.uiBGMMgr.SetVolume(value);
    }

    /// <summary>
    /// The volume is the BGM group level times the user's BGM volume setting times fVolum_Calc, or
    /// zero when BGM play is turned off. For example, a group level of 0.8 and a setting of 0.5
    /// give 0.4 times fVolum_Calc.
    /// </summary>
    public static void ApplyBGMVolume()
    {
        if (GameSetting.IsAbleSound(SettingType.Play_BGM))
            ApplyBGMVolume(SoundGroupTBL.GetData(SoundGroupType.BGM) * GameSetting.GetSetting_Float(SettingType.Volume_BGM) * GameSetting.fVolum_Calc);
        else
            ApplyBGMVolume(0f);
    }

    #endregion


    #region UI_Function
    /// <summary>
    /// When isRefreshLastVolume is set, the effect volume is recomputed from the current settings
    /// before the sound plays.
    /// </summary>
    public static void PlayUISound(UIEffectSound type, bool forcePlay = true, float fadeTime = 0f, float delayTime = 0f, bool isRefreshLastVolume = false)
    {
        if (isRefreshLastVolume)
            ApplyUIVolume();
        Inst.uiSoundMgr.Play(type, forcePlay, fadeTime, delayTime);
    }

    /// <summary>
    /// volume 값을 지정해서 플레이
    /// </summary>
    /// <param name="volume">0.0 ~ 1.0</param>
    public static void PlayUISound(UIEffectSound type, float volume, bool forcePlay = true, float fadeTime = 0f, float delayTime = 0f)
    {
        Inst.uiSoundMgr.Play(type, volume, forcePlay, fadeTime, delayTime);
    }

    public static void StopUISound(UIEffectSound type, float fadeTime = 0f)
    {
        Inst.uiSoundMgr.Stop(type, fadeTime);
    }

    static void ApplyUIVolume(float value)
    {
        Inst.uiSoundMgr.SetVolume(value);
    }

    /// <summary>
    /// Uses the same product as the BGM volume, but with the effect group and effect settings;
    /// muted effects get zero.
    /// </summary>
    public static void ApplyUIVolume()
    {
        if (GameSetting.IsAbleSound(SettingType.Play_EFFECT))
            ApplyUIVolume(SoundGroupTBL.GetData(SoundGroupType.Effect) * GameSetting.GetSetting_Float(SettingType.Volume_EFFECT) * GameSetting.fVolum_Calc);
        else
            ApplyUIVolume(0f);
    }

    #endregion

    /// <summary>
    /// Recomputes both volumes from the current settings and is also called from Initialize.
    /// </summary>
    public static void ApplySound()
    {
        ApplyBGMVolume();
        ApplyUIVolume();
    }
}


namespace Match
{
    /// <summary>
    /// Forwards each ISoundBGM call unchanged to the matching AppSound static method.
    /// </summary>
    public class GameSoundBGM : ISoundBGM
    {
        public void PlayBGMSound(BGMSoundType eType, bool forcePlay = true, float fadeTime = 0f, float delayTime = 0f)
        {
            AppSound.PlayBGMSound(eType, forcePlay, fadeTime, delayTime);
        }

        public void StopBGMSound(BGMSoundType eType, float fadeTime = 0f)
        {
            AppSound.StopBGMSound(eType, fadeTime);
        }

        public void StopBGMSound()
        {
            AppSound.StopBGMSound();
        }
    }
}

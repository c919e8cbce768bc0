/*
 * Hosts the main menu UI. Init creates the quick menu and entry UIs once and loads three
 * time-of-day backgrounds into a texture blender. Each frame the current skin time is compared
 * with the stored one, and on change the blender fades to the new background and the setting is
 * updated. ChangeSkin reloads the three textures and is registered with RefreshUI under key 2,
 * which Clear removes.
 */
using System;
using UnityEngine;
using Unit;

public class MainMenuSceneUI : UIManager
{
    /// <summary>
    /// Backed by GameSetting, so assigning it also writes the SkinTime setting.
    /// </summary>
    private SkinTime currSkinTime { get { return (SkinTime)GameSetting.nSkinTime; } set { GameSetting.UpdateSetting(SettingType.SkinTime, (int)value); } }
    public Action<bool> onLockBackKey;
    public Action<MainMenuEntryUI.Contents, int> onEnterContents;

    [HeaderAttribute("COMMON")]
    [SerializeField] UnitTextureBlend unitBlender = null;

    public MainMenuModeInfoUI.MainMenuInfo mainMenuInfo { get; private set; }
    public MainMenuQuickMenuUI quickMenuUI { get; private set; }
    public MainMenuEntryUI entryUI { get; private set; }

    public override void Init()
    {
        NewBases(1);

        base.Init();

        mainMenuInfo = new MainMenuModeInfoUI.MainMenuInfo();

        // Child UIs are created only when missing, so calling Init again does not duplicate them.
        if (null == quickMenuUI)
        {
            quickMenuUI = MakeUI<MainMenuQuickMenuUI>(gameObject,
                new UIResc("MainMenu", resc: "MainMenuQuickMenuUI"), true, false);
            quickMenuUI.Init();
        }

        if (null == entryUI)
        {
            entryUI = MakeUI<MainMenuEntryUI>(gameObject,
                new UIResc("MainMenu", resc: "MainMenuEntryUI"), true, false);
            entryUI.Init();
        }

        if (null != unitBlender)
        {
            // Sprites are added as morning, afternoon, night at indices 0, 1 and 2. ChangeSkin and
            // PlayTo index them by the integer SkinTime value, so those values must use the same
            // order.
            unitBlender.AddSprite(Manage.Skin.Utility.GetResource(SkinType.Main_BG_Morning));
            unitBlender.AddSprite(Manage.Skin.Utility.GetResource(SkinType.Main_BG_Afternoon));
            unitBlender.AddSprite(Manage.Skin.Utility.GetResource(SkinType.Main_BG_Night));
            unitBlender.Init();
        }
        
        RefreshUI.Add(ChangeSkin, 2, 0);
    }

    public override void Clear()
    {
        RefreshUI.Remove(2);
    }

    private void Update()
    {
        // 시간에 따른 배경 변화.
        SkinTime skinTime;

        if (!IsChangeBackGround(out skinTime))
            return;

        if (null != unitBlender)
        {
            // Fades over 1 second from the stored time's texture to the new one. Storing the new
            // time afterwards stops the next frame from starting the fade again.
            unitBlender.PlayTo((int)currSkinTime, (int)skinTime, 1f);
            currSkinTime = skinTime;
        }
    }

    public void Apply()
    {
        ChangeSkin();
    }

    private void ChangeSkin()
    {
        unitBlender.ChangeTexture(0, Manage.Skin.Utility.GetResource(SkinType.Main_BG_Morning));
        unitBlender.ChangeTexture(1, Manage.Skin.Utility.GetResource(SkinType.Main_BG_Afternoon));
        unitBlender.ChangeTexture(2, Manage.Skin.Utility.GetResource(SkinType.Main_BG_Night));
        unitBlender.SetTexture((int)currSkinTime);
    }

    /// <summary>
    /// Returns true when the skin utility's current time differs from the stored setting, and
    /// always hands back the current time.
    /// </summary>
    private bool IsChangeBackGround(out SkinTime skinTime)
    {
        skinTime = Manage.Skin.Utility.GetCurrentSkinTime();

        if(skinTime == currSkinTime)
            return false;

        return true;
    }

    #region UI events.
    public void OnUnlockBack()
    {
        if (onLockBackKey != null)
            onLockBackKey(false);
    }

    public void OnMainMenuGuide()
    {
        MainMenuGuideUI.Open();
    }
    #endregion
}

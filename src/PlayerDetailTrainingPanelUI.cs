/*
 * Overlay panel for a player's training or injury state. Apply shows it for any Type except None,
 * then sets the title texts, description, color state and panel sprite that belong to that Type.
 * Only TrainingSuccess uses the training result, to build its description for the given player.
 * Closing through OnClickCancel hides the panel and then raises onClose.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

using Manage;
using MyClub;
using Unit;

public class PlayerDetailTrainingPanelUI : UIBase
{
    /// <summary>
    /// None hides the panel; each of the other four has its own texts, color state and sprite.
    /// </summary>
    public enum Type
    {
        None,
        TrainingSuccess,
        TrainingWaiting,
        InjuryWaiting,
        Injury,

    }

    [SerializeField]
    private ColorSetter colorSetter;
    [SerializeField]
    private Image image_Panel = null;
    [SerializeField]
    private Text text_NameEng = null;
    [SerializeField]
    private Text text_NameKor = null;
    [SerializeField]
    private Text text_Desc = null;
    [SerializeField]
    private Text text_Touch = null;

    public Action onClose;

    public override void Init()
    {
        base.Init();
        // The touch prompt is set once here because Apply never changes it.
        UIUtil.SetText(text_Touch, 930224);
    }

    public void Apply(Type type, PlayerBase playerBase, PlayerDetailBoxUI.TrainingResult trainingResult)
    {
        // For None the panel is hidden and both switches below match no case, so the texts and
        // sprite keep their last values.
        SetActive(type != Type.None);
        SetText(type, playerBase, trainingResult);
        SetResc(type);
    }

    private void SetText(Type type, PlayerBase playerBase, PlayerDetailBoxUI.TrainingResult trainingResult)
    {
        switch (type)
        {
            case Type.TrainingSuccess:
                {
                    UIUtil.SetText(text_NameEng, 930217);
                    UIUtil.SetText(text_NameKor, 930220);
                    // trainingResult is read only in this case; the other types ignore it.
                    UIUtil.SetText(text_Desc, trainingResult.GetSuccessString(playerBase));
                    SetColor(ColorSetter.State.Custom1);
                }
                break;

            case Type.TrainingWaiting:
                {
                    // TrainingWaiting, InjuryWaiting and Injury share this text_NameEng entry and
                    // differ in text_NameKor, description and color.
                    UIUtil.SetText(text_NameEng, 930218);
                    UIUtil.SetText(text_NameKor, 930221);
                    UIUtil.SetText(text_Desc, 930331);
                    SetColor(ColorSetter.State.Custom0);
                }
                break;

            case Type.InjuryWaiting:
                {
                    UIUtil.SetText(text_NameEng, 930218);
                    UIUtil.SetText(text_NameKor, 930222);
                    UIUtil.SetText(text_Desc, 930332);
                    SetColor(ColorSetter.State.Custom3);
                }
                break;

            case Type.Injury:
                {
                    UIUtil.SetText(text_NameEng, 930218);
                    UIUtil.SetText(text_NameKor, 930223);
                    UIUtil.SetText(text_Desc, 930330);
                    SetColor(ColorSetter.State.Custom2);
                }
                break;
        }
    }

    private void GetMessage()
    {
    }

    private void SetResc(Type type)
    {
        // Sprites come from the atlas returned by MyClub.Utility.GetMyClubAtlas, with one named
        // sprite per Type.
        switch (type)
        {
            case Type.TrainingSuccess:
                UIUtil.SetImage(image_Panel, MyClub.Utility.GetMyClubAtlas(), "MC_PNL_IMG_002");
                break;

            case Type.TrainingWaiting:
                UIUtil.SetImage(image_Panel, MyClub.Utility.GetMyClubAtlas(), "MC_PNL_IMG_001");
                break;

            case Type.InjuryWaiting:
                UIUtil.SetImage(image_Panel, MyClub.Utility.GetMyClubAtlas(), "MC_PNL_IMG_004");
                break;

            case Type.Injury:
                UIUtil.SetImage(image_Panel, MyClub.Utility.GetMyClubAtlas(), "MC_PNL_IMG_003");
                break;
        }
    }
    
    private void SetColor(ColorSetter.State state)
    {
        // A missing colorSetter is skipped, so the texts and sprite still update without it.
        if (null != colorSetter)
        {
            colorSetter.SetColor(state);
        }
    }

    public void OnClickCancel()
    {
        // Hiding before onClose runs means a listener that reopens the panel is not undone.
        SetActive(false);
        onClose?.Invoke();
    }
}

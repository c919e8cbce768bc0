/*
 * Draws one quick match mode button and tints it by team color. Apply picks the lobby skin image
 * by menu index, resolves a color id from the team id through its team group, and registers that
 * color on every press-state and normal-state unit of teamColorSetter. It then shows the normal
 * state. Pointer down and up switch both color setters between the press and normal states.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class QuickMatchModeButtonUI : UIBase, IPointerDownHandler, IPointerUpHandler
{
    [SerializeField]
    Image image_skin;
    [SerializeField]
    ColorSetter teamColorSetter;
    [SerializeField]
    ColorSetter normalColorSetter;

    int accountTeamGroupTID {
        get { return Singleton<QuickMatchManager>.Inst.MyTeamTID; }
    }

    public override void Init() {
        base.Init();
    }

    public override void Clear() {
        base.Clear();
    }

    public void Apply(int skinTID, int quickMenuIndex = -1, int TeamTID = 0) {
        switch (quickMenuIndex) {
        // Only indexes 0, 1 and 2 pick an image, so any other index, including the default -1,
        // keeps the current image.
        case 0: UIUtil.SetImage(image_skin, Manage.Skin.Utility.GetResource(SkinType.QuickMatch_Lobby_0, -1), false); break;
        case 1: UIUtil.SetImage(image_skin, Manage.Skin.Utility.GetResource(SkinType.QuickMatch_Lobby_1, -1), false); break;
        case 2: UIUtil.SetImage(image_skin, Manage.Skin.Utility.GetResource(SkinType.QuickMatch_Lobby_2, -1), false); break;
        }

        int teamGroupTID = Manage.Utility.GetTeamGroupTIDFromTeamTID(TeamTID);
        int teamColorTID = Manage.Utility.GetTeamColorTID(teamGroupTID);

        // When no color id is found for the group, as can happen with the default team id 0, color
        // id 11 is used instead.
        if (0 == teamColorTID) {
            teamColorTID = 11;
        }

        // FindUnits may return null, and then the units for that state keep their previous colors.
        var colorList = teamColorSetter.FindUnits(ColorSetter.State.Press);

        if (null != colorList) {
            foreach (var item in colorList) {
                item.isRegisterColor = true;
                item.SetColor(teamColorTID);
            }
        }

            var tcList = teamColorSetter.FindUnits(ColorSetter.State.Normal);

            if (null != tcList) {
                foreach (var item in tcList) {
                    item.isRegisterColor = true;
                    item.SetColor(teamColorTID);
                }
            }

            // Both setters are put back into the normal state, so the newly registered color shows
            // at once rather than on the next pointer release.
            teamColorSetter.SetColor(ColorSetter.State.Normal);
            normalColorSetter.SetColor(ColorSetter.State.Normal);
    }

    /// <summary>
    /// Press and release always switch both setters together, so the team-tinted and untinted parts
    /// change state in step.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData) {
        teamColorSetter.SetColor(ColorSetter.State.Press);
        normalColorSetter.SetColor(ColorSetter.State.Press);
    }

    public void OnPointerUp(PointerEventData eventData) {
        teamColorSetter.SetColor(ColorSetter.State.Normal);
        normalColorSetter.SetColor(ColorSetter.State.Normal);
    }
}

/*
 * One filter slot on the auction search panel. Its serialized type decides which titles Apply
 * writes and which value the Adjust methods show. Apply stores the slot's index and shows the
 * empty view. Each Adjust method switches to the setting view and fills it from an
 * AuctionSearchInfo. OnClickSlot reports the stored index together with the type. The Team, Grade
 * and Position methods fill a fixed set of widgets from the start of the matching list and hide
 * the widgets that are not used.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.U2D;
using Unit;

public class MyClubRecruitAuctionSearchSlotUI : UIBase
{
    /// <summary>
    /// Set in the inspector and never changed by the code here. Apply and Adjust_OnDesc both switch
    /// on it.
    /// </summary>
    [SerializeField]
    private MyClubRecruitAuctionSetInfo.SearchType type;

    [SerializeField]
    private Text text_Title;
    [SerializeField]
    private Text text_Title_Eng;

    [SerializeField]
    private GameObject go_Empty;
    [SerializeField]
    private Text text_Title_Eng_Setting;
    [SerializeField]
    private Text text_OnDesc;

    [SerializeField]
    private Text[] text_Teams;

    [SerializeField]
    private UnitTeamUI[] uiTeams;

    [SerializeField]
    private Image[] image_Grades;

    [SerializeField]
    private Text[] text_Positions;

    [SerializeField]
    private GameObject go_Setting;

    /// <summary>
    /// Set only by Apply. OnClickSlot reports it, so it stays 0 until Apply has been called.
    /// </summary>
    private int idx;

    public System.Action<int, MyClubRecruitAuctionSetInfo.SearchType>       onClickSlot;

    /// <summary>
    /// Both English title fields get the same string id, so the empty view and the setting view
    /// show the same English label. A type with no case here leaves the titles unchanged.
    /// </summary>
    public void Apply(int idx)
    {
        this.idx = idx;
        this.SetActiveEmpty(true);

        switch(type)
        {
            case MyClubRecruitAuctionSetInfo.SearchType.Year:
                UIUtil.SetText(this.text_Title, 930353);
                UIUtil.SetText(this.text_Title_Eng, 930354);
                UIUtil.SetText(this.text_Title_Eng_Setting, 930354);
                break;
            case MyClubRecruitAuctionSetInfo.SearchType.Team:
                UIUtil.SetText(this.text_Title, 930355);
                UIUtil.SetText(this.text_Title_Eng, 930356);
                UIUtil.SetText(this.text_Title_Eng_Setting, 930356);
                break;
            case MyClubRecruitAuctionSetInfo.SearchType.Grade:
                UIUtil.SetText(this.text_Title, 930357);
                UIUtil.SetText(this.text_Title_Eng, 930358);
                UIUtil.SetText(this.text_Title_Eng_Setting, 930358);
                break;
            case MyClubRecruitAuctionSetInfo.SearchType.Position:
                UIUtil.SetText(this.text_Title, 930359);
                UIUtil.SetText(this.text_Title_Eng, 930360);
                UIUtil.SetText(this.text_Title_Eng_Setting, 930360);
                break;
            case MyClubRecruitAuctionSetInfo.SearchType.Price:
                UIUtil.SetText(this.text_Title, 930361);
                UIUtil.SetText(this.text_Title_Eng, 930362);
                UIUtil.SetText(this.text_Title_Eng_Setting, 930362);
                break;
            case MyClubRecruitAuctionSetInfo.SearchType.Name:
                UIUtil.SetText(this.text_Title, 930363);
                UIUtil.SetText(this.text_Title_Eng, 930364);
                UIUtil.SetText(this.text_Title_Eng_Setting, 930364);
                break;
        }
    }

    public void OnClickSlot()
    {
        if (null != this.onClickSlot)
        {
            this.onClickSlot(this.idx, this.type);
        }
    }

    /// <summary>
    /// Only Year, Price and Name write text here. Any other type just switches to the setting view.
    /// The price text is the money string followed by one of two labels, chosen by info.isPriceUp.
    /// </summary>
    public void Adjust_OnDesc(MyClub.AuctionSearchInfo info)
    {
        this.SetActiveEmpty(false);

        switch (this.type)
        {
            case MyClubRecruitAuctionSetInfo.SearchType.Year:
                UIUtil.SetText(this.text_OnDesc, string.Format("{0} ~ {1}", info.minYear, info.maxYear));
                break;
            case MyClubRecruitAuctionSetInfo.SearchType.Price:
                UIUtil.SetText(this.text_OnDesc, string.Format("{0} {1}", Manage.Utility.GetMoneyText(info.price), info.isPriceUp == false ? Manage.Utility.GetString(930366) : Manage.Utility.GetString(930365)));
                break;
            case MyClubRecruitAuctionSetInfo.SearchType.Name:
                UIUtil.SetText(this.text_OnDesc, info.name);
                break;
        }
    }

    /// <summary>
    /// Widget i shows lstTeam[i]. For example, three teams with five widgets show widgets 0 to 2
    /// and hide 3 and 4. Teams past the number of widgets are not shown.
    /// </summary>
    public void Adjust_Team(MyClub.AuctionSearchInfo info)
    {
        this.SetActiveEmpty(false);

        for (int i = 0; i < uiTeams.Length; i++)
        {
            if (info.lstTeam.Count <= i)
            {
                UIUtil.SetActive(uiTeams[i], false);
            }
            else
            {
                UIUtil.SetActive(uiTeams[i], true);
                uiTeams[i].Apply(info.lstTeam[i]);
            }
        }
    }

    public void Adjust_Grade(MyClub.AuctionSearchInfo info)
    {
        this.SetActiveEmpty(false);

        // The card icon atlas is loaded once per call, before the loop, and then shared by every
        // grade image.
        SpriteAtlas atlasCard   = Singleton<AssetManager>.Inst.LoadAssetRes<SpriteAtlas>(RESOURCE_TYPE.UI, "UIAtlas", string.Empty, "PlayerCardIcon");

        for (int i = 0; i < image_Grades.Length; i++)
        {
            if (info.lstGrade.Count <= i)
            {
                UIUtil.SetActive(this.image_Grades[i], false);
            }
            else
            {
                UIUtil.SetActive(this.image_Grades[i], true);

                PlayerCardResouceData   cardResc  = PlayerCardResouceTBL.GetData(info.lstGrade[i]);
                // If a grade has no card resource data, its image stays active without a new
                // sprite being set.
                if (null == cardResc)
                {
                    continue;
                }

                string cardIcon = cardResc.cardKindIcon;

                if (this.image_Grades[i] != null)
                {
                    UIUtil.SetImageWithAtlas(image_Grades[i], atlasCard, cardIcon);
                }
            }
        }
    }

    public void Adjust_Position(MyClub.AuctionSearchInfo info)
    {
        this.SetActiveEmpty(false);

        for (int i = 0; i < this.text_Positions.Length; i++)
        {
            if (info.lstPosition.Count <= i)
            {
                UIUtil.SetActive(this.text_Positions[i], false);
            }
            else
            {
                UIUtil.SetActive(this.text_Positions[i], true);
                // Each stored position id is cast to PlayerPosition to look up its display name.
                UIUtil.SetText(this.text_Positions[i], Manage.Utility.GetPositionName((PlayerPosition)info.lstPosition[i]));
            }
        }
    }

    #region Get

    /// <summary>
    /// go_Empty and go_Setting are always given opposite states.
    /// </summary>
    private void SetActiveEmpty(bool isEmpty)
    {
        UIUtil.SetActive(this.go_Empty, isEmpty);
        UIUtil.SetActive(this.go_Setting, !isEmpty);
    }
    #endregion //Get 
}

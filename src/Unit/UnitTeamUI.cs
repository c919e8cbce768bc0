/*
 * Fills a team panel (name, description, stadium, year, emblem images and three color groups) from
 * the team tables, using the text and image references the inspector puts in the UnitS groups.
 * TeamUnit turns a team TID or group TID into the team TID, group TID and year that
 * Apply(TeamUnit) needs, and Apply then calls the individual setters in turn. Each setter can also
 * be called alone; those taking a team TID look up the related table row or convert to a group TID
 * and delegate to the group version. Setters return quietly when the target UI reference or table
 * row is missing.
 */
using Manage;
using System;
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;

namespace Unit
{
    /// <summary>
    /// Resolved identity of a team: its TID, its group TID and a year derived from the TID.
    /// </summary>
    public class TeamUnit
    {
        public int teamTID;
        public int teamGroupTID;
        public int year;

        public static TeamUnit BuildByGroupTID(int teamGroupTID)
        {
            // Finds a row by group TID, then rebuilds from that row's team TID so both factories
            // produce the same fields; returns null when the group is unknown.
            TeamListData data = TeamListTBL.GetDataByTeamGroupTID(teamGroupTID);
            if (data == null)
                return null;
            return Build(data.teamTID);
        }

        public static TeamUnit Build(int teamTID)
        {
            TeamUnit ret = new TeamUnit();
            // A TID of 0 gives a unit with every field 0 rather than null; Apply(TeamUnit) then
            // skips it.
            if (teamTID == 0)
            {
                ret.teamTID = 0;
                ret.teamGroupTID = 0;
                ret.year = 0;
            }
            else
            {
                TeamListData data = TeamListTBL.GetData(teamTID);
                // An unknown nonzero TID yields null.
                if (data == null)
                    return null;

                ret.teamTID = data.teamTID;
                ret.teamGroupTID = data.teamGroupTID;
                // The year is the TID without its last two digits, e.g. teamTID 201605 gives year
                // 2016.
                ret.year = data.teamTID / 100;
            }

            return ret;
        }
    }

    [Serializable]
    public class UnitTeamUI : UIBase
    {
        //팀명
        [SerializeField]
        protected UnitS.Name teamName = null;

        //본거지
        [SerializeField]
        protected UnitS.Stadium stadiumName = null;

        //팀마크
        [SerializeField]
        protected UnitS.TeamMark teamMark = null;

        // 팀 색상들
        [SerializeField]
        protected UnitS.Color teamMainColor = null;
        [SerializeField]
        protected UnitS.Color teamSubColor = null;
        [SerializeField]
        protected UnitS.Color teamSymbolColor = null;



        #region InitColor
        /// <summary>
        /// 팀 정보 셋팅
        /// </summary>
        /// <param name="teamTID">teamTID</param>
        public void Apply(int teamTID)
        {
            // A TID that Build cannot resolve gives null, which Apply ignores.
            Apply(TeamUnit.Build(teamTID));
        }

        public void ApplyByGroupTID(int teamGroupTID)
        {
            Apply(TeamUnit.BuildByGroupTID(teamGroupTID));
        }

        /// <summary>
        /// Applies name, description, stadium, year, emblem and colors in that order, with every
        /// color at full alpha. The display flags come from the teamName group, so that group must
        /// be assigned.
        /// </summary>
        public void Apply(TeamUnit teamUnit)
        {
            if (null == teamUnit)
                return;

            // Units built from TID 0 carry no team and leave the panel unchanged.
            if (teamUnit.teamTID == 0)
                return;

            //팀명
            SetTeamNameByTeamGroupTID(teamUnit.teamGroupTID, teamUnit.year, teamName.isEnglish, teamName.isShortName, teamName.isYear);

            //정보
            this.SetTeamInformationByTeamTID(teamUnit.teamTID);

            //본거지
            SetStadiumByTeamTID(teamUnit.teamTID);

            //팀연도
            SetTeamYear(teamUnit.year, teamName.isFull);

            //팀마크
            SetTeamMarkByTeamTID(teamUnit.teamTID);

            //컬러
            SetTeamColorByTeamGroupTID(teamUnit.teamGroupTID);
            // The main color goes by group TID directly, while the sub and symbol colors convert
            // from the team TID.
            SetTeamSubColorByTeamTID(teamUnit.teamTID);
            SetTeamSymbolColorByTeamTID(teamUnit.teamTID);
        }

        /// <summary>
        /// 팀명(TeamTID) 설정
        /// </summary>
        /// <param name="teamTID">teamTID</param>
        public void SetTeamNameByTeamTID(int teamTID, int year = 0)
        {
            // Uses the display flags from the teamName group; year defaults to 0, which is shown
            // only when isYear is set.
            SetTeamNameByTeamTID(teamTID, year, teamName.isEnglish, teamName.isShortName, teamName.isYear);
        }

        /// <summary>
        ///  팀명(TeamTID) 설정
        /// </summary>
        /// <param name="teamTID">teamTID</param>
        /// <param name="bEnglish">영문</param>
        /// <param name="bShort">축약</param>
        /// <param name="bYear">연도</param>
        public void SetTeamNameByTeamTID(int teamTID, int year, bool bEnglish, bool bShort, bool bYear)
        {
            if (null == teamName.txtName)
                return;

            // Looks the name up from the team TID, in English and/or short form according to the
            // flags.
            string yearName = Utility.GetTeamNameFromTeamTID(teamTID, bEnglish, bShort);
            if(bYear)
            {
                // Prefixes the two-digit year with an apostrophe: year 2016 with name X gives "'16
                // X", and 2005 gives "'5 X" since no padding is applied.
                yearName = string.Format("'{0} {1}", year%100, yearName);
            }
            UIUtil.SetText(teamName.txtName, yearName);
        }

        /// <summary>
        /// 팀명(TeamGroupTID) 설정
        /// </summary>
        /// <param name="groupTID"></param>
        /// <param name="year"></param>
        /// <param name="bEnglish"></param>
        /// <param name="bShort"></param>
        /// <param name="bYear"></param>
        public void SetTeamNameByTeamGroupTID(int groupTID, int year, bool bEnglish, bool bShort, bool bYear)
        {
            if (null == teamName.txtName)
                return;

            // Same as the TID version, but the name comes from the group TID.
            string teamGroupName = Utility.GetTeamName(groupTID, bEnglish, bShort);
            if (bYear)
            {
                teamGroupName = string.Format("'{0} {1}", year % 100, teamGroupName);
            }
            UIUtil.SetText(teamName.txtName, teamGroupName);
        }


        /// <summary>
        /// 팀 정보를 셋팅한다.
        /// </summary>
        /// <param name="teamTID">teamTID</param>
        public void SetTeamInformationByTeamTID(int teamTID)
        {
            // No table row or no description text leaves the description unchanged.
            TeamListData teamListData = TeamListTBL.GetData(teamTID);
            if(null == teamListData)
            {
                return;
            }

            if (null == teamName.txtDesc)
                return;


            //일단은 강제로 멀티로 출력 가능한 String으로 설정해준다.
            int stringIndex = 990608;
            // The string ID is chosen by isMultiLine, and the chosen format is filled with the
            // foundation year and championship count.
            if(!teamName.isMultiLine)
            {
                stringIndex = 990610;
            }
            string strTeamInformation = Utility.GetStringFormat(stringIndex, teamListData.foundationYear,teamListData.championshipCount);
            UIUtil.SetText(teamName.txtDesc, strTeamInformation);
        }


        /// <summary>
        /// 유저의 닉네임으로 셋팅
        /// </summary>
        /// <param name="userName"></param>
        public void SetTeamNameByUserName(string userName)
        {
            // Writes the given text into the team name field, with no lookup or formatting.
            UIUtil.SetText(teamName.txtName, userName);
        }

        /// <summary>
        /// 구장명
        /// </summary>
        /// <param name="teamTID">teamTID</param>
        public void SetStadiumByTeamTID(int teamTID)
        {
            //본거지
            TeamListData teamListData = TeamListTBL.GetData(teamTID);
            if (null == teamListData)
            {
                return;
            }

            // Delegates with the row's teamGround value as the stadium TID.
            SetStadiumByStadiumTID(teamListData.teamGround);
        }

        /// <summary>
        /// 구장 정보 셋팅
        /// </summary>
        /// <param name="stadiumTID">구장 TID</param>
        public void SetStadiumByStadiumTID(int stadiumTID)
        {
            StadiumData stadiumData = StadiumTBL.GetData(stadiumTID);
            if (null == stadiumData)
            {
                // Without stadium data the name and hometown texts are hidden; the description and
                // icon keep their previous content.
                UIUtil.SetActive(stadiumName.txtName, false);
                UIUtil.SetActive(stadiumName.txtHometown, false);
                return;
            }

            // Re-shows the texts in case an earlier call hid them.
            UIUtil.SetActive(stadiumName.txtName, true);
            UIUtil.SetActive(stadiumName.txtHometown, true);

            //Text 세팅
            UIUtil.SetText(stadiumName.txtName, stadiumData.info.name);
            UIUtil.SetText(stadiumName.txtHometown, stadiumData.info.regionName);

            int stringID = 990609;
            if(!stadiumName.isMultiLine)
            {
                stringID = 990611;
            }
            // The description format is picked by isMultiLine like the team description, and is
            // filled with penceL, penceC and the seat count formatted by Utility.GetNumberString.
            string strStadiumInformation = Utility.GetStringFormat(stringID, stadiumData.info.penceL, stadiumData.info.penceC, Utility.GetNumberString(stadiumData.info.seatCount));
            UIUtil.SetText(stadiumName.txtDesc, strStadiumInformation);

            //아이콘 세팅
            UIUtil.SetImage(stadiumName.imgIcon, "Stadium", "StadiumIcon", stadiumData.icon, true);
        }

        /// <summary>
        /// 팀 연도
        /// </summary>
        /// <param name="year">연도</param>
        /// <param name="bFull">'16 or 2016</param>
        public void SetTeamYear(int year, bool bFull)
        {
            if (null == teamName.txtYear)
                return;

            // '16 형태로 보여질 것인지 판단
            string strYear = (bFull) ? year.ToString() : string.Format("{0}'", year % 100);
            // When bFull is false, the two-digit year is followed by an apostrophe, e.g. 2016
            // becomes "16'"; otherwise the whole number is shown.
            UIUtil.SetText(teamName.txtYear, strYear);
        }

        /// <summary>
        /// 팀 로고 설정
        /// </summary>
        /// <param name="teamTID">teamTID</param>
        public void SetTeamMarkByTeamTID(int teamTID)
        {
            // Nothing happens without a mark group, its item array, or a resource row for the TID.
            if (null == teamMark || null == teamMark.marks)
                return;

            TeamResourceData resourceData = TeamResourceTBL.GetData(teamTID);
            if (null == resourceData)
            {
                return;
            }

            SpriteAtlas atlasSprite = null;
            string strIcon = string.Empty;
            // Each item picks an atlas and a sprite name from the resource row according to its
            // markType, so one panel can show several emblem sizes and backgrounds at once.
            for (int i = 0; i < teamMark.marks.Length; i++)
            {
                switch (teamMark.marks[i].markType)
                {
                    case UnitEnum.TeamMark.TeamMark_64:
                        atlasSprite = Utility.GetAtlasTeamMark64();
                        strIcon = resourceData.emblem_64;
                        break;
                    case UnitEnum.TeamMark.TeamMark_340:
                        atlasSprite = Utility.GetAtlasTeamMark340();
                        strIcon = resourceData.emblem_340;
                        break;
                    case UnitEnum.TeamMark.TeamMark_410:
                        atlasSprite = Utility.GetAtlasTeamMark410();
                        strIcon = resourceData.emblem_410;
                        break;
                    case UnitEnum.TeamMark.TeamMark_430:
                        atlasSprite = Utility.GetAtlasTeamMark430();
                        strIcon = resourceData.emblem_430;
                        break;
                    case UnitEnum.TeamMark.TeamBG_UserInfo:
                        atlasSprite = Utility.GetAtlasTeamBGUserInfo();
                        strIcon = resourceData.userInfoBG;
                        break;
                    case UnitEnum.TeamMark.TeamBG_UserInfoClub:
                        atlasSprite = Utility.GetAtlasTeamBGUserInfoClub();
                        strIcon = resourceData.userInfoClubBG;
                        break;
                    case UnitEnum.TeamMark.TeamBG_410:
                        atlasSprite = Utility.GetAtlasTeamMarkBG410();
                        strIcon = resourceData.emblemBG_410;
                        break;
                }

                if (null != teamMark.marks[i].imgLogo)
                {
                    UIUtil.SetImageWithAtlas(teamMark.marks[i].imgLogo, atlasSprite, strIcon);
                }

                // isNativeSize resizes the image to its new sprite after the sprite is set.
                if (teamMark.marks[i].isNativeSize)
                {
                    teamMark.marks[i].imgLogo.SetNativeSize();
                }
            }
        }

        /// <summary>
        /// 팀 로고 설정
        /// </summary>
        /// <param name="groupTID">groupTID</param>
        public void SetTeamMarkByTeamGroupTID(int groupTID)
        {
            // Converts the group TID to a team TID and uses the team-based lookup.
            SetTeamMarkByTeamTID(Utility.GetTeamTIDFromTeamGroupTID(groupTID));
        }

        /// <summary>
        /// 팀의 대표색 설정
        /// </summary>
        /// <param name="teamTID">팀TID</param>
        /// <param name="alpha">알파</param>
        public void SetTeamColorByTeamTID(int teamTID, float alpha = 1.0f)
        {
            // The guard is repeated in the group version; here it also skips the TID conversion
            // when no graphics are assigned.
            if(null == teamMainColor.uiColors || teamMainColor.uiColors.Length <= 0)
            {
                return;
            }

            SetTeamColorByTeamGroupTID(Utility.GetTeamGroupTIDFromTeamTID(teamTID), alpha);
        }

        /// <summary>
        /// 팀의 대표색 설정
        /// </summary>
        /// <param name="groupTID"></param>
        /// <param name="alpha"></param>
        public void SetTeamColorByTeamGroupTID(int groupTID, float alpha = 1.0f)
        {
            if (null == teamMainColor.uiColors || teamMainColor.uiColors.Length <= 0)
            {
                return;
            }

            // The alpha argument replaces the color's own alpha, so the default gives a fully
            // opaque tint.
            UnityEngine.Color color = Utility.GetTeamColor(groupTID);
            color.a = alpha;

            // Every graphic in the group gets the same color.
            for (int i = 0; i < teamMainColor.uiColors.Length; i++)
            {
                UIUtil.SetColor(teamMainColor.uiColors[i], color);
            }
        }

        /// <summary>
        /// 팀의 보조색 설정
        /// </summary>
        /// <param name="teamTID">팀TID</param>
        /// <param name="alpha">알파</param>
        public void SetTeamSubColorByTeamTID(int teamTID, float alpha = 1.0f)
        {
            if (null == teamSubColor.uiColors || teamSubColor.uiColors.Length <= 0)
            {
                return;
            }

            // Converts to the group TID, since the sub color is keyed by group.
            SetTeamSubColorByTeamGroupTID(Utility.GetTeamGroupTIDFromTeamTID(teamTID), alpha);
        }

        /// <summary>
        /// 팀의 보조색 설정
        /// </summary>
        /// <param name="groupTID">팀TID</param>
        /// <param name="alpha">알파</param>
        public void SetTeamSubColorByTeamGroupTID(int groupTID, float alpha = 1.0f)
        {
            if (null == teamSubColor.uiColors || teamSubColor.uiColors.Length <= 0)
            {
                return;
            }

            // Same pattern as the main color: group color, alpha overridden, applied to each
            // graphic.
            UnityEngine.Color color = Utility.GetTeamSubColor(groupTID);
            color.a = alpha;

            for (int i = 0; i < teamSubColor.uiColors.Length; i++)
            {
                UIUtil.SetColor(teamSubColor.uiColors[i], color);
            }
        }

        /// <summary>
        /// 팀의 심볼 컬러 설정
        /// </summary>
        /// <param name="teamTID">팀TID</param>
        /// <param name="alpha">알파</param>
        public void SetTeamSymbolColorByTeamTID(int teamTID, float alpha = 1.0f)
        {
            if (null == teamSymbolColor.uiColors || teamSymbolColor.uiColors.Length <= 0)
            {
                return;
            }

            // Converts to the group TID before delegating.
            SetTeamSymbolColorByTeamGroupTID(Utility.GetTeamGroupTIDFromTeamTID(teamTID), alpha);
        }

        /// <summary>
        /// 팀의 심볼 컬러 설정
        /// </summary>
        /// <param name="groupTID">팀TID</param>
        /// <param name="alpha">알파</param>
        public void SetTeamSymbolColorByTeamGroupTID(int groupTID, float alpha = 1.0f)
        {
            if (null == teamSymbolColor.uiColors || teamSymbolColor.uiColors.Length <= 0)
            {
                return;
            }

            // The symbol color is fetched by group and gets the given alpha before tinting every
            // graphic.
            UnityEngine.Color color = Utility.GetTeamSymbolColor(groupTID);
            color.a = alpha;

            for (int i = 0; i < teamSymbolColor.uiColors.Length; i++)
            {
                UIUtil.SetColor(teamSymbolColor.uiColors[i], color);
            }
        }
        #endregion
    }
}

/*
 * Serializable groups of UI references and display flags that the inspector fills and UI
 * components read; they carry no behavior. UnitTeamUI reads Name, Stadium, TeamMark with
 * TeamMarkItem, and Color, and UnitStringUI reads String.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.U2D;

namespace UnitS
{
    /// <summary>
    /// 이름
    /// </summary>
    [Serializable]
    public class Name
    {
        public Text txtName;
        /// <summary>
        /// isEnglish and isShortName pick the name form, and isYear adds the two-digit year prefix.
        /// </summary>
        public bool isEnglish;
        public bool isShortName;
        public bool isYear;
        public Text txtYear;
        /// <summary>
        /// isFull shows the whole year in txtYear instead of the two-digit form.
        /// </summary>
        public bool isFull;
        public Text txtDesc;
        /// <summary>
        /// isMultiLine picks which description format string fills txtDesc.
        /// </summary>
        public bool isMultiLine;
    }

    /// <summary>
    /// 구장
    /// </summary>
    [Serializable]
    public class Stadium
    {
        public Text txtName;
        public Text txtHometown;
        public Text txtDesc;
        /// <summary>
        /// Selects the multi-line or single-line stadium description format.
        /// </summary>
        public bool isMultiLine;
        public Image imgIcon;
    }

    /// <summary>
    /// 로고
    /// </summary>
    [Serializable]
    public class Logo
    {
        public Image imgTeamLogo;
        public bool isSmall;
        public bool isNativeSize;
    }

    /// <summary>
    /// 팀 마크
    /// </summary>
    [Serializable]
    public class TeamMark
    {
        public TeamMarkItem[] marks;
    }

    [Serializable]
    public class TeamMarkItem
    {
        /// <summary>
        /// Chooses which atlas, and which sprite name from the resource row, this image shows.
        /// </summary>
        public UnitEnum.TeamMark markType;
        public Image imgLogo;
        /// <summary>
        /// Resizes imgLogo to the sprite's native size after the sprite is set.
        /// </summary>
        public bool isNativeSize;
    }

    /// <summary>
    /// 컬러
    /// </summary>
    [Serializable]
    public class Color
    {
        /// <summary>
        /// Each graphic listed here is tinted with the same color.
        /// </summary>
        public MaskableGraphic[] uiColors;
    }

    /// <summary>
    /// 기록
    /// </summary>
    [Serializable]
    public class Record
    {
        public UnitEnum.PlayerRecord recordType;
        public Text txtName;
        public Text txtRecord;
    }

    /// <summary>
    /// 선수
    /// </summary>
    [Serializable]
    public class Player
    {
        public bool isEnglish = true;
        public RawImage rawPhoto;
        public Image imgPhoto;
        public bool isSmall;
        public Text txtPosition;
        public Text txtOverall;
    }

    [Serializable]
    public class Card
    {
        public Image imgCardKind;
    }

    /// <summary>
    /// 라인업() 
    /// </summary>
    [Serializable]
    public class Lineup
    {
        public bool isEnglish = true;
        public Text txtRosterNo;
        public Text txtPosition;
        public bool isPitcherPosName;
        public bool isP;
        public Text txtBattingNo;
    }

    /// <summary>
    /// 선수 스탯 리스트
    /// </summary>
    [Serializable]
    public class Stat
    {
        public UnitEnum.PlayerStat statType;
        public Text txtName;
        public Text txtStat;
    }

    /// <summary>
    /// 2Player 스탯 비교 리스트
    /// </summary>
    [Serializable]
    public class StatCompare
    {
        public UnitEnum.PlayerStat statType;
        public Text txtName;

        public Text txtLStat;
        public Slider sldLStat;
        /// <summary>
        /// Each side of the comparison has its own text, slider and ColorSetter.
        /// </summary>
        public ColorSetter csLStat;

        public Text txtRStat;
        public Slider sldRStat;
        public ColorSetter csRStat;
    }

    /// <summary>
    /// 포지션별 스탯
    /// </summary>
    [Serializable]
    public class PosStat
    {
        /// <summary>
        /// Defaults to PlayerPosition.Max until set in the inspector.
        /// </summary>
        public PlayerPosition posType = PlayerPosition.Max;
        public Text txtName;
        public Text txtStat;

        public GameObject go_Effect;
        public Animation ani_Effect;

        public GameObject go_This;
    }

    /// <summary>
    /// 단순 Text 표현
    /// </summary>
    [Serializable]
    public class String
    {
        public Text txtStrings;
        /// <summary>
        /// Kept so UnitStringUI.Apply can redraw the text from it.
        /// </summary>
        public int stringID;
    }

    /// <summary>
    /// 스텟 슬라이드와 연출
    /// </summary>
    [Serializable]
    public class StatSlider
    {
        public Text text_Name;
        public Text text_Value;
        public Slider slider;
        public ColorSetter colorSetter;
    }
}

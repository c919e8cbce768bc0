/*
 * Shows the player card, position text, position stats and attribute slots for one player on the
 * lineup-change screen. Init prepares the position panel and the attribute panel's fixed texts.
 * Each Apply then reuses one card instance and refreshes the text, position and attribute parts
 * from the PlayerBase. The nested classes form a chain: AttributeUI decides whether the player has
 * attributes at all, each AttributeSlotUI decides between empty and filled, and a filled slot
 * feeds both a summary and a detail view, one shown at a time through OnActiveDetail.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class LineupChangeCardUI : UIBase {
    [Serializable]
    public class AttributeSummaryUI {
        public Image image_Icon;
        public Text text_Name;
        public GameObject go_This;

        public void Apply(MyClub.Attribute attribute) {
            // String 931130 is formatted with the attribute level and its localized name.
            UIUtil.SetText(text_Name, Manage.Utility.GetStringFormat(931130, attribute.level.ToString(), Manage.Utility.GetString(attribute.data.nameTID)));
            UIUtil.SetImage(image_Icon, MyClub.Utility.GetMyClubAtlas(), attribute.data.icon);
        }

        public void SetActive(bool isActive) {
            UIUtil.SetActive(go_This, isActive);
        }
    }
    [Serializable]
    public class AttributeDetailUI {
        public Image image_Icon;
        public Text text_Name;
        public Text[] text_Effects;
        public RectTransform go_Effect;
        public GameObject go_This;

        public void Apply(MyClub.Attribute attribute) {
            UIUtil.SetText(text_Name, Manage.Utility.GetStringFormat(931130, attribute.level.ToString(), Manage.Utility.GetString(attribute.data.nameTID)));
            UIUtil.SetImage(image_Icon, MyClub.Utility.GetMyClubAtlas(), attribute.data.icon);
            SetEffect(attribute);
        }

        private void SetEffect(MyClub.Attribute attribute) {
            // A text_Effects line is hidden when addStat has no entry at that index or the entry
            // is not valid; otherwise it shows the stat. With three lines and two valid stats, the
            // third line is hidden.
            for (int i = 0; i < text_Effects.Length; i++) {
                if (attribute.data.addStat.Length <= i) {
                    UIUtil.SetActive(text_Effects[i], false);
                } else {
                    if (false == attribute.data.addStat[i].isVaild) {
                        UIUtil.SetActive(text_Effects[i], false);
                    } else {
                        UIUtil.SetActive(text_Effects[i], true);
                        UIUtil.SetText(text_Effects[i], GetAddStatEffect(attribute.data.addStat[i]));
                    }
                }
            }

            // Rebuilds the effect layout immediately, so lines just shown or hidden are laid out
            // in the same frame.
            LayoutRebuilder.ForceRebuildLayoutImmediate((RectTransform)go_Effect.transform);
        }

        private string GetAddStatEffect(MyClubPlayerSkillListData.AddStat addStat) {
            if (false == addStat.isVaild) {
                return string.Empty;
            }

            // A stat whose name text is N and whose statValue is 5 yields "N +5".
            return string.Format("{0} +{1}", Manage.Utility.GetString(addStat.nameTID), addStat.addStatData.statValue);
        }

        public void SetActive(bool isActive) {
            UIUtil.SetActive(go_This, isActive);
        }
    }
    [Serializable]
    public class AttributeSlotUI {
        public AttributeSummaryUI uiSummary;
        public AttributeDetailUI uiDetail;
        public Text text_Empty;
        public GameObject go_Attribute;
        public GameObject go_This;

        public void Init() {
            UIUtil.SetText(text_Empty, 931126);
        }

        public void Apply(MyClub.Attribute attribute, bool isDetail) {
            // A null attribute hides the whole slot. Apply never turns go_This back on, so the
            // slot stays hidden until SetActive(true) is called.
            if (null == attribute) {
                SetActive(false);
                return;
            }
            // 소환되지 않은 어트리뷰트는 비어있다고 간주.
            // 소환 되었으나 선수가 어트리뷰트가 없을수도 있지만 UI상으로는 비어있다고 보여줌.
            if (false == attribute.isVaild || true == attribute.isEmpty) {
                UIUtil.SetActive(text_Empty, true);
                UIUtil.SetActive(go_Attribute, false);
                return;
            }

            UIUtil.SetActive(text_Empty, false);
            UIUtil.SetActive(go_Attribute, true);

            // Both views are filled here, so OnActiveDetail can switch between them later without
            // new data. SetAttribute passes false, which starts on the summary.
            SetSummary(attribute);
            SetDetail(attribute);
            OnActiveDetail(isDetail);
        }

        public void OnActiveDetail(bool isDetail) {
            if (null != uiSummary) {
                uiSummary.SetActive(!isDetail);
            }
            if (null != uiDetail) {
                uiDetail.SetActive(isDetail);
            }
        }

        private void SetSummary(MyClub.Attribute attribute) {
            if (null != uiSummary) {
                uiSummary.Apply(attribute);
            }
        }

        private void SetDetail(MyClub.Attribute attribute) {
            if (null != uiDetail) {
                uiDetail.Apply(attribute);
            }
        }

        public void SetActive(bool isActive) {
            UIUtil.SetActive(go_This, isActive);
        }
    }
    [Serializable]
    public class AttributeUI {
        public Unit.UnitStringUI stringUIs;
        public AttributeSlotUI[] uiSlots;
        public GameObject go_Attribute;
        public GameObject go_Empty;
        public GameObject go_This;

        public void Init() {
            // "어트리뷰트" 텍스트
            Unit.UnitStringUI.Set(stringUIs, 0, 931125);

            // "비어있음" 텍스트
            Unit.UnitStringUI.Set(stringUIs, 1, 920193);

            for (int i = 0; i < uiSlots.Length; i++) {
                uiSlots[i].Init();
            }
        }

        public void Apply(PlayerBase playerBase) {
            if (null == playerBase) {
                // Each of the three early returns shows go_Empty instead of the slot group.
                SetActiveEmpty(true);
                return;
            }

            // 보유하지 않을 경우.
            if (null == playerBase.myClubInfo) {
                SetActiveEmpty(true);
                return;
            }
            // 어트리뷰트 사용하지 않음.
            if (false == playerBase.myClubInfo.attribute.isAttribute) {
                SetActiveEmpty(true);
                return;
            }

            SetActiveEmpty(false);
            SetAttribute(playerBase);
        }

        public void OnActiveDetail(bool isDetail) {
            // Toggles every slot, including empty ones. The switch only shows inside a slot whose
            // go_Attribute is active.
            for (int i = 0; i < uiSlots.Length; ++i) {
                uiSlots[i].OnActiveDetail(isDetail);
            }
        }

        private void SetAttribute(PlayerBase playerBase) {
            for (int i = 0; i < uiSlots.Length; i++) {
                // Indexes the attribute collection up to uiSlots.Length - 1 with no bounds check,
                // so it must hold at least as many entries as there are slots.
                uiSlots[i].Apply(playerBase.myClubInfo.attribute[i], false);
            }
        }

        private void SetActiveEmpty(bool isEmpty) {
            UIUtil.SetActive(go_Empty, isEmpty);
            UIUtil.SetActive(go_Attribute, !isEmpty);
        }
    }

    [SerializeField]
    private GameObject goCardRoot = null;

    [SerializeField]
    private Text txtPosition = null;

    [SerializeField]
    private PlayerDetailStat_PositionUI uiPosition = null;

    [SerializeField]
    private AttributeUI uiAttribute = null;

    /// <summary>
    /// Created on the first Apply with a non-null player and reused for every later player.
    /// </summary>
    private PlayerCard_Large playerCard = null;

    public override void Init() {
        base.Init();

        if (null != uiPosition) {
            uiPosition.Init();
        }

        if (null != uiAttribute) {
            uiAttribute.Init();
        }
    }

    public void Apply(PlayerBase playerBase) {
        if (null == playerBase) {
            // A null player only hides the card. The position text and the attribute panel keep
            // the previous player's content.
            UIUtil.SetActive(playerCard, false);
            return;
        }

        // null이면 생성.
        // 각 라인업에 속한 선수가 모두 같은 카드UI를 사용하는 상황이라 한번만 생성.
        if (null == playerCard) {
            // The card is built once from the first player; later calls only swap the player
            // through SetPlayer.
            playerCard = Card.Utility.CreatePlayerCard_Detail(playerBase);
            // SetParent keeps the world transform by default, so scale and anchored position are
            // reset afterward to place the card at the root's origin at normal size.
            playerCard.transform.SetParent(goCardRoot.transform);
            playerCard.transform.localScale = Vector3.one;
            playerCard.rectTransform.anchoredPosition = Vector3.zero;
        }

        if (null != playerCard) {
            UIUtil.SetActive(playerCard, true);
            playerCard.SetPlayer(playerBase);
        }

        SetPlayerInfo(playerBase);
        SetPosition(playerBase);
        SetAttribute(playerBase);
    }

	/// <summary>
	/// 선수에 대한 정보를 세팅한다..
    /// 갱신 기준: 
    /// - 로스터 상태 (보관함, 라인업)
    /// 명칭 기준: 
    /// - 보관함: 관리에서 텍스트 TID 번호로 포지션 명칭 반환
    /// - 라인업: 
    /// -- 투수 : 라인업번호에 대한 세트 + 구위 명칭 반환 
    /// -- 타자 : 타순(번호)와 포지션 명칭 반환
    /// 사용 텍스트: 
    /// 920056 선발
    /// 920057 마무리
    /// 920058 셋업
    /// 920059 미들
    /// </summary>
    private void SetPlayerInfo(PlayerBase playerBase) {
        // Any rosterNO outside the three handled cases leaves txtPosition unchanged.
        RosterType rosterType = (RosterType)playerBase.rosterNO;
        switch(rosterType) {
            // 보관함
            case RosterType.Inven:
            case RosterType.Storage: {
                    // 선수 포지션 능력의 value 가장 큰 포지션 명칭.
                    UIUtil.SetText(txtPosition,
                        Manage.Utility.GetPositionName(playerBase.mainPosition));
                }
                break;

            // 라인업
            case RosterType.Lineup: {
                // 투수
                    if (playerBase.isPitcher) {
                        // 타순 및 포지션명 반환 메서드 사용. 라인업 번호에 대한 정보 획득.
                        UIUtil.SetText(txtPosition,
                            string.Format(Manage.Utility.GetLineupPositionPitcherName(playerBase.slotIndex)));
                    }
                    // 타자
                    else
                    {
                        // 슬롯 정렬 순서가 9번 초과인 경우 포지션 값 0(DH) 고정이라 (슬롯넘버 + 1)을 할 경우 0이라는 값이 없기에 0을 표시.
                        if (playerBase.slotIndex + 1 > 9) {
                            UIUtil.SetText(txtPosition,
                                string.Format($"{Manage.Utility.GetPositionName(playerBase.position)}"));
                        }
                        else {
                            // Slot indexes 0 to 8 show the batting order: slotIndex 2 formats
                            // 990115 with 3, followed by the position name. Slot index 9 or above
                            // shows the position name alone.
                            UIUtil.SetText(
                                txtPosition,
                                string.Format("{0} {1}", Manage.Utility.GetStringFormat(990115, (playerBase.slotIndex + 1)), Manage.Utility.GetPositionName(playerBase.position)));
                        }
                    }
                }
                break;
        }
        
    }

    private void SetPosition(PlayerBase playerBase) {
        if (null != uiPosition) {
            uiPosition.Apply(playerBase);
        }
    }

    private void SetAttribute(PlayerBase playerBase) {
        if (null != uiAttribute) {
            uiAttribute.Apply(playerBase);
        }
    }

    /// <summary>
    /// Forwards to every attribute slot. Call it after Apply so the slots hold current data.
    /// </summary>
    public void OnActiveAttributeDetail(bool isDetail) {
        if (null != uiAttribute) {
            uiAttribute.OnActiveDetail(isDetail);
        }
    }
}

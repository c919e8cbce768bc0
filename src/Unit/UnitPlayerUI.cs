/*
 * Fills a player card view from one player: Apply(PlayerBase) pushes the name, year, overall,
 * photo, main position, lineup position, batting order, roster and description into the widgets
 * held in three serialized groups, and Apply(int) first builds the player from a card id. Each
 * setter returns early when its target widget is not assigned, so one component can drive cards
 * that show only some of these fields. The display flags (year prefix, full year, small photo,
 * English names, pitcher naming) are read from those same groups, so a caller of Apply cannot
 * change them per call.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Unit
{
    [Serializable]
    public class UnitPlayerUI : UIBase
    {
        [SerializeField]
        protected UnitS.Name playerName;
        [SerializeField]
        protected UnitS.Player playerData;
        [SerializeField]
        protected UnitS.Lineup lineupData;


		// 선택한 선수
		public void Apply( PlayerBase player ) {
			if( player == null ) {
				return;
			}

			// The year prefix on the name is controlled by the name group's isYear flag, while the
			// separate year text uses isFull to choose two or four digits.
			SetPlayerName( player.name, playerName.isYear, player.year );
			SetPlayerYear( player.year, playerName.isFull );
			SetPlayerOverall( player.overall );
            SetPlayerPhoto( player, playerData.isSmall );
			SetPlayerMainPosition( player.mainPosition, playerData.isEnglish );

			// The slot-aware overload is used here, so pitcher naming by slot and the isP English
			// label apply to lineup cards.
			SetPlayerLineupPosition( player.position, player.slotIndex, lineupData.isEnglish, lineupData.isPitcherPosName, lineupData.isP );			// 선수 포지션 변경
			// slotIndex is zero-based while the shown batting order starts at 1, e.g. slotIndex 0
			// is shown as "1".
			SetPlayerLineupBattingNo( player.slotIndex + 1 );						// 선수의 타순 변경
			SetPlayerLineupRoster( player.rosterNO );								// 선수의 라인업 변경

			SetPlayerDescription( player.cardTID );
		}

        public void Apply( int cardTID )
        {
            // A null player from the factory is absorbed by the null check in Apply(PlayerBase),
            // which then changes nothing.
            PlayerBase playerBase = PlayerFactory.BuildNewCard( cardTID );
            Apply( playerBase );
        }



        public void SetPlayerName(string name, bool isYear = false, int year = 0)
        {
            if (playerName.txtName == null)
            {
                return;
            }

            string strName = name;
            if (isYear)
            {
                // Only the last two digits of the year are kept and are not zero-padded: 2019 and
                // "Kim" give "'19 Kim", but 2005 gives "'5 Kim".
                strName = string.Format("\'{0} {1}", year % 100, name);
            }

            UIUtil.SetText(playerName.txtName, strName);
        }

        public void SetPlayerYear(int year, bool isFull)
        {
            if (playerName.txtYear == null)
            {
                return;
            }

            string strYear;
            if (isFull == false)
            {
                // Short form puts the mark after the digits, e.g. 2019 becomes "19'"; with isFull
                // it stays "2019".
                strYear = string.Format("{0}\'", year % 100);
            }
            else
            {
                strYear = year.ToString();
            }

            UIUtil.SetText(playerName.txtYear, strYear);
        }

        public void SetPlayerPhoto(PlayerBase pb, bool isSmall)
        {
            if (playerData.rawPhoto == null)
            {
                return;
            }

            // The texture is replaced by whatever Card.Utility returns for this player at the
            // requested size.
            playerData.rawPhoto.texture = Card.Utility.GetPlayerPhoto(pb, isSmall);
        }

        public void SetPlayerPhoto(int cardTID, bool isSmall)
        {
            PlayerBase playerBase = PlayerFactory.BuildNewCard( cardTID );
            SetPlayerPhoto(playerBase, isSmall);
        }

        public void SetPlayerMainPosition(PlayerPosition position, bool isEnglish)
        {
            if (playerData.txtPosition == null)
            {
                return;
            }


            if (isEnglish)
            {
                UIUtil.SetText(playerData.txtPosition, Manage.Utility.GetPositionNameENG(position));
            }
            else
            {
                UIUtil.SetText(playerData.txtPosition, Manage.Utility.GetPositionName(position));
            }
        }

        public void SetPlayerOverall(int overall)
        {
            // Unlike the other setters, this one also checks the group itself for null before
            // reading its text field.
            if (playerData == null || playerData.txtOverall == null)
            {
                return;
            }
            UIUtil.SetText(playerData.txtOverall, overall.ToString());
        }

        public void SetPlayerLineupRoster(int rosterNO)
        {
            if (lineupData.txtRosterNo == null)
            {
                return;
            }
            // The int is cast straight to RosterType, so rosterNO must use that enum's numbering.
            UIUtil.SetText(lineupData.txtRosterNo, Manage.Utility.GetRosterName((RosterType)rosterNO));
        }

        /// <summary>
        /// Same as the slot-aware overload below without its pitcher handling: the position alone
        /// picks an English or local name.
        /// </summary>
        public void SetPlayerLineupPosition(PlayerPosition position, bool isEnglish)
        {
            if (lineupData.txtPosition == null)
            {
                return;
            }

            if (isEnglish)
            {
                UIUtil.SetText(lineupData.txtPosition, Manage.Utility.GetPositionNameENG(position));
            }
            else
            {
                UIUtil.SetText(lineupData.txtPosition, Manage.Utility.GetPositionName(position));
            }
        }


        /// <summary>
        /// In English mode a pitcher position shows localized string 900034 when isP is set; in
        /// local mode isPosName names the slot through GetLineupPositionPitcherName(slotIndex) and
        /// ignores position.
        /// </summary>
        public void SetPlayerLineupPosition(PlayerPosition position, int slotIndex, bool isEnglish, bool isPosName, bool isP = false)
        {
            if (lineupData.txtPosition == null)
            {
                return;
            }

            if (isEnglish)
            {
                if(isP && Manage.Utility.IsPitcherPosition(position)) {
                    UIUtil.SetText(lineupData.txtPosition, Manage.Utility.GetString(900034));
                }
                else {
                    UIUtil.SetText(lineupData.txtPosition, Manage.Utility.GetPositionNameENG(position)); 
                }
            }
            else
            {
                if (isPosName)
                {
                    UIUtil.SetText(lineupData.txtPosition, Manage.Utility.GetLineupPositionPitcherName(slotIndex));
                }
                else
                {
                    UIUtil.SetText(lineupData.txtPosition, Manage.Utility.GetPositionName(position));
                }
            }
        }

        public void SetPlayerLineupBattingNo(int battingNO)
        {
            if (lineupData.txtBattingNo == null)
            {
                return;
            }
            // -1 shows a single space instead of a number; any other value, including 0, is
            // printed as is.
            if (battingNO == -1)
            {
                UIUtil.SetText(lineupData.txtBattingNo, " ");
            }
            else
            {
                UIUtil.SetText(lineupData.txtBattingNo, battingNO.ToString());
            }
        }

        private void SetPlayerDescription( int descriptionID ) {
            if( playerName.txtDesc == null ) {
                return;
            }

            // The int goes straight to the UIUtil.SetText overload that takes an id; Apply passes
            // the card id here.
            UIUtil.SetText( playerName.txtDesc, descriptionID );
        }
    }
}

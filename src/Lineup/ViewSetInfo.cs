/*
 * Holds what one side of a versus lineup view needs: the account, lineup management info, item
 * TIDs, two seven-entry float arrays and a close callback; Reset readies it for reuse.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace LineupUI {
    public class VersusViewSetInfo {
        public User.Account account;
        public LineupManageUI.SetInfo manageInfo = new LineupManageUI.SetInfo();
        public int userEmblemTID;
        public int headCoachTID;
        public int uniformTID;
        public int patchTID;
        public int uniformEffTID;
        public int patchEffTID;
        public float[] actionRec = new float[7];
        public float[] highlightRec = new float[7];
        public Action onClose;

        /// <summary>
        /// Reads through account, so account must be assigned first; after Reset it is null.
        /// </summary>
        public int teamGroupTID { get { return account.accountGroupTID; } }
        public Roster teamRoster { get { return manageInfo.teamRoster; } }
        /// <summary>
        /// Any TID above zero counts as a head coach; Reset sets it to zero.
        /// </summary>
        public bool isVaildHeadCoach { get { return 0 < headCoachTID; } }

        public void Reset() {
            manageInfo.Reset();
            account        = null;
            headCoachTID   = 0;
            userEmblemTID  = 0;
            uniformTID     = 0;
            patchTID       = 0;
            onClose        = null;
        }
    }
}

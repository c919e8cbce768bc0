/*
 * Keeps a list of text fields, each paired with a string ID, and renders each ID into its field
 * when initialized or applied. The static Set overloads change one entry by index, either by
 * storing a new ID or by writing literal text.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Unit
{
    /// <summary>
    ///  단순 Text 표현을 위한 Unit
    ///  ex - 팀 정보, 경기 일자 등
    /// </summary>
    [Serializable]
    public class UnitStringUI : UIBase
    {
        [SerializeField, HideInInspector]
        private int mCreateCount = 0;
        [SerializeField, HideInInspector]
        private List<UnitS.String> mStrings = new List<UnitS.String>();
        public List<UnitS.String> strings
        {
            get { return mStrings; }
        }

        public int Count
        {
            get { return mStrings.Count; }
        }

        public override void Init()
        {
            base.Init();
            Apply();
        }

        public void Apply()
        {
            foreach (UnitS.String uString in mStrings)
            {
                UIUtil.SetText(uString.txtStrings, uString.stringID);
            }
        }

        public static void Set(UnitStringUI ui, int index, int stringID, params object[] args)
        {
            if (ui == null || ui.strings.Count <= index)
                return;

            // Storing the ID means a later Apply redraws this entry, though without the format
            // arguments.
            ui.strings[index].stringID = stringID;

            UIUtil.SetText(ui.strings[index].txtStrings, stringID, args);
        }

        public void Set(int index, int stringID)
        {
            Set(this, index, stringID);
        }

        public static void Set(UnitStringUI ui, int index, string text, params object[] args)
        {
            if (ui == null || ui.strings.Count <= index)
                return;

            // The stored ID is left unchanged here, so a later Apply replaces this text with that
            // ID's string.
            UIUtil.SetText(ui.strings[index].txtStrings, text, args);
        }
    }
}

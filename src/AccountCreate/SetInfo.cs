/*
 * Holds the choices made while creating an account (group id, typed name, server name-check
 * result, emblem id and an emblem list) and reports whether they allow creation.
 * SetNameCheckResult turns a network return code into the NameCheck value that IsCreateAccount
 * requires to be Success.
 */
using System.Collections.Generic;

namespace AccountCreate
{
    public class SetInfo
    {
        public int selGroupTID { get; set; }
        public string inputUserName { get; set; }
        public int selEmblemTID { get; set; }
        public NameCheck nameCheckRes { get; set; }
        public List<UserEmblemData> lstEmblems { get; set; }

        /// <summary>
        /// Recomputed on every read, so it always reflects the current fields.
        /// </summary>
        public bool isEnable { get { return IsCreateAccount(); } }

        public SetInfo()
        {
            selGroupTID = 0;
            inputUserName = null;
            selEmblemTID = 0;
            nameCheckRes = NameCheck.None;
            lstEmblems = new List<UserEmblemData>();
        }

        public void Reset()
        {
            selGroupTID = 0;
            inputUserName = null;
            selEmblemTID = 0;
            nameCheckRes = NameCheck.None;
            // If the list was set to null through its setter, Reset leaves it null instead of
            // making a new one.
            lstEmblems?.Clear();
        }

        public bool IsCreateAccount()
        {
            // Ids must be positive, so the reset value 0 fails.
            if (0 >= selGroupTID) return false;
            if (string.IsNullOrEmpty(inputUserName)) return false;
            if (NameCheck.Success != nameCheckRes) return false;
            if (0 >= selEmblemTID) return false;
            return true;
        }

        public void SetNameCheckResult(Net.ReturnCode code)
        {
            switch (code)
            {
                case Net.ReturnCode.S_SUCCESS: { nameCheckRes = NameCheck.Success; break; }
                case Net.ReturnCode.E_ACCOUNT_DUPLICATED_NAME: { nameCheckRes = NameCheck.Duplicate; break; }
                case Net.ReturnCode.E_STRING_INVAILED_LENGTH: { nameCheckRes = NameCheck.Length; break; }
                case Net.ReturnCode.E_STRING_INVAILED: { nameCheckRes = NameCheck.Invalid; break; }
                case Net.ReturnCode.E_STRING_EXISTS_SLANG: { nameCheckRes = NameCheck.Filter; break; }
                // Any other code maps to Error, which blocks creation.
                default: { nameCheckRes = NameCheck.Error; break; }
            }
        }
    }
}

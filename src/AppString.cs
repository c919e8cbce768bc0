/*
 * Resolves display text for an ID through a chain of string tables, one of them a local list held
 * by this singleton. Initialize clears and reloads that list, and Destroy empties it.
 */
using UnityEngine;

public class AppString : Singleton<AppString>
{
    private StringList lstString = new StringList("AppStringTBL", false);

    public static bool Initialize()
    {
        Inst.lstString.Clear();

        if (!Inst.lstString.Load("AppStringTBL", true))
        {
            Debug.LogError("[TBL] AppStringTBL load failed!");
            return false;
        }

        Debug.LogFormat("[TBL] Table load complete! : {0}", Inst.lstString.ToString());
        return true;
    }

    public static void Destroy()
    {
        Inst.lstString.Clear();
    }

    /// <summary>
    /// The lookup order is StringTBL, then the local list, then ServerAlertStringTBL, which takes
    /// no country type. The first result that is neither null nor empty wins. If all three miss,
    /// the last result is returned as it is.
    /// </summary>
    public static string GetString(int stringID, int contryType = (int)StringContryType.Kor)
    {
        string str = StringTBL.GetString(stringID, contryType);

        if (string.IsNullOrEmpty(str))
            str = Inst.lstString.GetString(stringID, contryType);

        if (string.IsNullOrEmpty(str))
            str = ServerAlertStringTBL.GetString(stringID);

        return str;
    }

    public static string GetPlayerString(int stringID, int contryType = (int)StringContryType.Kor)
    {

        string str = StringPlayerTBL.GetString(stringID, contryType);
        return str;

    }

}

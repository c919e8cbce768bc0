/*
 * Loads the "ServerAlertString" table into a dictionary keyed by id and serves its texts through
 * the shared instance. Initialize must run before lookups return anything, and Destroy empties the
 * dictionary.
 */
using System.Collections.Generic;

public class ServerAlertStringTBL : Singleton<ServerAlertStringTBL>, ITable
{
    Dictionary<int, ServerAlertStringData> dicData;
    public ServerAlertStringTBL()
    {
        dicData = new Dictionary<int, ServerAlertStringData>();
    }

    new public string ToString()
    {
        return string.Format("ServerAlertStringTBL({0})", dicData.Count);
    }

    public bool Initialize()
    {
        return LoadData("TBL", "ServerAlertString");
    }

    public void Destroy()
    {
        dicData.Clear();
    }

    bool LoadData(string path, string file)
    {
        TableReader reader = new TableReader();
        if (reader.Open(path, file, false) == false)
            return false;

        string[] str;
        // Each row needs three columns: id, text and type. int.Parse throws on a non-numeric id or
        // type, and Add throws when an id repeats.
        while (reader.ReadLine(out str) == true)
        {
            ServerAlertStringData clsData = new ServerAlertStringData();

            int nIndex = 0;
            clsData.TID    = int.Parse(str[nIndex++]);
            clsData.value  = str[nIndex++];
            clsData.type = int.Parse(str[nIndex++]);

            dicData.Add(clsData.TID, clsData);
        }

        reader.Close();
        return true;
    }

    static public string GetString(int errCode)
    {
        ServerAlertStringData clsAlertStringData = null;

        Inst.dicData.TryGetValue(errCode, out clsAlertStringData);

        // A missing id gives an empty string rather than null, which Result's IsNullOrEmpty check
        // treats as no message.
        return (clsAlertStringData != null) ? clsAlertStringData.value : string.Empty;
    }
}

/*
 * Debug batting overrides. Initialize loads defaults and then any values saved in PlayerPrefs, and
 * the public fields hold the hit position, angles, force and slice settings. Snapshots can be
 * logged from gameInfo, or saved under a name to a text file and loaded back into hashHitpos, from
 * which SetHitPos restores them. ExportHitpos writes the whole dictionary and then re-imports it,
 * so after a save hashHitpos is rebuilt from the file.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using System.IO;

using Match;

public class cheat_batter : cheatBase
{
    public bool hitPosAccept = false;
    public float LHValue;
    public float LRValue;
    public float hitForce;
    public bool hitSliceDefault;
    public bool hitSlice;
    public float sliceAngle;
    public float slicePoint;
    public Vector3 hitPos = Vector3.zero;
    public bool showHitBlendDeadZone = false;
    public float hitDelayTime = 0.5f;
    public bool hitMiss = false;
    public bool buntSwing = false;
    public bool hitByPitch = false;
    public bool ForceBaseReachMotionAccept = false;
    public Dictionary<string, cheatHitPos> hashHitpos;
    public List<cheatHitPos> hitPosLog;

    public override void Initialize(Match.GameManager gm, CheatManager mod)
    {
        gameMgr = gm;
        mgr = mod;

        // The defaults below apply only where no PlayerPrefs key exists for that field.
        hitPos = new Vector3(0f, 0.6f, 0f);

        LHValue = 30;
        LRValue = 20;

        hitForce = 230;

        hitSliceDefault = false;
        hitSlice = false;
        sliceAngle = 0;
        slicePoint = 0;


        if (PlayerPrefs.HasKey("hitPos.x"))
            hitPos.x = PlayerPrefs.GetFloat("hitPos.x");
        if (PlayerPrefs.HasKey("hitPos.y"))
            hitPos.y = PlayerPrefs.GetFloat("hitPos.y");
        if (PlayerPrefs.HasKey("hitPos.z"))
            hitPos.z = PlayerPrefs.GetFloat("hitPos.z");

        if (PlayerPrefs.HasKey("LHValue"))
            LHValue = PlayerPrefs.GetFloat("LHValue");
        if (PlayerPrefs.HasKey("LRValue"))
            LRValue = PlayerPrefs.GetFloat("LRValue");

        if (PlayerPrefs.HasKey("hitForce"))
            hitForce = PlayerPrefs.GetFloat("hitForce");

        // hitSlice is stored as an int with 1 meaning true; any other stored value reads as false.
        if (PlayerPrefs.HasKey("hitSlice"))
            hitSlice = PlayerPrefs.GetInt("hitSlice") == 1 ? true : false;

        if (PlayerPrefs.HasKey("sliceAngle"))
            sliceAngle = PlayerPrefs.GetFloat("sliceAngle");

        if (PlayerPrefs.HasKey("slicePoint"))
            slicePoint = PlayerPrefs.GetFloat("slicePoint");

        // Both collections survive re-initialization; only the log is emptied, while the saved
        // entries in hashHitpos stay.
        if (hitPosLog == null)
            hitPosLog = new List<cheatHitPos>();

        if (hashHitpos == null)
            hashHitpos = new Dictionary<string, cheatHitPos>();

        hitPosLog.Clear();
    }

    public void AddHitPosLog()
    {
        cheatHitPos data;
        // cheatHitPos is a struct (ExportHitpos assigns fields on an unassigned local), so each
        // logged entry is an independent copy.
        data = new cheatHitPos();

        data.hitPos.x = gameInfo.hitPos.x;
        data.hitPos.y = gameInfo.hitPos.y;
        data.hitPos.z = gameInfo.hitPos.z;

        data.LHValue = gameInfo.LHValue;
        data.LRValue = gameInfo.LRValue;

        data.hitForce = gameInfo.hitForce;

        data.hitSlice = gameInfo.hitSlice;
        data.sliceAngle = gameInfo.sliceAngle;
        data.slicePoint = gameInfo.slicePoint;

        hitPosLog.Add(data);
    }

    public void SetHitPos(cheatHitPos data)
    {
        hitPos.x = data.hitPos.x;
        hitPos.y = data.hitPos.y;
        hitPos.z = data.hitPos.z;

        LHValue = data.LHValue;
        LRValue = data.LRValue;

        hitForce = data.hitForce;

        hitSlice = data.hitSlice;
        sliceAngle = data.sliceAngle;
        slicePoint = data.slicePoint;
    }

    public void SetHitPos(string key)
    {
        cheatHitPos data;

        // An unknown key leaves every current value unchanged.
        if (hashHitpos.TryGetValue(key, out data))
        {
            SetHitPos(data);
        }
    }

    public void ExportHitpos(string filename)
    {
        // Removing first lets Add replace an existing entry of the same name instead of throwing.
        hashHitpos.Remove(filename);

        cheatHitPos data;
        data.hitPos = hitPos;
        data.LHValue = LHValue;
        data.LRValue = LRValue;

        data.hitForce = hitForce;
        data.hitSlice = hitSlice;
        data.sliceAngle = sliceAngle;
        data.slicePoint = slicePoint;

        hashHitpos.Add(filename, data);

        // Each "Assets" in the data path is swapped for the export folder; for example,
        // "/Proj/Assets" becomes "/Proj/[ExportFiles]/[Hitpos]".
        string path = Application.dataPath.Replace("Assets", "[ExportFiles]/[Hitpos]");
        string name = string.Format("{0}/Hitpos.txt", path);
        DirectoryInfo di = new DirectoryInfo(path);
        if (di != null)
            di.Create();

        // false means overwrite: the file is rewritten from the whole dictionary, not appended to.
        StreamWriter sw = new StreamWriter(name, false);
        StringBuilder builder = new StringBuilder();

        foreach (KeyValuePair<string, cheatHitPos> valuePair in hashHitpos)
        {
            // Each line has ten comma-separated fields: name, hitPos x, y and z, LHValue, LRValue,
            // hitForce, the slice flag as 1 or 0, sliceAngle and slicePoint. ImportHitpos reads
            // them back by the same indexes.
            string[] writeString = new string[10];
            writeString[0] = valuePair.Key;
            writeString[1] = valuePair.Value.hitPos.x.ToString();
            writeString[2] = valuePair.Value.hitPos.y.ToString();
            writeString[3] = valuePair.Value.hitPos.z.ToString();
            writeString[4] = valuePair.Value.LHValue.ToString();
            writeString[5] = valuePair.Value.LRValue.ToString();
            writeString[6] = valuePair.Value.hitForce.ToString();
            writeString[7] = valuePair.Value.hitSlice == true ? "1" : "0";
            writeString[8] = valuePair.Value.sliceAngle.ToString();
            writeString[9] = valuePair.Value.slicePoint.ToString();

            sw.WriteLine(string.Join(",", writeString));
        }
        sw.Close();

        // Reloading rebuilds hashHitpos from the file just written.
        ImportHitpos();
    }

    public void ImportHitpos()
    {
        // Cleared first, so a missing file leaves the dictionary empty.
        hashHitpos.Clear();

        string path = Application.dataPath.Replace("Assets", "[ExportFiles]/[Hitpos]");
        DirectoryInfo di = new DirectoryInfo(path);
        if (di != null)
            di.Create();

        string name = string.Format("{0}/Hitpos.txt", Application.dataPath.Replace("Assets", "[ExportFiles]/[Hitpos]"));
        FileInfo fi = new FileInfo(name);
        // Without a file nothing loads, though the directory above is still created.
        if (fi.Exists)
        {
            StreamReader sr = new StreamReader(name);
            if (sr != null)
            {
                string Temp;
                while ((Temp = sr.ReadLine()) != null)
                {
                    cheatHitPos data;
                    data = new cheatHitPos();

                    string[] valuePair;
                    valuePair = Temp.Split(',');

                    data.hitPos = new Vector3(float.Parse(valuePair[1]), float.Parse(valuePair[2]), float.Parse(valuePair[3]));
                    data.LHValue = float.Parse(valuePair[4]);
                    data.LRValue = float.Parse(valuePair[5]);
                    data.hitForce = float.Parse(valuePair[6]);
                    data.hitSlice = int.Parse(valuePair[7]) == 1 ? true : false;
                    data.sliceAngle = float.Parse(valuePair[8]);
                    data.slicePoint = float.Parse(valuePair[9]);

                    // Add throws on a name that repeats in the file; export writes no repeats
                    // because dictionary keys are unique.
                    hashHitpos.Add(valuePair[0], data);
                }

                sr.Close();
            }
        }
    }

    public void ClearHitPosList()
    {
        // Clears only the log; the named entries in hashHitpos are kept.
        hitPosLog.Clear();
    }
}

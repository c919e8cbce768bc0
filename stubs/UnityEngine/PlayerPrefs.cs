// Stands in for the Unity engine: PlayerPrefs, kept in a file under Application.persistentDataPath.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class PlayerPrefsException : System.Exception
	{
		public PlayerPrefsException(string error) : base(error) { }
	}

	public class PlayerPrefs
	{
		static Dictionary<string, object> s_Values;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, object> Values
		{
			get
			{
				if (s_Values != null)
					return s_Values;
				s_Values = new Dictionary<string, object>();
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8))
					{
						string[] parts = line.Split('\t');
						if (parts.Length < 3)
							continue;
						string key = Unescape(parts[1]), val = Unescape(parts[2]);
						if (parts[0] == "i")
							s_Values[key] = int.Parse(val, CultureInfo.InvariantCulture);
						else if (parts[0] == "f")
							s_Values[key] = float.Parse(val, CultureInfo.InvariantCulture);
						else
							s_Values[key] = val;
					}
				return s_Values;
			}
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
		static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length)
				{
					char c = s[++i];
					sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
				}
				else
					sb.Append(s[i]);
			}
			return sb.ToString();
		}

		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetFloat(string key, float value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value ?? ""; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return Values.TryGetValue(key, out v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { object v; return Values.TryGetValue(key, out v) && v is float f ? f : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { object v; return Values.TryGetValue(key, out v) && v is string s ? s : defaultValue; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); }
		public static void DeleteAll() { Values.Clear(); }
		public static void Save()
		{
			if (s_Values == null)
				return;
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> kv in s_Values)
			{
				string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
				string val = kv.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : kv.Value is int i ? i.ToString(CultureInfo.InvariantCulture) : (string)kv.Value;
				sb.Append(type).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(val)).Append('\n');
			}
			File.WriteAllText(FilePath, sb.ToString(), new UTF8Encoding(false));
		}
	}
}

// Stand-in for the asset-store save plug-in FileBasedPrefs: a PlayerPrefs-shaped static store of typed
// keys (int, float, string) that the game uses for its save game and settings. The keys live in one text
// file, "FileBasedPrefs.txt", under UnityEngine.Application.persistentDataPath; one line per key:
//     type <TAB> key <TAB> value
// with type "int", "float" or "string", numbers in the invariant culture, and "\\", "\t", "\n", "\r"
// escaped with a backslash (so keys and values may hold spaces, tabs or line breaks). The file is read on
// first use, and read again whenever Application.persistentDataPath names another folder than the one it
// was read from; it is rewritten each time a value changes and by DeleteAll.
// A key read with another type than it was stored with gives the default, as PlayerPrefs does (GetFloat
// of a key written by SetInt returns the default).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

public static class FileBasedPrefs
{
	public const string FileName = "FileBasedPrefs.txt";

	enum Kind { Int, Float, String }

	struct Entry
	{
		public Kind kind;
		public object value;
	}
	static readonly Dictionary<string, Entry> entries = new Dictionary<string, Entry>(StringComparer.Ordinal);
	static string loadedFolder;

	/// <summary>The file the keys are kept in (under the current persistentDataPath).</summary>
	public static string FilePath
	{
		get { return Path.Combine(CurrentFolder(), FileName); }
	}

	public static int GetInt(string key)
	{
		return GetInt(key, 0);
	}

	public static int GetInt(string key, int defaultValue)
	{
		object v;
		return TryGet(key, Kind.Int, out v) ? (int)v : defaultValue;
	}

	public static void SetInt(string key, int value)
	{
		Set(key, Kind.Int, value);
	}

	public static float GetFloat(string key)
	{
		return GetFloat(key, 0f);
	}

	public static float GetFloat(string key, float defaultValue)
	{
		object v;
		return TryGet(key, Kind.Float, out v) ? (float)v : defaultValue;
	}

	public static void SetFloat(string key, float value)
	{
		Set(key, Kind.Float, value);
	}

	public static string GetString(string key)
	{
		return GetString(key, "");
	}

	public static string GetString(string key, string defaultValue)
	{
		object v;
		return TryGet(key, Kind.String, out v) ? (string)v : defaultValue;
	}

	public static void SetString(string key, string value)
	{
		Set(key, Kind.String, value ?? "");
	}

	public static bool HasKey(string key)
	{
		EnsureLoaded();
		return entries.ContainsKey(key);
	}

	public static void DeleteAll()
	{
		EnsureLoaded();
		entries.Clear();
		Save();
	}

	static bool TryGet(string key, Kind kind, out object value)
	{
		value = null;
		EnsureLoaded();
		Entry e;
		if (!entries.TryGetValue(key, out e) || e.kind != kind)
			return false;
		value = e.value;
		return true;
	}

	static void Set(string key, Kind kind, object value)
	{
		EnsureLoaded();
		Entry old;
		if (entries.TryGetValue(key, out old) && old.kind == kind && Equals(old.value, value))
			return;
		entries[key] = new Entry { kind = kind, value = value };
		Save();
	}

	static string CurrentFolder()
	{
		string folder = UnityEngine.Application.persistentDataPath;
		return string.IsNullOrEmpty(folder) ? "." : folder;
	}

	static void EnsureLoaded()
	{
		string folder = CurrentFolder();
		if (loadedFolder == folder)
			return;
		entries.Clear();
		loadedFolder = folder;
		string path = Path.Combine(folder, FileName);
		if (!File.Exists(path))
			return;
		foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
		{
			string[] parts = line.Split('\t');
			if (parts.Length != 3)
				continue;
			string key = Unescape(parts[1]);
			string raw = Unescape(parts[2]);
			switch (parts[0])
			{
				case "int":
					int i;
					if (int.TryParse(raw, NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
						entries[key] = new Entry { kind = Kind.Int, value = i };
					break;
				case "float":
					float f;
					if (float.TryParse(raw, NumberStyles.Float, CultureInfo.InvariantCulture, out f))
						entries[key] = new Entry { kind = Kind.Float, value = f };
					break;
				case "string":
					entries[key] = new Entry { kind = Kind.String, value = raw };
					break;
			}
		}
	}

	static void Save()
	{
		string folder = loadedFolder;
		Directory.CreateDirectory(folder);
		var sb = new StringBuilder();
		foreach (KeyValuePair<string, Entry> kv in entries)
		{
			string type, raw;
			switch (kv.Value.kind)
			{
				case Kind.Int:
					type = "int";
					raw = ((int)kv.Value.value).ToString(CultureInfo.InvariantCulture);
					break;
				case Kind.Float:
					type = "float";
					raw = ((float)kv.Value.value).ToString("R", CultureInfo.InvariantCulture);
					break;
				default:
					type = "string";
					raw = (string)kv.Value.value;
					break;
			}
			sb.Append(type).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(raw)).Append('\n');
		}
		File.WriteAllText(Path.Combine(folder, FileName), sb.ToString(), new UTF8Encoding(false));
	}

	static string Escape(string s)
	{
		var sb = new StringBuilder(s.Length);
		foreach (char c in s)
		{
			switch (c)
			{
				case '\\': sb.Append("\\\\"); break;
				case '\t': sb.Append("\\t"); break;
				case '\n': sb.Append("\\n"); break;
				case '\r': sb.Append("\\r"); break;
				default: sb.Append(c); break;
			}
		}
		return sb.ToString();
	}

	static string Unescape(string s)
	{
		if (s.IndexOf('\\') < 0)
			return s;
		var sb = new StringBuilder(s.Length);
		for (int i = 0; i < s.Length; i++)
		{
			char c = s[i];
			if (c != '\\' || i + 1 == s.Length)
			{
				sb.Append(c);
				continue;
			}
			char n = s[++i];
			switch (n)
			{
				case 't': sb.Append('\t'); break;
				case 'n': sb.Append('\n'); break;
				case 'r': sb.Append('\r'); break;
				default: sb.Append(n); break;
			}
		}
		return sb.ToString();
	}
}

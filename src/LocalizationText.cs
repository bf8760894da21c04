using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// The game's string table. Texts live in Localization.tsv, embedded in this assembly: a header row
/// "key EN PL DE FR ES RU ZH BR-PT" and one tab-separated row per key. The table is read once, on the
/// first call that needs it; the language is static state, so it survives scene loads.
/// </summary>
public static class LocalizationText
{
	/// <summary>
	/// The language codes in the order of FileBasedPrefs "CurrentLanguage" 0 to 7.
	/// </summary>
	private static readonly string[] languages = { "EN", "PL", "DE", "FR", "ES", "RU", "ZH", "BR-PT" };

	private static string currentLanguage = "EN";

	// Index into languages of the column texts are read from. A code outside the list reads EN.
	private static int currentColumn = 0;

	private static Dictionary<string, string[]> table;

	private static readonly object loadLock = new object();

	/// <summary>
	/// Returns the text of key in the current language. A key missing from the table comes back
	/// unchanged, and an empty cell falls back to the English text.
	/// </summary>
	public static string GetText(string key)
	{
		if (key == null)
		{
			return string.Empty;
		}
		string[] texts;
		if (!GetTable().TryGetValue(key, out texts))
		{
			return key;
		}
		string text = texts[currentColumn];
		if (string.IsNullOrEmpty(text))
		{
			text = texts[0];
		}
		return text ?? string.Empty;
	}

	/// <summary>
	/// Sets the language by code ("EN", "PL", "DE", "FR", "ES", "RU", "ZH", "BR-PT"). An unknown code
	/// is kept as the language, and texts then come from the EN column.
	/// </summary>
	public static void SetLanguage(string code)
	{
		if (code == null)
		{
			code = "EN";
		}
		int column = Array.IndexOf(languages, code);
		currentColumn = column < 0 ? 0 : column;
		currentLanguage = code;
	}

	public static string GetLanguage()
	{
		return currentLanguage;
	}

	private static Dictionary<string, string[]> GetTable()
	{
		Dictionary<string, string[]> loaded = table;
		if (loaded == null)
		{
			lock (loadLock)
			{
				if (table == null)
				{
					table = Load();
				}
				loaded = table;
			}
		}
		return loaded;
	}

	/// <summary>
	/// Reads the embedded table. Columns are matched to languages by the header, so their order in the
	/// file does not matter; a literal \n in a text becomes a line break. A missing resource gives an
	/// empty table, so every key is shown as itself.
	/// </summary>
	private static Dictionary<string, string[]> Load()
	{
		Dictionary<string, string[]> result = new Dictionary<string, string[]>(StringComparer.Ordinal);
		Stream stream = typeof(LocalizationText).Assembly.GetManifestResourceStream("Localization.tsv");
		if (stream == null)
		{
			return result;
		}
		using (StreamReader reader = new StreamReader(stream, System.Text.Encoding.UTF8, true))
		{
			string header = reader.ReadLine();
			if (header == null)
			{
				return result;
			}
			string[] names = header.TrimEnd('\r').Split('\t');
			// columnOf[i] is the language index of file column i, or -1 for the key and unknown columns.
			int[] columnOf = new int[names.Length];
			for (int i = 0; i < names.Length; i++)
			{
				columnOf[i] = i == 0 ? -1 : Array.IndexOf(languages, names[i].Trim());
			}
			string line;
			while ((line = reader.ReadLine()) != null)
			{
				line = line.TrimEnd('\r');
				if (line.Length == 0)
				{
					continue;
				}
				string[] cells = line.Split('\t');
				string key = cells[0].Trim();
				if (key.Length == 0)
				{
					continue;
				}
				string[] texts = new string[languages.Length];
				for (int i = 1; i < cells.Length && i < columnOf.Length; i++)
				{
					if (columnOf[i] >= 0)
					{
						texts[columnOf[i]] = cells[i].Replace("\\n", "\n");
					}
				}
				result[key] = texts;
			}
		}
		return result;
	}
}

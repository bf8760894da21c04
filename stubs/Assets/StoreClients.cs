// Stand-in for the store clients the game reports to: the Steamworks wrapper (SteamManager with its
// static Instance and Handler) and the GOG Galaxy wrapper (GalaxyManager.Instance.StatsAndAchievements).
// Plain classes, no store is contacted: achievements and integer stats are kept in memory for the run,
// GetLanguage() returns SteamManager.Language (default "english"), and the Steam overlay is never open
// (OverlayEnabled is false unless a test sets it). Tests read back with IsAchieved / GetStatInt /
// Achievements, and may start over with Clear().
using System.Collections.Generic;

/// <summary>Achievements and integer stats kept in memory (shared by both store stand-ins).</summary>
public class StoreStatsAndAchievements
{
	public readonly HashSet<string> Achievements = new HashSet<string>();
	public readonly Dictionary<string, int> Stats = new Dictionary<string, int>();

	public void SetAchievement(string name)
	{
		if (name != null)
			Achievements.Add(name);
	}

	public bool IsAchieved(string name)
	{
		return name != null && Achievements.Contains(name);
	}

	public int GetStatInt(string name)
	{
		int value;
		return name != null && Stats.TryGetValue(name, out value) ? value : 0;
	}

	public void SetStatInt(string name, int value)
	{
		if (name != null)
			Stats[name] = value;
	}

	public void Clear()
	{
		Achievements.Clear();
		Stats.Clear();
	}
}

/// <summary>The Steam wrapper's handler: achievements, stats, language, overlay state.</summary>
public class SteamHandler : StoreStatsAndAchievements
{
	/// <summary>Read by reflection in SCRIPT_PLAYER_SYSTEM.Update; no overlay here, so false.</summary>
	public bool OverlayEnabled { get; set; }

	public string GetLanguage()
	{
		return SteamManager.Language;
	}
}

public class SteamManager
{
	public static SteamManager Instance { get; set; } = new SteamManager();
	public static SteamHandler Handler { get; set; } = new SteamHandler();

	/// <summary>The store's language name returned by Handler.GetLanguage().</summary>
	public static string Language { get; set; } = "english";
}

public class GalaxyManager
{
	public static GalaxyManager Instance { get; set; } = new GalaxyManager();

	public StoreStatsAndAchievements StatsAndAchievements { get; } = new StoreStatsAndAchievements();
}

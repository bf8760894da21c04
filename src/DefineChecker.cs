using System;

/// <summary>
/// Tells which store-platform integration this build carries, from the build's define symbols
/// (STEAM_ENABLED, GOG_ENABLED in Program.csproj). It exists before any script reads it.
/// </summary>
public class DefineChecker
{
	public static DefineChecker Instance = new DefineChecker();

#if GOG_ENABLED
	public bool GogEnabled = true;
#else
	public bool GogEnabled = false;
#endif

#if STEAM_ENABLED
	public bool SteamEnabled = true;
#else
	public bool SteamEnabled = false;
#endif
}

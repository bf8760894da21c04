using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts in a fresh world: the engine stand-in reset with a new save folder, the input
// bindings back on their defaults, the build's store client, no achievements or stats, and every static field of the game's scripts and of the outside
// stand-ins back at the value it had when the program was loaded.
public abstract class World
{
	static readonly List<(FieldInfo, object)> initialStatics = Snapshot();

	static List<(FieldInfo, object)> Snapshot()
	{
		var list = new List<(FieldInfo, object)>();
		foreach (Type t in typeof(SCRIPT_PLAYER_SYSTEM).Assembly.GetTypes().Concat(typeof(hardInput).Assembly.GetTypes().Where(t => t.Namespace == null || !t.Namespace.StartsWith("UnityEngine"))))
		{
			if (t.IsGenericTypeDefinition)
				continue;
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(t.TypeHandle);
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (!f.IsInitOnly && !f.IsLiteral)
					list.Add((f, Copy(f.GetValue(null))));
			}
		}
		return list;
	}

	// Collections are copied, so a test's changes to them don't reach the next test.
	static object Copy(object v)
	{
		if (v is Array a)
			return a.Clone();
		if (v is UnityScript.Lang.Array us)
		{
			var copy = new UnityScript.Lang.Array();
			foreach (object item in us)
				copy.Push(item);
			return copy;
		}
		if (v is System.Collections.IList list && v.GetType().IsGenericType)
		{
			var copy = (System.Collections.IList)Activator.CreateInstance(v.GetType());
			foreach (object item in list)
				copy.Add(item);
			return copy;
		}
		return v;
	}

	protected World()
	{
		Debug.echo = false;
		Host.Reset();
		foreach (var (f, v) in initialStatics)
			f.SetValue(null, Copy(v));
		hardInput.ResetAll();
		DefineChecker.Instance = new DefineChecker();
		SteamManager.Handler.Clear();
		GalaxyManager.Instance.StatsAndAchievements.Clear();
	}
}

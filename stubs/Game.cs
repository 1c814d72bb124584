#!/usr/bin/env dotnet
#:include ../src/NoLevelupHeal.cs
// Stand-in for the game and BepInEx: loads the plug-in and levels bodies up.
using RoR2;
using Body = RoR2.CharacterBody;

new NoLevelupHeal.NoLevelupHeal().Awake();
TeamComponent.level = 2;
foreach (var (team, health) in new[] { (TeamIndex.Monster, 50f), (TeamIndex.Monster, 100f), (TeamIndex.Player, 50f) })
{
	var body = new CharacterBody();
	body.teamComponent.teamIndex = team;
	var h = body.healthComponent;
	h.health = health;
	body.RecalculateStats();
	Console.WriteLine($"{team} {h.health + h.shield}");
}

namespace UnityEngine.Networking { }

namespace BepInEx
{
	namespace Configuration { }
	public class BepInPlugin : Attribute
	{
		public BepInPlugin(string guid, string name, string version) { }
	}
	public class BaseUnityPlugin { }
}

namespace On.RoR2
{
	public static class CharacterBody
	{
		public static Action<Action<Body>, Body>? RecalculateStats;
	}
}

namespace RoR2
{
	public enum TeamIndex { Player, Monster }
	public class TeamComponent
	{
		public static float level;
		public TeamIndex teamIndex;
	}
	public class HealthComponent
	{
		public float health, shield, fullCombinedHealth = 100;
		public float combinedHealthFraction => (health + shield) / fullCombinedHealth;
	}
	public class CharacterBody
	{
		public float level = 1;
		public HealthComponent healthComponent = new();
		public TeamComponent teamComponent = new();
		/// <summary>
		/// Unlike the game, which recalculates stats even with no hook set, this stub throws when
		/// no hook is set, and its original only adds ten health and ten shield per level gained.
		/// </summary>
		public void RecalculateStats() => On.RoR2.CharacterBody.RecalculateStats!(self =>
		{
			var h = self.healthComponent;
			float gain = (TeamComponent.level - self.level) * 10;
			self.level = TeamComponent.level;
			h.health += gain;
			h.shield += gain;
			h.fullCombinedHealth += 2 * gain;
		}, this);
	}
}

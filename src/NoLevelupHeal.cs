/*
 * Hooks character stat recalculation so that when a non-player character gains a level while below
 * full combined health, any rise in health or shield from that recalculation is undone.
 */
using BepInEx;
using UnityEngine;
using UnityEngine.Networking;
using RoR2;
using BepInEx.Configuration;

namespace NoLevelupHeal
{
	[BepInPlugin("com.Torrovio.NoLevelupHeal", "No Levelup Heal", "1.0.4")]
	public class NoLevelupHeal : BaseUnityPlugin
	{
		public void Awake()
		{
			On.RoR2.CharacterBody.RecalculateStats += (orig, self) =>
			{
				// Taken before orig runs so any rise it causes can be detected.
				float lev = self.level;
				float hp = self.healthComponent.health;
				float shield = self.healthComponent.shield;
				orig(self);
				if (self.level > lev)
				{
					if (self.teamComponent.teamIndex != TeamIndex.Player && self.healthComponent.combinedHealthFraction < 1)
					{
						// These checks only lower values back to the snapshot and never raise
						// them.
						if (self.healthComponent.health > hp) self.healthComponent.health = hp;
						if (self.healthComponent.shield > shield) self.healthComponent.shield = shield;
					}
				}
			};
		}
	}
}

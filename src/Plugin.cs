/*
 * Registers a server-synchronized food fade length and patches Player.GetTotalFoodValue with
 * Harmony. Before totals are computed, each food's health, stamina and Eitr are rebuilt from the
 * item's base values, scaled by Strength of its remaining time. Awake must run before Strength,
 * because FadeDuration is null until bound.
 */
using BepInEx;
using BepInEx.Configuration;
using HarmonyLib;
using Jotunn.Utils;
using UnityEngine;

namespace SteadyFood
{
    [BepInPlugin(Id, "SteadyFood", "0.1.4")]
    [BepInDependency(Jotunn.Main.ModGuid)]
    [NetworkCompatibility(CompatibilityLevel.EveryoneMustHaveMod, VersionStrictness.Patch)]
    public sealed class Plugin : BaseUnityPlugin
    {
        public const string Id = "selbedor.steadyfood";

        public static ConfigEntry<int>? FadeDuration { get; private set; }

        private Harmony? harmony;

        private void Awake()
        {
            FadeDuration = Config.Bind("Food", "Fade Duration Seconds", 60, new ConfigDescription("Seconds before food expires when health, stamina and Eitr bonuses start fading. Default 60 = one minute; 600 = ten minutes; 0 = full bonus until expiration. Adjustable in whole seconds. Server synchronized.", new AcceptableValueRange<int>(0, 600), new Jotunn.Configs.ConfigurationManagerAttributes { IsAdminOnly = true }));
            harmony = new Harmony(Id);
            harmony.PatchAll();
            Logger.LogInfo("SteadyFood: configurable food bonus fade enabled.");
        }

        private void OnDestroy()
        {
            harmony?.UnpatchSelf();
        }

        public static float Strength(float remaining)
        {
            // Expired food yields zero even when fading is disabled, because this check comes
            // before the duration test.
            if (remaining <= 0) return 0;
            float duration = FadeDuration.Value;
            // With 60 seconds, 30 remaining gives 0.5 and 90 remaining clamps to 1.
            return duration <= 0 ? 1 : Mathf.Clamp01(remaining / duration);
        }

        [HarmonyPatch(typeof(Player), nameof(Player.GetTotalFoodValue))]
        private static class FoodTotals
        {
            private static void Prefix(Player __instance)
            {
                foreach (Player.Food food in __instance.GetFoods())
                {
                    // Entries without an item keep their stored values.
                    if (food.m_item == null) continue;
                    float strength = Strength(food.m_time);
                    // Rebuilding from base values on every call keeps the scaling from
                    // compounding.
                    food.m_health = food.m_item.m_shared.m_food * strength;
                    food.m_stamina = food.m_item.m_shared.m_foodStamina * strength;
                    food.m_eitr = food.m_item.m_shared.m_foodEitr * strength;
                }
            }
        }
    }
}

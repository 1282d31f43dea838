// Plain stand-ins for BepInEx, HarmonyX's UnpatchSelf, Jotunn (no server sync), Unity and the game.
using System;
using System.Collections.Generic;
using System.Linq;
using BepInEx.Configuration;

namespace BepInEx
{
    public class BepInPlugin(string guid, string name, string version) : Attribute { }

    public class BepInDependency(string guid) : Attribute { }

    public abstract class BaseUnityPlugin : UnityEngine.MonoBehaviour
    {
        protected ConfigFile Config { get; } = new();
        protected ManualLogSource Logger { get; } = new();
    }

    public class ManualLogSource { public void LogInfo(object data) => Console.WriteLine(data); }
}

namespace BepInEx.Configuration
{
    public class ConfigFile
    {
        /// <summary>
        /// Each call returns a new entry and ignores section and key, unlike BepInEx, which reuses
        /// the entry for a repeated key and saves it to the config file.
        /// </summary>
        public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, ConfigDescription description) => new(description) { Value = defaultValue };
    }

    public class ConfigEntry<T>(ConfigDescription description)
    {
        /// <summary>
        /// Without acceptable values this throws, unlike BepInEx, which stores the value unclamped;
        /// no SettingChanged event is raised.
        /// </summary>
        public T Value { get; set => field = (T)description.AcceptableValues.Clamp(value!); }
    }

    public record ConfigDescription(string Description, AcceptableValueBase AcceptableValues, params object[] Tags);

    public abstract class AcceptableValueBase { public abstract object Clamp(object value); }

    public class AcceptableValueRange<T>(T min, T max) : AcceptableValueBase where T : IComparable
    {
        public override object Clamp(object value) => min.CompareTo(value) > 0 ? min : max.CompareTo(value) < 0 ? max : value;
    }
}

namespace HarmonyLib
{
    public static class HarmonyX { public static void UnpatchSelf(this Harmony harmony) => harmony.UnpatchAll(harmony.Id); }
}

namespace Jotunn
{
    public static class Main { public const string ModGuid = "Jotunn"; }
}

namespace Jotunn.Configs
{
    public class ConfigurationManagerAttributes { public bool IsAdminOnly; }
}

namespace Jotunn.Utils
{
    public enum CompatibilityLevel { EveryoneMustHaveMod }

    public enum VersionStrictness { Patch }

    public class NetworkCompatibility(CompatibilityLevel level, VersionStrictness strictness) : Attribute { }
}

namespace UnityEngine
{
    public class MonoBehaviour { }

    public static class Mathf { public static float Clamp01(float value) => Math.Clamp(value, 0f, 1f); }
}

public class Player
{
    private readonly List<Food> m_foods = new();

    public List<Food> GetFoods() => m_foods;

    public void GetTotalFoodValue(out float hp, out float stamina, out float eitr)
    {
        hp = m_foods.Sum(food => food.m_health);
        stamina = m_foods.Sum(food => food.m_stamina);
        eitr = m_foods.Sum(food => food.m_eitr);
    }

    public class Food
    {
        public ItemDrop.ItemData? m_item;
        public float m_time, m_health, m_stamina, m_eitr;
    }
}

public class ItemDrop
{
    public class ItemData { public Shared m_shared = new(); }

    public class Shared { public float m_food, m_foodStamina, m_foodEitr; }
}

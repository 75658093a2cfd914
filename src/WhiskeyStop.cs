/*
 * Silences wolf-pup sounds through Harmony patches loaded by a BepInEx plugin. Awake applies every
 * patch class in the assembly and rolls all of them back if any fails. A creature counts as a pup
 * only by its GameObject name. Idle sounds are blocked twice: pending idle invokes are cancelled,
 * and the idle method itself is skipped. Animation-driven howl effects are skipped only when their
 * owner is a pup.
 */
using System;
using System.Reflection;
using BepInEx;
using HarmonyLib;
using UnityEngine;

namespace WhiskeyStop
{
    [BepInPlugin(PluginId, "Whiskey Stop", "1.0.1")]
    public sealed class Plugin : BaseUnityPlugin
    {
        public const string PluginId = "local.whiskeystop";
        private Harmony harmony;

        private void Awake()
        {
            harmony = new Harmony(PluginId);
            try
            {
                harmony.PatchAll(typeof(Plugin).Assembly);
                Logger.LogInfo("Whiskey Stop loaded: wolf-pup idle and animation howls suppressed.");
            }
            catch (Exception error)
            {
                // Removing what did apply keeps a half-patched state from staying active after one
                // target fails.
                harmony.UnpatchSelf();
                Logger.LogError("Whiskey Stop disabled: " + error);
            }
        }

        private void OnDestroy()
        {
            if (harmony != null) harmony.UnpatchSelf();
        }

        private static bool IsWolfPup(GameObject creature)
        {
            var name = creature.name;
            // Unity appends "(Clone)" to instantiated prefabs, so spawned pups match the second
            // form.
            return name == "Wolf_cub" || name == "Wolf_cub(Clone)";
        }

        [HarmonyPatch(typeof(BaseAI), "Awake")]
        private static class WolfPupIdleTimer
        {
            [HarmonyPostfix]
            private static void Postfix(BaseAI __instance)
            {
                // CancelInvoke drops any Invoke scheduled by method name on this component.
                if (IsWolfPup(__instance.gameObject)) __instance.CancelInvoke("DoIdleSound");
            }
        }

        [HarmonyPatch(typeof(BaseAI), "DoIdleSound")]
        private static class WolfPupIdleHowl
        {
            [HarmonyPrefix]
            private static bool Prefix(BaseAI __instance)
            {
                // Returning false makes Harmony skip the original DoIdleSound.
                return !IsWolfPup(__instance.gameObject);
            }
        }

        [HarmonyPatch(typeof(AnimationEffect), "Effect")]
        private static class WolfPupAnimationHowl
        {
            [HarmonyPrefix]
            private static bool Prefix(AnimationEffect __instance, AnimationEvent e)
            {
                var effect = e.objectReferenceParameter as GameObject;
                // Returning true lets every other animation effect play unchanged.
                if (effect == null || effect.name != "sfx_wolf_haul") return true;
                var creature = __instance.GetComponentInParent<Character>();
                // The howl still plays when no Character is found among the parents.
                return creature == null || !IsWolfPup(creature.gameObject);
            }
        }
    }
}

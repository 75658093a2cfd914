// Stand-ins for Unity, BepInEx and Valheim, which no registry serves.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine
{
    public sealed class GameObject
    {
        public string name;
        public readonly List<MonoBehaviour> components = new();

        public GameObject(string name) => this.name = name;

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            component.SendMessage("Awake");
            return component;
        }
    }

    public class MonoBehaviour
    {
        private readonly HashSet<string> invoking = new();
        public GameObject gameObject;

        /// <summary>
        /// Only records the name: unlike Unity, which calls the method on a timer, this stub never
        /// calls it.
        /// </summary>
        public void InvokeRepeating(string methodName) => invoking.Add(methodName);
        public void CancelInvoke(string methodName) => invoking.Remove(methodName);
        public bool IsInvoking(string methodName) => invoking.Contains(methodName);
        public T GetComponentInParent<T>() where T : MonoBehaviour => gameObject.components.Find(component => component is T) as T;
        /// <summary>
        /// Reaches only this component, unlike Unity, which calls the method on every component of
        /// the object.
        /// </summary>
        public void SendMessage(string methodName) => HarmonyLib.AccessTools.Method(GetType(), methodName)?.Invoke(this, null);
    }

    public sealed class AnimationEvent { public object objectReferenceParameter; }
}

namespace BepInEx
{
    public sealed class BepInPlugin : Attribute { public BepInPlugin(string guid, string name, string version) { } }

    public class BaseUnityPlugin : MonoBehaviour { protected LogSource Logger { get; } = new(); }

    public sealed class LogSource
    {
        public void LogInfo(object data) => Console.WriteLine(data);
        public void LogError(object data) => Console.WriteLine(data);
    }
}

namespace HarmonyLib
{
    public static class HarmonyExtensions { public static void UnpatchSelf(this Harmony harmony) => harmony.UnpatchAll(harmony.Id); }
}

public class Character : MonoBehaviour
{
    public static void Spawn(string name)
    {
        var creature = new GameObject(name);
        creature.AddComponent<Character>();
        var ai = creature.AddComponent<BaseAI>();
        if (ai.IsInvoking("DoIdleSound")) ai.SendMessage("DoIdleSound");
        creature.AddComponent<AnimationEffect>().Effect(new AnimationEvent { objectReferenceParameter = new GameObject("sfx_wolf_haul") });
    }
}

public class BaseAI : MonoBehaviour
{
    private void Awake() => InvokeRepeating("DoIdleSound");
    private void DoIdleSound() => Console.WriteLine(gameObject.name + " idles");
}

public class AnimationEffect : MonoBehaviour
{
    public void Effect(AnimationEvent e) => Console.WriteLine(gameObject.name + " plays " + (e.objectReferenceParameter as GameObject)?.name);
}

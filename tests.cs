// Walks Whiskey Stop's jobs in order.
#:package xunit.v3@3.2.2
#:project src/WhiskeyStop.csproj
#:property PublishAot=false
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class Tests
{
    [Fact]
    public void PupsAreQuietOnlyWhileLoaded()
    {
        var console = new StringWriter();
        // Captures all output so the final assertion can check its order.
        Console.SetOut(console);
        var plugin = new GameObject("BepInEx").AddComponent<WhiskeyStop.Plugin>();
        var pup = new GameObject("Wolf_cub").AddComponent<BaseAI>();
        // Awake already ran in AddComponent, so the loaded plugin kept the idle sound unscheduled.
        Assert.False(pup.IsInvoking("DoIdleSound"));
        pup.SendMessage("DoIdleSound");
        foreach (var name in new[] { "Wolf_cub", "Wolf_cub(Clone)", "Wolf" }) Character.Spawn(name);
        plugin.SendMessage("OnDestroy");
        Character.Spawn("Wolf_cub");
        // While loaded, both cub names stay silent; after OnDestroy, a cub idles and plays its
        // sound again.
        Assert.EndsWith("suppressed.\nWolf idles\nWolf plays sfx_wolf_haul\nWolf_cub idles\nWolf_cub plays sfx_wolf_haul\n", console.ToString());
    }
}

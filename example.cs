// Does BepInEx's part (loads the plug-in), then Valheim's: spawns each creature named on the command line.
#:project src/WhiskeyStop.csproj
#:property PublishAot=false
new UnityEngine.GameObject("BepInEx").AddComponent<WhiskeyStop.Plugin>();
// AddComponent has already run the plug-in's Awake before any creature spawns.
foreach (var name in args) Character.Spawn(name);

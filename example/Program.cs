// The start: plays the engine's part for one playthrough and prints what the screen shows.
// Usage: dotnet run --project example -- SAVEDLEVEL
using System;
using System.Linq;
using SWS;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

GameObject Make(string name, bool active = false)
{
	var made = new GameObject(name);
	made.SetActive(active);
	return made;
}
Animator Animated(string name) => new GameObject(name).AddComponent<Animator>();

// Level select, with the saved progress; every button but the first starts locked.
PlayerPrefs.SetString("savedlevel", args.FirstOrDefault() ?? "");
var levels = new GameObject("level select").AddComponent<level_manage>();
var buttons = Enumerable.Range(2, 9).Select(n => new GameObject("btn" + n).AddComponent<Button>()).ToArray();
foreach (var button in buttons)
{
	button.interactable = false;
	// Range(2, 9) gives btn2 to btn10, and each is stored in the level_manage field of its name. A
	// name with no such field throws here.
	typeof(level_manage).GetField(button.name).SetValue(levels, button);
}
var firstLevel = new GameObject("level 1").AddComponent<level_selection>();
firstLevel.levelname = "Scene";
// One frame of 0.02 s runs Start and Update once before the buttons are read.
Engine.Run(0.02f);
var open = buttons.Where(button => button.interactable).Select(button => button.name);
Console.WriteLine("Level select: open " + (open.Any() ? string.Join(" ", open) : "none"));

// Picking the first level shows the Loading screen, which loads the level.
firstLevel.gameObject.SendMessage("OnMouseDown");
Console.WriteLine("Level picked: showing " + SceneManager.GetActiveScene().name);
// Made after the pick, because loading a scene drops every script made before it.
new GameObject("loading").AddComponent<loadingscript>();
Engine.Run(2.1f);
Console.WriteLine("Loading done: showing " + SceneManager.GetActiveScene().name);

// The glue level.
var player = new GameObject("player") { tag = "Player" }.AddComponent<BoxCollider>();
var glue = new GameObject("glue").AddComponent<glu>();
glue.Player = Animated("player");
glue.Manager = Animated("manager");
glue.colliders = Make("colliders", true);
glue.colliders1 = Make("colliders1");
glue.levelcomplete = Make("levelcomplete");
var zone = new GameObject("zone").AddComponent<complete>();
zone.cam1 = Make("player camera", true);
zone.cam2 = Make("zone camera");
zone.player1 = Make("player1", true);
zone.player2 = Make("player2");
zone.canvas = Make("canvas", true);
var trap = new GameObject("glue trap").AddComponent<glustck>();
trap.Manager = glue.Manager;
trap.colliders = glue.colliders1;
trap.managersobject = Make("manager", true);
trap.managersobject.AddComponent<splineMove>().enabled = false;
trap.youlose = Make("youlose");
trap.youwon = Make("youwon");
trap.cam1 = zone.cam2;
trap.cam2 = Make("manager camera");
// One frame runs Start on the glue-level scripts before any trigger arrives.
Engine.Run(0.02f);

glue.gameObject.SendMessage("OnTriggerEnter", player);
Console.WriteLine("The player steps on the glue: glued " + glue.Player.GetBool("glu"));
Engine.Run(4.1f);
Console.WriteLine("4 s later: levelcomplete shown " + glue.levelcomplete.activeSelf);
// Reaching the zone first makes the glue trap stick the manager instead of losing the level.
zone.gameObject.SendMessage("OnTriggerEnter", player);
Console.WriteLine("The player reaches the zone: zone camera shown " + zone.cam2.activeSelf);
// 0.02 + 4.1 + 11 = 15.12 s into the level, just past the 15 s at which the manager starts
// walking.
Engine.Run(11f);
Console.WriteLine("15 s in: the manager walks " + trap.Manager.GetBool("walk"));
var manager = new GameObject("manager feet") { tag = "manager" }.AddComponent<BoxCollider>();
trap.gameObject.SendMessage("OnTriggerEnter", manager);
Console.WriteLine("The manager steps on the glue: stuck " + trap.Manager.GetBool("stuck"));
Engine.Run(1.6f);
Console.WriteLine("1.5 s later: youwon shown " + trap.youwon.activeSelf + ", youlose shown " + trap.youlose.activeSelf);

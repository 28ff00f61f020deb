/*
 * Runs each level script through the engine loop as a scene would: a test builds it with Make,
 * sends trigger, click or button calls, runs frames with Engine.Run, then checks animator bools,
 * active flags, sprites, scenes and timeScale. Delays are usually checked in pairs such as
 * Run(1.9f) then Run(0.2f), so an expected 2 s step must land between the two checks. Engine state
 * is static, so the constructor resets it before each test.
 */
using System;
using System.Linq;
using SWS;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each job played as the engine plays it: objects made, Inspector fields filled, triggers sent, frames run.</summary>
public class Jobs
{
	/// <summary>
	/// LoadScene empties Engine's script list and pending waits, so objects and delayed calls from
	/// an earlier test never run here. Engine.now is not reset, but waits are relative to it, so
	/// this does not matter.
	/// </summary>
	public Jobs()
	{
		SceneManager.LoadScene("Scene");
		// Win and pause screens leave timeScale at 0. Game time then stops advancing, and no later
		// wait would ever come due.
		Time.timeScale = 1;
		// This static field lives outside any scene, so LoadScene alone would carry it from one
		// test into the next.
		complete.checks = 0;
	}

	/// <summary>The script on an object of its own, each public object or component field filled with one
	/// of its own; the objects named in active start active, the others inactive.</summary>
	static T Make<T>(params string[] active) where T : MonoBehaviour, new()
	{
		var script = new GameObject(typeof(T).Name).AddComponent<T>();
		// GetFields also returns static fields such as complete.checks. Fields that are neither
		// GameObject nor Component, such as arrays, sprites, clips and strings, are skipped, and
		// each test fills those itself.
		foreach (var field in typeof(T).GetFields())
		{
			var filled = new GameObject(field.Name);
			// For a component field, the flag lands on the object holding it. Animator and Button
			// fields still work while hidden, since only Start and Update depend on the object
			// being active.
			filled.SetActive(active.Contains(field.Name));
			if (field.FieldType == typeof(GameObject)) field.SetValue(script, filled);
			else if (field.FieldType.IsSubclassOf(typeof(Component)))
				field.SetValue(script, typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(field.FieldType).Invoke(filled, null));
		}
		return script;
	}

	/// <summary>A collider on an object tagged tag enters (or, with OnTriggerExit, leaves) the script's trigger.</summary>
	static void Enter(MonoBehaviour trigger, string tag = "Player", string message = "OnTriggerEnter") =>
		trigger.gameObject.SendMessage(message, new GameObject(tag) { tag = tag }.AddComponent<BoxCollider>());

	/// <summary>
	/// On an empty list, both On and Off return true.
	/// </summary>
	static bool On(params GameObject[] objects) => objects.All(o => o.activeSelf);
	static bool Off(params GameObject[] objects) => objects.All(o => !o.activeSelf);

	[Fact]
	public void Glustck_ManagerWalksAt15s_AndLosesTheLevelOnTheGlue()
	{
		// youlose, youwon and cam2 start hidden, so the test can see them switched on.
		var glue = Make<glustck>("cam1", "colliders", "managersobject");
		// Make cannot add the mover because managersobject is a plain object. It is disabled
		// first, so that enabling it shows the walk starting.
		var move = glue.managersobject.AddComponent<splineMove>();
		move.enabled = false;
		// Start runs in the first of these frames, so the pair 14.9 s then 15.1 s brackets the 15
		// s walk.
		Engine.Run(14.9f);
		Assert.False(glue.Manager.GetBool("walk") || move.enabled);
		Engine.Run(0.2f);
		Assert.True(glue.Manager.GetBool("walk") && move.enabled);

		// No zone was entered and the constructor zeroed checks, so the manager's arrival swaps
		// cameras and loses 2 s later.
		Enter(glue, "manager");
		Assert.False(glue.Manager.GetBool("walk") || move.enabled);
		Assert.True(Off(glue.cam1) && On(glue.cam2));
		Engine.Run(1.9f);
		Assert.False(glue.youlose.activeSelf);
		Engine.Run(0.2f);
		Assert.True(On(glue.youlose) && Off(glue.youwon));
	}

	[Fact]
	public void Glustck_PlayerReachedTheZoneFirst_ManagerStuckAndWon_NotAgainOnARestart()
	{
		var glue = Make<glustck>("cam1", "colliders", "managersobject");
		glue.managersobject.AddComponent<splineMove>();
		// One frame lets glustck run Start before the player and manager triggers arrive.
		Engine.Run(0.02f);
		// The player first reaches a zone, which sets complete.checks to 1 as the complete test
		// shows. That turns the manager's arrival into a win.
		Enter(Make<complete>());
		Enter(glue, "manager");
		Assert.True(glue.Manager.GetBool("stuck") && On(glue.cam1));
		Engine.Run(1.4f);
		Assert.False(glue.youwon.activeSelf);
		Engine.Run(0.2f);
		Assert.True(On(glue.youwon) && Off(glue.youlose));
		// timeScale 0 freezes Engine.now, but frames still call Update.
		Assert.Equal(0, Time.timeScale);

		// The level played again: the zone is not reached this time, so the manager's arrival loses.
		SceneManager.LoadScene("Scene");
		// The reload dropped the old scripts and waits, but not the static checks or the zero
		// timeScale. The test expects the fresh complete and glustck, once started, to keep the
		// earlier zone entry from counting.
		var again = Make<glustck>("cam1", "colliders", "managersobject");
		again.managersobject.AddComponent<splineMove>();
		Make<complete>();
		Engine.Run(0.02f);
		Enter(again, "manager");
		Assert.True(!again.Manager.GetBool("stuck") && On(again.cam2));
	}

	static string Scene() => SceneManager.GetActiveScene().name;

	[Fact]
	public void LevelManage_SavedLevelOpensButtonsUpToTwoBelow_AndBackLoadsMenu()
	{
		// Each pair is a saved value and how many leading buttons, in field order, must come out
		// interactable. With "7", 4 open, with "12", 9 open, and with "04", none open.
		foreach (var (saved, opened) in new[] { ("7", 4), ("12", 9), ("04", 0) })
		{
			PlayerPrefs.SetString("savedlevel", saved);
			var levels = Make<level_manage>();
			// OfType keeps only Button-typed field values, dropping other fields and nulls.
			var buttons = typeof(level_manage).GetFields().Select(f => f.GetValue(levels)).OfType<Button>().ToArray();
			// Button.interactable defaults to true, so each button is locked first. Only the
			// script's own Start and Update can open it again.
			foreach (var button in buttons) button.interactable = false;
			Engine.Run(0.02f);
			Assert.Equal(buttons.Select((_, i) => i < opened), buttons.Select(b => b.interactable));
		}
		Make<level_manage>().Back();
		Assert.Equal("Menu", Scene());
	}

	[Fact]
	public void LevelSelection_LoadingScreenLoadsTheChosenLevel2sLater()
	{
		var pick = Make<level_selection>();
		pick.levelname = "Scene 3";
		// OnMouseDown runs directly, and the scene has already switched to Loading before any
		// frame runs.
		pick.gameObject.SendMessage("OnMouseDown");
		Assert.Equal("Scene 3", PlayerPrefs.GetString("leveltoload"));
		Assert.Equal("Loading", Scene());
		// Made after the switch, because LoadScene gave Engine a new script list. A loadingscript
		// made earlier would get no frames.
		Make<loadingscript>();
		Engine.Run(1.9f);
		Assert.Equal("Loading", Scene());
		Engine.Run(0.2f);
		Assert.Equal("Scene 3", Scene());
	}

	[Fact]
	public void Levelselect_EachLevelLoadsItsScene()
	{
		var select = Make<levelselect>();
		var levels = new Action[] { select.level1, select.level2, select.level3, select.level4, select.level5, select.level6 };
		// Select is lazy, so Assert.Equal calls each level in turn and reads the scene right after
		// each call.
		var scenes = levels.Select(level => { level(); return Scene(); });
		Assert.Equal(new[] { "Scene", "Scene 1", "Scene 2", "Scene 3", "Scene 4", "Scene 5" }, scenes);
	}

	[Fact]
	public void Noti_PausesUntilOk()
	{
		var notice = Make<noti>("notification");
		// One frame runs Start, which must set timeScale to 0 to pause the game.
		Engine.Run(0.02f);
		Assert.Equal(0, Time.timeScale);
		notice.ok();
		Assert.True(Time.timeScale == 1 && On(notice.timer) && Off(notice.notification));

		var notice1 = Make<noti1>("notification");
		Engine.Run(0.02f);
		Assert.Equal(0, Time.timeScale);
		notice1.ok();
		Assert.True(Time.timeScale == 1 && Off(notice1.notification));
	}

	[Fact]
	public void Managers_ManagerWalksAt8s()
	{
		var managers = Make<Managers>();
		var move = managers.Managerobject.AddComponent<splineMove>();
		move.enabled = false;
		// 7.9 s then 8.1 s brackets the 8 s wait before the manager walks.
		Engine.Run(7.9f);
		Assert.False(managers.manager.GetBool("walk") || move.enabled);
		Engine.Run(0.2f);
		Assert.True(managers.manager.GetBool("walk") && move.enabled);
	}

	[Fact]
	public void ManagersIntro_CallWalkNoticeThenFail()
	{
		var intro = Make<managers>("cam1", "headphonehand");
		var move = intro.managerobject.AddComponent<splineMove>();
		move.enabled = false;
		// Run lengths add up from this first frame: 0.02 + 4.1 = 4.12 s brings the phone, 11.92 s
		// has no walk and 12.12 s has one. Later pairs bracket 16 s for the camera return and 46 s
		// for levelfail.
		Engine.Run(0.02f);
		Assert.True(Off(intro.cam1) && On(intro.cam2));
		Engine.Run(4.1f);
		Assert.True(Off(intro.headphonehand) && On(intro.headphone, intro.bell));
		Assert.True(intro.mananger.state == "phonetalk2" && intro.mananger.GetBool("pickphone"));
		Engine.Run(7.8f);
		Assert.False(move.enabled);
		Engine.Run(0.2f);
		Assert.True(intro.mananger.GetBool("walk") && move.enabled && On(intro.phone));
		Engine.Run(3.8f);
		Assert.False(intro.cam1.activeSelf);
		Engine.Run(0.2f);
		Assert.True(On(intro.cam1, intro.canvas, intro.notification) && Off(intro.cam2));
		Engine.Run(29.9f);
		Assert.False(intro.levelfail.activeSelf);
		Engine.Run(0.2f);
		Assert.True(On(intro.levelfail, intro.playerpick));

		// timeScale is set to 0 by hand, so ok can be seen restoring it to 1.
		Time.timeScale = 0;
		intro.ok();
		Assert.True(Time.timeScale == 1 && Off(intro.notification) && On(intro.timer));
	}

	[Fact]
	public void Manageron_PlayerHandsTheSceneToTheManager()
	{
		var handover = Make<manageron>("timer", "cam1", "player1", "canvas", "timetext", "destinationpoint", "laptop1");
		var before = new[] { handover.timer, handover.cam1, handover.player1, handover.canvas, handover.timetext, handover.destinationpoint, handover.laptop1 };
		// A collider tagged D changes nothing. Only the Player-tagged one hands every listed
		// object over.
		Enter(handover, "D");
		Assert.True(On(before) && Off(handover.manager, handover.player2, handover.laptop2));
		Enter(handover);
		Assert.True(Off(before) && On(handover.manager, handover.player2, handover.laptop2));
	}

	[Fact]
	public void Glu_PlayerGluedFor4s_ThenLevelComplete()
	{
		var glue = Make<glu>("colliders");
		Enter(glue);
		Assert.True(glue.Player.GetBool("glu"));
		// 3.9 s then 4.1 s brackets the 4 s the player stays glued.
		Engine.Run(3.9f);
		Assert.False(glue.levelcomplete.activeSelf);
		Engine.Run(0.2f);
		Assert.False(glue.Player.GetBool("glu"));
		Assert.True(Off(glue.colliders) && On(glue.colliders1, glue.levelcomplete));
	}

	[Fact]
	public void Complete_PlayerInTheZoneSwapsViewAndSetsChecks()
	{
		var zone = Make<complete>("cam1", "player1", "canvas");
		Enter(zone);
		Assert.True(Off(zone.cam1, zone.player1, zone.canvas) && On(zone.cam2, zone.player2));
		// checks is static, so it is read on the class, not on the zone object.
		Assert.Equal(1, complete.checks);
	}

	[Fact]
	public void Complete1_CutsceneFor3s_ThenControlAndStandingPoint()
	{
		var zone = Make<complete1>("cam1", "player1", "canvas", "levelcompletes");
		Enter(zone);
		Assert.True(Off(zone.cam1, zone.player1, zone.canvas, zone.levelcompletes) && On(zone.cam2, zone.player2));
		// The cutscene must end between 2.9 s and 3.1 s.
		Engine.Run(2.9f);
		Assert.False(zone.standingpoint.activeSelf);
		Engine.Run(0.2f);
		Assert.True(On(zone.cam1, zone.player1, zone.canvas, zone.standingpoint) && Off(zone.cam2, zone.player2));
	}

	[Fact]
	public void Playerenter_FadesInToPlayer2AndCam2()
	{
		var door = Make<playerenter>("player1", "cam1");
		Enter(door);
		Assert.True(On(door.fadein, door.player2, door.cam2) && Off(door.player1, door.cam1));
	}

	[Fact]
	public void Playerpickup1_PhoneToHandAfterTheClip_ThenControlReturns()
	{
		var pickup = Make<playerpickup1>("Player1", "cam1", "pickcollider", "box", "phonetable", "phonehand1");
		// The clip length sets the wait. With 2 s, the phone and levelcomplete appear between 1.9
		// s and 2.1 s, and control returns by 2.3 s.
		pickup.picks = new AnimationClip { length = 2 };
		Enter(pickup);
		Assert.False(pickup.pickeds.enabled);
		Assert.True(Off(pickup.Player1, pickup.cam1, pickup.pickcollider, pickup.box) && On(pickup.Player2, pickup.cam2));
		Engine.Run(1.9f);
		Assert.False(pickup.levelcomplete.activeSelf);
		Engine.Run(0.2f);
		Assert.True(On(pickup.phonetable1, pickup.phonehand, pickup.levelcomplete, pickup.cam2) && Off(pickup.phonetable, pickup.phonehand1, pickup.box1));
		Engine.Run(0.2f);
		Assert.True(On(pickup.Player1, pickup.cam1, pickup.box1) && Off(pickup.Player2, pickup.cam2));

		// A second pickup, with pickes called directly and no trigger or frames. Only the phone
		// and levelcomplete change.
		var button = Make<playerpickup1>("phonetable", "phonehand1");
		button.pickes();
		Assert.True(On(button.phonetable1, button.phonehand, button.levelcomplete) && Off(button.phonetable, button.phonehand1));
	}

	[Fact]
	public void Posters_FourthPosterWins2sLater_NotAgainOnARestart()
	{
		var all = Enumerable.Range(0, 4).Select(_ => Make<posters>("destinatio")).ToArray();
		foreach (var poster in all)
		{
			// Make leaves changed as a plain object, so a renderer is added for post to change.
			// rend is the sprite it should receive.
			poster.changed.AddComponent<SpriteRenderer>();
			poster.rend = new Sprite();
		}
		var first = all[0];
		Engine.Run(0.02f);
		Enter(first);
		Assert.True(first.button.activeSelf);
		Enter(first, "Player", "OnTriggerExit");
		Assert.False(first.button.activeSelf);

		// The sprite swaps between 1.4 s and 1.6 s after post.
		first.post();
		Assert.True(first.player.GetBool("poster"));
		Engine.Run(1.4f);
		Assert.Null(first.changed.GetComponent<SpriteRenderer>().sprite);
		Engine.Run(0.2f);
		Assert.Same(first.rend, first.changed.GetComponent<SpriteRenderer>().sprite);
		// Three posts are not enough: 3 s later no poster shows youwon. The fourth post brings
		// youwon on all four within 2 s.
		all[1].post();
		all[2].post();
		Engine.Run(3f);
		Assert.True(Off(all.Select(p => p.youwon).ToArray()));
		all[3].post();
		Engine.Run(1.9f);
		Assert.False(all[3].youwon.activeSelf);
		Engine.Run(0.2f);
		Assert.True(On(all.Select(p => p.youwon).ToArray()));

		// The level played again: no poster swapped yet, so no win screen.
		SceneManager.LoadScene("Scene");
		// After the reload the swap count must start again, so 2.1 s of frames shows no win.
		var again = Make<posters>();
		Engine.Run(2.1f);
		Assert.False(again.youwon.activeSelf);
	}

	[Fact]
	public void Projection_SlidesThenLaughterThenWon()
	{
		var show = Make<projection>("cam1", "lightdir");
		show.Rend = new[] { new Sprite(), new Sprite(), new Sprite() };
		// Five staff animators with no state played yet. State stays null unless Play is called on
		// them.
		show.staff = Enumerable.Range(0, 5).Select(_ => new GameObject("staff").AddComponent<Animator>()).ToArray();
		var slide = show.changesprites.AddComponent<SpriteRenderer>();
		var slide1 = show.changesprites1.AddComponent<SpriteRenderer>();
		// The first frame runs Start, which hides lightdir. change then locks the button, and the
		// next frame lights the spot.
		Engine.Run(0.02f);
		Assert.False(show.lightdir.activeSelf);
		show.change();
		Assert.False(show.button.interactable);
		Engine.Run(0.02f);
		Assert.True(show.lightspot.activeSelf);
		// Runs add up from change: slide 0 by 1.12 s, slide 1 by 2.42 s, slide 2 on both renderers
		// by 3.92 s, laughter by 5.62 s, cam3 by 8.12 s and youwon by 11.02 s. Each is checked
		// only once, so these are upper bounds.
		Engine.Run(1.1f);
		Assert.Same(show.Rend[0], slide.sprite);
		Engine.Run(1.3f);
		Assert.Same(show.Rend[1], slide.sprite);
		Engine.Run(1.5f);
		Assert.True(slide.sprite == show.Rend[2] && slide1.sprite == show.Rend[2]);
		Engine.Run(1.7f);
		// Only staff 0 and 3 laugh, while the others are never played.
		Assert.Equal(new[] { "Laughing", null, null, "Laughing", null }, show.staff.Select(a => a.state));
		Assert.True(Off(show.cam1) && On(show.cam2));
		Engine.Run(2.5f);
		Assert.Equal("Defeat", show.staff[4].state);
		Assert.True(Off(show.cam2, show.youwon) && On(show.cam3));
		Engine.Run(2.9f);
		Assert.True(On(show.youwon) && Time.timeScale == 0);
	}

	[Fact]
	public void Talk_DStartsTheTalk_ControlReturns7sLater()
	{
		var chat = Make<talk>("player2", "ofc1", "cam2");
		Enter(chat);
		// A Player-tagged collider does not start the talk here, but a D-tagged one does.
		Assert.True(chat.ofc.state == null && Off(chat.talktext, chat.satfftalk));
		Enter(chat, "D");
		Assert.True(chat.ofc.state == "Talking" && On(chat.talktext, chat.satfftalk));
		Engine.Run(6.9f);
		Assert.False(chat.controls.activeSelf);
		Engine.Run(0.2f);
		Assert.True(On(chat.player1, chat.cam1, chat.controls, chat.talktext) && Off(chat.player2, chat.ofc1, chat.cam2));
	}

	[Fact]
	public void Talkmanager_ExposedCutsceneEndsInYouwonAt21_5s()
	{
		var boss = Make<talkmanager>("player1", "cam1", "des");
		boss.rend = new[] { new Sprite(), new Sprite(), new Sprite() };
		// laptop starts disabled, so enabling it at 12 s can be seen.
		boss.laptop.enabled = false;
		var screen = boss.imagesprite.AddComponent<SpriteRenderer>();
		Enter(boss);
		Assert.True(Off(boss.player1, boss.cam1, boss.des) && On(boss.player2, boss.cam2, boss.fade, boss.exposed));
		Assert.True(boss.manager.GetBool("Managertalk"));
		// Cumulative times: 12.1 s for the first slide, 14.1 s and 16.6 s for the next two, and
		// 18.6 s for the angry pose. 21.4 s then 21.6 s brackets the 21.5 s win.
		Engine.Run(12.1f);
		Assert.True(screen.sprite == boss.rend[0] && boss.laptop.enabled && On(boss.emplyee, boss.emplyee1));
		Assert.False(boss.manager.GetBool("Managertalk"));
		Engine.Run(2f);
		Assert.Same(boss.rend[1], screen.sprite);
		Engine.Run(2.5f);
		Assert.Same(boss.rend[2], screen.sprite);
		Engine.Run(2f);
		Assert.True(boss.manager.state == "Sitting Angry" && On(boss.fireaud));
		Engine.Run(2.8f);
		Assert.False(boss.youwon.activeSelf);
		Engine.Run(0.2f);
		Assert.True(On(boss.youwon) && Time.timeScale == 0);
	}

	[Fact]
	public void Test_InterviewPanelsStepToYouwon()
	{
		// Only interview starts active, and every other panel and youwon starts hidden.
		var interview = Make<test>("interview");
		interview.tr();
		Assert.True(On(interview.interview1) && Off(interview.interview));
		interview.tr1();
		Assert.True(On(interview.interview2) && Off(interview.interview, interview.interview1, interview.youwon));
		interview.tr2();
		Assert.True(On(interview.interview2, interview.youwon) && Off(interview.interview, interview.interview1));
	}
}

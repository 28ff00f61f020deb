using System.Linq;
using SWS;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each job played as the engine plays it: objects made, Inspector fields filled, triggers sent, frames run.</summary>
public class Jobs
{
	public Jobs()
	{
		SceneManager.LoadScene("Scene");
		Time.timeScale = 1;
		complete.checks = 0;
	}

	/// <summary>The script on an object of its own, each public object or component field filled with one
	/// of its own; the objects named in active start active, the others inactive.</summary>
	static T Make<T>(params string[] active) where T : MonoBehaviour, new()
	{
		var script = new GameObject(typeof(T).Name).AddComponent<T>();
		foreach (var field in typeof(T).GetFields())
		{
			var filled = new GameObject(field.Name);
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

	static bool On(params GameObject[] objects) => objects.All(o => o.activeSelf);
	static bool Off(params GameObject[] objects) => objects.All(o => !o.activeSelf);

	[Fact]
	public void Glustck_ManagerWalksAt15s_AndLosesTheLevelOnTheGlue()
	{
		var glue = Make<glustck>("cam1", "colliders", "managersobject");
		var move = glue.managersobject.AddComponent<splineMove>();
		move.enabled = false;
		Engine.Run(14.9f);
		Assert.False(glue.Manager.GetBool("walk") || move.enabled);
		Engine.Run(0.2f);
		Assert.True(glue.Manager.GetBool("walk") && move.enabled);

		Enter(glue, "manager");
		Assert.False(glue.Manager.GetBool("walk") || move.enabled);
		Assert.True(Off(glue.cam1) && On(glue.cam2));
		Engine.Run(1.9f);
		Assert.False(glue.youlose.activeSelf);
		Engine.Run(0.2f);
		Assert.True(On(glue.youlose) && Off(glue.youwon));
	}

	[Fact]
	public void Glustck_PlayerReachedTheZoneFirst_ManagerStuckAndWon()
	{
		var glue = Make<glustck>("cam1", "colliders", "managersobject");
		glue.managersobject.AddComponent<splineMove>();
		Engine.Run(0.02f);
		Enter(Make<complete>());
		Enter(glue, "manager");
		Assert.True(glue.Manager.GetBool("stuck") && On(glue.cam1));
		Engine.Run(1.4f);
		Assert.False(glue.youwon.activeSelf);
		Engine.Run(0.2f);
		Assert.True(On(glue.youwon) && Off(glue.youlose));
		Assert.Equal(0, Time.timeScale);
	}
}

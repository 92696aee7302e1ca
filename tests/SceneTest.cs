/*
 * Base class for the tests: its constructor sends console output into this test's own log and
 * reloads the example scene, and its helpers run input lines and find objects, components, clones
 * and log lines by text. Parallel runs are off, as Engine, Time and the console are static.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test loads the example's game scene afresh and drives it with the example's input lines.</summary>
public abstract class SceneTest
{
	readonly StringWriter log = new StringWriter();

	protected SceneTest()
	{
		Console.SetOut(log);
		Program.Start();
	}

	protected static void Do(params string[] lines) { foreach (var line in lines) Program.Do(line); }
	protected static GameObject O(string name) => Engine.all.Find(o => o.name == name);
	protected static T C<T>(string name) where T : Component => O(name).GetComponent<T>();
	protected static int Clones(string name) => Engine.all.Count(o => o.name == name + "(Clone)");
	protected static int Dinos() => Clones("raptor") + Clones("trex") + Clones("stego");
	protected int Count(string text) => log.ToString().Split('\n').Count(line => line.Contains(text));
}

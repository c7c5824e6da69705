using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a new install and loads its scene as the example does.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Host.Reset();
        Scenes.Install();
    }

    /// <summary>Loads the scene and runs its first frame, so that every Start has run.</summary>
    protected static void Open(int scene)
    {
        Host.Load(scene);
        Host.Step(0.02f);
    }

    protected static GameObject Find(string name) { return Scenes.Objects[name]; }

    protected static bool Logged(string text) { return Host.Log.Any(line => line.Contains(text)); }
}

using System;
using System.IO;
using GGJ19;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The level that play builds, driven with play's own key lines.</summary>
static class Scene
{
    /// <summary>A new level, stepped one frame so that the scripts have started.</summary>
    public static void Start()
    {
        Level.Build();
        Keys("");
    }

    public static void Keys(params string[] lines)
    {
        foreach (var line in lines) Assert.True(Program.Play(line));
    }

    public static GameObject Role => GameObject.Find("Role");
    public static RoleController Controller => Role.GetComponent<RoleController>();
    public static Form_Test Hud => GameObject.Find("Form_Test(Clone)").GetComponent<Form_Test>();
    public static float X(string name) => GameObject.Find(name).transform.position.x;

    /// <summary>Puts the role on the ground at x.</summary>
    public static void Place(float x) { Role.transform.position = new Vector3(x, 0.885f, 0); }

    /// <summary>What Debug.Log printed while the lines ran.</summary>
    public static string Log(params string[] lines)
    {
        var was = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try { Keys(lines); }
        finally { Console.SetOut(was); }
        return log.ToString();
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using GGJ19;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.PostProcessing;

/// <summary>
/// The start: does the engine's part. It builds the level, then reads key lines from standard input
/// and steps frames, printing after each line what a player would see. A line is
/// "KEY[+KEY...] [FRAMES]": those keys (the engine's key names) held for FRAMES frames, 1 when
/// absent; a bare number is that many frames with no key, an empty line one frame with no key.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Level.Build();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (Play(line)) Console.WriteLine(Status());
        }
    }

    /// <summary>Holds the line's keys for its frames; false, with a message, when the line is not understood.</summary>
    public static bool Play(string line)
    {
        var words = new Queue<string>(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
        var keys = new List<KeyCode>();
        if (words.Count > 0 && !char.IsDigit(words.Peek()[0]))
        {
            foreach (string name in words.Dequeue().Split('+'))
            {
                if (!Enum.TryParse(name, true, out KeyCode key) || char.IsDigit(name[0]))
                    return Refuse("unknown key: " + name + " (keys: " + string.Join(", ", Enum.GetNames<KeyCode>()) + ")");
                keys.Add(key);
            }
        }
        int frames = 1;
        if (words.Count > 0 && (!int.TryParse(words.Dequeue(), out frames) || words.Count > 0))
            return Refuse("expected KEY[+KEY...] [FRAMES]");
        Host.Hold(keys);
        for (int i = 0; i < frames; i++) Host.Step();
        return true;
    }

    static bool Refuse(string message)
    {
        Console.WriteLine(message);
        return false;
    }

    /// <summary>One line of what a player would see.</summary>
    public static string Status()
    {
        var role = GameObject.Find("Role");
        var form = GameObject.Find("Form_Test(Clone)")?.GetComponent<Form_Test>();
        var hud = form == null ? "HUD hidden" : $"HP {form.imageRoleHPBar.fillAmount:0.00} shell HP {form.imageHomeHPBar.fillAmount:0.00}";
        var hints = form == null ? "" : string.Concat(new[] { form.imageHint1, form.imageHint2, form.imageHint3, form.imageHint4 }
            .Select((image, i) => image.gameObject.activeSelf ? $" | hint{i + 1} alpha {image.color.a:0.00}" : ""));
        var enemies = string.Join(", ", new[] { "Enemy0", "Enemy1", "Enemy2" }
            .Select(name => name + " " + (GameObject.Find(name)?.transform.position.ToString() ?? "gone")));
        var camera = GameObject.Find("Main Camera");
        var profile = camera.GetComponent<PostProcessingBehaviour>().profile;
        return $"frame {Host.frameCount} | role {role.transform.position} facing {(role.GetComponent<SpriteRenderer>().flipX ? "right" : "left")}"
            + $" | speed {role.GetComponent<RoleController>().moveSpeed} | {hud}"
            + $" | shell on ground: {(GameObject.FindGameObjectWithTag("Home") != null ? "yes" : "no")}"
            + $" | anim {role.GetComponent<Animator>().playedState ?? "-"}{hints} | camera x {camera.transform.position.x:0.00}"
            + $" | {enemies} | switch t {Director("Switch"):0.00}, switch2 t {Director("Switch2"):0.00}, low-health t {Director("LowHealthEffect"):0.00}"
            + $" | bloom {profile.bloom.settings.bloom.intensity:0.00} vignette {profile.vignette.settings.intensity:0.00}";
    }

    static double Director(string name) => GameObject.Find(name).GetComponent<PlayableDirector>().time;
}

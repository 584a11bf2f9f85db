using GGJ19;
using SampleUIFramework;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.PostProcessing;
using UnityEngine.UI;

/// <summary>
/// The level, built in code in place of the engine's scene, with the prefabs that the scripts load.
/// Ground and walls are on layer 9 ("Ground"), the role and its shell on layer 8 ("Player").
/// Along the way, left to right: a wall, the role, Hint1, a checkpoint, a timeline switch, Hint2, the rain
/// switch, a patrolling enemy, the rain stop, Hint3, a swaying enemy, a play-once switch, Hint4 and
/// a waiting enemy. Art is a blank placeholder.
/// </summary>
public static class Level
{
    const int Player = 8, Ground = 9;

    public static void Build()
    {
        Host.Reset();
        Host.layerNames[Player] = "Player";
        Host.layerNames[Ground] = "Ground";
        Prefabs();

        Box("Ground", 25, -0.5f, 70, 1, false).layer = Ground;
        Box("Wall", -3.5f, 1.5f, 1, 3, false).layer = Ground;

        // The role's sprite is 1.77 high, so that its ground ray starts at the bottom of its collider.
        var role = Box("Role", 0, 0.885f, 15.6f, 13.5f, false);
        role.tag = "Role";
        role.layer = Player;
        role.transform.localScale = new Vector3(0.1f, 0.1f, 1);
        role.GetComponent<BoxCollider2D>().offset = new Vector2(-4.4f, -2.1f);
        role.AddComponent<Rigidbody2D>();
        role.AddComponent<Animator>();
        role.AddComponent<SpriteRenderer>().sprite = Blank(15.6f, 17.7f);
        var controller = role.AddComponent<RoleController>();
        controller.moveSpeed = 1.5f;
        controller.jumpForce = 6;

        var camera = new GameObject("Main Camera");
        camera.transform.position = new Vector3(0, 1, -10);
        camera.AddComponent<CameraFollow>();
        var effects = camera.AddComponent<PostProcessingBehaviour>();
        effects.profile = new PostProcessingProfile();
        var post = camera.AddComponent<postprocesscontrol>();
        post.pb = effects;
        post.bloomintensity = 0.8f;
        post.vigintensity = 0.4f;

        new GameObject("TestStart").AddComponent<TestStart>();
        new GameObject("test").AddComponent<test>();
        new GameObject("UITest").AddComponent<Test>();
        new GameObject("Respawn").AddComponent<respawn>();
        Box("Checkpoint", 4, 0.885f, 0.5f, 2, true).AddComponent<checkpoint>();
        Timeline(Box("Switch", 6, 0.5f, 0.5f, 1, true), 0);
        Timeline(Box("Switch2", 25, 0.5f, 0.5f, 1, true), 1);
        Timeline(new GameObject("LowHealthEffect"), 0).AddComponent<healthloweffects>();

        string[] triggers = { "Hint1", "Hint2", "raineffectswitch", "rainstopswitch", "Hint3", "Hint4" };
        float[] places = { 2.5f, 8, 10, 17, 19, 27 };
        for (int i = 0; i < triggers.Length; i++) Box(triggers[i], places[i], 1.5f, 0.5f, 3, true);

        Enemy("Enemy0", 13, 0);
        Enemy("Enemy1", 22, 1);
        Enemy("Enemy2", 30, 2);
    }

    static void Prefabs()
    {
        var shell = Host.RegisterPrefab("Prefabs/TestPrefabs/Shell", Box("Shell", 0, 0, 15.6f, 13.5f, true));
        shell.tag = "Home";
        shell.layer = Player;
        shell.transform.localScale = new Vector3(0.1f, 0.1f, 1);
        shell.GetComponent<BoxCollider2D>().offset = new Vector2(0, -2.1f);
        shell.AddComponent<SpriteRenderer>().sprite = Blank(15.6f, 17.7f);
        shell.AddComponent<Shell>();

        // The attack's reach: a box just in front of the role, right or left.
        foreach (var (name, side) in new[] { ("effect_attact", 1), ("effect_attact_Reverse", -1) })
        {
            var effect = Host.RegisterPrefab("Effects/" + name, Box(name, 0, 0, 1, 1.5f, true));
            effect.GetComponent<BoxCollider2D>().offset = new Vector2(0.9f * side, 0);
            effect.AddComponent<AttackEffect>();
        }

        var form = Host.RegisterPrefab("UIForms/Form_Test", new GameObject("Form_Test"));
        var hud = form.AddComponent<Form_Test>();
        hud.imageRoleHPBar = Part<Image>(form, "ImageRoleHPBar");
        hud.imageHomeHPBar = Part<Image>(form, "ImageHomeHPBar");
        hud.textPause = Part<Text>(form, "TextPause");
        (hud.imageHint1, hud.textHint1) = Hint(form, 1);
        (hud.imageHint2, hud.textHint2) = Hint(form, 2);
        (hud.imageHint3, hud.textHint3) = Hint(form, 3);
        (hud.imageHint4, hud.textHint4) = Hint(form, 4);
    }

    /// <summary>A hint image, hidden at first, with its text.</summary>
    static (Image, Text) Hint(GameObject form, int number)
    {
        var image = Part<Image>(form, "ImageHint" + number);
        image.gameObject.SetActive(false);
        return (image, Part<Text>(image.gameObject, "TextHint" + number));
    }

    static T Part<T>(GameObject parent, string name) where T : Component, new()
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform);
        return go.AddComponent<T>();
    }

    static GameObject Box(string name, float x, float y, float width, float height, bool trigger)
    {
        var go = new GameObject(name);
        go.transform.position = new Vector3(x, y, 0);
        var box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return go;
    }

    static Sprite Blank(float width, float height) => new Sprite { name = "blank", size = new Vector2(width, height) };

    /// <summary>Makes the object a timeline switch, its timeline one second long.</summary>
    static GameObject Timeline(GameObject go, int mode)
    {
        go.AddComponent<SpriteRenderer>().sprite = Blank(0.5f, 1);
        var director = go.AddComponent<PlayableDirector>();
        director.duration = 1;
        var control = go.AddComponent<Timelinecontrol>();
        control.pd = director;
        control.switchmode = mode;
        control.pics = new[] { Blank(0.5f, 1), Blank(0.5f, 1) };
        return go;
    }

    /// <summary>An enemy in the air at the role's height; those that wait or sway face left, towards the role.</summary>
    static void Enemy(string name, float x, int state)
    {
        var go = Box(name, x, 1, 1, 1, true);
        go.tag = "Enemy";
        if (state > 0) go.transform.localEulerAngles = new Vector3(0, 180, 0);
        go.AddComponent<Enemy>().state = state;
    }
}

/*
 * Drives the level that Scene builds through Program.Play key lines and checks the role from
 * outside: its position, animator flags and played state, collider offset, the shell object tagged
 * Home, the controller's speed, and the HUD's fill amounts and colours. Every test begins with
 * Scene.Start. The expected numbers take 50 frames to a second and health on a scale of 100, so a
 * fill change of 0.05 is 5 points.
 */
using GGJ19;
using UnityEngine;
using Xunit;
using static Scene;

/// <summary>Jobs 1 to 11: the HUD, the role, its shell, health, the rain, the camera and the hints.</summary>
public class RoleTests
{
    [Fact]
    public void StartOpensTheHudOnceAndKLogsTheForms()
    {
        Start();
        // TestStart and its twin test both asked for Form_Test: one copy, shown.
        var form = GameObject.Find("Form_Test(Clone)");
        Assert.True(form.activeSelf);
        // Find gives null for an inactive object, so this shows that no second live copy exists;
        // the form is switched back on for the rest of the test.
        form.SetActive(false);
        Assert.Null(GameObject.Find("Form_Test(Clone)"));
        form.SetActive(true);

        // Log swaps Console.Out only while its lines run, so it catches only what the K press
        // printed.
        string log = Log("K");
        Assert.Contains("Loaded forms: Form_Test", log);
        Assert.Contains("Shown forms: Form_Test", log);
    }

    [Fact]
    public void WalkingInTheShellIsSlowFlipsAndStopsAtTheWall()
    {
        Start();
        // 51 frames at the in-shell speed of 1.5 a second move the role from x 0 to about 1.5;
        // facing right flips the sprite and moves the collider offset to -4.4.
        Keys("RightArrow 51");
        Assert.Equal(1.5f, X("Role"), 1);
        Assert.True(Role.GetComponent<SpriteRenderer>().flipX);
        Assert.True(Role.GetComponent<Animator>().GetBool("WalkShell"));
        Assert.Equal(-4.4f, Role.GetComponent<BoxCollider2D>().offset.x);

        // 200 frames left is more than the wall needs, so the role is pinned there, and 50 more
        // frames must leave x unchanged.
        Keys("LeftArrow 200");
        float stop = X("Role");
        Keys("LeftArrow 50");
        Assert.Equal(stop, X("Role"));
        // The wall's right side is at -3.
        Assert.Equal(-3f, Role.GetComponent<BoxCollider2D>().bounds.min.x, 1);
        Assert.False(Role.GetComponent<SpriteRenderer>().flipX);
        Assert.Equal(3.6f, Role.GetComponent<BoxCollider2D>().offset.x);
    }

    [Fact]
    public void JumpRisesThroughItsAnimationAndLands()
    {
        Start();
        // J and one empty frame drop the shell first, so the jump is made without it.
        Keys("J", "");
        var animator = Role.GetComponent<Animator>();
        Keys("Space 10");
        Assert.True(Role.transform.position.y > 1.5f);
        Assert.True(animator.GetBool("JumpUp"));
        Keys("Space 25");
        Assert.True(animator.GetBool("JumpDown"));
        Keys("Space 40");
        // 0.885 is the height Place uses for standing on the ground, so the role has landed.
        Assert.Equal(0.885f, Role.transform.position.y, 2);
        Assert.True(animator.GetBool("JumpToStandby"));
        Assert.False(animator.GetBool("JumpDown"));
    }

    [Fact]
    public void SpaceInTheShellJumpsWithoutItAndNotAgainInTheAir()
    {
        Start();
        // Space pressed in the shell leaves the shell behind and the speed becomes the shell-less
        // 4; a second Space while still rising must not add upward speed.
        Keys("Space", "10");
        Assert.NotNull(GameObject.FindGameObjectWithTag("Home"));
        Assert.Equal(4, Controller.moveSpeed);
        float rising = Role.GetComponent<Rigidbody2D>().velocity.y;
        Keys("Space");
        Assert.True(Role.GetComponent<Rigidbody2D>().velocity.y < rising);

        // Walked off the ground's end at x 60, it does not jump while falling.
        Start();
        Keys("J");
        // From half a unit short of the end, 20 frames at 4 a second carry the role about 1.1
        // units past it, so Space comes while it falls.
        Place(59.5f);
        Keys("RightArrow 20", "Space");
        Assert.True(Role.GetComponent<Rigidbody2D>().velocity.y < 0);
    }

    [Fact]
    public void JDropsTheShellFacingTheRoleAndTakesItBackOnlyInIt()
    {
        Start();
        // Facing left, the dropped shell is not flipped, matching the role's own sprite.
        Keys("LeftArrow 5", "J");
        var shell = GameObject.FindGameObjectWithTag("Home");
        Assert.Equal("Shell(Clone)", shell.name);
        Assert.Equal(X("Role"), shell.transform.position.x);
        Assert.False(shell.GetComponent<SpriteRenderer>().flipX);
        Assert.Equal(4, Controller.moveSpeed);

        // 60 frames at 4 take the role 4.8 away, too far for J to take the shell; 55 frames back
        // leave it 0.4 from the shell, where J takes it and speed returns to 1.5.
        Keys("RightArrow 60", "J");
        Assert.NotNull(GameObject.FindGameObjectWithTag("Home"));
        Keys("LeftArrow 55", "J", "");
        Assert.Null(GameObject.FindGameObjectWithTag("Home"));
        Assert.Equal(1.5f, Controller.moveSpeed);
    }

    [Fact]
    public void HidingStopsWalkingHealsFourTimesAndEndsHalfASecondAfterRelease()
    {
        Start();
        // 300 frames out of the shell lower health so that healing has room to show; the second J
        // takes the shell back.
        Keys("J", "300", "J");
        float hurt = Hud.imageRoleHPBar.fillAmount;
        // Held K keeps the role at x 0 despite the arrow while the fill rises by 0.1, the name's
        // four heals at 0.025 each.
        Keys("K+RightArrow 25");
        Assert.Equal(0f, X("Role"), 3);
        Assert.Equal(hurt + 0.1f, Hud.imageRoleHPBar.fillAmount, 0.005);
        // After release, 20 frames fall short of the half second of 25, so the role stays put; 10
        // more pass it and walking resumes.
        Keys("RightArrow 20");
        Assert.Equal(0f, X("Role"), 3);
        Keys("RightArrow 10");
        Assert.True(X("Role") > 0.1f);
    }

    [Fact]
    public void AttackHitsTheEnemyInFrontAfterAFifthOfASecond()
    {
        Start();
        // 1.2 to the enemy's left and facing right, the role's attack reaches Enemy0.
        Place(X("Enemy0") - 1.2f);
        // K and 5 frames make 6, short of the 10 frames in a fifth of a second, so no effect yet;
        // 6 more pass that point.
        Keys("J", "", "K", "5");
        Assert.Null(GameObject.Find("effect_attact(Clone)"));
        Assert.Equal("Attack", Role.GetComponent<Animator>().playedState);
        Keys("6");
        Assert.NotNull(GameObject.Find("effect_attact(Clone)"));
        Keys("2");
        Assert.Null(GameObject.Find("Enemy0"));
        Keys("20");
        Assert.Null(GameObject.Find("effect_attact(Clone)"));

        // Facing left, the attack spawns the reversed effect.
        Keys("LeftArrow", "", "K", "12");
        Assert.NotNull(GameObject.Find("effect_attact_Reverse(Clone)"));
    }

    [Fact]
    public void HealthDrainsOutsideTheShellHealsInsideAndHurtsByState()
    {
        Start();
        // Taken in the shell, this 15 lands on the shell's bar, which reads 0.85 further down.
        Role.SendMessage("GetHurt", 15);
        // One second out of the shell drains 5 points: 1 - 0.05 = 0.95.
        Keys("J", "50");
        Assert.Equal(0.95f, Hud.imageRoleHPBar.fillAmount, 2);
        Role.SendMessage("GetHurt", 15);
        Keys("");
        Assert.Equal(0.80f, Hud.imageRoleHPBar.fillAmount, 2);
        Assert.Equal(0.85f, Hud.imageHomeHPBar.fillAmount, 3);
        // From 0.80, healing 5 a second needs 4 seconds, 200 frames, so 250 leave the bar full.
        Keys("J", "250");
        Assert.Equal(1f, Hud.imageRoleHPBar.fillAmount);

        // 1100 frames, 22 seconds at 5 a second, take 110 points, more than the 100 there are;
        // once dead, a hurt leaves the shell's bar as it was and arrows do not move the role.
        Keys("J", "1100");
        Assert.Equal("Dead", Role.GetComponent<Animator>().playedState);
        Role.SendMessage("GetHurt", 15);
        Keys("RightArrow 20");
        Assert.Equal(0f, X("Role"), 3);
        Assert.Equal(0.85f, Hud.imageHomeHPBar.fillAmount, 3);
    }

    [Fact]
    public void LeavingTheRainSwitchStartsAStormUntilTheStopSwitch()
    {
        Start();
        // From 9.5, 80 frames at 1.5 carry the role about 2.4 units, past the rain switch, and the
        // storm has already cost health.
        Place(9.5f);
        Keys("RightArrow 80");
        float wet = Hud.imageRoleHPBar.fillAmount;
        Assert.True(wet < 1);
        Keys("50");
        // In the shell: 5 healed and 12.5 lost a second.
        Assert.Equal(wet - 0.075f, Hud.imageRoleHPBar.fillAmount, 0.005);
        // Out of the shell in the storm, one second costs 0.2 of the fill.
        Keys("J", "50");
        Assert.Equal(wet - 0.075f - 0.2f, Hud.imageRoleHPBar.fillAmount, 0.005);

        // J takes the shell back where it was dropped; from 17.2, 50 frames at 1.5 cross the stop
        // switch, after which a dry second in the shell only heals, 5 points.
        Keys("J");
        Place(17.2f);
        Keys("RightArrow 50");
        float dry = Hud.imageRoleHPBar.fillAmount;
        Keys("50");
        Assert.Equal(dry + 0.05f, Hud.imageRoleHPBar.fillAmount, 0.005);
    }

    [Fact]
    public void CameraFollowsTheRolesXOnly()
    {
        Start();
        // Space at the end keeps the role in the air, so a camera y of 1 shows that height is not
        // followed.
        Keys("J", "RightArrow 30", "Space 20");
        var camera = GameObject.Find("Main Camera").transform.position;
        Assert.Equal(X("Role"), camera.x);
        Assert.Equal(1, camera.y);
        Assert.Equal(-10, camera.z);
    }

    [Fact]
    public void HudBarsShowRoleAndShellHealth()
    {
        Start();
        // In the shell the 60 lowers the shell's bar to 0.4; out of it the 75 lowers the role's to
        // 0.25, and one frame's drain stays within the tolerance.
        Role.SendMessage("GetHurt", 60);
        Keys("J");
        Role.SendMessage("GetHurt", 75);
        Keys("");
        Assert.Equal(0.4f, Hud.imageHomeHPBar.fillAmount, 3);
        Assert.Equal(0.25f, Hud.imageRoleHPBar.fillAmount, 2);
    }

    [Fact]
    public void HintsFadeInHoldAndFadeOutFromPAndFromTheirTriggers()
    {
        Start();
        var image = Hud.imageHint1;
        Assert.False(image.gameObject.activeSelf);
        // 24 frames of fade-in give about half opacity on image and text; 125 more hold it fully
        // shown, and 50 after that fade it to 0.
        Keys("P", "24");
        Assert.True(image.gameObject.activeSelf);
        Assert.Equal(0.5f, image.color.a, 1);
        Assert.Equal(0.5f, Hud.textHint1.color.a, 1);
        Keys("125");
        Assert.Equal(1f, image.color.a);
        Keys("50");
        Assert.Equal(0f, image.color.a);

        // From 7.5, walking right meets the second hint's trigger but not the third's.
        Place(7.5f);
        Keys("RightArrow 80");
        Assert.True(Hud.imageHint2.gameObject.activeSelf);
        Assert.False(Hud.imageHint3.gameObject.activeSelf);
    }
}

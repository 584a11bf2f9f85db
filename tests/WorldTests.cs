/*
 * Checks the world around the role through the same Scene helpers: an enemy's patrol, chase and
 * return, enemies striking the dropped shell, the checkpoint that R returns to, the
 * Timelinecontrol switches and the low-health timeline read through their PlayableDirector time,
 * and the post-processing profile after postprocesscontrol's settings are written. Expected values
 * again take 50 frames to a second, and every test begins with Scene.Start.
 */
using GGJ19;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.PostProcessing;
using Xunit;
using static Scene;

/// <summary>Jobs 12 to 16: enemies, checkpoint and respawn, timeline switches, the low-health effect, post-processing.</summary>
public class WorldTests
{
    [Fact]
    public void PatrollingEnemyTurnsBackAtTheEndOfItsRange()
    {
        Start();
        // Enemy0 starts at 13 and patrols at 0.5 a second, so 100 frames, two seconds, bring it to
        // 14.
        Keys("100");
        Assert.Equal(14f, X("Enemy0"), 1);
        // 502 frames in all, about ten seconds, reach the range's end 5 past the start; one second
        // later it has come back 0.5 and faces the other way, turned 180 about y.
        Keys("402");
        float end = X("Enemy0");
        Assert.Equal(13 + 5f, end, 1);
        Keys("50");
        Assert.True(X("Enemy0") < end - 0.4f);
        Assert.Equal(180, GameObject.Find("Enemy0").transform.localEulerAngles.y);
    }

    [Fact]
    public void EnemyChasesASeenRoleHurtsItOnceAndGoesBack()
    {
        Start();
        Keys("J");
        // Seen 5 away, inside its perception radius of 10.
        Place(25);
        // Within 5 frames Enemy2, starting at 30, has already moved toward the role.
        Keys("5");
        Assert.True(X("Enemy2") < 29.8f);
        // Expected fill: 1 - 0.15 - 0.50 = 0.35, less about 0.04 drained over 40 frames, near
        // 0.31, with Enemy2's collider gone after its hit.
        Keys("35");
        // Out of the shell: 15, and 50 once, to the role.
        Assert.Null(GameObject.Find("Enemy2").GetComponent<Collider2D>());
        Assert.InRange(Hud.imageRoleHPBar.fillAmount, 0.3f, 0.35f);
        Assert.Equal(1f, Hud.imageHomeHPBar.fillAmount);
        // After the hit it goes back to its start, though the other enemies have not hit.
        Keys("8");
        Assert.True(X("Enemy2") > 28.5f);
        // Out of view, it waits near there.
        Place(0);
        Keys("100");
        Assert.InRange(X("Enemy2"), 28.5f, 30);
    }

    [Fact]
    public void EnemyAtTheShellLowersItsHealthOnEntryAndEveryFiftyFrames()
    {
        Start();
        // The shell is dropped at 16 and the role walks 2.4 away; 171 frames pass with the shell
        // untouched, the first 15-point hit comes within the next 30, and another 50 frames later.
        Place(16);
        Keys("J", "RightArrow 30", "140");
        Assert.Equal(1f, Hud.imageHomeHPBar.fillAmount);
        Keys("30");
        Assert.Equal(0.85f, Hud.imageHomeHPBar.fillAmount, 3);
        Keys("50");
        Assert.Equal(0.70f, Hud.imageHomeHPBar.fillAmount, 3);
    }

    [Fact]
    public void UnseenEnemiesSwayOrWaitNearTheirStart()
    {
        Start();
        // After two seconds the unseen Enemy1 and Enemy2 are tilted about z yet still at 22 and
        // 30.
        Keys("100");
        Assert.NotEqual(0, GameObject.Find("Enemy1").transform.localEulerAngles.z);
        Assert.NotEqual(0, GameObject.Find("Enemy2").transform.localEulerAngles.z);
        Assert.Equal(22f, X("Enemy1"), 0);
        Assert.Equal(30f, X("Enemy2"), 1);
    }

    [Fact]
    public void RRespawnsAtTheCheckpointOnlyOnceAnIntactRoleTouchedIt()
    {
        Start();
        // Before the checkpoint at 4 is touched, R moves nothing: 30 frames at 1.5 reach only x
        // 0.9.
        Keys("RightArrow 30", "R");
        float before = X("Role");
        Keys("R", "");
        Assert.Equal(before, X("Role"));

        // 150 frames in the shell reach x 5.4, past the checkpoint; after the shell is dropped and
        // the role walks on, R brings it back at the checkpoint inside its shell, with health full
        // one frame later.
        Keys("RightArrow 150", "J", "RightArrow 30", "R");
        Assert.Equal(new Vector3(4, 0.885f, 0), Role.transform.position);
        Assert.Null(GameObject.FindGameObjectWithTag("Home"));
        Assert.Equal(1.5f, Controller.moveSpeed);
        Assert.Equal("Standby_Shell", Role.GetComponent<Animator>().playedState);
        Keys("");
        Assert.Equal(1f, Hud.imageRoleHPBar.fillAmount);
    }

    [Fact]
    public void CheckpointTouchedOutOfTheShellSavesNothing()
    {
        Start();
        // Here the role crosses x 4 without its shell, 100 frames at 4 reaching about 8, so R
        // afterwards does nothing.
        Keys("J", "RightArrow 100", "R");
        float before = X("Role");
        Keys("R", "");
        Assert.Equal(before, X("Role"));
    }

    [Fact]
    public void SwitchPlaysForwardThenRewindsOnTheNextEntry()
    {
        Start();
        var control = GameObject.Find("Switch").GetComponent<Timelinecontrol>();
        var director = control.GetComponent<PlayableDirector>();
        // 25 frames advance the director by 0.5; 30 more would give 1.1, yet time reads 1.
        Place(6);
        Keys("25");
        Assert.Equal(0.5, director.time, 1);
        Assert.Same(control.pics[1], control.GetComponent<SpriteRenderer>().sprite);
        Keys("30");
        Assert.Equal(1, director.time);
        Assert.True(control.switchpos);

        // Leaving for one frame and entering again runs the switch backwards: 60 frames take time
        // back to 0 and the first picture returns.
        Place(0);
        Keys("");
        Place(6);
        Keys("60");
        Assert.Equal(0, director.time);
        Assert.Same(control.pics[0], control.GetComponent<SpriteRenderer>().sprite);
    }

    [Fact]
    public void PlayOnceSwitchDoesNotRewind()
    {
        Start();
        var control = GameObject.Find("Switch2").GetComponent<Timelinecontrol>();
        Place(25);
        Keys("60");
        Place(0);
        Keys("");
        Place(25);
        Keys("60");
        // Neither the second entry nor 60 frames after switchonce move time off 1.
        control.switchonce();
        Keys("60");
        Assert.Equal(1, control.GetComponent<PlayableDirector>().time);
    }

    [Fact]
    public void LowHealthFiresTheTimelineBelowTheThresholdAndBackAbove()
    {
        Start();
        var director = GameObject.Find("LowHealthEffect").GetComponent<PlayableDirector>();
        Keys("J");
        // 75 points taken out of the shell leave a fill of 0.25, below the threshold, and 60
        // frames run the effect's timeline to 1; back in the shell, holding K for two seconds
        // heals past the threshold and returns it to 0.
        Role.SendMessage("GetHurt", 75);
        Keys("60");
        Assert.Equal(1, director.time);
        Keys("J", "K 100");
        Assert.Equal(0, director.time);
        Assert.False(GameObject.Find("LowHealthEffect").GetComponent<healthloweffects>().stage);
    }

    [Fact]
    public void PostProcessingProfileHoldsTheWrittenSettings()
    {
        Start();
        var camera = GameObject.Find("Main Camera");
        // The intensity written on the control component reaches the profile after one frame; the
        // other three values are checked as they stand.
        camera.GetComponent<postprocesscontrol>().bloomintensity = 0.3f;
        Keys("");
        var profile = camera.GetComponent<PostProcessingBehaviour>().profile;
        Assert.Equal(0.3f, profile.bloom.settings.bloom.intensity);
        Assert.Equal(1f, profile.bloom.settings.bloom.threshold);
        Assert.Equal(0.4f, profile.vignette.settings.intensity);
        Assert.Equal(Color.red, profile.vignette.settings.color);
    }
}

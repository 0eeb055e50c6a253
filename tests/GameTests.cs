/*
 * Runs the game headless through Program's Boot and Play and checks the resulting scenes,
 * positions, animator bools and printed text. Each test begins with Level, which boots, presses
 * space on the title to reach nivel1, and then sends Console output to a StringWriter so later
 * prints can be searched. Play strings use Program.Play's format of keys followed by an optional
 * frame count, and each frame is 0.02 s.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Program;

// One class: the stand-in's state is static, so these run one at a time.
public class GameTests
{
    static string Scene => SceneManager.GetActiveScene().name;

    /// <summary>
    /// SingleOrDefault throws if two objects share the name, so a second live bullet would fail the
    /// test here.
    /// </summary>
    static GameObject Find(string name) => SceneManager.GetActiveScene().GetRootGameObjects().SingleOrDefault(o => o.name == name);

    // Leaves the title for nivel1, and catches what is printed from then on.
    static StringWriter Level()
    {
        Boot();
        Play(" ");
        var output = new StringWriter();
        Console.SetOut(output);
        return output;
    }

    [Fact]
    public void TitleStartsOrCloses()
    {
        var output = Level();
        Assert.Equal("nivel1", Scene);
        Boot();
        Play("c");
        Assert.Contains("cerro", output.ToString());
        Assert.False(Application.isPlaying);
    }

    [Fact]
    public void JohnRunsAndTurns()
    {
        Level();
        var john = Find("john");
        Play("d10");
        Assert.Equal(0.2f, john.transform.position.x, 0.001f);
        Assert.True(john.GetComponent<Animator>().bools["runing"]);
        Play("a");
        Assert.Equal(-1, john.transform.localScale.x);
        Play("");
        Assert.False(john.GetComponent<Animator>().bools["runing"]);
    }

    [Fact]
    public void JohnJumpsOnlyFromTheGround()
    {
        Level();
        var john = Find("john").transform;
        Play("w");
        // Pressing w again while airborne must not add a second jump, which keeps the height
        // between 0.4 and 0.6.
        Play("w10");
        Assert.InRange(john.position.y, 0.4f, 0.6f);
        Play("40");
        Assert.Equal(0.08f, john.position.y, 0.001f);
    }

    [Fact]
    public void JohnShootsTheWayHeFacesAtMostEveryQuarterSecond()
    {
        var output = Level();
        Play("a15");
        Play(" ");
        Play(" 11");
        Assert.Contains("sound shot", output.ToString());
        // The expected x adds john's -0.3 after 15 frames walking left, the -0.15 start offset,
        // and 0.44 for 11 frames at speed 2, giving -0.89; the space pressed 0.02 s after the
        // first shot fires nothing.
        Assert.Equal(-0.3f - 0.15f - 2 * 0.02f * 11, Find("bullet").transform.position.x, 0.001f);
    }

    [Fact]
    public void BulletsHitAndTheEnemyFallsOnTheThird()
    {
        Level();
        Play("15");
        Play(" 15");
        Play(" 60");
        Assert.NotNull(Find("enemy"));
        Play(" 60");
        Assert.Null(Find("enemy"));
        Assert.Null(Find("bullet"));
    }

    [Fact]
    public void EnemyTurnsToJohnAndShootsWithinOneUnit()
    {
        Level();
        var enemy = Find("enemy");
        // John starts at 0, 1.5 from the enemy and out of range; d30 moves him to 0.6, which is
        // 0.9 away, and d60 later takes him to 1.8, past the enemy, so it turns right.
        Play("60");
        Assert.Null(Find("bullet"));
        Play("d30");
        var shots = 0;
        for (int i = 0; i < 100; i++)
        {
            Play("");
            shots += enemy.GetComponent<Animator>().bools["shooting"] ? 1 : 0;
        }
        Assert.InRange(shots, 2, 3);
        Assert.Equal(-1, enemy.transform.localScale.x);
        Play("d60");
        Assert.Equal(1, enemy.transform.localScale.x);
    }

    [Fact]
    public void EachHitTakesTheLastLifeAndTheLastEndsTheLevel()
    {
        var output = Level();
        var animator = Find("john").GetComponent<Animator>();
        Play("d30");
        for (int i = 0; i < 200 && Find("life4") != null; i++)
        {
            Play("");
        }
        Assert.NotNull(Find("life3"));
        Assert.Contains("sound hurt", output.ToString());
        Play("");
        Assert.True(animator.bools["hurt"]);
        Play("");
        Assert.False(animator.bools["hurt"]);
        Play("300");
        Assert.Equal("titulo", Scene);
    }

    [Fact]
    public void CameraFollowsJohn()
    {
        Level();
        Play("a20");
        Play("");
        Assert.Equal(Find("john").transform.position, Find("camera").transform.position);
    }

    [Fact]
    public void ExitsLeadToTheNextLevelAndTheEnd()
    {
        Level();
        // At one unit a second, 120 frames bring john to 2.4, inside the exit trigger whose left
        // edge is at 2.4; the next level rebuilds him back at 0.
        Play("d120");
        Assert.Equal("nivel2", Scene);
        Play("d120");
        Assert.Equal("fin", Scene);
    }

    [Fact]
    public void FallingOffTheEdgeGoesBackToTheTitle()
    {
        Level();
        // After 100 frames walking left, john is past the ground's left end at -1 and falls into
        // caidas.
        Play("a100");
        Assert.Equal("titulo", Scene);
    }
}

using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Program;

// One class: the stand-in's state is static, so these run one at a time.
public class GameTests
{
    static string Scene => SceneManager.GetActiveScene().name;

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
}

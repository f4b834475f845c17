/*
 * Loads the menu, build index 0, and checks that play opens a 100-tile game within two frames and
 * that exit requests quitting.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void PlayOpensTheGameAndExitQuits()
    {
        Play.Load(0);
        Program.Press("play");
        Play.Wait(2 * Play.Step);
        Assert.True(GameManager.instance);
        Assert.Equal(100, GameManager.instance.TileCount);

        Play.Load(0);
        Program.Press("exit");
        Assert.True(Application.quitRequested);
    }
}

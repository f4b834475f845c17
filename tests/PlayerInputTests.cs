/*
 * Checks player input in a running level: the ability buttons, the hover highlight and a click
 * that applies the active ability. Buttons are pressed by name through Program.Press and read back
 * through Scenes.buttons, whose first three are the ability buttons.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayerInputTests
{
    [Fact]
    public void AbilityButtonsChooseTheTypeLeaveThePressedOneDisabledAndCoolDown()
    {
        GameManager manager = Play.Game(level => { });
        Program.Press("fertile");
        Assert.Equal(TileType.Fertile, manager.GetTileType());
        // Pressing fertile disables its own button and enables the first one, which was disabled.
        Assert.Equal(new[] { true, false, true }, Scenes.buttons.Take(3).Select(b => b.interactable));
        Image cooldown = Scenes.buttons[1].GetComponentInChildren<Image>();
        Play.Wait(0.5f);
        // Half a second into the cooldown the fill is between 0.7 and 0.8; by 2.1 s the cooldown
        // image is switched off.
        Assert.InRange(cooldown.fillAmount, 0.7f, 0.8f);
        Play.Wait(1.6f);
        Assert.False(cooldown.enabled);

        Program.Press("scorch");
        Assert.Equal(TileType.Scorched, manager.GetTileType());
        Program.Press("seed");
        Assert.Equal(TileType.Green, manager.GetTileType());
        Assert.Equal(new[] { false, true, true }, Scenes.buttons.Take(3).Select(b => b.interactable));
    }

    [Fact]
    public void HoverHighlightsTheTileUnderTheMouseUntilItMovesOff()
    {
        Play.Game(level => { });
        // Moving the mouse without clicking is enough for the hover to show on the next frame.
        Input.mousePosition = new Vector3(4, 5, 0);
        Play.Wait(Play.Step);
        Transform tile = Play.At<Transform>(4, 5);
        Assert.False(tile.GetChild(0).gameObject.activeSelf);
        Assert.True(tile.GetChild(1).gameObject.activeSelf);
        Input.mousePosition = new Vector3(50, 50, 0);
        Play.Wait(Play.Step);
        Assert.True(tile.GetChild(0).gameObject.activeSelf);
        Assert.False(tile.GetChild(1).gameObject.activeSelf);
    }

    // A refused change costs nothing, an unaffordable click or a type with no cost does nothing.
    [Fact]
    public void AClickAppliesTheActiveAbilityAndPaysOnlyForAChange()
    {
        GameManager manager = Play.Game(level =>
        {
            level.startingFertilityPct = 1;
            level.growthRate = level.scorchTickTime = level.plagueTickTime = 1000;
        });
        AudioSource audio = manager.GetComponent<AudioSource>();
        Program.Press("fertile");
        // Fertile onto an already fertile tile is refused, so nothing is spent, yet the click
        // still plays pop and ends FirstMove.
        Play.Click(0, 0);
        Assert.Equal(100, manager.TotalMoney);
        Assert.Equal("pop", audio.played.Single().name);
        Assert.False(manager.FirstMove);

        Program.Press("seed");
        Play.Click(0, 0);
        Assert.Equal(TileType.Green, Play.Tile(0, 0).currentType);
        // Seeding costs 100, leaving 0, so the next click on (1, 0) can't be paid for.
        Assert.Equal(0, manager.TotalMoney);
        Play.Click(1, 0);
        manager.AddMoney(1000);
        manager.SetTileType(TileType.Plague);
        Play.Click(1, 0);
        Assert.Equal(TileType.Fertile, Play.Tile(1, 0).currentType);
        Assert.Equal(3, audio.played.Count);
    }
}

/*
 * Plays whole levels and checks GameManager: the grid built from the level properties, the scorch
 * and plague ticks that start after the first move, the win and lose dialogs, and the retry, next
 * and exit buttons. Each test sets properties through Play.Game before the level's first frame,
 * reads private fields with Play.Get, and finds tile (x, y) under screen point (x, y).
 */
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

public class GameManagerTests
{
    [Fact]
    public void LevelStartMakesTheGridWithEdgeNeighboursAndFloorOfTheFertileShare()
    {
        GameManager manager = Play.Game(level => level.xSize = level.ySize = 3);
        GridCreator grid = Play.Get<GridCreator>(manager, "gridCreator");

        // With default properties the 9 tiles split into 4 fertile and 5 arid.
        Assert.Equal(4, grid.CountTileType(TileType.Fertile));
        Assert.Equal(5, grid.CountTileType(TileType.Arid));
        Assert.Equal(9, grid.PickRandomTiles(100).Distinct().Count());
        Growth middle = Play.Tile(1, 1);
        // Neighbours are listed left, right, below, above; an edge tile has 3 and a corner 2.
        Assert.Equal(new[] { Play.Tile(0, 1), Play.Tile(2, 1), Play.Tile(1, 0), Play.Tile(1, 2) }, middle.neighbours);
        Assert.Equal(3, Play.Tile(0, 1).neighbours.Count);
        Assert.Equal(2, Play.Tile(2, 2).neighbours.Count);
        Assert.Equal("$100", Play.Get<TextMeshProUGUI>(manager, "money").text);
        Assert.Equal(TileType.Green, manager.GetTileType());
        // Of the three ability buttons only the first, for the active Green type, is disabled.
        Assert.Equal(new[] { false, true, true }, Scenes.buttons.Take(3).Select(b => b.interactable));
        Assert.False(Play.Get<GameObject>(manager, "gameOver").activeSelf);
    }

    [Fact]
    public void AfterTheFirstMoveScorchAndPlagueStrikeEachTick()
    {
        GameManager manager = Play.Game(level =>
        {
            level.scorchTilesPerTick = 2;
            level.scorchTickTime = 1;
            level.plagueTilesPerTick = 3;
            level.plagueTickTime = 1.5f;
            level.plagueRate = 1000;
        });
        GridCreator grid = Play.Get<GridCreator>(manager, "gridCreator");
        Play.Wait(2);
        Assert.Equal(0, grid.CountTileType(TileType.Scorched) + manager.PlagueCount);

        manager.FirstMove = false;
        // Frames are 0.05 s, so 0.95 s is 19 frames, just before the first 1 s scorch tick; 0.1 s
        // more reaches 1.05 s and two tiles burn, while plague's 1.5 s tick is still ahead.
        Play.Wait(0.95f);
        Assert.Equal(0, grid.CountTileType(TileType.Scorched));
        Play.Wait(0.1f);
        Assert.Equal(2, grid.CountTileType(TileType.Scorched));
        Assert.Equal(0, manager.PlagueCount);
        Play.Wait(0.8f);
        // By 1.85 s plague's first tick has struck; with plagueRate 1000 the count stays within
        // the 3 picked tiles.
        Assert.InRange(manager.PlagueCount, 1, 3);
    }

    [Fact]
    public void WinAndLoseShowTheirDialogAndStopTheHazards()
    {
        GameManager manager = Play.Game(level =>
        {
            level.xSize = level.ySize = 2;
            level.startingFertilityPct = 1;
            level.greenWinPercentage = 0.5f;
            level.growthRate = 1000;
            level.scorchTickTime = 0.5f;
        });
        // The click seeds (0, 0) with the default Green ability: 1 green of 4 is under the 0.5 win
        // share.
        Play.Click(0, 0);
        Assert.False(Play.Get<GameObject>(manager, "gameOver").activeSelf);
        // 2 of 4 green meets 0.5 exactly, so reaching the share wins.
        Play.Tile(1, 1).ChangeTileType(TileType.Green);
        Assert.Equal("Level 1 complete! The land is green again. next", Dialog(manager));
        Play.Wait(1);
        Assert.Equal(0, Play.Get<GridCreator>(manager, "gridCreator").CountTileType(TileType.Scorched));

        manager = Play.Game(level =>
        {
            level.xSize = level.ySize = 2;
            level.plagueWinPercentage = 0.5f;
        });
        Play.Tile(0, 0).ChangeTileType(TileType.Plague);
        Play.Tile(1, 1).ChangeTileType(TileType.Plague);
        Assert.Equal("Game Over The plague took the land. retry", Dialog(manager));
    }

    [Fact]
    public void RetryRebuildsTheLevelNextPlaysTheNextLevelsPropertiesUpToTheLastAndExitReturnsToTheMenu()
    {
        GameManager manager = Play.Game(level => level.plagueWinPercentage = 0.01f);
        Growth old = Play.Tile(0, 0);
        old.ChangeTileType(TileType.Plague);
        manager.AddMoney(50);
        Program.Press("retry");
        Play.Wait(Play.Step);
        Assert.False(old);
        Assert.Equal(100, manager.TotalMoney);
        Assert.Equal(0, manager.PlagueCount);
        Assert.Equal(50, Play.Get<GridCreator>(manager, "gridCreator").CountTileType(TileType.Fertile));
        Assert.False(Play.Get<GameObject>(manager, "gameOver").activeSelf);

        manager.GameOver(true);
        Program.Press("next");
        // Next moves on to a 144-tile level, and calling NextLevel again stays there, as it is the
        // last.
        Assert.Equal(144, manager.TileCount);
        manager.NextLevel();
        Assert.Equal(144, manager.TileCount);

        manager.GameOver(false);
        Program.Press("exit");
        Play.Wait(Play.Step);
        Assert.False(GameManager.instance);
        Assert.Equal(new[] { "play", "exit" }, Scenes.buttons.Select(b => b.gameObject.name));
    }

    // The dialog's title, one-liner and shown buttons.
    static string Dialog(GameManager manager)
    {
        // Skips the three ability buttons and drops exit, so only the dialog's own choice, next or
        // retry, is left.
        return Play.Get<TextMeshProUGUI>(manager, "dialogTitle").text + " " + Play.Get<TextMeshProUGUI>(manager, "oneLinerText").text + " "
            + string.Join(" ", Scenes.buttons.Where(b => b.gameObject.activeInHierarchy).Skip(3).Select(b => b.gameObject.name).Where(n => n != "exit"));
    }
}

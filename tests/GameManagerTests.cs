using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

public class GameManagerTests
{
    [Fact]
    public void LevelStartMakesTheGridWithEdgeNeighboursAndFloorOfTheFertileShare()
    {
        Play.Load(1);
        GameProperties level = GameManager.instance.gameProperties;
        level.xSize = level.ySize = 3;
        Play.Wait(Play.Step);
        GameManager manager = GameManager.instance;
        GridCreator grid = Play.Get<GridCreator>(manager, "gridCreator");

        Assert.Equal(4, grid.CountTileType(TileType.Fertile));
        Assert.Equal(5, grid.CountTileType(TileType.Arid));
        Assert.Equal(9, grid.PickRandomTiles(100).Distinct().Count());
        Growth middle = Play.At<Growth>(1, 1);
        Assert.Equal(new[] { Play.At<Growth>(0, 1), Play.At<Growth>(2, 1), Play.At<Growth>(1, 0), Play.At<Growth>(1, 2) }, middle.neighbours);
        Assert.Equal(3, Play.At<Growth>(0, 1).neighbours.Count);
        Assert.Equal(2, Play.At<Growth>(2, 2).neighbours.Count);
        Assert.Equal("$100", Play.Get<TextMeshProUGUI>(manager, "money").text);
        Assert.Equal(TileType.Green, manager.GetTileType());
        Assert.Equal(new[] { false, true, true }, Scenes.buttons.Take(3).Select(b => b.interactable));
        Assert.False(Play.Get<GameObject>(manager, "gameOver").activeSelf);
    }

    [Fact]
    public void ExitReturnsToTheMenu()
    {
        Play.Load(1);
        GameManager.instance.gameProperties.plagueWinPercentage = 0.01f;
        Play.Wait(Play.Step);
        Play.At<Growth>(0, 0).ChangeTileType(TileType.Plague);

        Program.Press("exit");
        Play.Wait(Play.Step);
        Assert.False(GameManager.instance);
        Assert.Equal(new[] { "play", "exit" }, Scenes.buttons.Select(b => b.gameObject.name));
    }
}

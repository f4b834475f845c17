using System.Linq;
using UnityEngine;
using Xunit;

public class GrowthTests
{
    [Fact]
    public void ScorchAbilityScorchesAnyTileButGreenAndTheTileRegeneratesToArid()
    {
        GameManager manager = Play.Game(level =>
        {
            level.startingMoney = 1000;
            level.startingFertilityPct = 1;
            level.regenerationTime = 1;
            level.growthRate = level.scorchTickTime = level.plagueTickTime = 1000;
        });
        Play.Click(0, 0);
        Program.Press("scorch");
        Play.Click(0, 0);
        Assert.Equal(TileType.Green, Play.Tile(0, 0).currentType);
        Assert.Equal(900, manager.TotalMoney);

        Play.Click(1, 0);
        Growth tile = Play.Tile(1, 0);
        Assert.Equal(TileType.Scorched, tile.currentType);
        Assert.Equal(400, manager.TotalMoney);
        Play.Wait(1.3f);
        Assert.Equal(TileType.Scorched, tile.currentType);
        Play.Wait(1);
        Assert.Equal(TileType.Arid, tile.currentType);
    }
}

/*
 * Checks single tiles: which type changes each accepts, what a change costs and shows, how green
 * and plague spread, how scorched land regenerates, how plague pays and how neighbours are
 * highlighted. Each test starts a level through Play.Game and picks tile (x, y) under screen point
 * (x, y).
 */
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
            // Values of 1000 keep growth and the scorch and plague ticks from firing during the
            // test.
            level.growthRate = level.scorchTickTime = level.plagueTickTime = 1000;
        });
        // The default Green ability seeds (0, 0) for 100, so scorch is then tried on a green tile.
        Play.Click(0, 0);
        Program.Press("scorch");
        Play.Click(0, 0);
        Assert.Equal(TileType.Green, Play.Tile(0, 0).currentType);
        Assert.Equal(900, manager.TotalMoney);

        Play.Click(1, 0);
        Growth tile = Play.Tile(1, 0);
        Assert.Equal(TileType.Scorched, tile.currentType);
        // The refused scorch on green cost nothing; this one cost 500, taking 900 down to 400.
        Assert.Equal(400, manager.TotalMoney);
        // With regenerationTime 1, the tile is still scorched 1.3 s in and arid by 2.3 s.
        Play.Wait(1.3f);
        Assert.Equal(TileType.Scorched, tile.currentType);
        Play.Wait(1);
        Assert.Equal(TileType.Arid, tile.currentType);
    }

    [Fact]
    public void GreenFadesInItsTextureGrowsATreeAndIsCounted()
    {
        GameManager manager = Play.Game(level => level.startingFertilityPct = 1);
        Growth tile = Play.Tile(2, 2);
        tile.ChangeTileType(TileType.Green);
        GameObject tree = Play.Get<GameObject>(tile, "activeExtra");
        Assert.Equal("tree", tree.name);
        // The tree stands at world (2, 0, 2): tile (x, y) lies at x and z.
        Assert.Equal("(2, 0, 2)", tree.transform.position.ToString());
        Assert.Equal("grow", manager.GetComponent<AudioSource>().played.Last().name);
        Assert.Equal(1, manager.GreenCount);

        Play.Wait(manager.gameProperties.textureFadeInSeconds);
        // After the fade, the texture weight has moved from _Tex1 to _Tex2, and the other two stay
        // at 0.
        MaterialPropertyBlock block = new MaterialPropertyBlock();
        tile.transform.GetChild(0).GetComponent<MeshRenderer>().GetPropertyBlock(block);
        Assert.InRange(block.GetFloat("_Tex1"), 0f, 0.2f);
        Assert.InRange(block.GetFloat("_Tex2"), 0.8f, 1f);
        Assert.Equal(0, block.GetFloat("_Tex3") + block.GetFloat("_Tex4"));
    }

    [Fact]
    public void TheOldDecorationShrinksAndRemovesItself()
    {
        GameManager manager = Play.Game(level => level.plagueRate = 1000);
        Growth tile = Play.Tile(2, 2);
        tile.ChangeTileType(TileType.Plague);
        GameObject plague = Play.Get<GameObject>(tile, "activeExtra");
        Assert.Equal(1, manager.PlagueCount);

        tile.ChangeTileType(TileType.Scorched);
        // Leaving plague fires the decoration's Shrink trigger and drops PlagueCount at once; one
        // frame later the object is gone.
        Assert.Equal(new[] { Animator.StringToHash("Shrink") }, plague.GetComponent<Animator>().triggers);
        Assert.Equal(0, manager.PlagueCount);
        Play.Wait(Play.Step);
        Assert.False(plague);
    }

    // Arid to Fertile or Plague, Fertile to Green or Plague, any type but Green to Scorched.
    [Fact]
    public void ChangesFollowTheTransitionRules()
    {
        Play.Game(level => level.startingFertilityPct = 0);
        // Each path is applied to fresh tiles, one per TileType, before the target is tried;
        // starting fertility 0 makes every tile arid.
        TileType[][] paths = { new TileType[0], new[] { TileType.Fertile }, new[] { TileType.Fertile, TileType.Green }, new[] { TileType.Plague }, new[] { TileType.Scorched } };
        string changed = "";
        int i = 0;
        foreach (TileType[] path in paths)
        {
            foreach (TileType target in (TileType[])System.Enum.GetValues(typeof(TileType)))
            {
                // Post-increment gives both coordinates the old i, so i = 12 uses tile (2, 1); the
                // 25 tries fill rows 0 to 2.
                Growth tile = Play.Tile(i % 10, i++ / 10);
                foreach (TileType step in path)
                {
                    tile.ChangeTileType(step);
                }
                // A '-' marks a refused change; letters follow the enum order Arid, Fertile,
                // Green, Plague, Scorched, and Scorched onto Scorched is accepted.
                changed += tile.ChangeTileType(target) ? target.ToString()[0] : '-';
            }
            changed += " ";
        }
        Assert.Equal("-F-PS --GPS ----- ----S ----S ", changed);
    }

    // Green onto fertile only, plague onto arid and fertile, nothing onto green; scorched spreads nothing.
    [Fact]
    public void GreenAndPlagueSpreadOntoTheTilesThatAcceptThem()
    {
        GameManager manager = Play.Game(level =>
        {
            level.xSize = level.ySize = 3;
            level.startingFertilityPct = 0;
            // growthRate 0.5 greens a fertile neighbour between 0.45 s and 0.55 s;
            // plagueWinPercentage 2 can't be reached, so the level never ends.
            level.growthRate = 0.5f;
            level.plagueRate = 0.3f;
            level.plagueWinPercentage = 2;
        });
        foreach (Growth fertile in new[] { Play.Tile(0, 0), Play.Tile(0, 1), Play.Tile(2, 0) })
        {
            fertile.ChangeTileType(TileType.Fertile);
        }
        Play.Tile(0, 0).ChangeTileType(TileType.Green);
        Play.Tile(2, 2).ChangeTileType(TileType.Plague);
        Play.Wait(0.45f);
        Assert.Equal(TileType.Fertile, Play.Tile(0, 1).currentType);
        Play.Wait(0.1f);
        Assert.Equal(TileType.Green, Play.Tile(0, 1).currentType);

        Play.Wait(5);
        GridCreator grid = Play.Get<GridCreator>(manager, "gridCreator");
        // Only (0, 1) touched green, so 2 tiles are green; plague takes the other 7, (2, 0)
        // included, as it has no green neighbour.
        Assert.Equal(2, grid.CountTileType(TileType.Green));
        Assert.Equal(7, grid.CountTileType(TileType.Plague));
        Assert.Equal(7, manager.PlagueCount);
        Play.Tile(2, 2).ChangeTileType(TileType.Scorched);
        // One second later (2, 2) is still the only scorched tile, and plague has not retaken it.
        Play.Wait(1);
        Assert.Equal(1, grid.CountTileType(TileType.Scorched));
    }

    [Fact]
    public void PlagueTilesPayEachMoneyTick()
    {
        GameManager manager = Play.Game(level =>
        {
            level.startingFertilityPct = 0;
            level.plagueRate = 1000;
            level.moneyTickTime = 1;
        });
        Play.Tile(0, 0).ChangeTileType(TileType.Plague);
        Play.Tile(1, 0).ChangeTileType(TileType.Plague);
        // One tick at 1 s with 2 plague tiles adds 20 to the starting 100, 10 per tile.
        Play.Wait(1);
        Assert.Equal(120, manager.TotalMoney);
        Assert.Equal("$120", Play.Get<TMPro.TextMeshProUGUI>(manager, "money").text);
        // A refused subtraction returns false and leaves the money as it was.
        Assert.False(manager.SubtractMoney(121));
        Assert.Equal(120, manager.TotalMoney);
    }

    [Fact]
    public void RevealAndHideNeighboursSelectAndDeselectThem()
    {
        Play.Game(level => { });
        Play.Tile(1, 1).RevealNeighbours();
        // All four neighbours of (1, 1) light up, the tile itself doesn't.
        Assert.Equal(new[] { true, true, true, true, false }, new[] { Play.Tile(0, 1), Play.Tile(2, 1), Play.Tile(1, 0), Play.Tile(1, 2), Play.Tile(1, 1) }.Select(Highlighted));
        Play.Tile(1, 1).HideNeighbours();
        Assert.False(Highlighted(Play.Tile(1, 0)));
    }

    static bool Highlighted(Growth tile)
    {
        // A tile counts as highlighted when child 1 is shown in place of child 0.
        return tile.transform.GetChild(1).gameObject.activeSelf && !tile.transform.GetChild(0).gameObject.activeSelf;
    }
}

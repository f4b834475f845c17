/*
 * Asset holding one level's tunable settings. GameManager keeps a list of these and reads the
 * current one for grid size, timers, costs and win thresholds.
 */
using UnityEngine;
using System.Collections.Generic;

[CreateAssetMenu(fileName = "Game Properties")]
public class GameProperties : ScriptableObject
{
    [Header("Grid Size")]
    public int xSize = 10;
    public int ySize = 10;

    [Header("Growth Rates")]
    public float growthRate = 0.5f;
    public float plagueRate = 3f;
    [Range(0f, 1f)]
    public float startingFertilityPct = 0.5f;

    [Header("Scorch Properties")]
    public int scorchTilesPerTick = 5;
    public float scorchTickTime = 0.5f;
    /// <summary>
    /// Seconds a tile waits after becoming Scorched before its scorch texture fades.
    /// </summary>
    public float regenerationTime = 10f;

    [Header("Plague Properties")]
    public int plagueTilesPerTick = 5;
    public float plagueTickTime = 0.5f;

    [Header("Other Properties")]
    public float textureFadeInSeconds = 0.5f;
    /// <summary>
    /// Seconds between payouts from each plague tile.
    /// </summary>
    public float moneyTickTime = 2;
    public float moneyPerTick = 10;
    public float startingMoney = 100;

    [Header("Win Conditions")]
    public float plagueWinPercentage = 0.8f;
    public float greenWinPercentage = 0.8f;

    [Header("Ability Costs")]
    public float seedCost = 100;
    public float fertileCost = 20;
    public float scorchCost = 500;

    [Header("One-liners")]
    public List<string> oneLinersWin = new List<string>();
    public List<string> oneLinersLose = new List<string>();
}

/*
 * Runs one level of the tile game. It builds the grid, makes some tiles fertile, keeps the money
 * and the counts of green and plague tiles, and shows the win or lose dialog. Tiles and the grid
 * reach the one manager through the static instance field. The scorch and plague timers start only
 * after the player's first move, through the FirstMove setter. Every change to GreenCount or
 * PlagueCount rechecks the win and loss thresholds, so tiles end the game by adjusting those
 * counts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, which runs before Start creates any tiles whose Awake reads it.
    /// </summary>
    public static GameManager instance;
    /// <summary>
    /// Overwritten by startingMoney in Initialize.
    /// </summary>
    private float totalMoney = 100;
    private bool firstMove = true;
    private int currentLevel = 0;
    private TileType activeTileType = TileType.Green;
    /// <summary>
    /// Settings for the current level, replaced from levels in NextLevel. Growth caches this in its
    /// Awake.
    /// </summary>
    public GameProperties gameProperties;
    [SerializeField]
    private List<GameProperties> levels;
    [SerializeField]
    private GridCreator gridCreator;
    [SerializeField]
    private AbilityPanel abilityPanel;
    [SerializeField]
    private TextMeshProUGUI money;
    [Header("Game Dialog")]
    [SerializeField]
    private GameObject gameOver;
    [SerializeField]
    private TextMeshProUGUI dialogTitle;
    [SerializeField]
    private TextMeshProUGUI oneLinerText;
    [SerializeField]
    private Button retry, nextLevel;
    /// <summary>
    /// Handles to the two spawning loops, set in OnFirstMove.
    /// </summary>
    Coroutine scorchedRoutine, plagueRoutine;
    int greenCount, plagueCount;

    public float TotalMoney
    {
        get { return totalMoney; }
        private set { totalMoney = value; }
    }

    public int TileCount
    {
        // Number of grid cells, e.g. 10 by 10 gives 100. It is the denominator of the win
        // percentages and the range for random tile picks.
        get { return gameProperties.xSize * gameProperties.ySize; }
    }

    public bool FirstMove
    { 
        get { return firstMove; } 
        set
        {
            // Only setting false starts the timers. Setting true does not stop them; Initialize
            // stops them first.
            firstMove = value;
            if(!value)
            {
                OnFirstMove();
            }
        }
    }

    public int GreenCount
    {
        get { return greenCount; }
        // Every assignment reruns the win and loss check, even one that keeps the same value.
        set { greenCount = value; UpdateCount(); }
    }

    public int PlagueCount
    {
        get { return plagueCount; }
        set { plagueCount = value; UpdateCount(); }
    }

    [SerializeField]
    private AudioClip pop;
    [SerializeField]
    private AudioClip grow;
    [SerializeField]
    private AudioSource audioSource;

    private void Awake()
    {
        // A second manager destroys itself, so the first one stays as instance.
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
    }

    public void SetTileType(int i)
    {
        // Casts the int, so the value must match the number behind a TileType member.
        activeTileType = (TileType)i;
    }

    public void SetTileType(TileType targetType)
    {
        activeTileType = targetType;
    }

    public TileType GetTileType()
    {
        return activeTileType;
    }

    // Start is called before the first frame update
    void Start()
    {
        Initialize();
    }

    void Initialize()
    {
        // Stops the spawning loops left from a previous round. Tile routines are stopped by
        // GenerateGrid.
        StopAllCoroutines();

        GreenCount = 0;
        PlagueCount = 0;
        TotalMoney = gameProperties.startingMoney;
        activeTileType = TileType.Green;
        // Puts the button group back to seeding, matching activeTileType.
        abilityPanel.OnClickSeed();
        FirstMove = true;
        money.SetText(totalMoney.ToString("$0"));

        gridCreator.GenerateGrid(gameProperties.xSize, gameProperties.ySize);
        // e.g. 100 tiles at 0.5 gives 50 fertile tiles, rounded down.
        int fertileCount = Mathf.FloorToInt(TileCount * gameProperties.startingFertilityPct);
        // New tiles start Arid, so each picked tile accepts Fertile.
        List<Growth> fertileTiles = gridCreator.PickRandomTiles(fertileCount);
        foreach(Growth g in fertileTiles)
        {
            g.ChangeTileType(TileType.Fertile);
        }

        gameOver.SetActive(false);
    }

    public void OnFirstMove()
    {
        scorchedRoutine = StartCoroutine(DoScorchEarth());
        plagueRoutine = StartCoroutine(DoPlague());
    }

    public void Restart()
    {
        Initialize();
    }

    public void Exit()
    {
        // Loads the scene at build index 0.
        SceneManager.LoadScene(0);
    }

    public void NextLevel()
    {
        currentLevel++;
        // Past the last level, gameProperties stays unchanged and the same settings are played
        // again.
        if (currentLevel < levels.Count)
        {
            gameProperties = levels[currentLevel];
        }
        Initialize();
    }

    public void GameOver(bool success)
    {
        if (success)
        {
            dialogTitle.SetText("Level " + (currentLevel + 1) + " complete!");
            // The int form of Random.Range excludes the upper bound, so any index in the list can
            // come up.
            oneLinerText.SetText(gameProperties.oneLinersWin[Random.Range(0,gameProperties.oneLinersWin.Count)]);
            retry.gameObject.SetActive(false);
            nextLevel.gameObject.SetActive(true);
        }
        else
        {
            dialogTitle.SetText("Game Over");
            oneLinerText.SetText(gameProperties.oneLinersLose[Random.Range(0, gameProperties.oneLinersLose.Count)]);
            retry.gameObject.SetActive(true);
            nextLevel.gameObject.SetActive(false);
        }

        if(scorchedRoutine != null)
        {
            StopCoroutine(scorchedRoutine);
        }

        if (plagueRoutine != null)
        {
            StopCoroutine(plagueRoutine);
        }
        // StopAllCoroutines also ends any other routine running on this manager.
        StopAllCoroutines();
        gameOver.SetActive(true);

    }


    IEnumerator DelayGameOver(bool value)
    {
        yield return new WaitForSeconds(0.5f);
        GameOver(value);
    }

    private void UpdateCount()
    {
        float plaguePct, greenPct;
        // Percent of all tiles. For example, 80 plague tiles out of 100 gives 80, which is
        // compared with plagueWinPercentage times 100.
        plaguePct = (float)PlagueCount / TileCount * 100f;
        greenPct = (float)GreenCount / TileCount * 100f;

        // Both checks run. If both thresholds are met in one update, the win dialog is applied
        // last and replaces the lose text.
        if(plaguePct >= gameProperties.plagueWinPercentage * 100)
        {
            GameOver(false);
        }

        if(greenPct >= gameProperties.greenWinPercentage * 100)
        {
            GameOver(true);
        }
    }

    IEnumerator DoScorchEarth()
    {
        // Loops until stopped. Each tick waits scorchTickTime seconds of frame time, then tries to
        // scorch scorchTilesPerTick random tiles.
        while(true)
        {
            // (t) reaches 1 after (scorchTickTime) seconds
            for (float t = 0f, rate = 1f / gameProperties.scorchTickTime; t < 1f; t += Time.deltaTime * rate)
            {
                yield return null;
            }

            List<Growth> pickedTiles = gridCreator.PickRandomTiles(gameProperties.scorchTilesPerTick);
            foreach (Growth g in pickedTiles)
            {
                // Green tiles refuse the change, so fewer tiles than were picked may become
                // scorched.
                g.ChangeTileType(TileType.Scorched);
            }
        }
    }

    IEnumerator DoPlague()
    {
        while (true)
        {
            // (t) reaches 1 after (plagueTickTime) seconds
            for (float t = 0f, rate = 1f / gameProperties.plagueTickTime; t < 1f; t += Time.deltaTime * rate)
            {
                yield return null;
            }

            List<Growth> pickedTiles = gridCreator.PickRandomTiles(gameProperties.plagueTilesPerTick);
            foreach (Growth g in pickedTiles)
            {
                // Only Arid and Fertile tiles accept plague.
                g.ChangeTileType(TileType.Plague);
                // A random pause of up to 0.1 s between tiles staggers their change and also
                // delays the next tick.
                yield return new WaitForSeconds(Random.Range(0f, 0.1f));
            }
        }
    }

    public void AddMoney(float moneyPerTick)
    {
        totalMoney += moneyPerTick;
        money.SetText(totalMoney.ToString("$0"));
    }

    public bool SubtractMoney(float value)
    {
        // Refuses when money is short and leaves it unchanged, e.g. 80 against a cost of 100
        // returns false.
        if(TotalMoney < value)
        {
            return false;
        }
        totalMoney -= value;
        money.SetText(totalMoney.ToString("$0"));
        return true;
    }

    public void PlaySound()
    {
        // Stopping first cuts off any sound still playing from this source.
        audioSource.Stop();
        audioSource.PlayOneShot(pop);
    }

    public void PlayGrow()
    {
        audioSource.Stop();
        audioSource.PlayOneShot(grow);
    }
}

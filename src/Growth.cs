/*
 * Controls one grid tile: its TileType, the allowed changes between types, the shader blend that
 * shows each type, and the spread of green and plague to neighbours. ChangeTileType is where every
 * change goes through. It checks CanChangeType, starts the texture fade, starts a spreading loop
 * for green or plague, swaps the decoration object and adjusts GameManager's counts, which can end
 * the game. Plague tiles pay money on a timer while they stay plague, and a scorched tile turns
 * back to arid after regenerationTime. Settings are read from the manager once, in Awake.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Growth : MonoBehaviour
{
    [Header("Local References")]
    [SerializeField]
    private GameObject block;
    [HideInInspector]
    public List<Growth> neighbours = new List<Growth>();
    public TileType currentType = TileType.Arid;
    /// <summary>
    /// Type before the last change. ChangeTileType uses it to correct the counts, and
    /// DoChangeTileType uses it to fade out the fertile layer under plague.
    /// </summary>
    private TileType previousType;

    [Header("Prefabs")]
    public GameObject treeGrowthPrefab;
    public GameObject plaguePrefab;
    public GameObject scorchPrefab;

    private MaterialPropertyBlock propertyBlock;
    private MeshRenderer _renderer;
    /// <summary>
    /// Decoration spawned for green or plague without a parent. The old one gets a shrink trigger
    /// when the type changes, and it is destroyed along with the tile.
    /// </summary>
    private GameObject activeExtra;
    private IEnumerator doChangeTileType;

    private int shrinkHash, moneyHash;
    private GameProperties gameProps;

    private void Awake()
    {
        _renderer = block.GetComponent<MeshRenderer>();
        propertyBlock = new MaterialPropertyBlock();
        shrinkHash = Animator.StringToHash("Shrink");
        moneyHash = Animator.StringToHash("Money");
        // Cached once, so a tile keeps the settings that were current when it was created.
        gameProps = GameManager.instance.gameProperties;
    }

    public bool ChangeTileType(TileType targetType)
    {
        if(!CanChangeType(targetType))
        {
            return false;
        }

        previousType = currentType;
        currentType = targetType;

        switch (targetType)
        {
            case TileType.Scorched:
            case TileType.Fertile:
                // For scorch or fertile, the running fade is stopped, which also ends any
                // RegenerateScorched it is waiting on, and no spreading starts.
                if (doChangeTileType != null)
                {
                    StopCoroutine(doChangeTileType);
                }
                break;
            default:
                // An earlier loop is not stopped here. Each loop rereads currentType after its
                // wait, so it spreads whatever type the tile holds then, and it stops when it
                // finds the tile scorched.
                StartCoroutine(DoInfection());
                break;
        }
        doChangeTileType = DoChangeTileType();
        StartCoroutine(doChangeTileType);

        if (activeExtra != null)
        {
            // The old decoration is told to shrink before the reference points to a new one.
            activeExtra.GetComponent<Animator>().SetTrigger(shrinkHash);
        }

        if (currentType == TileType.Green)
        {
            activeExtra = Instantiate(treeGrowthPrefab, transform.position, Quaternion.identity);
            GameManager.instance.PlayGrow();
            // Each change to a count reruns GameManager's win and loss check.
            GameManager.instance.GreenCount += 1;
        }
        if (currentType == TileType.Plague)
        {
            activeExtra = Instantiate(plaguePrefab, transform.position, Quaternion.identity);
            StartCoroutine(PlagueTick());
            GameManager.instance.PlagueCount += 1;
        }

        if(previousType == TileType.Plague)
        {
            GameManager.instance.PlagueCount -= 1;
        }

        // CanChangeType refuses every change away from Green, so this branch is not reached
        // through ChangeTileType.
        if (previousType == TileType.Green)
        {
            GameManager.instance.GreenCount -= 1;
        }

        return true;
    }

    /// <summary>
    /// Loops by calling itself. Each round waits growthRate or plagueRate seconds, converts one
    /// random neighbour that accepts this tile's type, and then yields to a new round.
    /// </summary>
    IEnumerator DoInfection()
    {
        if(currentType == TileType.Scorched)
        {
            yield break;
        }

        float waitTime = gameProps.growthRate;
        if(currentType == TileType.Plague)
        {
            waitTime = gameProps.plagueRate;
        }

        yield return new WaitForSeconds(waitTime);
        Growth targetGrowth = GetRandomNeighbourOfDifferentType();

        // Rechecked because the type may have changed during the wait.
        if (targetGrowth != null && currentType != TileType.Scorched && currentType != TileType.Fertile)
        {
            targetGrowth.ChangeTileType(currentType);
        }

        yield return DoInfection();
    }

    /// <summary>
    /// Runs once the scorch fade ends. It waits regenerationTime, fades the scorch layer out over
    /// textureFadeInSeconds, then sets Arid directly rather than through ChangeTileType, so no
    /// counts change and no new fade starts.
    /// </summary>
    IEnumerator RegenerateScorched()
    {
        yield return new WaitForSeconds(gameProps.regenerationTime);
        float t = 0, rate = 1f / gameProps.textureFadeInSeconds;
        float val = 0;

        _renderer.GetPropertyBlock(propertyBlock);
        propertyBlock.SetFloat("_Tex1", val);
        propertyBlock.SetFloat("_Tex2", val);
        propertyBlock.SetFloat("_Tex3", val);

        while (t < 1f)
        {
            val = Mathf.Lerp(1f, 0f, t);
            propertyBlock.SetFloat("_Tex4", val);
            _renderer.SetPropertyBlock(propertyBlock);

            t += Time.deltaTime * rate;
            yield return null;
        }
        // Arid lets the tile be made fertile or plagued again.
        previousType = currentType;
        currentType = TileType.Arid;
    }

    /// <summary>
    /// Every moneyTickTime seconds while the tile is still plague, fires the money trigger and adds
    /// moneyPerTick, e.g. 10 every 2 s per plague tile. Ends at the first check that finds another
    /// type.
    /// </summary>
    IEnumerator PlagueTick()
    {
        yield return new WaitForSeconds(gameProps.moneyTickTime);

        if (currentType == TileType.Plague)
        {
            activeExtra.GetComponent<Animator>().SetTrigger(moneyHash);
            GameManager.instance.AddMoney(gameProps.moneyPerTick);
            yield return PlagueTick();
        }
        else
        {
            yield break;
        }
    }

    /// <summary>
    /// Collects the neighbours whose own CanChangeType accepts this tile's type and picks one of
    /// them at random. Returns null when there are none.
    /// </summary>
    private Growth GetRandomNeighbourOfDifferentType()
    {
        List<Growth> targets = new List<Growth>();
        foreach (Growth g in neighbours)
        {
            if (g.CanChangeType(currentType))
            {
                targets.Add(g);
            }
        }

        if (targets.Count < 1)
        {
            return null;
        }

        int idx = Random.Range(0, targets.Count);
        return targets[idx];
    }

    /// <summary>
    /// Highlights each neighbour through its Selectable, which every neighbour must have;
    /// HideNeighbours below reverses this.
    /// </summary>
    public void RevealNeighbours()
    {
        foreach (Growth g in neighbours)
        {
            g.GetComponent<Selectable>().OnSelect();
        }
    }

    public void HideNeighbours()
    {
        foreach (Growth g in neighbours)
        {
            g.GetComponent<Selectable>().OnDeselect();
        }
    }

    /// <summary>
    /// Fades the shader layers over textureFadeInSeconds. _Tex1 shows fertile, _Tex2 green, _Tex3
    /// plague and _Tex4 scorch.
    /// </summary>
    private IEnumerator DoChangeTileType()
    {
        // (t) reaches 1 after (textureFadeInSeconds) seconds
        float t = 0, rate = 1f / gameProps.textureFadeInSeconds;

        _renderer.GetPropertyBlock(propertyBlock);
        while (t < 1f)
        {
            float val = Mathf.Lerp(0f, 1f, t);
            float val2 = Mathf.Lerp(1f, 0f, t);

            // All layers are zeroed every frame, so only the current type's layers show. At t
            // 0.25, for example, a green tile has its green layer at 0.25 and its fertile layer at
            // 0.75.
            propertyBlock.SetFloat("_Tex1", 0);
            propertyBlock.SetFloat("_Tex2", 0);
            propertyBlock.SetFloat("_Tex3", 0);
            propertyBlock.SetFloat("_Tex4", 0);

            switch (currentType)
            {
                case TileType.Arid:
                    break;
                case TileType.Fertile:
                    propertyBlock.SetFloat("_Tex1", val);
                    break;
                case TileType.Green:
                    propertyBlock.SetFloat("_Tex1", val2);
                    propertyBlock.SetFloat("_Tex2", val);
                    break;
                case TileType.Plague:
                    // Plague over a fertile tile fades the fertile layer out; an arid tile has no
                    // layer to fade.
                    if(previousType == TileType.Fertile)
                    {
                        propertyBlock.SetFloat("_Tex1", val2);
                    }
                    
                    propertyBlock.SetFloat("_Tex3", val);
                    break;
                case TileType.Scorched:
                    // The scorch layer appears at full strength at once.
                    propertyBlock.SetFloat("_Tex4", 1f);
                    break;
                default:
                    break;
            }
            _renderer.SetPropertyBlock(propertyBlock);

            t += Time.deltaTime * rate;
            yield return null;
        }

        // A scorched tile regenerates once its texture has faded in.
        if(currentType == TileType.Scorched)
        {         
            yield return RegenerateScorched();
        }
    }

    /// <summary>
    /// Allowed changes are Arid to Fertile or Plague, Fertile to Green or Plague, and any type
    /// except Green to Scorched, including Scorched again. Every other pair is refused, including
    /// any change away from Green.
    /// </summary>
    private bool CanChangeType(TileType targetType)
    {
        if(currentType == TileType.Arid && targetType == TileType.Fertile)
        {
            return true;
        }
        else if(currentType == TileType.Arid && targetType == TileType.Plague)
        {
            return true;
        }
        else if(currentType == TileType.Fertile && targetType == TileType.Green)
        {
            return true;
        }
        else if (currentType == TileType.Fertile && targetType == TileType.Plague)
        {
            return true;
        }
        else if (currentType != TileType.Green && targetType == TileType.Scorched)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    private void OnDestroy()
    {
        if(activeExtra != null)
        {
            // The decoration has no parent, so it is destroyed here together with the tile.
            Destroy(activeExtra);
        }
    }
}

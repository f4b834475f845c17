/*
 * Builds a grid of tile objects spaced one unit apart on the x-z plane. It links each tile to its
 * edge neighbours and picks random distinct tiles for the manager's spawning loops. The tiles are
 * kept in a 2D array for looking up neighbours and in a flat list that CountTileType and
 * PickRandomTiles index.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GridCreator : MonoBehaviour
{
    [SerializeField]
    private GameObject tile;
    [SerializeField] 
    public Transform gridParent;

    /// <summary>
    /// Indexed [x, z] and used only while linking neighbours.
    /// </summary>
    private Growth[,] tileArray;
    /// <summary>
    /// Filled in x-major order, so the index is x * ySize + z; e.g. tile (2, 3) of a 10 by 10 grid
    /// is at 23.
    /// </summary>
    private List<Growth> allTiles;

    public void GenerateGrid(int xSize, int ySize)
    {
        // Destroy is deferred to the end of the frame, so old tiles exist until then but are no
        // longer referenced; their routines stop now, so they spread and pay nothing meanwhile.
        for(int i = gridParent.childCount - 1; i >= 0; i--)
        {
            gridParent.GetChild(i).GetComponent<Growth>().StopAllCoroutines();
            Destroy(gridParent.GetChild(i).gameObject);
        }

        allTiles = new List<Growth>();
        tileArray = new Growth[xSize, ySize];

        // Instantiate
        for(int x = 0; x < xSize; x++)
        {
            for(int z = 0; z < ySize; z++)
            {
                // The prefab must carry a Growth component.
                GameObject t = Instantiate(tile, new Vector3(x, 0, z), Quaternion.identity, gridParent);
                tileArray[x, z] = t.GetComponent<Growth>();
            }
        }

        // Neighbours
        for(int x = 0; x < xSize; x++)
        {
            for(int z = 0; z < ySize; z++)
            {
                // Neighbours are the four edge-adjacent tiles only.
                if(x-1 >= 0 && tileArray[x - 1, z] != null)
                {
                    tileArray[x, z].neighbours.Add(tileArray[x - 1, z]);
                }

                if (x + 1 < xSize && tileArray[x + 1, z] != null)
                {
                    tileArray[x, z].neighbours.Add(tileArray[x + 1, z]);
                }

                if (z - 1 >= 0 && tileArray[x, z - 1] != null)
                {
                    tileArray[x, z].neighbours.Add(tileArray[x, z - 1]);
                }

                if (z + 1 < ySize && tileArray[x, z + 1] != null)
                {
                    tileArray[x, z].neighbours.Add(tileArray[x, z + 1]);
                }

                // Added in the x-major loop, which sets the flat list's order.
                allTiles.Add(tileArray[x, z]);
            }
        }
    }

    /// <summary>
    /// Scans every tile on each call.
    /// </summary>
    public int CountTileType(TileType tileType)
    {
        int returnValue = 0;
        foreach(Growth g in allTiles)
        {
            if(tileType == g.currentType)
            {
                returnValue++;
            }
        }

        return returnValue;
    }

    public List<Growth> PickRandomTiles(int amount)
    {
        List<Growth> returnValue = new List<Growth>();
        List<int> randIdxValues = new List<int>();
        // The range comes from the manager's settings, not from allTiles.Count, so the two must
        // describe the same grid.
        int tileCount = GameManager.instance.TileCount;
        // Clamping keeps the distinct-pick loop finite; e.g. asking for 150 of 100 tiles returns
        // all 100 in random order.
        if(amount > tileCount)
        {
            amount = tileCount;
        }

        for (int i = 0; i < amount; i++)
        {
            int val = Random.Range(0, tileCount);
            // Draws again until it gets an unused index, which needs more draws as amount nears
            // tileCount.
            while (randIdxValues.Contains(val))
            {
                val = Random.Range(0, tileCount);
            }
            randIdxValues.Add(val);
        }

        for(int i = 0; i < randIdxValues.Count; i++)
        {
            returnValue.Add(allTiles[randIdxValues[i]]);
        }

        return returnValue;
    }
}

/*
 * Turns the mouse into tile actions. Each frame it raycasts from the cursor against the tile layer
 * and keeps one tile highlighted through Selectable. On a left click it applies the manager's
 * chosen TileType to that tile. Money is checked before the attempt but charged only if the tile
 * accepts the change, and the first click of a level starts the scorch and plague timers.
 */
using UnityEngine;

public class PlayerInput : MonoBehaviour
{
    [SerializeField]
    private GameManager gameManager;
    [SerializeField]
    private Camera mainCamera;
    [SerializeField]
    private LayerMask layer;

    /// <summary>
    /// Collider hit last frame. The selection changes only when the cursor reaches a different
    /// collider.
    /// </summary>
    RaycastHit prevHit;
    private Selectable currentSelection;
    float cooldown;

    void Start()
    {
        if (mainCamera == null)
        {
            mainCamera = Camera.main;
        }

        if (gameManager == null)
        {
            // Falls back to a GameManager on the same object.
            gameManager = GetComponent<GameManager>();
        }
    }

    // Update is called once per frame
    public void Update()
    {
        RaycastHit hit;
        if (Physics.Raycast(mainCamera.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity, layer))
        {
            if(hit.collider != prevHit.collider)
            {
                if(currentSelection != null)
                {
                    currentSelection.OnDeselect();
                }

                // Every object on the layer must have a Selectable.
                currentSelection = hit.collider.gameObject.GetComponent<Selectable>();
                currentSelection.OnSelect();
                prevHit = hit;
            }
        }
        else
        {
            if(currentSelection != null)
            {
                currentSelection.OnDeselect();
                currentSelection = null;
                // Cleared so the next hit counts as new, even on the same tile.
                prevHit = new RaycastHit();
            }
        }

        if(Input.GetMouseButtonDown(0))
        {
            TileType tileType = gameManager.GetTileType();
            if(currentSelection != null && IsAffordable(tileType))
            {
                gameManager.PlaySound();
                // The sound plays and the highlight is removed even when the change is refused.
                // The highlight stays off until the cursor moves to another tile.
                currentSelection.OnDeselect();
                if(currentSelection.GetComponent<Growth>().ChangeTileType(tileType))
                {
                    // Charged only on success, so seeding an arid tile costs nothing because Arid
                    // to Green is refused.
                    gameManager.SubtractMoney(GetCost(tileType));
                }

                // Any affordable click on a tile counts as the first move, even a refused one, and
                // the setter starts the timers.
                if (gameManager.FirstMove)
                {
                    gameManager.FirstMove = false;
                }
            }
        }
    }

    /// <summary>
    /// Every type not listed costs 0.
    /// </summary>
    private float GetCost(TileType targetType)
    {
        float returnValue = 0f;

        switch (targetType)
        {
            case TileType.Green:
                returnValue = gameManager.gameProperties.seedCost;
                break;
            case TileType.Fertile:
                returnValue = gameManager.gameProperties.fertileCost;
                break;
            case TileType.Scorched:
                returnValue = gameManager.gameProperties.scorchCost;
                break;
        }

        return returnValue;
    }

    /// <summary>
    /// Only seeding, fertilizing and scorching can be bought. Any other type returns false, so a
    /// click with it does nothing.
    /// </summary>
    private bool IsAffordable(TileType targetType)
    {
        bool returnValue = false;

        switch (targetType)
        {
            case TileType.Green:
                returnValue = gameManager.TotalMoney >= gameManager.gameProperties.seedCost;
                break;
            case TileType.Fertile:
                returnValue = gameManager.TotalMoney >= gameManager.gameProperties.fertileCost;
                break;
            case TileType.Scorched:
                returnValue = gameManager.TotalMoney >= gameManager.gameProperties.scorchCost;
                break;
        }

        return returnValue;
    }
}

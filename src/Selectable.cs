/*
 * Highlights a tile by swapping two objects. Selecting hides the block and shows the highlight,
 * and deselecting does the reverse.
 */
using UnityEngine;

public class Selectable : MonoBehaviour
{
    [SerializeField]
    private GameObject block;
    [SerializeField]
    private GameObject highlight;

    void Start()
    {
        
    }

    public void OnSelect()
    {
        block.SetActive(false);
        highlight.SetActive(true);
    }

    public void OnDeselect()
    {
        block.SetActive(true);
        highlight.SetActive(false);
    }
}

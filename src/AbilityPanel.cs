/*
 * Makes the three ability buttons act as one choice. Clicking one disables it to mark it as the
 * current ability and enables the other two.
 */
using UnityEngine;
using UnityEngine.UI;

public class AbilityPanel : MonoBehaviour
{
    public Button seedButton;
    public Button fertileButton;
    public Button scorchButton;

    /// <summary>
    /// GameManager also calls this when each level starts, which resets the choice to seeding.
    /// </summary>
    public void OnClickSeed()
    {
        seedButton.interactable = false;
        fertileButton.interactable = true;
        scorchButton.interactable = true;
    }

    public void OnClickFertile()
    {
        seedButton.interactable = true;
        fertileButton.interactable = false;
        scorchButton.interactable = true;
    }

    public void OnClickScorch()
    {
        seedButton.interactable = true;
        fertileButton.interactable = true;
        scorchButton.interactable = false;
    }

}

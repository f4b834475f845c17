/*
 * Disables a UI button for a fixed cooldown after a click and shows the time left as a fill that
 * drains from full to empty. OnClick starts the cooldown coroutine and disables the button, and
 * the coroutine hides the fill and enables the button again when it ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class AbilityButton : MonoBehaviour
{
    /// <summary>
    /// Seconds the button stays disabled. It is also the divisor of the fill rate.
    /// </summary>
    float cooldown = 2f;
    [SerializeField]
    Image cooldownImage;
    private Image image;
    private Button button;
    private TextMeshProUGUI text;

    // Start is called before the first frame update
    void Start()
    {
        image = GetComponent<Image>();
        button = GetComponent<Button>();
        text = GetComponentInChildren<TextMeshProUGUI>();
    }

    public void OnClick()
    {
        StartCoroutine(DoCooldown());
        button.interactable = false;
    }

    IEnumerator DoCooldown()
    {
        cooldownImage.enabled = true;
        cooldownImage.fillAmount = 1f;

        // (t) reaches 1 after (cooldown) seconds
        for (float t = 0f, rate = 1f / cooldown; t < 1f; t += Time.deltaTime * rate)
        {
            // The fill falls from 1 to 0. With a 2 s cooldown, t is 0.5 after one second, so the
            // fill is half.
            cooldownImage.fillAmount = 1 - t;
            yield return null;
        }
        
        cooldownImage.enabled = false;
        button.interactable = true;
    }
}

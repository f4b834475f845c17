// Stand-in, not TextMesh Pro: a text known by its string.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : Behaviour
    {
        public string text;

        public void SetText(string text)
        {
            this.text = text;
        }
    }
}

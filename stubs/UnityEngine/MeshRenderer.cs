// Stand-in, not Unity: a renderer that keeps the floats of its property block and draws nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class MeshRenderer : Component
    {
        MaterialPropertyBlock properties = new MaterialPropertyBlock();

        public void GetPropertyBlock(MaterialPropertyBlock dest)
        {
            dest.floats = new Dictionary<string, float>(properties.floats);
        }

        public void SetPropertyBlock(MaterialPropertyBlock properties)
        {
            this.properties.floats = new Dictionary<string, float>(properties.floats);
        }
    }
}

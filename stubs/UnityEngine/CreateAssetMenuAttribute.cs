// Stand-in, not Unity: a plain attribute.
using System;

namespace UnityEngine
{
    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
    }
}

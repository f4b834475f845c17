// Stand-in, not Unity: a plain attribute.
using System;

namespace UnityEngine
{
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }
}

// Stand-in, not Unity: a plain attribute.
using System;

namespace UnityEngine
{
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type)
        {
        }
    }
}

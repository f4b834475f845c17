// Stand-in, not Unity: a sound known by its name.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }
}

// Stand-in, not Unity: records triggers and calls the animation event that the host gave a trigger.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        // Host side: for a trigger's hash, the method that its clip calls as an animation event.
        public Dictionary<int, string> events = new Dictionary<int, string>();
        public List<int> triggers = new List<int>();

        public static int StringToHash(string name)
        {
            return name.GetHashCode();
        }

        public void SetTrigger(int id)
        {
            triggers.Add(id);
            string method;
            if (events.TryGetValue(id, out method))
            {
                foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>())
                {
                    behaviour.Call(method);
                }
            }
        }
    }
}

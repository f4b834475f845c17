// Stand-in, not Unity: a coroutine that yields this resumes once that much frame time has passed.
namespace UnityEngine
{
    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}

// Stand-in, not Unity: Quit tells the host to stop.
namespace UnityEngine
{
    public static class Application
    {
        public static bool quitRequested { get; private set; }

        public static void Quit()
        {
            quitRequested = true;
        }
    }
}

// Stand-in, not Unity: the mouse as the host sets it.
namespace UnityEngine
{
    public static class Input
    {
        public static Vector3 mousePosition { get; set; }

        // Host side: set for one frame; Host.RunFrame clears it.
        public static bool leftButtonDown;

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && leftButtonDown;
        }
    }
}

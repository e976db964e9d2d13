// Stand-in for Unity's Screen: the host sets the screen it runs on.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; set; } = 1920;
        public static float dpi { get; set; } = 96f;
    }
}

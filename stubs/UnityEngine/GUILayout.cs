// Stand-in for UnityEngine's GUILayout (no immediate-mode GUI is drawn): calls do nothing.
namespace UnityEngine
{
    public static class GUILayout
    {
        public static void Label(string text) { }
    }
}

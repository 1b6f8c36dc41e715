// Stand-in for UnityEngine's GUILayout and GUIUtility (no immediate-mode GUI is drawn): calls do nothing; the clipboard is a string the host sets.
namespace UnityEngine
{
    public static class GUILayout
    {
        public static void Label(string text) { }
    }

    public static class GUIUtility
    {
        public static string systemCopyBuffer = "";
    }
}

// Stand-in for UnityEngine's CanvasGroup (the engine is not rebuilt): the group's alpha, kept as set.
namespace UnityEngine
{
    public class CanvasGroup : Component
    {
        public float alpha = 1f;
    }
}

// Stand-in for UnityEngine.EventSystems' EventSystem (the engine is not rebuilt): only current, which an enabled EventSystem sets.
namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current;
        void OnEnable() { current = this; }
    }
}

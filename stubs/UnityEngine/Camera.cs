// Stand-in for UnityEngine's Camera (no renderer): a Behaviour with its projection settings.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        float m_Aspect;
        public float aspect { get { return m_Aspect > 0f ? m_Aspect : (float)Screen.width / Screen.height; } set { m_Aspect = value; } }
    }
}

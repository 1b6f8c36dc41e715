// Stand-in for UnityEngine's Animator and Animation (no animation system): components to be found on an object.
namespace UnityEngine
{
    public class Animator : Behaviour { }
    public class Animation : Behaviour { }
}

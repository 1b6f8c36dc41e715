// Stand-in for UnityEngine's RuntimeAnimatorController (no animator): an asset reference a Spine data asset can hold.
namespace UnityEngine
{
    public class RuntimeAnimatorController : Object { }
}

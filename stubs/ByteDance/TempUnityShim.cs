// TEMPORARY: remove when the engine core is merged
namespace UnityEngine
{
    public enum LogType { }
}

/// <summary>
/// Subclasses receive each forwarded log's condition, stack trace and level.
/// </summary>
public abstract class BuglyCallback
{
	public abstract void OnApplicationLogCallbackHandler(string condition, string stackTrace, UnityEngine.LogType type);
}

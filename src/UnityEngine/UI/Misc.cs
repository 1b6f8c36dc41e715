namespace UnityEngine.UI
{
	internal static class Misc
	{
		/// <summary>
		/// Destroy the specified object, immediately if not in play mode.
		/// </summary>

		public static void Destroy(Object obj)
		{
			if (obj != null)
			{
				if (Application.isPlaying)
				{
					// Destroy only takes effect at the end of the frame, so unparenting first
					// takes the object out of its parent's children at once.
					if (obj is GameObject)
						(obj as GameObject).transform.parent = null;

					Object.Destroy(obj);
				}
				else Object.DestroyImmediate(obj);
			}
		}

		/// <summary>
		/// Destroy the specified object immediately, unless not in the play mode in which case the regular Destroy is used.
		/// </summary>

		public static void DestroyImmediate(Object obj)
		{
			if (obj != null)
			{
				// Outside the editor this falls back to the deferred Destroy.
				if (Application.isEditor)
					Object.DestroyImmediate(obj);
				else Object.Destroy(obj);
			}
		}
	}
}

/*
 * An empty component marked to also run in edit mode.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class DebugUILine : MonoBehaviour { }

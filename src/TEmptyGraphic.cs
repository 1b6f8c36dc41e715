using UnityEngine.UI;

/// <summary>
/// A graphic that draws nothing but still takes raycasts.
/// </summary>
public class TEmptyGraphic : Graphic
{
    protected override void OnPopulateMesh(VertexHelper vh)
    {
        vh.Clear();
    }
}

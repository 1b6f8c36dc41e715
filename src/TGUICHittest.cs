/*
 * Limits UI hits to the quadrilateral a, b, c, d in this rect's local space instead of the whole
 * rectangle.
 */
using UnityEngine.UI;

public class TGUICHittest : TEmptyGraphic
{
    public UnityEngine.Vector2 a = new UnityEngine.Vector2(-100f,-100f);
    public UnityEngine.Vector2 b = new UnityEngine.Vector2(100f, -100f);
    public UnityEngine.Vector2 c = new UnityEngine.Vector2(100f, 100f);
    public UnityEngine.Vector2 d = new UnityEngine.Vector2(-100f, 100f);

	public override bool Raycast (UnityEngine.Vector2 sp, UnityEngine.Camera eventCamera)
	{
        UnityEngine.Vector2 local;
        UnityEngine.RectTransformUtility.ScreenPointToLocalPointInRectangle(rectTransform, sp, eventCamera, out local);
        var lx = local.x;
        var ly = local.y;

		// Each cross product's sign tells which side of an edge the point lies on. Matching signs
		// on all four mean the point is inside a convex quad wound either way, and points exactly
		// on an edge miss.
		float x12=(b.x-a.x)*(ly-a.y)-(b.y-a.y)*(lx-a.x); 
		float x23=(c.x-b.x)*(ly-b.y)-(c.y-b.y)*(lx-b.x); 
		float x34=(d.x-c.x)*(ly-c.y)-(d.y-c.y)*(lx-c.x); 
		float x41=(a.x-d.x)*(ly-d.y)-(a.y-d.y)*(lx-d.x); 
		if((x12>0f&&x23>0f&&x34>0f&&x41>0f)||(x12<0f&&x23<0f&&x34<0f&&x41<0f))
			return true; 
        
        return false;
	}
}

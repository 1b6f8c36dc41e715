/*
 * Spreads one picture across the child PuzzleImage pieces. Fill gives each piece the picture's
 * sprite and a _UVOffset vector that locates the piece within the picture.
 */
using UnityEngine;
using UnityEngine.UI;

[SLua.CustomLuaClass]
public class PuzzleComponent : MonoBehaviour {
	UnityEngine.UI.Image[] images;
	public TImage o_image;

	Vector2 cell=new Vector2(192,137);
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Fill()
	{
		images=GetComponentsInChildren<PuzzleImage>(true);
		RectTransform selfRect=transform as RectTransform;
		RectTransform picRect=o_image.transform as RectTransform;
		// The picture's size with its local scale applied.
		float w=picRect.rect.width*picRect.localScale.x;
		float h=picRect.rect.height*picRect.localScale.y;

		var pos=transform.InverseTransformPoint(picRect.position);

		// The offset between the picture's extent and this rect's extent, less the picture's
		// position in this object's space. It is added to each piece's position.
		float x=w/2-selfRect.rect.width/2-pos.x;
		float y=h/2-selfRect.rect.height/2-pos.y;

		foreach(var item in images)
		{
			PuzzleImage piece=(PuzzleImage)item;
			piece.puzzleTex=o_image.sprite;
			var m=piece.material;
			Vector4 v4;
			v4=new Vector4();
			RectTransform pieceRect=piece.transform as RectTransform;
			// xy is the piece's position as a fraction of the picture's size; zw is how many times
			// the piece fits into the picture on each axis.
			v4.x=pieceRect.anchoredPosition.x/w+x/w;
			v4.y=pieceRect.anchoredPosition.y/h+y/h;
			v4.z=w/pieceRect.rect.width;
			v4.w=h/pieceRect.rect.height;
			m.SetVector("_UVOffset",v4);
		}
	}

	public void Align()
	{

	}
}

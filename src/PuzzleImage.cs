/*
 * An Image drawn with its own Unlit/Puzzle material, which holds the sprite's alpha texture plus a
 * puzzle picture and that picture's alpha. Each setter pushes its texture into the material at
 * once. After the standard mesh is built, it is passed to TEffectUtils.ApplyPicMask.
 */
using UnityEngine;
using UnityEngine.UI;

public class PuzzleImage : Image
{
	Texture2D _alphaTex;
	public Texture2D alphaTex
	{
		get
		{
			return _alphaTex;
		}
		set
		{
			_alphaTex=value;
			material.SetTexture("_AlphaTex",_alphaTex);
		}
	}

	Sprite _puzzleTex;
	public Sprite puzzleTex
	{
		get
		{
			return _puzzleTex;
		}
		set
		{
			_puzzleTex=value;
			// The value must not be null, since its texture is read here.
			material.SetTexture("_PuzzleTex",_puzzleTex.texture);
		}
	}

	Texture2D _puzzleAlphaTex;
	public Texture2D puzzleAlphaTex
	{
		get
		{
			return _puzzleAlphaTex;
		}
		set
		{
			_puzzleAlphaTex=value;
			material.SetTexture("_PuzzleAlphaTex",_puzzleAlphaTex);
		}
	}

	Material _mat;
	/// <summary>
	/// The material is created on first read, so the texture setters have a material to write to.
	/// </summary>
	public override Material material {
		get {
			if(_mat==null)
			{
				_mat=new Material(Shader.Find("Unlit/Puzzle"));
			}
			return _mat;
		}
		set
		{ 
			_mat=value;
		}
	}

	protected override void Awake ()
	{
		base.Awake ();
		if(sprite!=null)
		{
			alphaTex=sprite.associatedAlphaSplitTexture;
		}

		if(puzzleTex!=null)
		{
			puzzleAlphaTex=puzzleTex.associatedAlphaSplitTexture;
		}
	}

	protected override void OnPopulateMesh (VertexHelper toFill)
	{
		base.OnPopulateMesh (toFill);
		TEffectUtils.ApplyPicMask(this.gameObject,toFill);
	}
}

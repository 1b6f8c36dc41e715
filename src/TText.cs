/*
 * Extends the UI Text component with two rendering paths. When an SDF font is assigned and not
 * overridden, that font supplies the mesh, preferred size, material and texture. Otherwise the
 * built-in glyph mesh is post-processed in OnAdvPopulateMesh by column layout, ellipsis
 * truncation, underline, gradient, strikethrough, outline and shadow, in that order. A
 * TGUIController built in the constructor receives every lifecycle call and gray change, and can
 * supply a special material. Setting text rechecks whether the SDF font can draw the new string
 * and stops any running number tween, and Start pulls localised text from a shared Lua function.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SLua;

[CustomLuaClass]
public class TText : Text,IGrayable
{
	/// <summary>
	/// Created in the constructor, so it exists before Awake and every lifecycle override below can
	/// forward to it.
	/// </summary>
	protected TGUIController ctrl;
	/// <summary>
	/// Shared by all instances. SetLocalLanguage calls it with languageKey and casts the result to
	/// string, and while it is null localisation is skipped.
	/// </summary>
	public static LuaFunction getValueFunc;
	
	/// <summary>
	/// Gradient makes both the built-in effects and the SDF info use gradientTopColor and
	/// gradientBottomColor instead of color.
	/// </summary>
	public TTextColorType colorType;
	public bool isUnderLine;
	public bool isStrickLine;
	public Color strickLineColor = Color.white;
	public bool isTailCut; //tail显示...
	public bool isWrapTailCut; //tail显示...
	public bool isShadow; //是否绘制阴影
	public bool isOutLine; //是否绘制轮廓
	public Vector2 shadowDistance = new Vector2 (1f, -1f); //阴影距离(用于计算阴影顶点位置,x=右偏移量,y=下偏移量)
	public Color shadowColor = Color.black; //阴影颜色
	public Vector2 outLineDistance = Vector2.one; //轮廓距离(用于计算轮廓顶点位置,x=右上偏移量,y=左下偏移量)
	public Color outLineColor = new Color(0.4f, 1.0f, 0f, 1f); //轮廓颜色
	public Color gradientTopColor = Color.white;//渐变色顶部
	public Color gradientBottomColor = Color.yellow;//渐变色横条
	public bool isUseMultiLanguage;
	public string languageKey = "";
	public bool isRevert;
	public int xGap; //revert时每列的横向间隔

	public int fontStyleID = -1;
	public int colorStyleID = -1;

	protected TText()
	{
		ctrl = new TGUIController(this);
		// Controller changes only mark the material dirty, and the material getter then picks up
		// ctrl.specialMaterial on the next rebuild.
		ctrl.UpdateMatEvent = () => this.SetMaterialDirty();
	}

	/// <summary>
	/// An explicitly assigned material wins. Otherwise the controller's special material is used,
	/// then the default SDF material when the SDF path is active, then the default graphic
	/// material.
	/// </summary>
	public override Material material { get {
			if (m_Material == null) {
				if (ctrl.specialMaterial != null) {
                    return ctrl.specialMaterial.mat;
				} else {
					if (this.isSDF && canSDF) {
						return TEffectUtils.DefaultSDFGraphicMaterial;
					} else {
						return TEffectUtils.DefaultGraphicMaterial;
					}
				}
			}
			return base.material;
		}
		set { base.material = value; } }

	/// <summary>
	/// The SDF path samples the font's own texture, so texture and material switch together on the
	/// same isSDF &amp;&amp; canSDF test.
	/// </summary>
	public override Texture mainTexture { get { return this.isSDF && this.canSDF? sdfFont.texture : base.mainTexture; } }

	public void ChangeGray(int gray){
		ctrl.ChangeGray(gray);
	}

	protected override void Awake ()
	{
		base.Awake ();
		// canSDF starts true, so this first tells the controller only whether an SDF font is in
		// use, and UpdateSDFText may then turn SDF off for the current string.
		ctrl.SetSDF(this.isSDF && canSDF);
        if (this.isSDF) {
			this.UpdateSDFText (this.text);
		}
	}

	protected override void OnEnable ()
	{
		base.OnEnable ();
		ctrl.OnEnable ();
	}

	protected override void OnDisable()
	{
		base.OnDisable ();
		ctrl.OnDisable ();
	}

	protected override void OnTransformParentChanged ()
	{
		base.OnTransformParentChanged ();
		ctrl.OnTransformParentChanged ();
	}

    protected override void OnDestroy ()
	{
		base.OnDestroy ();
		ctrl.OnDestroy ();
	}

	/// <summary>
	/// True when an SDF font is assigned and forceDynamic is off. Rendering also needs canSDF to
	/// hold for the current text.
	/// </summary>
	private bool isSDF{get{ return this.sdfFont != null && !forceDynamic; } }
	public bool forceDynamic;
	public SDFFont sdfFont;

	/// <summary>
	/// Asks the font whether it can draw value. On a change it tells the controller and marks
	/// everything dirty, so material, texture and mesh are rebuilt together. The preferred size is
	/// recomputed only while SDF is usable, and the preferred size properties read it only then.
	/// </summary>
	private void UpdateSDFText(string value){
		var couldSDF = sdfFont.CheckCouldSDF(value);
		if (this.canSDF != couldSDF) {
			this.canSDF = couldSDF;
			ctrl.SetSDF(canSDF);
			this.SetAllDirty ();
		} 
		if (canSDF) {
			this.sdfPreferredSize = sdfFont.GetPreferredSize (value, GetSDFGenerateInfo ());
		} 
	}

	/// <summary>
	/// Any assignment stops a running tween, so a manual text wins over TweenInt. The SDF check
	/// runs before base.text changes, and only when the value differs.
	/// </summary>
	public override string text{get{return base.text;}set{
			if (tweenCor != null) {
				StopCoroutine (tweenCor);
			}
			if (this.isSDF && base.text != value) {
				this.UpdateSDFText (value);
			}
			base.text=value;
		}}

	protected override void Start()
	{
        base.Start();
		SetLocalLanguage();
	}

	/// <summary>
	/// Does nothing unless isUseMultiLanguage is on, languageKey is non-empty and getValueFunc is
	/// set. The result goes through the text setter, so it also stops a tween and updates SDF
	/// state.
	/// </summary>
	public void SetLocalLanguage(){
		if (isUseMultiLanguage) {
			if (!string.IsNullOrEmpty (languageKey) && getValueFunc != null) {
                text= (string)getValueFunc.call(languageKey);
			}
		}
	}

	private Coroutine tweenCor;

	/// <summary>
	/// Same as TweenIntWithFormat with "{0}", so the numbers show with no surrounding text.
	/// </summary>
	public void TweenInt(int from, int to, float duration){
		if (tweenCor != null) {
			StopCoroutine (tweenCor);
		}
		tweenCor =StartCoroutine(YieldTweenInt("{0}", from, to, duration));
	}

	/// <summary>
	/// Only one tween runs per text, and starting one stops the previous one where it stands.
	/// </summary>
	public void TweenIntWithFormat(string format, int from, int to, float duration){
		if (tweenCor != null) {
			StopCoroutine (tweenCor);
		}
		tweenCor =StartCoroutine(YieldTweenInt(format, from, to, duration));
	}

	private Vector2 sdfPreferredSize;

	/// <summary>
	/// Writes base.text so the text setter does not stop this same coroutine. t is clamped so the
	/// last frame shows exactly the target (at once for a zero duration, where t is NaN). Example: 0 to
	/// 100 over 2 s shows 25 at 0.5 s.
	/// </summary>
	private IEnumerator YieldTweenInt(string format,int from, int to, float duration){
		var startTime = Time.time;
		while (true) {
			var t = (Time.time - startTime) / duration;
			if (!(t <= 1f)) {
				t = 1f;
			}
			// RoundToInt rounds halves to even, so 0 to 5 at t 0.5 shows 2.
			var val = Mathf.RoundToInt (from * (1 - t) + to * t);
			base.text=string.Format(format,val);
			if (t == 1f) {
				break;
			}
			yield return new WaitForEndOfFrame ();
		}
	}

	/// <summary>
	/// Gathers the SDF font's layout and effect inputs from the current settings. Gradient sends
	/// both gradient colours, and any other type sends color as both top and bottom. Only
	/// outLineDistance.x becomes the outline size, while shadowSize takes the whole vector. hWrap
	/// and vWrap are true only for Wrap and Truncate.
	/// </summary>
	private SDFGenerateInfo GetSDFGenerateInfo(){
		return new SDFGenerateInfo () {
			anchor = this.alignment,
			top = this.colorType == TTextColorType.Gradient? this.gradientTopColor :this.color,
			bottom =this.colorType == TTextColorType.Gradient? this.gradientBottomColor :this.color,
			fontSize = this.fontSize,
			rect = this.rectTransform.rect,
			hWrap = (this.horizontalOverflow == HorizontalWrapMode.Wrap),
			vWrap = (this.verticalOverflow ==VerticalWrapMode.Truncate),
			lineSpace = this.lineSpacing,
			isStrick = this.isStrickLine,
			strickColor = this.strickLineColor,
			isUnderLine = this.isUnderLine,
			isOutLine = this.isOutLine,
			outLineSize = this.outLineDistance.x,
			outColor = this.outLineColor,
			isShadow= this.isShadow,
			shadowColor = this.shadowColor,
			shadowSize = this.shadowDistance,
			itatic = this.fontStyle == FontStyle.BoldAndItalic || this.fontStyle == FontStyle.Italic
		};
	}

	/// <summary>
	/// sdfPW and sdfPH are passed by ref for the font to write.
	/// </summary>
	protected virtual void OnSDFPopulateMesh(VertexHelper toFill){
		this.sdfFont.Generate (toFill,this.text, this.GetSDFGenerateInfo(), ref sdfPW, ref sdfPH);
	}

	protected virtual void TextOnPopulateMesh(VertexHelper toFill){
		if (this.isSDF && canSDF) {
			this.OnSDFPopulateMesh (toFill);
			return;
		} 
		base.OnPopulateMesh (toFill);
	}

	/// <summary>
	/// On the SDF path the font builds the whole mesh, and OnAdvPopulateMesh is skipped. Line,
	/// outline and shadow settings reach the font through GetSDFGenerateInfo instead.
	/// </summary>
	protected override void OnPopulateMesh (VertexHelper toFill)
	{
		if (this.isSDF && canSDF) {
			this.OnSDFPopulateMesh (toFill);
			return;
		} 
		base.OnPopulateMesh (toFill);
		this.OnAdvPopulateMesh(toFill);
	}

	/// <summary>
	/// Truncation runs before ApplyLine, so each line spans only the glyph quads still in the
	/// stream. Outline and shadow run last and so receive the lines already added.
	/// </summary>
	protected virtual void OnAdvPopulateMesh(VertexHelper toFill){
		//反转顶点
		if (isRevert) {
			OnRevertMesh (toFill);
		}
		// tail裁剪
		if (this.isTailCut) {
			this.OnTailCutPopulateMesh (toFill);
		} else if(this.isWrapTailCut){
			OnWrapTailCutPopulateMesh (toFill);
		}
		//添加下划线
		if (isUnderLine) {
			// hdelta 1 puts the underline at the bottom of each row's glyph bounds. For a row
			// spanning y 0 to -20 it sits at -20, while the strikethrough's 0.4 puts it at -8.
			ApplyLine (toFill, 1f, this.color, 0.5f);
		}
		//添加渐变色效果
		if (this.colorType == TTextColorType.Gradient && this.color != Color.clear) {
			Color top = this.gradientTopColor;
			Color bottom = this.gradientBottomColor;
			top.a *= this.color.a;
			bottom.a *= this.color.a;
			TEffectUtils.ApplyGradientColor (this.gameObject, toFill, top, bottom);
		}
		//添加删除线
		if (isStrickLine) {
			ApplyLine (toFill, 0.4f, strickLineColor, 0.5f);
		}
		//添加轮廓
		if (this.isOutLine) {
			// Truncated to whole units, so a distance of 1.7 draws as 1.
			int outLineXDistance = (int)this.outLineDistance.x;
            int outLineYDistance = (int)this.outLineDistance.y;

			TEffectUtils.ApplyOutLine (this.gameObject, toFill, this.outLineColor, outLineXDistance, outLineYDistance);
		}
		//添加阴影
		if (this.isShadow) {
			TEffectUtils.ApplyShadow (this.gameObject, toFill, shadowColor, shadowDistance.x, shadowDistance.y);
		}
	}

	/// <summary>
	/// Lays glyphs out in columns. When a glyph's bottom drops more than the rect height below the
	/// current column's top, a new column starts. That column is shifted left by xGap per column and
	/// moved up to the starting height. Example: height 100, start 0, a glyph from -90 down to -110
	/// gives revertYSize -90, so the glyph moves up to 0.
	/// </summary>
	private void OnRevertMesh(VertexHelper vh){
		List<UIVertex> verts = ListPool<UIVertex>.Get();

		vh.GetUIVertexStream(verts);
		if(verts.Count == 0){
			return;
		}

		//文字排序
		float start = verts[0].position.y;
		// The rect height is the length of one column.
		float limit = rectTransform.rect.height;

		int column = 0;
        float revertYSize = 0f;
		// Steps one glyph of six vertices at a time: its third vertex is its bottom, its first its top.
		for(int i=0; i < verts.Count; i += 6){
			UIVertex vert = verts[i];

			// revertYSize is negative after a wrap, so this is the glyph bottom's drop below the
			// current column's top.
			if(start - verts[i + 2].position.y + revertYSize > limit){
				revertYSize = vert.position.y - start;//反转 开始的位置的向下
				column += 1;
			}

			for(int repeat=0; repeat < 6; repeat++){
				vert = verts[i + repeat];
				Vector3 position = vert.position;
				// Column n moves n times xGap to the left of where the glyph was laid out, so with
				// xGap 30 the third column shifts by 60.
				Vector3 newPosition = new Vector3(position.x - this.xGap * column, position.y - revertYSize, position.z);
				vert.position = newPosition;
				verts[i + repeat] = vert;
			}
		}

		vh.Clear();
		vh.AddUIVertexTriangleStream(verts);
		ListPool<UIVertex>.Release(verts);
	}

	/// <summary>
	/// 添加一条分割线  hdelta是相对Text的Height乘一个系数  sizeDelta 用于调整高度
	/// </summary>
	/// <param name="vh"></param>
	/// <param name="hdelta"></param>
	/// <param name="color"></param>
	/// <param name="sizeDelta"></param>
	public void ApplyLine(VertexHelper vh, float hdelta, Color color, float sizeDelta){
		//如果没有激活 这个函数是无效的
		if (!this.gameObject.activeSelf) {
			return;
		}

		//获取cached 中 line的信息
		List<UILineInfo> lines = ListPool<UILineInfo>.Get();
		// Line starts come from cachedTextGenerator, which the base mesh was populated from in
		// this same pass.
		this.cachedTextGenerator.GetLines(lines);

		int charCountVisible = this.cachedTextGenerator.characterCountVisible;

		//获取Vertex信息
		List<UIVertex> verts = ListPool<UIVertex>.Get();
		vh.GetUIVertexStream(verts);
		//为了拿到行宽

		if(verts.Count > 0) {
			//元素排序处理 每行用六个表示
			List<int> rowCharCount = ListPool<int>.Get();
			int lastIndex = 0;
			// Row counts are the gaps between consecutive line start indices, and the last row
			// takes the rest up to the visible count. For example, starts 0, 5 and 12 with 15
			// visible characters give 5, 7 and 3.
			for(int i=1; i < lines.Count; i++ ){
				UILineInfo line = lines[i];
				int charCount = line.startCharIdx - lastIndex;
				lastIndex = line.startCharIdx;
				rowCharCount.Add(charCount);
			}
			rowCharCount.Add(charCountVisible - lastIndex);
			lastIndex = 0;
			// Captured before any line is appended, so the Min below never counts line quads as
			// glyphs.
			int quadVertexCount = verts.Count;

			for(int i=0; i < rowCharCount.Count; i++){
				// Each character is taken to own six vertices in the stream, as far as the stream's
				// quads go: a tail cut leaves fewer quads than visible characters.
				int vertexCount = Mathf.Min(rowCharCount[i] * 6, quadVertexCount - lastIndex);//转换为6个顶点一组
				// A row with no characters or no quads left gets no line.
				if(vertexCount == 0){
					continue;
				}
				// Seeded with int bounds so the first vertex replaces each one.
				float minX = int.MaxValue;//MaxLimit
				float maxX = int.MinValue;//MinLimit
				float minY = int.MaxValue;//MaxLimit
				float maxY = int.MinValue;//MinLimit
				//拿到每行的Min和Max
				for(int j=0; j < vertexCount; j++){
					UIVertex v = verts[lastIndex + j];
					minX = Mathf.Min(minX,v.position.x);
					maxX = Mathf.Max(maxX,v.position.x);
					minY = Mathf.Min(minY,v.position.y);
					maxY = Mathf.Max(maxY,v.position.y);
				}
				float height = maxY - minY;
				float lineY = maxY - height * hdelta;
				// Line quads are appended after all glyphs, so lastIndex, which walks only glyph
				// vertices, is unaffected.
				this.AddLineToStream(verts, lineY, minX, maxX, color, sizeDelta);
				lastIndex += vertexCount;
			}
			ListPool<int>.Release(rowCharCount);
		}
		vh.Clear();
		vh.AddUIVertexTriangleStream(verts);
		ListPool<UIVertex>.Release(verts);
        ListPool<UILineInfo>.Release(lines);
	}

	/// <summary>
	/// The thickness is the underscore glyph's height times heightDelta, and the band hangs below
	/// startPosY from minX to maxX. For example, a 10 unit underscore with 0.5 gives a 5 unit band.
	/// The request makes sure the underscore is in the font texture before its metrics are read.
	/// </summary>
	private void AddLineToStream(List<UIVertex> stream, float startPosY, float minX, float maxX, Color color, float heightDelta){
		base.font.RequestCharactersInTexture("_", base.fontSize,base.fontStyle);
		CharacterInfo info;
		base.font.GetCharacterInfo('_',out info,base.fontSize,base.fontStyle);

		Vector2 rectSize = new Vector2(maxX-minX, (float)info.glyphHeight * heightDelta);
		Vector2 rectStart = new Vector2(minX, startPosY-rectSize.y);
		Rect rect = new Rect(rectStart, rectSize);

		UIVertex v1 = new UIVertex();
		v1.color = color;
		v1.uv0 = Vector2.zero;
		v1.position = new Vector2(rect.xMin, rect.yMin);

		UIVertex v2 = new UIVertex();
		v2.color = color;
		v2.uv0 = Vector2.zero;
		v2.position = new Vector2(rect.xMax, rect.yMin);

		UIVertex v3 = new UIVertex();
		v3.color = color;
		v3.uv0 = Vector2.zero;
		v3.position = new Vector2(rect.xMin, rect.yMax);

		UIVertex v4 = new UIVertex();
		v4.color = color;
		v4.uv0 = Vector2.zero;
		v4.position = new Vector2(rect.xMax, rect.yMax);

		// The order v1 v3 v2, v2 v3 v4 gives two triangles wound the same way as the glyph quads.
		stream.Add(v1);
		stream.Add(v3);
		stream.Add(v2);
		stream.Add(v2);
		stream.Add(v3);
		stream.Add(v4);
	}

	private readonly UIVertex[] m_TempVerts = new UIVertex[4];

	/// <summary>
	/// 裁剪top部分那些显示不全的 忽略了类似下标 下划线这些部分 可以事先准备两个RectTransform 一个用来裁剪 一个用来框定位置这样支持下划线和下标 并且支持多行
	/// 支持多行 支持Alignment
	/// </summary>
	/// <param name="vh"></param>
	protected void OnTailCutPopulateMesh(VertexHelper vh){
		if(null == this.font){
			return;
		}
		Vector2 size = new Vector2(base.rectTransform.rect.size.x, base.rectTransform.rect.size.y);
		TextGenerationSettings settings = GetGenerationSettings(size);
		// Lays out "..." with the same settings to get the ellipsis quads and width, on a generator
		// of its own so the label's lines stay in cachedTextGenerator for ApplyLine.
		TextGenerator dots = new TextGenerator();
		dots.Populate("...", settings);
		List<UIVertex> omitVertices = (List<UIVertex>)dots.verts;

		//TextAnchor  0-UpLeft 1-UpCenter 2-UpRight 3-MiddleLeft 4-MiddleCenter 5-MiddleRight 6-LowLeft 7-LowCenter 8-LowRight
		int anchor = (int)settings.textAnchor;
		// Integer division then multiplication drops the column and keeps the row, so MiddleRight
		// (5) becomes MiddleLeft (3).
		anchor /= 3;
		anchor *= 3;
		settings.textAnchor = (TextAnchor)anchor;
		Vector2 unroundedPivot = Text.GetTextAnchorPivot(this.alignment); // base.alignment
		Vector2 roundedPivot = Vector2.zero;
		Rect rect = base.rectTransform.rect;
		roundedPivot.x = Mathf.Lerp(rect.xMin, rect.xMax, unroundedPivot.x);
		roundedPivot.y = Mathf.Lerp(rect.yMin, rect.yMax, unroundedPivot.y);
		// The pixel-snapping correction of the alignment pivot, applied to the ellipsis as to the
		// base text.
		Vector2 offset = base.PixelAdjustPoint(roundedPivot) - roundedPivot;
		
		// Generator output is in pixels, and scaling by 1/pixelsPerUnit puts the ellipsis in the
		// mesh's units.
		float unitsPerPixel = 1 / base.pixelsPerUnit;
		//Last 4 verts are always a new line...
		for( int i = 0; i < omitVertices.Count; i++ ){
			UIVertex uiv = omitVertices[i];
			uiv.position *= unitsPerPixel;
			uiv.position.x += offset.x;
			uiv.position.y += offset.y;
			omitVertices[i] = uiv;
		}
		int vertCount = omitVertices.Count - 4;//20160727去掉应该是后四个数值，四个顶点 四个纹素
		// rect holds the ellipsis bounds, and its width is the room kept free at the right.
		rect = TEffectUtils.GetRect(omitVertices);

		List<UIVertex> verts = ListPool<UIVertex>.Get();
		
		vh.GetUIVertexStream(verts);

		// width becomes the distance from the pivot to the right edge, so 200 with pivot x 0.5
		// gives 100, measured like glyph x positions.
		float width = base.rectTransform.rect.size.x;
		Vector2 pivot = base.rectTransform.pivot;
		pivot.x *= width;
		width -= pivot.x;//获取总体宽度
		//判断是否需要截取下标
		bool clipped =  false;
		int glyphCount = verts.Count / 6;
		// Positive only when the first glyph starts left of the rect's left edge. Each glyph is
		// then shifted right by that amount as the loop reaches it.
		float offsetX = verts.Count > 0? base.rectTransform.rect.x - verts[0].position.x:0f;//最左边的位置
		float dotsOffset = 0f;
		for(int i=0; i < glyphCount; i++){
			//设置最小X(需要tmesh调整)
			if(offsetX > 0){
				for(int j=0; j < 6; j++){
					int index = i * 6 + j;
					UIVertex uiv = verts[index];
					uiv.position.x += offsetX;
					verts[index] = uiv;
				}
			}
			//判断是否超过
			if(verts[i * 6 + 2].position.x > width - rect.width){
				dotsOffset = verts[i * 6].position.x - rect.xMin;
				clipped = true;
			}
			//是否需要剪切 剪切的话 带入计算
			if(clipped){
				//If string exceed limit region, a list we remove the last items...
				if(base.preferredWidth > base.rectTransform.rect.width){
					verts.RemoveRange(i * 6, verts.Count - i * 6);
					break;
				}
			}
		}

		vh.Clear();

		if(clipped){
			if(base.preferredWidth > base.rectTransform.rect.width){
				//截断的位置显示省略号
				for(int i=0; i < vertCount; i += 4){
					UIVertex vertex = omitVertices[i];
					vertex.position.x += dotsOffset;
					verts.Add(vertex);
					
					vertex = omitVertices[i+1];
					vertex.position.x += dotsOffset;
					verts.Add(vertex);
					
					vertex = omitVertices[i+2];
					vertex.position.x += dotsOffset;
					verts.Add(vertex);
					
					vertex = omitVertices[i+2];
					vertex.position.x += dotsOffset;
					verts.Add(vertex);
					
					vertex = omitVertices[i+3];
					vertex.position.x += dotsOffset;
					verts.Add(vertex);
					
					vertex = omitVertices[i];
					vertex.position.x += dotsOffset;
					verts.Add(vertex);
				}
			}
		}
		vh.AddUIVertexTriangleStream(verts);
		ListPool<UIVertex>.Release(verts);
	}

	/// <summary>
	/// 如果最后一行不能显示完整 就不要了 按区域分是按行不是按字 带有省略号
	/// </summary>
	/// <param name="vh"></param>
	protected void OnWrapTailCutPopulateMesh(VertexHelper vh){
		List<UIVertex> verts = ListPool<UIVertex>.Get();
		vh.GetUIVertexStream(verts);
		vh.Clear();
		// Applies only when there are fewer quads than characters in text. With 20 characters and
		// 15 quads it cuts, and otherwise the stream is put back unchanged.
		if(verts.Count > 0 && verts.Count < this.text.Length * 6){
			Vector2 size = base.rectTransform.rect.size;
			TextGenerationSettings settings = base.GetGenerationSettings(size);
			TextGenerator dots = new TextGenerator();
			dots.Populate("...", settings);
			List<UIVertex> omitVertices = (List<UIVertex>)dots.verts;
			Rect rect = TEffectUtils.GetRect(omitVertices);
			int vertCount = omitVertices.Count - 4;
			float rightEdge = base.rectTransform.rect.xMax;
			int glyphCount = verts.Count / 6;
			int cutGlyph = 0;
			// Searches back for the last glyph whose vertex 4 plus the ellipsis width fits. If
			// none fits, cutGlyph stays 0 and every glyph is replaced.
			for (int i = glyphCount - 1; i >= 0; i--){
				if (verts[i * 6 + 4].position.x
				    + rect.width < rightEdge)
				{
					cutGlyph = i;
					break;
				}
			}
			// Stream vertex 4 is the glyph's bottom-left corner. Subtracting the ellipsis's quad
			// vertex 3 lands the ellipsis's bottom-left there, so it replaces that glyph and every
			// one after it.
			Vector3 offset = verts[cutGlyph * 6 + 4].position;
			verts.RemoveRange(cutGlyph * 6, verts.Count - cutGlyph * 6);
			offset -= omitVertices[3].position;
			for (int j = 0; j < vertCount; j += 4)
			{
				UIVertex item = omitVertices[j];
				item.position += offset;
				verts.Add(item);
				item = omitVertices[j + 1];
				item.position += offset;
				verts.Add(item);
				item = omitVertices[j + 2];
				item.position += offset;
				verts.Add(item);
				item = omitVertices[j + 2];
				item.position += offset;
				verts.Add(item);
				item = omitVertices[j + 3];
				item.position += offset;
				verts.Add(item);
				item = omitVertices[j];
				item.position += offset;
				verts.Add(item);
			}
			vh.AddUIVertexTriangleStream(verts);
		}
		else{
			vh.AddUIVertexTriangleStream(verts);
		}
		ListPool<UIVertex>.Release(verts);
	}

	/// <summary>
	/// Measures text wrapped at the current rect width with unbounded height, then divides by
	/// pixelsPerUnit to convert pixels to units.
	/// </summary>
	public float GetTextHeight(string text)
	{
        var setting = this.GetGenerationSettings(new Vector2(this.rectTransform.rect.size.x, 0));
		var preferredHeight = cachedTextGeneratorForLayout.GetPreferredHeight(text, setting);
        return (preferredHeight / base.pixelsPerUnit);
	}

	/// <summary>
	/// Width is the single-line width capped at maxWidth, and height is the height wrapped at
	/// maxWidth, at least minHeight. For example, a 300 wide line with maxWidth 200 gives width 200
	/// and the height of the text wrapped to 200.
	/// </summary>
	public Vector2 GetTextSize(string text,float maxWidth,float minHeight)
	{
		var setting = GetGenerationSettings(Vector2.zero);
		setting.horizontalOverflow = HorizontalWrapMode.Overflow;
		setting.verticalOverflow = VerticalWrapMode.Truncate;
		var width = this.cachedTextGeneratorForLayout.GetPreferredWidth(text, setting) / base.pixelsPerUnit;

		setting = GetGenerationSettings(new Vector2(maxWidth, 0));
		setting.horizontalOverflow = HorizontalWrapMode.Wrap;
		setting.verticalOverflow = VerticalWrapMode.Overflow;
		var height = this.cachedTextGeneratorForLayout.GetPreferredHeight(text, setting) / base.pixelsPerUnit;
		height = Mathf.Max(height,minHeight);
		var defWidth = Mathf.Min(width,maxWidth);
		height = Mathf.Max(height, minHeight);
		return new Vector2(defWidth,height);
	}

    /// <summary>
    /// On the SDF path, layout reads the size cached by UpdateSDFText, so layout groups see the SDF
    /// font's measurements.
    /// </summary>
    public override float preferredWidth { get { return this.isSDF && canSDF? this.sdfPreferredSize.x : base.preferredWidth;} }
    public override float preferredHeight { get { return this.isSDF && canSDF? this.sdfPreferredSize.y : base.preferredHeight;} }
	/// <summary>
	/// Starts true and changes only in UpdateSDFText, so an SDF-fonted text renders with SDF until
	/// it is given a string the font cannot draw.
	/// </summary>
	private bool canSDF = true;
	private float sdfPW;
	private float sdfPH;
	private Vector3 pos;
	private Vector2 size;
	private Quaternion rotation;
	private Vector3 scale;
}

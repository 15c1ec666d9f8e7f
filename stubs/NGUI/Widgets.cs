// Stand-in for the NGUI interface kit: the widgets (UIRect, UIWidget, UILabel, UISprite, UITexture, UIPanel),
// their atlases and fonts. Not NGUI itself: the members that the game calls, keeping what is set on them; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Anything with an alpha and anchors: widgets and panels.</summary>
public abstract class UIRect : MonoBehaviour
{
    public enum AnchorUpdate { OnEnable, OnUpdate, OnStart }

    /// <summary>One side's anchor: the target, and the offset from it.</summary>
    public class AnchorPoint
    {
        public Transform target;
        public int absolute;
    }

    public AnchorPoint leftAnchor = new AnchorPoint();
    public AnchorPoint rightAnchor = new AnchorPoint();
    public AnchorPoint bottomAnchor = new AnchorPoint();
    public AnchorPoint topAnchor = new AnchorPoint();
    public AnchorUpdate updateAnchors = AnchorUpdate.OnUpdate;

    public abstract float alpha { get; set; }
    public GameObject cachedGameObject { get { return gameObject; } }
    public Transform cachedTransform { get { return transform; } }
    /// <summary>The nearest rect above this one.</summary>
    public UIRect parent { get { Transform p = transform.parent; return p != null ? p.GetComponentInParent<UIRect>() : null; } }

    /// <summary>Anchors all four sides to the target with no offsets.</summary>
    public void SetAnchor(GameObject go) { SetAnchor(go == null ? null : go.transform); }
    public void SetAnchor(Transform t)
    {
        foreach (AnchorPoint a in new[] { leftAnchor, rightAnchor, bottomAnchor, topAnchor }) { a.target = t; a.absolute = 0; }
    }
}

/// <summary>A widget: colour, size, depth and pivot.</summary>
public class UIWidget : UIRect
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    protected Color mColor = Color.white;
    protected int mWidth = 100, mHeight = 100, mDepth;
    protected Pivot mPivot = Pivot.Center;

    public Color color { get { return mColor; } set { mColor = value; } }
    public override float alpha { get { return mColor.a; } set { mColor.a = value; } }
    public virtual int width { get { return mWidth; } set { mWidth = value; } }
    public virtual int height { get { return mHeight; } set { mHeight = value; } }
    public int depth { get { return mDepth; } set { mDepth = value; } }
    public Pivot pivot { get { return mPivot; } set { mPivot = value; } }

    public void SetDimensions(int w, int h) { width = w; height = h; }
    /// <summary>Gives the widget its content's natural size where one is known.</summary>
    public virtual void MakePixelPerfect() { }
    public virtual void MarkAsChanged() { }
}

/// <summary>The common part of sprites and textures: the way the image fills the widget.</summary>
public abstract class UIBasicSprite : UIWidget
{
    public enum Type { Simple, Sliced, Tiled, Filled, Advanced }

    public Type type = Type.Simple;
    float mFillAmount = 1f;
    public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
}

/// <summary>A sprite of an atlas, by name.</summary>
public class UISprite : UIBasicSprite
{
    public UIAtlas atlas;
    public string spriteName;

    /// <summary>
    /// The atlas's data of the sprite shown. An atlas whose sprite list isn't loaded (no art here) knows the
    /// sprite by name only, at the size the widget has now.
    /// </summary>
    public UISpriteData GetAtlasSprite()
    {
        UISpriteData sp = atlas != null ? atlas.GetSprite(spriteName) : null;
        return sp ?? new UISpriteData { name = spriteName, width = width, height = height };
    }

    public override void MakePixelPerfect()
    {
        UISpriteData sp = GetAtlasSprite();
        if (sp.width > 0 && sp.height > 0) SetDimensions(sp.width, sp.height);
    }
}

/// <summary>A widget that shows a whole texture.</summary>
public class UITexture : UIBasicSprite
{
    Texture mTexture;
    public Texture mainTexture { get { return mTexture; } set { mTexture = value; } }

    public override void MakePixelPerfect()
    {
        if (mTexture != null && mTexture.width > 0 && mTexture.height > 0) SetDimensions(mTexture.width, mTexture.height);
    }
}

/// <summary>A text widget.</summary>
public class UILabel : UIWidget
{
    public enum Effect { None, Shadow, Outline, Outline8 }
    public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }

    string mText = "";
    public string text { get { return mText; } set { mText = value ?? ""; } }
    public int fontSize = 16;
    public UIFont bitmapFont;
    public Font trueTypeFont;
    public Effect effectStyle = Effect.None;
    public Color effectColor = Color.black;
    public Overflow overflowMethod = Overflow.ShrinkContent;
    public NGUIText.Alignment alignment = NGUIText.Alignment.Automatic;
    public int maxLineCount;
    public bool applyGradient;
    public Color gradientBottom = new Color(0.7f, 0.7f, 0.7f);
    public bool supportEncoding = true;
}

/// <summary>A panel: the widgets under it share its alpha, depth and clipping.</summary>
public class UIPanel : UIRect
{
    float mAlpha = 1f;
    public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
    public int depth;
    public int sortingOrder;
    public UIDrawCall.Clipping clipping = UIDrawCall.Clipping.None;
    public Vector4 baseClipRegion;
    public Vector2 clipOffset;
}

/// <summary>Only the clipping kinds that panels name.</summary>
public class UIDrawCall : MonoBehaviour
{
    public enum Clipping { None, TextureMask, SoftClip, ConstrainButDontClip }
}

/// <summary>One sprite of an atlas: its name and size.</summary>
public class UISpriteData
{
    public string name;
    public int width, height;
}

/// <summary>An atlas: named sprites of one texture.</summary>
public class UIAtlas : MonoBehaviour
{
    public List<UISpriteData> spriteList = new List<UISpriteData>();
    public UISpriteData GetSprite(string spriteName) { return spriteList.Find(s => s.name == spriteName); }
}

/// <summary>A bitmap font.</summary>
public class UIFont : MonoBehaviour
{
    /// <summary>The TrueType font behind it, if it has one.</summary>
    public Font dynamicFont;
}

/// <summary>The root of a UI: how it scales to the screen.</summary>
public class UIRoot : MonoBehaviour
{
    public enum Scaling { Flexible, Constrained, ConstrainedOnMobiles }

    public Scaling scalingStyle = Scaling.Flexible;
    public int manualWidth = 1280;
    public int manualHeight = 720;
    public bool fitWidth;
    public bool fitHeight = true;

    /// <summary>Virtual pixels per screen pixel: the constrained height (or width) over the screen's.</summary>
    public float pixelSizeAdjustment
    {
        get
        {
            if (scalingStyle == Scaling.Flexible || Screen.height <= 0 || Screen.width <= 0) return 1f;
            float h = (float)manualHeight / Screen.height, w = (float)manualWidth / Screen.width;
            if (fitWidth && fitHeight) return Mathf.Max(h, w);
            return fitWidth ? w : h;
        }
    }
}

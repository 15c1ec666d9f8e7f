// Stand-in for the NGUI interface kit: the tweens (UITweener and TweenPosition, TweenScale, TweenAlpha, TweenColor,
// TweenRotation, TweenTransform, TweenHeight). Not NGUI itself: the members that the game calls. A tween moves its value
// from `from` to `to` over `duration` seconds as frames pass, after `delay`, once, looping or ping-ponging.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Style { Once, Loop, PingPong }

    public Style style = Style.Once;
    /// <summary>Maps the time fraction to the value fraction; none means linear.</summary>
    public AnimationCurve animationCurve;
    public float delay;
    public float duration = 1f;

    bool mStarted;
    float mStartTime, mFactor, mDirection = 1f;

    protected virtual void Start() { Update(); }

    protected void Update()
    {
        float delta = mStarted ? Time.deltaTime : 0f;
        if (!mStarted) { mStarted = true; mStartTime = Time.time + delay; }
        if (Time.time < mStartTime) return;
        mFactor += duration > 0f ? mDirection * delta / duration : mDirection;
        if (style == Style.Loop)
        {
            if (mFactor > 1f) mFactor -= Mathf.Floor(mFactor);
        }
        else if (style == Style.PingPong)
        {
            if (mFactor > 1f) { mFactor = 1f - (mFactor - Mathf.Floor(mFactor)); mDirection = -mDirection; }
            else if (mFactor < 0f) { mFactor = -mFactor; mFactor -= Mathf.Floor(mFactor); mDirection = -mDirection; }
        }
        if (style == Style.Once && (duration <= 0f || mFactor > 1f || mFactor < 0f))
        {
            mFactor = Mathf.Clamp01(mFactor);
            Sample(mFactor);
            enabled = false;
        }
        else Sample(mFactor);
    }

    void Sample(float factor)
    {
        OnUpdate(animationCurve != null && animationCurve.length > 0 ? animationCurve.Evaluate(factor) : factor);
    }

    /// <summary>Applies the value at this fraction of the way from `from` to `to`.</summary>
    protected abstract void OnUpdate(float factor);

    /// <summary>Plays on from where the tween is.</summary>
    public void Play()
    {
        mDirection = 1f;
        enabled = true;
        Update();
    }

    /// <summary>Back to the start: the value is `from` and the delay runs again on the next play.</summary>
    public void ResetToBeginning()
    {
        mStarted = false;
        mFactor = mDirection < 0f ? 1f : 0f;
        Sample(mFactor);
    }

    /// <summary>The object's tween of this kind (added if missing), set to play once from its current value.</summary>
    protected static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null) comp = go.AddComponent<T>();
        comp.mStarted = false;
        comp.mFactor = 0f;
        comp.mDirection = 1f;
        comp.duration = duration;
        comp.style = Style.Once;
        comp.animationCurve = null;
        comp.enabled = true;
        return comp;
    }

    /// <summary>A zero-length tween lands at once.</summary>
    protected void Finish()
    {
        if (duration > 0f) return;
        Sample(1f);
        enabled = false;
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;
    bool mWorldSpace;

    public Vector3 value
    {
        get { return mWorldSpace ? transform.position : transform.localPosition; }
        set { if (mWorldSpace) transform.position = value; else transform.localPosition = value; }
    }

    protected override void OnUpdate(float f) { value = from * (1f - f) + to * f; }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos) { return Begin(go, duration, pos, false); }
    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos, bool worldSpace)
    {
        TweenPosition comp = Begin<TweenPosition>(go, duration);
        comp.mWorldSpace = worldSpace;
        comp.from = comp.value;
        comp.to = pos;
        comp.Finish();
        return comp;
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one, to = Vector3.one;

    Vector3 value { get { return transform.localScale; } set { transform.localScale = value; } }

    protected override void OnUpdate(float f) { value = from * (1f - f) + to * f; }

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale comp = Begin<TweenScale>(go, duration);
        comp.from = comp.value;
        comp.to = scale;
        comp.Finish();
        return comp;
    }
}

/// <summary>Tweens the alpha of the object's widget or panel (or of the first one under it).</summary>
public class TweenAlpha : UITweener
{
    public float from = 1f, to = 1f;
    UIRect mRect;
    float mAlpha = 1f;

    UIRect Rect { get { if (mRect == null) mRect = GetComponent<UIRect>() ?? GetComponentInChildren<UIRect>(); return mRect; } }

    public float value
    {
        get { return Rect != null ? Rect.alpha : mAlpha; }
        set { mAlpha = value; if (Rect != null) Rect.alpha = value; }
    }

    protected override void OnUpdate(float f) { value = Mathf.Lerp(from, to, f); }

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha comp = Begin<TweenAlpha>(go, duration);
        comp.from = comp.value;
        comp.to = alpha;
        comp.Finish();
        return comp;
    }
}

/// <summary>Tweens the colour of the object's widget (or of the first one under it).</summary>
public class TweenColor : UITweener
{
    public Color from = Color.white, to = Color.white;
    UIWidget mWidget;
    Color mColor = Color.white;

    UIWidget Widget { get { if (mWidget == null) mWidget = GetComponentInChildren<UIWidget>(); return mWidget; } }

    public Color value
    {
        get { return Widget != null ? Widget.color : mColor; }
        set { mColor = value; if (Widget != null) Widget.color = value; }
    }

    protected override void OnUpdate(float f) { value = Color.Lerp(from, to, f); }

    public static TweenColor Begin(GameObject go, float duration, Color color)
    {
        TweenColor comp = Begin<TweenColor>(go, duration);
        comp.from = comp.value;
        comp.to = color;
        comp.Finish();
        return comp;
    }
}

/// <summary>Tweens the local rotation through the Euler angles from `from` to `to`.</summary>
public class TweenRotation : UITweener
{
    public Vector3 from, to;

    Quaternion value { get { return transform.localRotation; } set { transform.localRotation = value; } }

    protected override void OnUpdate(float f) { value = Quaternion.Euler(from * (1f - f) + to * f); }

    public static TweenRotation Begin(GameObject go, float duration, Quaternion rot)
    {
        TweenRotation comp = Begin<TweenRotation>(go, duration);
        comp.from = comp.value.eulerAngles;
        comp.to = rot.eulerAngles;
        comp.Finish();
        return comp;
    }
}

/// <summary>Moves, turns and scales the object from the `from` transform to the `to` one (from none: from where it started).</summary>
public class TweenTransform : UITweener
{
    public Transform from, to;
    bool mCached;
    Vector3 mPos, mScale;
    Quaternion mRot;

    protected override void OnUpdate(float f)
    {
        if (to == null) return;
        if (!mCached) { mCached = true; mPos = transform.position; mRot = transform.rotation; mScale = transform.localScale; }
        Vector3 p = from != null ? from.position : mPos, s = from != null ? from.localScale : mScale;
        Quaternion r = from != null ? from.rotation : mRot;
        transform.position = p * (1f - f) + to.position * f;
        transform.localScale = s * (1f - f) + to.localScale * f;
        transform.rotation = Quaternion.Slerp(r, to.rotation, f);
    }
}

/// <summary>Tweens a widget's height.</summary>
public class TweenHeight : UITweener
{
    public int from = 100, to = 100;
    UIWidget mWidget;

    UIWidget Widget { get { if (mWidget == null) mWidget = GetComponent<UIWidget>(); return mWidget; } }

    int value { get { return Widget != null ? Widget.height : to; } set { if (Widget != null) Widget.height = value; } }

    protected override void OnUpdate(float f) { value = Mathf.RoundToInt(from * (1f - f) + to * f); }

    public static TweenHeight Begin(UIWidget widget, float duration, int height)
    {
        TweenHeight comp = Begin<TweenHeight>(widget.gameObject, duration);
        comp.mWidget = widget;
        comp.from = widget.height;
        comp.to = height;
        comp.Finish();
        return comp;
    }
}

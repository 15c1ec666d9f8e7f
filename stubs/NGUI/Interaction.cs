// Stand-in for the NGUI interface kit: events and controls (UICamera, UIEventListener, EventDelegate, UIButton,
// UIImageButton, UIInput, UIProgressBar/UISlider/UIScrollBar, UIPopupList, UIDragObject, UICursor).
// Not NGUI itself: the members that the game calls. Events arrive as messages (OnClick, OnPress(bool), OnDrag(Vector2), ...)
// sent to the object by SendMessage, as UICamera.Notify does.
using System.Collections.Generic;
using UnityEngine;

/// <summary>The kit's event source: sends event messages to objects and remembers what the pointer is over.</summary>
public class UICamera : MonoBehaviour
{
    /// <summary>The object under the pointer.</summary>
    public static GameObject hoveredObject;
    /// <summary>The last hit found by Raycast.</summary>
    public static RaycastHit lastHit;

    /// <summary>Sends the event message funcName (with its argument obj) to go, as the kit delivers its events.</summary>
    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (go != null && go.activeInHierarchy) go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>Whether a collider lies under the screen point; the hit and its object become lastHit and hoveredObject.</summary>
    public static bool Raycast(Vector3 inPos)
    {
        Camera cam = Camera.main;
        RaycastHit hit;
        if (cam == null || !Physics.Raycast(cam.ScreenPointToRay(inPos), out hit)) return false;
        lastHit = hit;
        hoveredObject = hit.collider != null ? hit.collider.gameObject : null;
        return true;
    }
}

/// <summary>Hands the event messages that reach its object to the delegates set on it.</summary>
public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);

    public BoolDelegate onPress;
    public VectorDelegate onDrag;
    public VoidDelegate onDragOver;

    void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }
    void OnDrag(Vector2 delta) { if (onDrag != null) onDrag(gameObject, delta); }
    void OnDragOver(GameObject draggedObject) { if (onDragOver != null) onDragOver(gameObject); }

    /// <summary>The object's listener, added if it has none.</summary>
    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null) listener = go.AddComponent<UIEventListener>();
        return listener;
    }
}

/// <summary>A handler kept in a control's event list.</summary>
public class EventDelegate
{
    public delegate void Callback();

    readonly Callback mCallback;
    public EventDelegate(Callback call) { mCallback = call; }

    /// <summary>Adds the callback to the list unless it is there already.</summary>
    public static void Add(List<EventDelegate> list, Callback callback)
    {
        if (list == null || callback == null || list.Exists(d => d.mCallback == callback)) return;
        list.Add(new EventDelegate(callback));
    }

    /// <summary>Calls every handler of the list in order.</summary>
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        foreach (EventDelegate d in list.ToArray()) d.mCallback();
    }
}

/// <summary>A button: enabled or not, and the sprite it shows in each state.</summary>
public class UIButton : MonoBehaviour
{
    bool mIsEnabled = true;
    string mNormal, mDisabled;

    /// <summary>A disabled button's colliders are off, so it takes no touch; its sprite shows disabledSprite.</summary>
    public bool isEnabled
    {
        get { return enabled && mIsEnabled; }
        set
        {
            mIsEnabled = value;
            foreach (Collider c in GetComponents<Collider>()) c.enabled = value;
            Show();
        }
    }
    public string normalSprite { get { return mNormal; } set { mNormal = value; Show(); } }
    public string hoverSprite;
    public string pressedSprite;
    public string disabledSprite { get { return mDisabled; } set { mDisabled = value; Show(); } }

    void Show()
    {
        UISprite[] sprites = GetComponents<UISprite>();
        string name = mIsEnabled || string.IsNullOrEmpty(mDisabled) ? mNormal : mDisabled;
        if (sprites.Length > 0 && !string.IsNullOrEmpty(name)) sprites[0].spriteName = name;
    }
}

/// <summary>A button made of sprites: its target sprite shows normalSprite.</summary>
public class UIImageButton : MonoBehaviour
{
    string mNormal;
    public string normalSprite
    {
        get { return mNormal; }
        set
        {
            mNormal = value;
            UISprite target = GetComponentInChildren<UISprite>();
            if (target != null && !string.IsNullOrEmpty(value)) target.spriteName = value;
        }
    }
    public string hoverSprite;
    public string pressedSprite;
    public string disabledSprite;
}

/// <summary>A text input: its value shows in its label; a change fires onChange.</summary>
public class UIInput : MonoBehaviour
{
    public enum Validation { None, Integer, Float, Alphanumeric, Username, Name, LoginName }

    string mValue = "";
    UILabel mLabel;
    public int characterLimit;
    public Validation validation = Validation.None;
    public Color activeTextColor = Color.white;
    public Color caretColor = new Color(1f, 1f, 1f, 0.8f);
    public List<EventDelegate> onChange = new List<EventDelegate>();

    /// <summary>The label that shows the text: the one on this object or under it.</summary>
    public UILabel label
    {
        get { if (mLabel == null) mLabel = GetComponentInChildren<UILabel>() ?? GetComponent<UILabel>(); return mLabel; }
        set { mLabel = value; }
    }

    public string text { get { return value; } set { this.value = value; } }

    public string value
    {
        get { return mValue; }
        set
        {
            if (value == null) value = "";
            if (mValue == value) return;
            mValue = value;
            if (label != null) label.text = value;
            EventDelegate.Execute(onChange);
        }
    }
}

/// <summary>A bar with a value from 0 to 1; a change fires onChange, with current set to the bar.</summary>
public class UIProgressBar : MonoBehaviour
{
    public static UIProgressBar current;

    float mValue;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    public float value
    {
        get { return mValue; }
        set
        {
            float v = Mathf.Clamp01(value);
            if (mValue == v) return;
            mValue = v;
            UIProgressBar before = current;
            current = this;
            EventDelegate.Execute(onChange);
            current = before;
        }
    }
}

public class UISlider : UIProgressBar { }

public class UIScrollBar : UIProgressBar { }

/// <summary>A drop-down list of strings; choosing one (setting value) fires onChange.</summary>
public class UIPopupList : MonoBehaviour
{
    string mValue;
    public List<string> items = new List<string>();
    public List<EventDelegate> onChange = new List<EventDelegate>();
    public int fontSize = 16;
    public UIFont bitmapFont;
    public Font trueTypeFont;
    /// <summary>A vertical shift of the opened list, set by the game.</summary>
    public float FixY;

    public string value
    {
        get { return mValue; }
        set
        {
            if (mValue == value) return;
            mValue = value;
            EventDelegate.Execute(onChange);
        }
    }

    public void AddItem(string text) { items.Add(text); }
    public void Clear() { items.Clear(); }
}

/// <summary>Lets an object be dragged; here only its enabled flag matters.</summary>
public class UIDragObject : MonoBehaviour { }

/// <summary>Makes its sprite follow the pointer; with no pointer here it stays where it is.</summary>
public class UICursor : MonoBehaviour { }

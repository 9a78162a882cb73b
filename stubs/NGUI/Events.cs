// Stand-in for NGUI 3.x input and controls (UICamera, UIEventListener, EventDelegate, UIButton, UIButtonMessage,
// UIToggle, UIProgressBar/UISlider, UIInput): no real input is read. UICamera's static handlers are public
// delegates a harness invokes; a click sent as SendMessage("OnClick") / ("OnPress", bool) reaches the listeners.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public enum ClickNotification { None, Always, BasedOnDelta }
    public class MouseOrTouch
    {
        public Vector2 pos, delta;
        public ClickNotification clickNotification = ClickNotification.Always;
    }
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);

    public static VoidDelegate onClick, onDragEnd;
    public static BoolDelegate onPress;
    public static VectorDelegate onDrag;
    public static GameObject hoveredObject;
    public static Camera currentCamera;
    public static MouseOrTouch currentTouch = new MouseOrTouch();
    public static Vector2 lastTouchPosition;
    public static Vector3 lastWorldPosition;
    public static bool isOverUI;

    void Update() { currentCamera = GetComponent<Camera>(); }   // the camera of the frame's events, as NGUI sets it processing input
}

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public VoidDelegate onClick;
    public BoolDelegate onPress;

    void OnClick() { if (onClick != null) onClick(gameObject); }
    void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        return listener != null ? listener : go.AddComponent<UIEventListener>();
    }
}

public class EventDelegate
{
    public delegate void Callback();
    readonly Callback mCallback;

    public EventDelegate(Callback call) { mCallback = call; }

    public void Execute() { if (mCallback != null) mCallback(); }
    public override bool Equals(object obj) { return obj is EventDelegate d && Equals(d.mCallback, mCallback); }
    public override int GetHashCode() { return mCallback == null ? 0 : mCallback.GetHashCode(); }

    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        foreach (EventDelegate d in list.ToArray()) d.Execute();
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        EventDelegate d = new EventDelegate(callback);
        if (!list.Contains(d)) list.Add(d);
        return d;
    }
}

public class UIWidgetContainer : MonoBehaviour { }

public class UIButtonColor : UIWidgetContainer { public Color disabledColor = Color.grey; }

public class UIButton : UIButtonColor
{
    public List<EventDelegate> onClick = new List<EventDelegate>();
    public string hoverSprite, pressedSprite;
    string mNormalSprite;

    public string normalSprite
    {
        get { return mNormalSprite; }
        set
        {
            mNormalSprite = value;
            UISprite sprite = GetComponent<UISprite>();
            if (sprite != null) sprite.spriteName = value;
        }
    }

    /// <summary>
    /// Runs every onClick delegate without checking whether the button is enabled, unlike NGUI,
    /// whose UIButton ignores clicks while disabled.
    /// </summary>
    void OnClick() { EventDelegate.Execute(onClick); }
}

public class UIButtonMessage : MonoBehaviour
{
    public GameObject target;
    public string functionName;

    void OnClick()
    {
        GameObject go = target != null ? target : gameObject;
        if (!string.IsNullOrEmpty(functionName)) go.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
    }
}

/// <summary>
/// A plain field: setting it runs no onChange delegates and leaves other toggles alone, unlike
/// NGUI, whose value setter notifies listeners and the toggle's group.
/// </summary>
public class UIToggle : UIWidgetContainer { public bool value; }

public class UIProgressBar : UIWidgetContainer
{
    float mValue = 1f;
    public Transform thumb;
    /// <summary>
    /// Clamps to 0..1 as NGUI does, but runs no onChange delegates and moves no thumb or
    /// foreground.
    /// </summary>
    public float value { get { return mValue; } set { mValue = Mathf.Clamp01(value); } }
}

public class UISlider : UIProgressBar { }

public class UIInput : MonoBehaviour
{
    public UILabel label;
    string mValue = "";

    public string value
    {
        get { return mValue; }
        set { mValue = value; if (label != null) label.text = value; }
    }
}

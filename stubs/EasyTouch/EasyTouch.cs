// Stand-in for EasyTouch 3.x and EasyJoystick: no touch input is read. The events are public static delegates,
// so a test or harness raises them itself (EasyTouch.On_Swipe(gesture)); Gesture/MovingJoystick carry plain data.
using UnityEngine;

public class EasyTouch : MonoBehaviour
{
    public enum SwipeType { None, Left, Right, Up, Down, Other }
    public delegate void GestureHandler(Gesture gesture);

    public static EasyTouch instance;
    public static GestureHandler On_TouchStart, On_TouchUp, On_LongTapStart, On_SwipeStart, On_Swipe, On_SwipeEnd,
        On_PinchIn, On_PinchOut, On_PinchEnd;
    public static bool enable = true;
    public bool enabledNGuiMode;

    void Awake() { instance = this; }
    public static void SetEnabled(bool enable) { EasyTouch.enable = enable; }
}

public class Gesture
{
    public int touchCount;
    public Vector2 position, deltaPosition;
    public float deltaTime, swipeLength;
    public EasyTouch.SwipeType swipe;

    public bool IsInRect(Rect rect, bool guiRect = false) { return rect.Contains(position); }
}

public class MovingJoystick
{
    public Vector2 joystickAxis;
}

public class EasyJoystick : MonoBehaviour
{
    public delegate void JoystickMoveHandler(MovingJoystick move);
    public static JoystickMoveHandler On_JoystickMoveStart, On_JoystickMove, On_JoystickMoveEnd, On_JoystickTouchStart, On_JoystickTouchUp;

    public bool enable = true;
    public UIPanel nguiJoystick;
    public bool DynamicJoystick { get; set; }
    public bool RestrictArea { get; set; }
    public bool isActivated { get; set; } = true;
}

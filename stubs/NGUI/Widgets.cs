// Stand-in for NGUI 3.x widgets and panels (UIRect, UIWidget, UILabel, UISprite, UITexture, UIPanel, UIRoot...):
// plain holders of the values the game sets and reads (text, colour, sprite name, fill, depth). No drawing.
using UnityEngine;

public class UIRect : MonoBehaviour
{
    float mAlpha = 1f;
    public virtual float alpha { get { return mAlpha; } set { mAlpha = value; } }
}

public class UIWidget : UIRect
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }
    public Color color = Color.white;
    public int depth, width = 100, height = 100;
    public Pivot pivot = Pivot.Center, rawPivot = Pivot.Center;
    public UIDrawCall drawCall;
    public override float alpha { get { return color.a; } set { color.a = value; } }
    public Vector2 localSize { get { return new Vector2(width, height); } }
    public virtual void MakePixelPerfect() { }
}

public class UIDrawCall : MonoBehaviour { public int renderQueue; }

public class UIBasicSprite : UIWidget
{
    public enum Type { Simple, Sliced, Tiled, Filled, Advanced }
    public enum FillDirection { Horizontal, Vertical, Radial90, Radial180, Radial360 }
    public enum Flip { Nothing, Horizontally, Vertically, Both }
    float mFill = 1f;
    public Type type = Type.Simple;
    public FillDirection fillDirection = FillDirection.Radial360;
    public Flip flip = Flip.Nothing;
    public float fillAmount { get { return mFill; } set { mFill = Mathf.Clamp01(value); } }
}

public class UISprite : UIBasicSprite
{
    public UIAtlas atlas;
    public string spriteName;
}

public class UITexture : UIBasicSprite
{
    public Texture mainTexture;
    public Shader shader;
}

public class UILabel : UIWidget
{
    public string text = "";
    public UIFont bitmapFont;
    public int fontSize = 16;
    public NGUIText.Alignment alignment = NGUIText.Alignment.Automatic;
    public Color effectColor = Color.black, gradientTop = Color.white, gradientBottom = Color.white;
    public int defaultFontSize { get { return fontSize; } }
    public void UpdateNGUIText() { NGUIText.finalSize = fontSize; }
}

public class UIAtlas : MonoBehaviour { }
public class UIFont : MonoBehaviour { public UIAtlas atlas; }

public class UIPanel : UIRect
{
    public enum RenderQueue { Automatic, StartAt, Explicit }
    // The project's own addition: the third argument of UIManager.showUIPanel is an AssetType number;
    // a panel opened ahead of a scene loads as main-scene UI (AssetType.MainSceneUI = 8).
    public static class SceneStatus { public const int SceneStatus_PreLoad = 8; }
    public int depth, startingRenderQueue = 3000;
    public RenderQueue renderQueue = RenderQueue.Automatic;
    public Vector2 clipOffset;
    public Vector4 baseClipRegion;
    public void SetRect(float x, float y, float width, float height) { baseClipRegion = new Vector4(x, y, width, height); }
}

public class UIRoot : MonoBehaviour { public int manualHeight = 720; }

public class UIAnchor : MonoBehaviour
{
    public enum Side { BottomLeft, Left, TopLeft, Top, TopRight, Right, BottomRight, Bottom, Center }
    public Side side = Side.Center;
}

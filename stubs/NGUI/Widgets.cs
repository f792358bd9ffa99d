// Stand-in for NGUI's widgets: UIRect, UIWidget, UILabel, UISprite, UIPanel, UIAtlas and
// UISpriteData (global namespace); not NGUI. Plain holders of their values; nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIRect : MonoBehaviour
{
    [Serializable]
    public class AnchorPoint
    {
        public Transform target;
        internal float relative;
        public int absolute;

        public AnchorPoint() { }
        public AnchorPoint(float relative) { this.relative = relative; }
    }

    public AnchorPoint leftAnchor = new AnchorPoint();
    public AnchorPoint rightAnchor = new AnchorPoint(1f);
    public AnchorPoint bottomAnchor = new AnchorPoint();
    public AnchorPoint topAnchor = new AnchorPoint(1f);

    public Transform cachedTransform { get { return transform; } }
}

public class UIWidget : UIRect
{
    public enum Pivot
    {
        TopLeft,
        Top,
        TopRight,
        Left,
        Center,
        Right,
        BottomLeft,
        Bottom,
        BottomRight = 8,
    }

    [SerializeField] private Color m_color = Color.white;
    [SerializeField] private Pivot m_pivot = Pivot.Center;
    [SerializeField] private int m_width = 100;
    [SerializeField] private int m_height = 100;

    public Color color { get { return m_color; } set { m_color = value; } }

    public float alpha
    {
        get { return m_color.a; }
        set { m_color.a = value; }
    }

    public Pivot pivot { get { return m_pivot; } set { m_pivot = value; } }
    public int width { get { return m_width; } set { m_width = Math.Max(0, value); } }
    public int height { get { return m_height; } set { m_height = Math.Max(0, value); } }
    public Vector2 relativeSize { get { return new Vector2(1f, 1f); } }

    // The widget's rectangle in its own space, placed by its pivot.
    internal void GetLocalRect(out float xMin, out float yMin, out float xMax, out float yMax)
    {
        float px = 0.5f, py = 0.5f;
        switch (m_pivot)
        {
            case Pivot.TopLeft: px = 0f; py = 1f; break;
            case Pivot.Top: py = 1f; break;
            case Pivot.TopRight: px = 1f; py = 1f; break;
            case Pivot.Left: px = 0f; break;
            case Pivot.Right: px = 1f; break;
            case Pivot.BottomLeft: px = 0f; py = 0f; break;
            case Pivot.BottomRight: px = 1f; py = 0f; break;
        }
        xMin = -px * m_width;
        xMax = xMin + m_width;
        yMin = -py * m_height;
        yMax = yMin + m_height;
    }
}

public class UILabel : UIWidget
{
    [SerializeField] private string m_text = "";
    [SerializeField] private int m_fontSize = 16;
    [SerializeField] private int m_maxLineCount;
    [SerializeField] private bool m_multiLine = true;
    [SerializeField] private Font m_trueTypeFont;

    public string text { get { return m_text; } set { m_text = value ?? ""; } }
    public int fontSize { get { return m_fontSize; } set { m_fontSize = value; } }
    public int maxLineCount { get { return m_maxLineCount; } set { m_maxLineCount = value; } }
    public bool multiLine { get { return m_multiLine; } set { m_multiLine = value; } }
    public Font trueTypeFont { get { return m_trueTypeFont; } set { m_trueTypeFont = value; } }

    // Estimated: half the font size a character, the font size a line.
    public Vector2 printedSize
    {
        get
        {
            // Lines break only at '\n' here and are never wrapped to the widget's width, whereas
            // an NGUI label measures its text with its font and can wrap it; for example
            // "abcd\nab" at font size 16 gives 4 × 16 × 0.5 = 32 wide and 2 × 16 = 32 high.
            var lines = m_text.Split('\n');
            int longest = 0;
            foreach (var l in lines) longest = Math.Max(longest, l.Length);
            int count = m_maxLineCount > 0 ? Math.Min(m_maxLineCount, lines.Length) : lines.Length;
            return new Vector2(longest * m_fontSize * 0.5f, count * m_fontSize);
        }
    }
}

public class UISprite : UIWidget
{
    private UIAtlas m_atlas;
    [SerializeField] private string m_spriteName = "";

    public UIAtlas atlas { get { return m_atlas; } set { m_atlas = value; } }
    public string spriteName { get { return m_spriteName; } set { m_spriteName = value; } }

    // Takes the sprite's size from the atlas when it has the sprite.
    public void MakePixelPerfect()
    {
        if (m_atlas == null || m_atlas.spriteList == null) return;
        foreach (var s in m_atlas.spriteList)
        {
            if (s == null || s.name != m_spriteName) continue;
            width = s.width;
            height = s.height;
            return;
        }
    }
}

public class UIPanel : UIRect
{
    [SerializeField] private Vector4 m_clipRegion;
    [SerializeField] private Vector2 m_clipOffset;

    public Vector4 baseClipRegion { get { return m_clipRegion; } set { m_clipRegion = value; } }
    public Vector2 clipOffset { get { return m_clipOffset; } set { m_clipOffset = value; } }
}

[Serializable]
public class UISpriteData
{
    public string name = "Sprite";
    public int x;
    public int y;
    public int width;
    public int height;
}

public class UIAtlas : MonoBehaviour
{
    [SerializeField] private Material m_material;
    [SerializeField] private List<UISpriteData> m_sprites = new List<UISpriteData>();

    public Material spriteMaterial { get { return m_material; } set { m_material = value; } }
    public List<UISpriteData> spriteList { get { return m_sprites; } set { m_sprites = value; } }
    public Texture texture { get { return m_material != null ? m_material.mainTexture : null; } }
}

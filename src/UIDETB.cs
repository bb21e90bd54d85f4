/*
 * Lets a pointer paint or erase a RawImage's picture pixel by pixel, and fires Complete once
 * almost all of it is painted or erased. Start sets the brush size, picks the shape and
 * paint-or-erase routines as delegates, and builds a working texture from the image's texture.
 * Pressing stamps the brush, and Update keeps stamping at the pointer and at the midpoint to its
 * last position. Releasing sums the working texture's alpha against the source total to decide
 * completion.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UIDETB : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public enum DrawShape
    {
        Diamond,
        Circle
    }

    public enum DrawType
    {
        Eraser,
        Draw
    }

    public DrawShape m_DrawShape = DrawShape.Diamond;
    public DrawType m_DrawType = DrawType.Eraser;
    //圆的半径、菱形对角线的一半
    public int m_BrushScale = 40;
    /// <summary>
    /// Fraction of the source alpha that must be painted before Complete runs; when erasing, one
    /// minus it is the most that may remain.
    /// </summary>
    public float m_CompleteRate = 0.99f;

    protected RawImage m_rawImage;
    /// <summary>
    /// Working copy shown through the material's "_RendTex"; every stroke writes into it.
    /// </summary>
    public Texture2D m_nowTex { get; protected set; }
    public Texture2D m_regionTex { get; protected set; }

    protected RectTransform m_trans;
    protected Canvas m_canvas;
    protected bool m_isEnter;
    protected int m_radius;
    protected int m_halfRadius;
    protected int m_sqrRadius;
    protected Vector2 m_Ratio;
    protected Vector2 m_texSizeHalf;

    protected Vector2 m_startPos = Vector2.zero;
    protected Vector2 m_endPos = Vector2.zero;

    protected delegate void DrawShapeDelegate(Vector2 position);

    /// <summary>
    /// Sum of every source pixel's alpha, used as the full mark in the completion check.
    /// </summary>
    public float m_maxAlpha { get; protected set; }
    protected DrawShapeDelegate m_DrawShapeMethod;

    protected delegate void DrawTypeDelegate(ref int x, ref int y);

    protected DrawTypeDelegate m_DrawTypeMethod;
    protected bool m_isInitedTex = false;

    /// <summary>
    /// Hook for subclasses; it runs on every release that meets the rate, so it can fire more than
    /// once.
    /// </summary>
    public virtual void Complete()
    {
    }

    public virtual void OnPointerDown(PointerEventData data)
    {
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(m_trans, Input.mousePosition, m_canvas.worldCamera, out m_startPos))
            m_DrawShapeMethod(m_startPos);
        m_isEnter = true;
    }

    public virtual void OnPointerUp(PointerEventData data)
    {
        m_isEnter = false;

        float alpha = 0;
        // Scans every pixel on each release, so the cost grows with texture size.
        for (int x = 0; x < m_nowTex.width; x++)
        {
            for (int y = 0; y < m_nowTex.height; y++)
                alpha += m_nowTex.GetPixel(x, y).a;
        }

        // With m_maxAlpha 10000 and rate 0.99, painting completes above 9900 and erasing completes
        // below 100.
        if (m_DrawType == DrawType.Draw)
        {
            if (alpha / m_maxAlpha > m_CompleteRate) Complete();
        }
        else
        {
            if (alpha / m_maxAlpha < (1 - m_CompleteRate)) Complete();
        }
    }

    public void Start()
    {
        // With the default of 40 the radius is 20 pixels, and m_sqrRadius is 400, the squared
        // radius used by the circle test.
        m_radius = m_BrushScale / 2;

        m_halfRadius = m_radius / 2;
        m_sqrRadius = m_radius * m_radius;

        m_trans = transform as RectTransform;
        m_canvas = GameObject.Find("UIRoot").GetComponent<Canvas>();
        switch (m_DrawShape)
        {
            case DrawShape.Diamond:
                m_DrawShapeMethod = DrawDiamond;
                break;
            case DrawShape.Circle:
                m_DrawShapeMethod = DrawCircle;
                break;
            default:
                m_DrawShapeMethod = DrawDiamond;
                break;
        }

        if (m_DrawType == DrawType.Draw)
            m_DrawTypeMethod = Draw;
        else
            m_DrawTypeMethod = Eraser;

        InitTex();

        // Texture pixels per local UI unit; it reads m_regionTex, so InitTex must run first. A
        // 512-pixel texture over a 256-unit rect gives 2.
        m_Ratio = new Vector2(m_regionTex.width / m_trans.sizeDelta.x, m_regionTex.height / m_trans.sizeDelta.y);
    }

    public void InitTex()
    {
        if (m_isInitedTex == true)
        {
            return;
        }
        m_rawImage = GetComponent<RawImage>();
        //2.从image里面拿到区域图片
        m_regionTex = m_rawImage.texture as Texture2D;
        m_texSizeHalf = new Vector2(m_regionTex.width / 2, m_regionTex.height / 2);
        //3.读入当前纹理  跟区域纹理同样大小
        m_nowTex = new Texture2D(m_regionTex.width, m_regionTex.height, m_regionTex.format, true);
        //4.统计透明度
        DrawTypeDelegate erase;

        // The first pass sets the opposite starting state: erasing starts from a full copy of the
        // picture, and painting starts from a fully clear texture.
        if (m_DrawType == DrawType.Eraser)
            erase = Draw;
        else
            erase = Eraser;

        for (int i = 0; i < m_regionTex.width; i++)
        {
            for (int j = 0; j < m_regionTex.height; j++)
            {
                // i and j are passed by ref, but neither Draw nor Eraser changes them.
                m_maxAlpha += m_regionTex.GetPixel(i, j).a;
                //我们还要作橡皮第一次的初始化工作
                erase(ref i, ref j);
            }
        }
        m_nowTex.Apply();

        //5.显示当前纹理  因为一开始的时候区域是全透明  即真正看到的纹理是   当前纹理  区域纹理是黑色的  区域纹理充当mask
        //显示在image上
        m_rawImage.material.SetTexture("_RendTex", m_nowTex);
        m_isInitedTex = true;
    }

    protected void Update()
    {
        //根据坐标画画
        if (m_isEnter == true)
        {
            //得到鼠标在Image上的坐标  我们的目的是让鼠标在机械手的某个点然后我们清除对应位置的透明度  人眼看到的就是橡皮
            if (RectTransformUtility.ScreenPointToLocalPointInRectangle(m_trans, Input.mousePosition, m_canvas.worldCamera, out m_endPos))
            {
                // Stamping the midpoint as well fills gaps when the pointer moves far between
                // frames.
                m_DrawShapeMethod(m_endPos);
                //得到两点之间的中点，画点，这样长时间滑动过程会比较流畅
                Vector2 pos = (m_startPos + m_endPos) / 2;
                m_DrawShapeMethod(pos);
            }
            m_startPos = m_endPos;
        }
    }

    private void DrawCircle(Vector2 position)
    {
        // Local coordinates are scaled to pixels and shifted by half the texture size, so local 0
        // maps to the texture centre. With a ratio of 2 and a 512-wide texture, local x -64
        // becomes pixel 128.
        int centerX = (int)(position.x * m_Ratio.x + m_texSizeHalf.x);
        int centerY = (int)(position.y * m_Ratio.y + m_texSizeHalf.y);

        // Walks the bounding square and keeps only offsets within the radius; an index at or past
        // the width or height ends that loop, and negative ones are skipped.
        for (int x = -m_radius; x <= m_radius; x++)
        {
            int xIndex = centerX + x;
            if (xIndex >= m_nowTex.width)
            {
                break;
            }
            else if (xIndex < 0)
            {
                continue;
            }
            for (int y = -m_radius; y <= m_radius; y++)
            {
                float dis = x * x + y * y;
                if (dis > m_sqrRadius)
                {
                    continue;
                }
                int yIndex = centerY + y;
                if (yIndex >= m_nowTex.height)
                {
                    break;
                }
                else if (yIndex < 0)
                {
                    continue;
                }
                m_DrawTypeMethod(ref xIndex, ref yIndex);
            }
        }
        // Apply uploads the whole texture, so each stamp costs one upload.
        m_nowTex.Apply();
        m_rawImage.material.SetTexture("_RendTex", m_nowTex);
    }

    private void DrawDiamond(Vector2 position)
    {
        //得到对应 区域图片的坐标  也就是相对于区域图片的坐标
        int centerX = (int)(position.x * m_Ratio.x + m_texSizeHalf.x);
        int centerY = (int)(position.y * m_Ratio.y + m_texSizeHalf.y);
        //画菱形，和画方形一样
        for (int i = centerX - m_radius; i <= centerX + m_radius; i++)
        {
            for (int j = centerY - m_radius; j <= centerY + m_radius; j++)
            {
                if (i >= m_nowTex.width || j >= m_nowTex.height)
                {
                    break;
                }
                else if (i < 0 || j < 0)
                {
                    continue;
                }
                m_DrawTypeMethod(ref i, ref j);
            }
        }
        m_nowTex.Apply();
        m_rawImage.material.SetTexture("_RendTex", m_nowTex);
    }

    /// <summary>
    /// Copies the source pixel, restoring both colour and alpha at that spot.
    /// </summary>
    private void Draw(ref int x, ref int y)
    {
        Color color = m_regionTex.GetPixel(x, y);
        m_nowTex.SetPixel(x, y, color);
    }

    /// <summary>
    /// Sets the pixel fully transparent, which lowers the alpha sum read on release.
    /// </summary>
    private void Eraser(ref int x, ref int y)
    {
        //橡皮做的事情是，清空当前位置的透明度，即显示区域纹理，自然就实现了橡皮效果
        m_nowTex.SetPixel(x, y, Color.clear);
    }
}

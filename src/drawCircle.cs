/*
 * Draws a circle matching the assigned CircleCollider2D's radius. When isDrawStyle is set it uses
 * a LineRenderer outline; otherwise it scales a sprite. In draw style, setup must run before reset
 * or setColor, since it creates the LineRenderer they use. warning, off and on recolour the circle
 * yellow, faint white or green.
 */
using UnityEngine;

public class drawCircle : MonoBehaviour {
    public bool isDrawStyle;

    private LineRenderer lineRenderer;
    public SpriteRenderer sprite;
    public CircleCollider2D collider;

    public int vertexCount = 20;  //원을 구성하는 분할 갯수
    public float lineWidth = 0.1f;   //원의 두께 설정

    private void Awake()
    {
    }

    public void setup()
    {
        if (isDrawStyle)
        {
            sprite.enabled = false;

            lineRenderer = gameObject.AddComponent<LineRenderer>();
            // Local space, so the outline follows the object's transform.
            lineRenderer.useWorldSpace = false;
            lineRenderer.material = new Material(Shader.Find("Sprites/Default"));
            // One extra point repeats the start angle at 2π and closes the loop.
            lineRenderer.SetVertexCount(vertexCount + 1);
            lineRenderer.SetWidth(0.05f, 0.05f);
            setColor(1f, 1f, 1f, 0.2f);
            lineRenderer.SetWidth(lineWidth, lineWidth);
        }
        else
        {
            // In sprite mode setup only applies the faint off colour.
            off();
        }
    }

    public void reset()
    {
        float colRadius = collider.radius;

        if (isDrawStyle)
        {
            // Step angle: with 20 segments, 18 degrees. The loop writes points from 0 through 360
            // degrees.
            float radian = Mathf.PI * 2 / vertexCount;
            float rad = 0f;

            for (int i = 0; i < vertexCount + 1; i++)
            {
                float x = colRadius * Mathf.Cos(rad);
                float y = colRadius * Mathf.Sin(rad);
                Vector3 sPos = new Vector3(x, y, 0);
                lineRenderer.SetPosition(i, sPos);
                rad += radian;
            }
        }
        else
        {
            // Sprite mode scales by half the radius, so radius 4 gives scale 2.
            sprite.transform.localScale = Vector3.one * colRadius * 0.5f;
        }
    }

    public void setColor(float r, float g, float b, float a)
    {
        if (isDrawStyle)
        {
            Color c = new Color(r, g, b, a);
            lineRenderer.SetColors(c, c);
        }
        else
        {
            sprite.color = new Color(r, g, b, a);
        }
    }

    public void warning()
    {
        setColor(1f, 1f, 0f, 0.7f);
    }

    public void off()
    {
        setColor(1f, 1f, 1f, 0.2f);
    }

    public void on()
    {
        setColor(0.5f, 1f, 0.3f, 0.7f);
    }
}

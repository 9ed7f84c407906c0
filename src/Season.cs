/*
 * Cycles a sprite through the four seasons with a fade. ChangeSeason puts the next season's sprite
 * on blendRenderer and records the start time. Update then fades this renderer's colour from
 * opaque white to transparent over blendTime seconds. At the end it copies blendRenderer's sprite
 * here and restores white.
 */
using UnityEngine;

public class Season : MonoBehaviour
{
    public Sprite m_SpringTexture;
    public Sprite m_SummerTexture;
    public Sprite m_AutumnTexture;
    public Sprite m_WinterTexture;
    public string m_Season;

    private SpriteRenderer spriteRenderer;
    public SpriteRenderer blendRenderer;
    private bool blending = false;
    private float blendStart;
    public float blendTime = 1.0f;
    private Color TRANSPARENT = new Color(1.0f, 1.0f, 1.0f, 0.0f);

    private void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        m_Season = "Spring";
    }

    // Update is called once per frame
    private void Update()
    {
        if (blending)
        {
            // This is the fraction of the fade done. For example, with blendTime 1, half a second
            // after the start delta is 0.5 and alpha is 0.5. Color.Lerp clamps delta above 1.
            float delta = (Time.time - blendStart) / blendTime;
            spriteRenderer.color = Color.Lerp(Color.white, TRANSPARENT, delta);
            if (delta >= 1)
            {
                blending = false;
                spriteRenderer.sprite = blendRenderer.sprite;
                spriteRenderer.color = Color.white;
            }
        }
    }

    public void ChangeSeason()
    {
        if (m_Season == "Spring")
        {
            blendRenderer.sprite = m_SummerTexture;
            m_Season = "Summer";
        }
        else if (m_Season == "Summer")
        {
            blendRenderer.sprite = m_AutumnTexture;
            m_Season = "Autumn";
        }
        else if (m_Season == "Autumn")
        {
            blendRenderer.sprite = m_WinterTexture;
            m_Season = "Winter";
        }
        else if (m_Season == "Winter")
        {
            blendRenderer.sprite = m_SpringTexture;
            m_Season = "Spring";
        }
        // Calling this again mid-fade restarts the timer, so the fade begins again from opaque. A
        // season value outside the four leaves the sprite unchanged but still fades.
        blending = true;
        blendStart = Time.time;
    }
}

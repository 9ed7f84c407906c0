/*
 * Swaps this object's sprite to a click, rejection or flash image, then counts fixed-update ticks
 * to restore the normal image. Click and NoClick share the m_Clicked lock, so further presses are
 * ignored until the 50-tick window ends. Flash uses a shorter 10-tick window. While a click is
 * active, FixedUpdate runs only the click branch.
 */
using UnityEngine;

public class OtterHouse : MonoBehaviour
{
    public Sprite m_Normal;
    public Sprite m_Click;
    public Sprite m_NoClick;

    /// <summary>
    /// Tick counter shared by the click and flash windows, reset to zero when a click window starts
    /// and whenever either window ends.
    /// </summary>
    int m_Timer;
    bool m_Clicked;
    bool m_Flash;
    SpriteRenderer spriteRenderer;
    void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }
    // Start is called before the first frame update
    void Start()
    {
        m_Timer = 0;
        m_Clicked = false;
        m_Flash = false;
    }

    void FixedUpdate()
    {
        if (m_Clicked)
        {
            m_Timer = m_Timer + 1;
            // The check is strictly greater than 50, so the normal sprite returns on the 51st
            // fixed step after the click.
            if (m_Timer > 50)
            {
                spriteRenderer.sprite = m_Normal;
                m_Clicked = false;
                m_Timer = 0;

            }
        }
        else if (m_Flash)
        {
            m_Timer = m_Timer + 1;
            if(m_Timer > 10)
            {
                spriteRenderer.sprite = m_Normal;
                m_Flash = false;
                m_Timer = 0;
            }
        }

    }
    public void Click()
    {
        if (!m_Clicked)
        {
            spriteRenderer.sprite = m_Click;
            m_Clicked = true;
            m_Timer = 0;
        }
    }
    public void NoClick()
    {
        if (!m_Clicked)
        {
            spriteRenderer.sprite = m_NoClick;
            m_Clicked = true;
            m_Timer = 0;
        }
    }
    public void Flash()
    {
        spriteRenderer.sprite = m_Click;
        m_Flash = true;

    }
}

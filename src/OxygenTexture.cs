/*
 * Shows one of five oxygen gauge sprites chosen by a level number, where 1 is very high and 5 is
 * very low.
 */
using UnityEngine;

public class OxygenTexture : MonoBehaviour
{
    public Sprite m_VeryHighOxygen;
    public Sprite m_HighOxygen;
    public Sprite m_MediumOxygen;
    public Sprite m_LowOxygen;
    public Sprite m_VeryLowOxygen;

    
    SpriteRenderer spriteRenderer;
    void Awake()
    {
        // Cached once so ChangeOxygen can swap sprites without looking up the renderer on each
        // call.
        spriteRenderer = GetComponent<SpriteRenderer>();
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Any level outside 1 to 5, including 0, leaves the current sprite unchanged.
    /// </summary>
    public void ChangeOxygen(int OxygenLevel)
    {
        if(OxygenLevel == 1)
        {
            spriteRenderer.sprite = m_VeryHighOxygen;
        }
        else if(OxygenLevel ==2)
        {
            spriteRenderer.sprite = m_HighOxygen;
        }
        else if (OxygenLevel == 3)
        {
            spriteRenderer.sprite = m_MediumOxygen;
        }
        else if (OxygenLevel == 4)
        {
            spriteRenderer.sprite = m_LowOxygen;
        }
        else if (OxygenLevel == 5)
        {
            spriteRenderer.sprite = m_VeryLowOxygen;
        }
    }


}

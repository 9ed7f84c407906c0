/*
 * Keeps an algae sprite's size in step with the player's shared energy pool. Start sets a base
 * scale and places the algae's Node with a 100x100 rect. Each FixedUpdate then moves the counter
 * m_AlgaeRepresentation one unit toward Player.m_Energy, changing x and y scale by m_ChangeFloat
 * with each unit. SetAlgae jumps straight to a given energy, starting from the stored base scale.
 */
using UnityEngine;

public class Algae : MonoBehaviour {

    public int m_AlgaeRepresentation;

    private Vector3 m_Scale;
    private float m_ChangeFloat;

    public Node m_AlgaeNode;

    // Use this for initialization
    void Start () {

        // Scale change per unit of energy, in both x and y.
        m_ChangeFloat = 0.34f;

        // m_Scale ends up 30 by 30 in x and y (300 times 0.1) and keeps the current z; it is only
        // stored here and is the zero-energy base that SetAlgae builds on.
        m_Scale = transform.localScale;
        m_Scale.x = 300.0f;
        m_Scale.y = 300.0f;
        m_Scale.x *= 0.1f;
        m_Scale.y *= 0.1f;

        Vector3 t_AlgaePos;
        t_AlgaePos.x = -52.76515f;
        t_AlgaePos.y = -371.3588f;
        t_AlgaePos.z = -576.8386f;

        m_AlgaeNode.m_Position = t_AlgaePos;

        m_AlgaeNode.m_Rect.width = 100;
        m_AlgaeNode.m_Rect.height = 100;
        // Centres the rect on the position, so x is the position's x minus 50.
        m_AlgaeNode.m_Rect.x = t_AlgaePos.x - (m_AlgaeNode.m_Rect.width / 2);
        m_AlgaeNode.m_Rect.y = t_AlgaePos.y - (m_AlgaeNode.m_Rect.height / 2);
    }
	
    void FixedUpdate()
    {
        // Only one unit moves per fixed update, so a gap of 10 energy takes 10 ticks to close;
        // after a decrement the second check compares the new value, so both branches never fire
        // for one gap.
        if (m_AlgaeRepresentation > GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Energy)
        {
            Vector3 t_Size = transform.localScale;
            t_Size.x -= m_ChangeFloat;
            t_Size.y -= m_ChangeFloat;
            this.transform.localScale = t_Size;
            m_AlgaeRepresentation--;
        }

        if (m_AlgaeRepresentation < GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Energy)
        {
            Vector3 t_Size = transform.localScale;
            t_Size.x += m_ChangeFloat;
            t_Size.y += m_ChangeFloat;
            this.transform.localScale = t_Size;
            m_AlgaeRepresentation++;
        }
    }

    public void SetAlgae(int energy)
    {
        // Loop adds m_ChangeFloat once per unit, so energy 5 gives 30 + 5 × 0.34 = 31.7; zero or
        // negative energy leaves the base scale and a counter of 0.
        Vector3 t_AlgaeSizeChange = m_Scale;

        m_AlgaeRepresentation = 0;

        while (m_AlgaeRepresentation < energy)
        {
            t_AlgaeSizeChange.x += m_ChangeFloat;
            t_AlgaeSizeChange.y += m_ChangeFloat;
            m_AlgaeRepresentation++;
        }

         transform.localScale = t_AlgaeSizeChange;
    }
}

/*
 * Slides the button between two heights using a string state, 2 units per fixed step. After 250
 * fixed steps in Down it starts rising, and Click either starts lowering a raised button or loads
 * the Menu scene.
 */
using UnityEngine;

public class QuitButton : MonoBehaviour
{
    public string m_Status;
    public int m_Timer;
    Vector3 m_Temp;

    void Start()
    {
        m_Status = "Down";
        m_Timer = 0;
    }

	void FixedUpdate ()
    {
        if (m_Status == "GoingDown")
        {
            m_Temp = transform.position;
            m_Temp.y -= 2;
            transform.position = m_Temp;
            if (transform.position.y <= 404)
            {
                m_Status = "Down";
            }
        }
        else if (m_Status == "GoingUp")
        {
            m_Temp = transform.position;
            m_Temp.y += 2;
            transform.position = m_Temp;
            if (transform.position.y >= 405 + 112)
            {
                m_Status = "Up";
            }
        }

        if (m_Status == "Down")
        {
            m_Timer++;
            // While the player's tutorial is on step 9, the timer is pinned at 250, so the button
            // starts rising on the first Down step after step 9 ends.
            if (GameObject.FindGameObjectWithTag("Player").GetComponent<TutorialScript>().m_Step == 9)
            {
                m_Timer = 250;
            }
            else if (m_Timer >= 250)
            {
                m_Status = "GoingUp";
                m_Timer = 0;
            }
        }
	}

    public void Click()
    {
        if (m_Status == "Up")
        {
            m_Status = "GoingDown";
        }

        // A click on a raised button only lowers it: the state is now GoingDown, so this test
        // fails.
        if (m_Status == "Down" || m_Status == "GoingUp")
        {
            
            Application.LoadLevel("Menu");
        }
    }
}

/*
 * Drives the tutorial as numbered steps advanced in FixedUpdate, writing each step's message to a
 * TextMesh. Update records mouse presses in m_Clicked, which FixedUpdate reads and clears at its
 * end. Spawn steps repeatedly call the matching spawning ground's Click, or Flash for the otter,
 * until a creature with that tag exists. They then wait m_StepTimerStop more steps before moving
 * on. The last step clears GameMode.m_Tutorial and disables the script; when the tutorial is off,
 * Start disables it at once with m_Step at -1.
 */
using UnityEngine;

public class TutorialScript : MonoBehaviour
{
    public TextMesh text;
    /// <summary>
    /// This is the current step, 0 to 10, or -1 when no tutorial runs. QuitButton reads it to hold
    /// its timer during step 9.
    /// </summary>
    public int m_Step;
    int m_Timer;
    /// <summary>
    /// This pair sets the spawn prompt rhythm. m_Timer starts at -50 and fires once past 50, so the
    /// first prompt comes after 101 fixed steps. It then resets to 0, so later prompts come every
    /// 51 steps.
    /// </summary>
    int m_TimerStop;
    int m_TimerStart;
    /// <summary>
    /// This counts fixed steps within the current step to delay advancing.
    /// </summary>
    int m_StepTimer;
    int m_StepTimerStop;
    /// <summary>
    /// This is set once the oxygen level leaves 3 during step 4. Only then does step 4 count toward
    /// its end.
    /// </summary>
    bool m_OxygenTest;
    bool m_Clicked;
    string m_Message;


    /// <summary>
    /// This is input wording spliced into the messages. Capitalised and lower-case forms are kept
    /// apart for sentence starts and mid-sentence use.
    /// </summary>
    string m_Press;
    string m_press;
    string m_Pressing;
    string m_Swipe;

    void Start()
    {
        m_Press = "Click";
        m_press = "click";
        m_Pressing = "clicking";
        m_Swipe = "clicking and dragging";

        if (GameMode.m_Tutorial)
        {
            m_Step = 0;
            m_TimerStop = 50;
            m_TimerStart = -50;
            m_Timer = m_TimerStart;
            m_StepTimer = 0;
            m_StepTimerStop = 250;
            m_OxygenTest = false;
        }
        else
        {
            m_Step = -1;
            // Hides the text and disables this script, so neither Update nor FixedUpdate runs.
            text.gameObject.SetActive(false);
            enabled = false;
        }


    }

    //A click lasts one frame, and a frame may pass with no fixed step: keep it for the next one
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            m_Clicked = true;
        }
    }

    void FixedUpdate()
    {
        if (m_Step == 0)
        {
            m_Message = "This lake and its inhabitants used to take care of themselves.\n Things change. It is now up to you.\n\n " + m_Press + " anywhere to continue";

            // A click anywhere advances. Because m_Clicked is cleared after each FixedUpdate, one
            // click moves only one step.
            if (m_Clicked)
            {
                m_Step = 1;
                m_StepTimer = 0;
                m_Timer = m_TimerStart;
            }
        }
        else if (m_Step == 1)
        {
            m_Message = "Start off by spawning a couple Dace fish.\n " + m_Press + " the Dace spawning grounds in the middle of the lake bed.";

            // FindGameObjectWithTag returns null when no object has the tag, so this holds while
            // no Dace exists yet.
            if (!GameObject.FindGameObjectWithTag("Dace"))
            {
                m_Timer++;
                if (m_Timer > m_TimerStop)
                {
                    // Prompts the spawn for the player. With m_Timer at -50, this first happens
                    // 101 fixed steps into the step if nothing was spawned.
                    GameObject.FindGameObjectWithTag("DaceHouse").GetComponent<House>().Click();
                    m_Timer = 0;
                }
            }
            else
            {
                // Once a Dace exists, the step ends after 251 more fixed steps. The count pauses
                // while none exists.
                m_StepTimer++;
                if (m_StepTimer > m_StepTimerStop)
                {
                    m_Step = 2;
                    m_StepTimer = -150;
                    m_Timer = m_TimerStart;
                }
            }
        }
        else if (m_Step == 2)
        {
            m_Message = "There is a limit to how many creatures you can spawn right away.\n If you reach the limit you need to wait for them\n to either grow or die to spawn more.\n\n " + m_Press + " anywhere to continue";

            m_StepTimer++;
            if (m_Clicked)
            {
                m_Step = 3;
                m_StepTimer = 0;
                m_Timer = m_TimerStart;
            }
        }

        else if (m_Step == 3)
        {
            m_Message = "Now let's spawn a few Perch fish.\n " + m_Press + " their spawning grounds on the left side of the lake.";

            if (!GameObject.FindGameObjectWithTag("Perch"))
            {
                m_Timer++;
                if (m_Timer > m_TimerStop)
                {
                    GameObject.FindGameObjectWithTag("PerchHouse").GetComponent<House>().Click();
                    m_Timer = 0;
                }
            }
            else
            {
                m_StepTimer++;
                if (m_StepTimer > m_StepTimerStop)
                {
                    m_Step = 4;
                    m_StepTimer = 0;
                    m_Timer = m_TimerStart;
                }
            }
        }
        else if (m_Step == 4)
        {
            m_Message = "You can adjust the level of oxygen in the water by\n" + m_Swipe + " to the left or right.\n Oxygen affects algae growth and the creatures differently.\n Try this out.";

            // The player's oxygen leaving 3 counts as having tried the control, and the flag stays
            // set even if it returns.
            if (gameObject.GetComponent<Player>().m_Oxygen != 3)
            {
                m_OxygenTest = true;
            }

            if (m_OxygenTest)
            {
                // Adds 4 to m_Impot when the step timer hits one of these values. The step ends
                // once the timer passes 250, so only 0, 100 and 200 are reached, adding 12 in all.
                if (m_StepTimer == 0 || m_StepTimer == 100 || m_StepTimer == 200 || m_StepTimer == 300 || m_StepTimer == 400 || m_StepTimer == 500)
                {
                    gameObject.GetComponent<Player>().m_Impot += 4;
                }

                m_StepTimer++;
                if (m_StepTimer > m_StepTimerStop)
                {
                    m_Step = 5;
                    // m_Timer was already reset when step 3 ended, and step 4 never touches it.
                    m_StepTimer = 0;
                }
            }
        }

        else if (m_Step == 5)
        {
            m_Message = "There are toxic substances contaminating the lake.\n Try spawning some Clams by " + m_Pressing + " their\n spawning grounds at the bottom right of the lake.";

            if (!GameObject.FindGameObjectWithTag("Clam"))
            {
                m_Timer++;
                if (m_Timer > m_TimerStop)
                {
                    GameObject.FindGameObjectWithTag("ClamHouse").GetComponent<House>().Click();
                    m_Timer = 0;
                }
            }
            else
            {
                m_StepTimer++;
                if (m_StepTimer > m_StepTimerStop)
                {
                    m_Step = 6;
                    m_StepTimer = 0;
                    m_Timer = m_TimerStart;
                }
            }
        }
        else if (m_Step == 6)
        {
            m_Message = "Now let's add some Crayfish.\n Spawn these by " + m_Pressing + " the log at the bottom left of the lake.";
            if (!GameObject.FindGameObjectWithTag("Crayfish"))
            {
                m_Timer++;
                if (m_Timer > m_TimerStop)
                {
                    GameObject.FindGameObjectWithTag("CrayfishHouse").GetComponent<House>().Click();
                    m_Timer = 0;
                }
            }
            else
            {
                m_StepTimer++;
                if (m_StepTimer > m_StepTimerStop)
                {
                    m_Step = 7;
                    m_StepTimer = 0;
                    m_Timer = m_TimerStart;
                }
            }
        }
        else if (m_Step == 7)
        {
            m_Message = "You may also add Pike fish.\n Their spawning ground is located on the right side of the lake.\n " + m_Press + " it to spawn a Pike.";
            if (!GameObject.FindGameObjectWithTag("Pike"))
            {
                m_Timer++;
                if (m_Timer > m_TimerStop)
                {
                    GameObject.FindGameObjectWithTag("PikeHouse").GetComponent<House>().Click();
                    m_Timer = 0;
                }
            }
            else
            {
                m_StepTimer++;
                if (m_StepTimer > m_StepTimerStop)
                {
                    m_Step = 8;
                    m_StepTimer = 0;
                    m_Timer = m_TimerStart;
                }
            }
        }
        else if (m_Step == 8)
        {
            m_Message = "Finally we have the Otter.\n The Otter can be spawned by " + m_Pressing + " the reed\n in the upper left corner of the screen. Do this now.";
            if (!GameObject.FindGameObjectWithTag("Otter"))
            {
                m_Timer++;
                if (m_Timer > m_TimerStop)
                {
                    // The otter spawning ground is prompted with Flash instead of Click.
                    GameObject.FindGameObjectWithTag("OtterHouse").GetComponent<OtterHouse>().Flash();
                    m_Timer = 0;
                }
            }
            else
            {
                m_StepTimer++;
                if (m_StepTimer > m_StepTimerStop)
                {
                    m_Step = 9;
                    m_StepTimer = 0;
                    m_Timer = m_TimerStart;
                }
            }

        }
        else if (m_Step == 9)
        {
            m_Message = "If you wish to quit the game " + m_press + " the upper right corner\n and wait for the menu button to appear.\n Then " + m_press + " it again to return to the menu.\n\n " + m_Press + " anywhere to continue";
            m_StepTimer++;
            // Fires once, 50 fixed steps into step 9, pressing the quit button's Click.
            if (m_StepTimer == 50)
            {
                GameObject.FindGameObjectWithTag("Quit").GetComponent<QuitButton>().Click();
            }

            // Unlike the spawn steps, this one waits only for a click, however early.
            if (m_Clicked)
            {
                m_Step = 10;
                m_StepTimer = 0;
                m_Timer = m_TimerStart;
            }
        }

        else if (m_Step == 10)
        {
            m_Message = "You have now completed the tutorial.\n You are now free to shape the lake\n to whatever form you deem neccesary.";

            m_StepTimer++;
            // After 251 fixed steps on the final message, the tutorial shuts down.
            if (m_StepTimer > m_StepTimerStop)
            {
                m_Step = -1;
                m_StepTimer = 0;
                m_Timer = m_TimerStart;
                // Clearing this static flag makes later runs of Start skip the tutorial.
                GameMode.m_Tutorial = false;
                m_Message = string.Empty;
                text.gameObject.SetActive(false);
                enabled = false;
            }
        }

        // Written every fixed step, so the text always matches the current step, and is empty once
        // the tutorial ends.
        text.text = m_Message;
        // Drops the click after one fixed step, so a later step cannot consume it.
        m_Clicked = false;
    }
}

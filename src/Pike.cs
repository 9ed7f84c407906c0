/*
 * Runs one pike each physics step much like the perch, but movement is only skipped while dying.
 * Its hunt, after a roll against a threshold that falls as Player oxygen rises, prefers Perch and
 * falls back to Dace only when no perch qualifies. It resizes with its own larger steps and spawns
 * at the Player's pike node.
 */
using UnityEngine;
using System.Collections.Generic;

public class Pike : Creature 
{
	void FixedUpdate()
    {
        // Update This Fish
        TurnCheck();
        SetSpeed();
        UpdateNode();
        CheckStates();
        if (m_Dying == false)
        {
            Movement();
        }
        m_ResizeTimer++;
        m_ResizeFatnessTimer++;
        // Growth can happen every 7 steps while the shown size lags energy; otherwise Resize runs
        // every 15 steps. Each call moves one unit.
        if (m_ResizeTimer >= 7 && m_EnergyRepresentation < m_Energy)
        {
            Resize();
            m_ResizeTimer = 0;
        }
        if (m_ResizeTimer >= 15)
        {
            Resize();
            m_ResizeTimer = 0;
        }
        if (m_ResizeFatnessTimer >= 15)
        {
            ResizeFatness();
            m_ResizeFatnessTimer = 0;
        }

        // If the timer ticks, run
        m_Time++;
        // Ageing, draining and hunting run every m_Tick steps and pause while untouchable, which
        // Consume and Spawning both set.
        if (m_Time >= m_Tick && m_Untouchable == false)
        {
            m_Time = 0;
            ++m_Age;
            ++m_DrainTimer;
            if (m_DrainTimer == m_DrainTicks)
            {
                Drain();
                m_DrainTimer = 0;
            }
            // At zero energy the pike dies, reason Energy or Fatness depending on remaining
            // fatness. Hunting starts at or below m_EnergyConsumeLevel. A substance level of 100
            // or more still kills it even if a hunt was just set up.
            if (m_Energy == 0 && m_Fatness == 0)
            {
                Dying("Energy");
            }
            else if (m_Energy == 0 && m_Fatness != 0)
            {
                Dying("Fatness");
            }
            else if (m_EnergyConsumeLevel >= m_Energy)
            {
                Consume();
            }
            if (m_SubstanceLevel >= 100)
            {
                Dying("Substance");
            }
            CheckAge();
        }

        CheckSickness();
    }

    public void Consume()
    {
        int Random, Random2, Amount;

        List<GameObject> Prey = new List<GameObject>();
        // Rolls 1 to 5, and the hunt proceeds when the roll reaches GetHit. For example, oxygen 2
        // gives 4, so two chances in five.
        Random = UnityEngine.Random.Range(1, 6);
        if (Random >= GetHit())
        {
            foreach (GameObject Perch in GameObject.FindGameObjectsWithTag("Perch"))
            {
                if (Perch.GetComponent<Perch>().m_Untouchable == false && Perch.GetComponent<Perch>().m_Fatness > 0)
                {
                    Prey.Add(Perch);
                }
            }
            // A random available perch is locked as prey and marked Self and untouchable so other
            // scans skip it.
            if (Prey.Count > 0)
            {
                Amount = Prey.Count;
                Random2 = UnityEngine.Random.Range(0, Amount);
                this.m_NextNode = Prey[Random2].GetComponent<Perch>().m_CreatureNode;
                Prey[Random2].GetComponent<Perch>().m_PreyNumber = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().GetPreyNumber();
                Prey[Random2].GetComponent<Perch>().m_Prey = "Self";
                Prey[Random2].GetComponent<Perch>().m_Untouchable = true;
                this.m_PreyNumber = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().GetPreyNumber();
                this.m_Prey = Prey[Random2].tag;
                this.m_Untouchable = true;
                this.m_Eating = true;
                Prey.Clear();
            }
            else
            {
                // Dace are scanned only when no perch qualified. The list is still empty here, so
                // only dace can be picked.
                foreach (GameObject Dace in GameObject.FindGameObjectsWithTag("Dace"))
                {
                    if (Dace.GetComponent<Dace>().m_Untouchable == false && Dace.GetComponent<Dace>().m_Fatness > 0)
                    {
                        Prey.Add(Dace);
                    }
                }
                if (Prey.Count > 0)
                {
                    Amount = Prey.Count;
                    Random2 = UnityEngine.Random.Range(0, Amount);
                    this.m_NextNode = Prey[Random2].GetComponent<Dace>().m_CreatureNode;
                    Prey[Random2].GetComponent<Dace>().m_PreyNumber = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().GetPreyNumber();
                    Prey[Random2].GetComponent<Dace>().m_Prey = "Self";
                    Prey[Random2].GetComponent<Dace>().m_Untouchable = true;
                    this.m_PreyNumber = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().GetPreyNumber();
                    this.m_Prey = Prey[Random2].tag;
                    this.m_Untouchable = true;
                    this.m_Eating = true;
                    Prey.Clear();
                }
            }
        }
    }

    /// <summary>
    /// Mirrors the perch table: oxygen 5, or an unknown level, gives 0, so every roll hits, while
    /// oxygen 1 gives 6, so none do.
    /// </summary>
    private int GetHit()
    {
        if (GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Oxygen == 5)
        {
            return 0;
        }
        else if (GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Oxygen == 4)
        {
            return 2;
        }
        else if (GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Oxygen == 3)
        {
            return 3;
        }
        else if (GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Oxygen == 2)
        {
            return 4;
        }
        else if (GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Oxygen == 1)
        {
            return 6;
        }
        return 0;
    }

    /// <summary>
    /// Stores the egg counts and heads to the Player's pike node. Untouchable pauses the tick block
    /// on the way.
    /// </summary>
    public void Spawning(int Amount, int Impot, int Ferti)
    {
        m_EggLoad = Amount;
        m_EggLoadImpot = Impot;
        m_EggLoadFerti = Ferti;
        m_NextNode = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_PikeNode;
        m_Untouchable = true;
        m_Spawning = true;
    }

    /// <summary>
    /// Widens x by 0.25% per call until m_FatnessRepresentation reaches m_Fatness; it never
    /// narrows.
    /// </summary>
    public void ResizeFatness()
    {
        Vector3 newScale;
        newScale.z = transform.localScale.z;
        if(m_FatnessRepresentation < m_Fatness)
        {
            newScale.x = transform.localScale.x * 1.0025f;
            newScale.y = transform.localScale.y;
            m_FatnessRepresentation++;
            transform.localScale = newScale;
        }
    }

    /// <summary>
    /// Moves m_EnergyRepresentation one unit toward m_Energy per call, scaling x and y by 1.01 or
    /// 0.99. For example, five units of growth give 1.01^5 ≈ 1.051.
    /// </summary>
    public void Resize()
    {
        Vector3 newScale;
        newScale.z = transform.localScale.z;
        if (m_EnergyRepresentation < m_Energy)
        {
            newScale.x = transform.localScale.x * 1.01f;
            newScale.y = transform.localScale.y * 1.01f;
            m_EnergyRepresentation++;
            transform.localScale = newScale;
        }

        if (m_EnergyRepresentation > m_Energy)
        {
            newScale.x = transform.localScale.x * 0.99f;
            newScale.y = transform.localScale.y * 0.99f;
            m_EnergyRepresentation--;
            transform.localScale = newScale;
        }
    }
}

/*
 * Runs one perch each physics step: turning, speed, node and state updates, movement unless dying
 * or spawning, and size catch-up. Once every m_Tick steps it also ages, drains, checks for death
 * and hunts. A hunt goes ahead only if a dice roll beats a threshold that rises with Player
 * oxygen, and then targets a random available Dace. Spawning sends it to the Player's perch node
 * carrying its egg counts.
 */
using UnityEngine;
using System.Collections.Generic;

public class Perch : Creature 
{
	void FixedUpdate()
    {
        // Update This Fish
        TurnCheck();
        SetSpeed();
        UpdateNode();
        CheckStates();
        if (m_Dying == false && m_Prey != "Spawning")
        {
            Movement();
        }
        m_ResizeTimer++;
        m_ResizeFatnessTimer++;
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
        if (m_Time >= m_Tick && m_Untouchable == false)
        {
            m_Time = 0;
            ++m_Age;
            ++m_DrainTimer;
            if(m_DrainTimer == m_DrainTicks)
            {
                Drain();
                m_DrainTimer = 0;
            }
            // At zero energy the fish dies, with the reason depending on whether fatness remains.
            // Otherwise it hunts once energy is at or below m_EnergyConsumeLevel.
            if(m_Energy == 0 && m_Fatness == 0)
            {
                Dying("Energy");
            }
            else if(m_Energy == 0 && m_Fatness != 0)
            {
                Dying("Fatness");
            }
            else if(m_EnergyConsumeLevel >= m_Energy)
            {
                Consume();
            }
            if(m_SubstanceLevel >= 100)
            {
                Dying("Substance");
            }
            CheckAge();
        }

        CheckSickness();
    }

    public void Consume()
    {
        int Random,Random2,Amount;
        List<GameObject> Prey = new List<GameObject>();
        Random = UnityEngine.Random.Range(1, 6);
        // Range(1, 6) rolls 1 to 5, and the hunt proceeds when the roll reaches GetHit. For
        // example, oxygen 4 needs 4 or 5, two chances in five, and oxygen 5 needs 6, which never
        // happens.
        if (Random >= GetHit())
        {
            foreach (GameObject Dace in GameObject.FindGameObjectsWithTag("Dace"))
            {
                if (Dace.GetComponent<Dace>().m_Untouchable == false && Dace.GetComponent<Dace>().m_Fatness > 0)
                {
                    Prey.Add(Dace);
                }
            }
            // The chosen dace is marked Self and untouchable so other scans skip it. With no dace
            // available, the perch just waits for the next tick.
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

    /// <summary>
    /// Oxygen 1, and any value outside 1 to 5, gives 0, so every roll succeeds.
    /// </summary>
    private int GetHit()
    {
        if (GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Oxygen == 1)
        {
            return 0;
        }
        else if (GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Oxygen == 2)
        {
            return 2;
        }
        else if (GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Oxygen == 3)
        {
            return 3;
        }
        else if (GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Oxygen == 4)
        {
            return 4;
        }
        else if (GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Oxygen == 5)
        {
            return 6;
        }
        return 0;
    }

    /// <summary>
    /// Stores the egg counts and heads to the Player's perch node. Setting m_Untouchable pauses the
    /// tick block while it travels.
    /// </summary>
    public void Spawning(int Amount, int Impot, int Ferti)
    {
        m_EggLoad = Amount;
        m_EggLoadImpot = Impot;
        m_EggLoadFerti = Ferti;
        m_NextNode = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_PerchNode;
        m_Untouchable = true;
        m_Spawning = true;
    }
}

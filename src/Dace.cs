/*
 * Runs a dace's behaviour every physics step using state and helpers inherited from Creature. Each
 * step turns, sets speed, updates its node and checks states, then moves unless it is dying or
 * spawning, then resizes on two frame counters. Once every m_Tick steps it ages, drains energy on
 * its own counter, and picks a death cause or starts eating. Consume and Spawning set a target
 * node and make the fish untouchable, which also pauses its tick clock until that flag is cleared.
 */
using UnityEngine;

public class Dace : Creature
{
    private void FixedUpdate()
    {
        TurnCheck();    

        SetSpeed();

        UpdateNode();

		CheckStates();

		// Movement is skipped while dying or while m_Prey holds the marker "Spawning".
		if(!m_Dying && m_Prey != "Spawning")
		{
			Movement();
        }

        m_ResizeTimer++;
        m_ResizeFatnessTimer++;
        
        // When the timer reaches 7 and the shown size lags the energy, it resizes and resets.
        // Otherwise the timer keeps counting until 15, where size and fatness are both redrawn.
        if (m_ResizeTimer >= 7 && m_EnergyRepresentation < m_Energy)
        {
            Resize();
            m_ResizeTimer = 0;
        }

        if (m_ResizeTimer >= 15)
        {
            Resize();
            ResizeFatness();
            m_ResizeTimer = 0;
        }

        if (m_ResizeFatnessTimer >= 15)
        {
            ResizeFatness();
            m_ResizeFatnessTimer = 0;
        }

        // Timer system
        m_Time++;

        // The tick clock stops while untouchable, so a fish that is eating or spawning neither
        // ages nor drains.
        if (m_Time >= m_Tick && !m_Untouchable)
        {
            m_Time = 0;
            m_Age++;

            // Drain timer system
            m_DrainTimer++;

            // Drain fires only when the counter equals m_DrainTicks; with the value 3 set by
            // Initialize, that is every third tick.
            if (m_DrainTimer == m_DrainTicks)
            {
                Drain();
                m_DrainTimer = 0;
            }

            // Zero energy kills the fish, and the cause depends on fatness. Otherwise it goes to
            // eat once its energy is at or below m_EnergyConsumeLevel.
            if (m_Energy == 0 && m_Fatness == 0)
                Dying("Energy");
            else if (m_Energy == 0 && m_Fatness != 0)
                Dying("Fatness");
            else if (m_EnergyConsumeLevel >= m_Energy)
                Consume();

            if (m_SubstanceLevel >= 100)
                Dying("Substance");

            CheckAge();
        }

        CheckSickness();
    }

    public void Consume()
    {
        // Eating starts only while the Player has energy left. The target is the algae node of the
        // first object tagged Algae.
        if (GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Energy > 0)
        {
            m_NextNode = GameObject.FindGameObjectWithTag("Algae").GetComponent<Algae>().m_AlgaeNode;
            m_Prey = "Algae";

            m_Eating = true;
            m_Untouchable = true;
        }
    }

    /// <summary>
    /// Stores the three egg counts for later and sends the fish to the Player's dace node.
    /// </summary>
    public void Spawning(int Amount, int Impot, int Ferti)
    {
        m_EggLoad = Amount;
        m_EggLoadImpot = Impot;
        m_EggLoadFerti = Ferti;
        m_NextNode = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_DaceNode;
        m_Untouchable = true;
        m_Spawning = true;
    }
}

/*
 * A clam creature driven from FixedUpdate. Every fixed update it settles finished animations,
 * grows or shrinks toward its energy and counts down filter particles. On each game tick (m_Time
 * reaching m_Tick) it ages and drains, then dies at zero energy, eats 25 from the player's pool
 * when at or below its consume level, or otherwise filters one unit of Impot or Ferti out of the
 * lake. Eating, spawning and dying set flags that CheckStates resolves once the matching animation
 * ends. The Player component, found by tag on every use, holds the shared lake values.
 */
using UnityEngine;
using System.Collections.Generic;

public class Clam : Creature {

    //-------------------------------------- Substances
    public GameObject m_ImpotParticle;
    public GameObject m_FertiParticle;

    /// <summary>
    /// Counts fixed updates since a filter particle started; it is not reset by a new filter, so
    /// particles started within the same window share one countdown.
    /// </summary>
    private int m_ParticleTimer;
	private bool m_ParticlePlaying;

    void FixedUpdate()
    {
        // Runs before the tick logic so eating or spawning finished this frame clears
        // m_Untouchable in time.
        UpdateNode();
        CheckStates();

        if (m_ParticlePlaying)
        {
            m_ParticleTimer++;

            // Strictly greater than 100, so particles at this position are removed on the 101st
            // fixed update.
            if (m_ParticleTimer > 100)
            {
                DestroyParticleSystems();
                m_ParticleTimer = 0;
                m_ParticlePlaying = false;
            }
        }

        m_ResizeTimer++;
        m_ResizeFatnessTimer++;

        // While growing, a resize step happens every 7 ticks; when shrinking or level, the second
        // check waits for 15. After the first fires, the timer is 0 and the second is skipped.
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
     
        m_Time++;

        // While untouchable, m_Time keeps counting without resetting, so the game tick fires at
        // once when eating or spawning ends.
        if (m_Time >= m_Tick && m_Untouchable == false)
        {
            m_Time = 0;
            m_Age += 1;

            m_DrainTimer++;

            // Equality test: Drain runs on every m_DrainTicks-th game tick.
            if (m_DrainTimer == m_DrainTicks)
            {
                Drain();
                m_DrainTimer = 0;
            }

            // Order matters: zero energy dies first, at or below the consume level eats, and only
            // a fed clam filters, and only when the lake holds some Impot or Ferti.
            if (m_Energy == 0)
            {
                Dying("Energy");
            }
            else if (m_EnergyConsumeLevel >= m_Energy)
            {
                Consume();
            }
            else if (m_Energy >= m_EnergyConsumeLevel && (GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Impot > 0 || GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Ferti > 0))
            {
                Filter();
                // Plays Attack without setting m_Eating, so CheckStates won't snap the clam back
                // or resize fatness after a plain filter.
                anim.Play("Attack");
            }

            // CheckAge and Idle run on every game tick, whichever branch above was taken.
            CheckAge();
            Idle();
        }
    }

    public void CheckStates()
    {
        // Eating ends once Attack is no longer reported playing; the clam returns to m_Position,
        // idles and updates its fatness scale.
        if (m_Eating == true && anim.IsPlaying("Attack") == false)
        {
            // Only objects tagged Dace record their eating position with the player.
            if (this.tag == "Dace")
            {
                GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_EatPositionList.Add(this.transform.position);
            }

            if (this.transform.position != m_Position)
                this.transform.position = m_Position;

            anim.Play("Idle");

            m_Untouchable = false;
            m_Eating = false;
            ResizeFatness();
        }

        if (m_Spawning == true && anim.IsPlaying("Spawn") == false)
        {
            anim.Play("Idle");

            m_Untouchable = false;
            m_Spawning = false;

            this.transform.position = m_Position;

            // Hands over the loads stored by Spawning, then clears them so a later spawn starts
            // from zero.
            GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().Reproduce(this.tag, m_EggLoad, m_EggLoadImpot, m_EggLoadFerti);
            m_EggLoad = 0;
            m_EggLoadImpot = 0;
            m_EggLoadFerti = 0;
        }

        //Destroy if Dying
        if (m_Dying == true)
        {
            // A dying clam is removed once its animation stops or it has fallen back to Idle.
            if (anim.isPlaying == false)
            {
                Destroy();
            }
            else if (anim.IsPlaying("Idle") == true)
            {
                Destroy();
            }
        }

        //Animation speed based on oxygen and oxygen preference
        if (GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Oxygen == 1)
        {
            if (m_OxygenPreference == "High")
            {
                anim.speed = 1.2f;
            }
            else if (m_OxygenPreference == "Low")
            {
                anim.speed = 0.8f;
            }
        }

        if (GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Oxygen == 2)
        {
            if (m_OxygenPreference == "High")
            {
                anim.speed = 1.1f;
            }
            else if (m_OxygenPreference == "Low")
            {
                anim.speed = 0.9f;
            }
        }

        if (GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Oxygen == 3)
        {
            if (m_OxygenPreference == "High")
            {
                anim.speed = 1.0f;
            }
            else if (m_OxygenPreference == "Low")
            {
                anim.speed = 1.0f;
            }
        }

        if (GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Oxygen == 4)
        {
            if (m_OxygenPreference == "High")
            {
                anim.speed = 0.9f;
            }
            else if (m_OxygenPreference == "Low")
            {
                anim.speed = 1.1f;
            }
        }

        if (GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Oxygen == 5)
        {
            if (m_OxygenPreference == "High")
            {
                anim.speed = 0.8f;
            }
            else if (m_OxygenPreference == "Low")
            {
                anim.speed = 1.2f;
            }
        }
    } //Function End

    public void Consume()
    {
        // Takes food only when the pool holds at least 25; otherwise nothing is eaten, but the
        // overflow check below still runs.
        if (GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Energy >= 25)
        {
            //Decrease player energy
            GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Energy -= 25;

            //Increase creature energy
            m_Energy += 25;

            anim.Play("Attack");

            // The clam filters on every meal too, not only when fed.
            Filter();
            m_Untouchable = true;
            m_Eating = true;
        }

        //Check if energy is beyond the limit
        if (m_Energy > m_EnergyMax)
        {
            // Excess energy becomes fatness: max 100 and energy 90 + 25 = 115 gives overflow 15,
            // fatness up by 15 (capped at m_FatnessMax) and energy back to 100.
            int t_Overflow = m_Energy - m_EnergyMax;
            m_Fatness += t_Overflow;

            if (m_Fatness > m_FatnessMax)
            {
                m_Fatness = m_FatnessMax;
            }

            m_Energy = m_EnergyMax;
        }
    } //Function End

    /// <summary>
    /// Builds a list of the substances present and picks one; integer Random.Range excludes its
    /// upper bound, so with both present each has a 1 in 2 chance, and with neither nothing
    /// happens.
    /// </summary>
    private void Filter()
    {
        int t_RandomSubstanceType = 0;
        List<string> t_SubstanceTypeList = new List<string>();

        if (GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Impot > 0)
        {
            t_SubstanceTypeList.Add("Impot");
            t_RandomSubstanceType++;
        }
        if (GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Ferti > 0)
        {
            t_SubstanceTypeList.Add("Ferti");
            t_RandomSubstanceType++;
        }

        if (t_RandomSubstanceType > 0)
        {
            t_RandomSubstanceType = Random.Range(0, t_RandomSubstanceType);
            string t_SubstanceType = t_SubstanceTypeList[t_RandomSubstanceType];

            GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().RemoveSubstance(t_SubstanceType);
            CreateFilterParticle(t_SubstanceType);
        }
    } //Function End

    public void Destroy()
    {
        // Returns the position and removes particle systems at it before the object goes, since
        // they are found only by matching m_Position.
        ReturnPosition();
        DestroyParticleSystems();
        Object.Destroy(this.gameObject);
    }

    /// <summary>
    /// Stores the egg loads until the Spawn animation ends, when CheckStates passes them to
    /// Player.Reproduce; m_Untouchable pauses game ticks meanwhile.
    /// </summary>
    public void Spawning(int Amount, int Impot, int Ferti)
    {
        m_EggLoad = Amount;
        m_EggLoadImpot = Impot;
        m_EggLoadFerti = Ferti;
        anim.Play("Spawn");
        m_Untouchable = true;
        m_Spawning = true;
    } //Function End

    public void Resize()
    {
        //Conditional Check
        Vector3 t_Vec;

        // Only z from m_NormalScale survives; x and y are replaced from the current scale below.
        t_Vec.x = m_NormalScale.x;
        t_Vec.y = m_NormalScale.y;
        t_Vec.z = m_NormalScale.z;

        //Energy Representation
        if (m_EnergyRepresentation < m_Energy)
        {
            // Each step multiplies the current x and y scale; 1.03 × 0.97 = 0.9991, so one step up
            // and one back down leave the clam about 0.09% smaller.
            t_Vec.x = this.transform.localScale.x * 1.03f;
            t_Vec.y = this.transform.localScale.y * 1.03f;
            m_EnergyRepresentation++;
            this.transform.localScale = t_Vec;
        }

        if (m_EnergyRepresentation > m_Energy)
        {
            t_Vec.x = this.transform.localScale.x * 0.97f;
            t_Vec.y = this.transform.localScale.y * 0.97f;
            m_EnergyRepresentation--;
            this.transform.localScale = t_Vec;
        }
    } //Function End

    /// <summary>
    /// Instantiate is immediate, so the tag search below finds the new particle; every particle at
    /// exactly this position gets level 101 minus the lake's current amount, e.g. Impot 40 gives
    /// 61.
    /// </summary>
    public void CreateFilterParticle(string name)
    {
        if (name == "Impot")
        {
            Instantiate(m_ImpotParticle, m_Position, Quaternion.identity);
            GameObject[] t_ParticleSystems = GameObject.FindGameObjectsWithTag("ParticleSystem");
            foreach (GameObject t_Particle in t_ParticleSystems)
            {
                if (t_Particle.GetComponent<ParticleManager>().m_Position == m_Position)
                {
                    int t_Level = 101 - GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Impot;
                    t_Particle.GetComponent<ParticleManager>().m_SubstanceLevel = t_Level;
                }
            }
        }

        if (name == "Ferti")
        {
            Instantiate(m_FertiParticle, m_Position, Quaternion.identity);
            GameObject[] t_ParticleSystems = GameObject.FindGameObjectsWithTag("ParticleSystem");
            foreach (GameObject t_Particle in t_ParticleSystems)
            {
                if (t_Particle.GetComponent<ParticleManager>().m_Position == m_Position)
                {
                    int t_Level = 101 - GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Ferti;
                    t_Particle.GetComponent<ParticleManager>().m_SubstanceLevel = t_Level;
                }
            }
        }

		// Set whatever the name, starting or continuing the countdown in FixedUpdate.
		m_ParticlePlaying = true;
    } //Function End

    private void Idle()
    {
        // Runs only when no animation is playing; half the time it tries the idle animation, and
        // only if no clam, this one included, is already playing it.
        if (anim.isPlaying == false)
        {
            List<GameObject> t_ClamList = new List<GameObject>();
            t_ClamList.AddRange(GameObject.FindGameObjectsWithTag("Clam"));
            bool t_Pass = true;

            int t_RandomIdle = Random.Range(0, 2);

            if (t_RandomIdle == 0)
            {
                foreach (GameObject t_Clam in t_ClamList)
                {
                    if (t_Clam.GetComponent<Clam>().anim.IsPlaying("IdleAnimation"))
                    {
                        t_Pass = false;
                    }
                   
                }

                if (t_Pass)
                {
                    anim.Play("IdleAnimation");
                }
            }
        }
    }

    private void DestroyParticleSystems()
    {
        GameObject[] t_ParticleSystems = GameObject.FindGameObjectsWithTag("ParticleSystem");
        foreach (GameObject t_Particle in t_ParticleSystems)
        {
            // Matching uses exact Vector3 equality with this clam's m_Position.
            if (t_Particle.GetComponent<ParticleManager>().m_Position == m_Position)
            {
                t_Particle.GetComponent<ParticleManager>().Destroy();
            }
        }
    } //Function End

}

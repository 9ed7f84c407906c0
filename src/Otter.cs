/*
 * Drives the otter each physics step through three phases: a scripted arrival while m_GTFI is set,
 * a scripted exit while m_GTFO is set, and ordinary roaming otherwise. Both scripted phases reuse
 * m_Stage as a step counter and m_StageTimer as a clock. That is why the arrival must finish by
 * resetting them to zero: the exit begins at stage 0. Every step also handles resizing, eating,
 * spawning and dying. Once per m_Tick steps the otter ages and drains, and starving, a substance
 * level of 100 or old age sets m_GTFO. The exit ends by destroying the object.
 */
using UnityEngine;
using System.Collections.Generic;

public class Otter : Creature
{
    /// <summary>
    /// Once set, nothing in this class clears it, and it is only acted on after m_GTFI has gone
    /// false.
    /// </summary>
    public bool m_GTFO;
    /// <summary>
    /// Starts true so the arrival runs first; it is cleared only at the last arrival stage.
    /// </summary>
    public bool m_GTFI = true;
    /// <summary>
    /// Arrival uses stages 1 to 8 and ends by setting 0; the exit then uses stages 0 to 3.
    /// </summary>
    public int m_Stage = 1;
    /// <summary>
    /// Arrival adds Time.deltaTime, so its thresholds are seconds since the otter spawned. The exit
    /// adds 1 per step, so there it counts physics steps.
    /// </summary>
    public float m_StageTimer;
    /// <summary>
    /// Target of the current scripted move, set at arrival stages 3, 5 and 6 and at exit stage 0.
    /// </summary>
    public Vector3 m_StageVector;

    /// <summary>
    /// Runs at most one scripted phase, then upkeep that happens in every phase, scripted or not.
    /// </summary>
    void FixedUpdate()
    {
        if (m_GTFI == true)
        {
            // Kept true for the whole arrival so the tick block below skips ageing, draining and
            // hunting while the otter is scripted.
            this.m_Untouchable = true;

            // Stage 1 starts the clip and moves on at once, so Play is called a single time
            // instead of restarting the clip every step.
            if (m_Stage == 1)
            {
                this.anim.Play("Whattup");
                ++m_Stage;
            }

            m_StageTimer += Time.deltaTime;

            // Stage 2 holds still until about 1.1 seconds have passed.
            if (m_Stage == 2 && m_StageTimer >= 1.098449f)
            {
                ++m_Stage;
            }

            // The target is written once here; stage 4 then eases toward it every step.
            if (m_Stage == 3)
            {
                m_StageVector.x = -664.7649f;
                m_StageVector.y = 289.308f;
                m_StageVector.z = -576.8385f;
                ++m_Stage;
            }

            if (m_Stage == 4)
            {
                // Lerp with t = 5 × deltaTime covers a fixed fraction of the remaining distance
                // each step. At a 0.02 s step that is 0.1, so the otter slows as it closes in and
                // need not land exactly on the point.
                float speed = 5f * Time.deltaTime;
                transform.position = Vector3.Lerp(transform.position, m_StageVector, speed);
            }

            // All stage boundaries share one timer, so stage 4 lasts about 0.42 s (1.518609 −
            // 1.098449).
            if (m_Stage == 4 && m_StageTimer >= 1.518609f)
            {
                ++m_Stage;
            }

            // Stage 5 rewrites its target every step, changing only x from the stage 4 target. It
            // also turns about Vector3.left by deltaTime degrees each step.
            if (m_Stage == 5)
            {
                transform.Rotate(Vector3.left, Time.deltaTime);
                m_StageVector.x = -578.1508f;
                m_StageVector.y = 289.308f;
                m_StageVector.z = -576.8385f;
                float speed = 5f * Time.deltaTime;
                transform.position = Vector3.Lerp(transform.position, m_StageVector, speed);
            }

            // Stage 5 lasts about 0.1 s before the final leg.
            if (m_Stage == 5 && m_StageTimer >= 1.617472f)
            {
                ++m_Stage;
            }

            // The last target, with a smaller y, is written once.
            if (m_Stage == 6)
            {
                m_StageVector.x = -527.6433f;
                m_StageVector.y = 115.9973f;
                m_StageVector.z = -576.8385f;
                ++m_Stage;
            }

            if (m_Stage == 7)
            {
                // A smaller easing factor of 3 makes this final leg slower: about 0.06 of the
                // remaining distance per 0.02 s step.
                float speed = 3f * Time.deltaTime;
                transform.position = Vector3.Lerp(transform.position, m_StageVector, speed);
            }

            if (m_Stage == 7 && m_StageTimer >= 2.107506f)
            {
                transform.Rotate(Vector3.left, Time.deltaTime);
                ++m_Stage;
            }

            // Stage 0 and a zero timer are exactly the values the exit expects. Clearing
            // m_Untouchable re-enables the tick block, and GetNode runs before roaming starts next
            // step.
            if (m_Stage == 8 && m_StageTimer >= 2.210456f)
            {
                this.m_Stage = 0;
                this.m_StageTimer = 0;
                this.m_GTFI = false;
                this.m_Untouchable = false;
                GetNode();
                this.anim.Play("Idle");
            }
        }

        else if (m_GTFO == true)
        {
            // Stays true until the object is destroyed, so the tick block never runs again during
            // the exit.
            this.m_Untouchable = true;

            // Stage 0 builds a one-off node centred on the exit point, with a 25 by 25 rect whose
            // x and y are its minimum corner. For example, centre x 652.4445 gives a rect x of
            // 639.9445.
            if (this.m_Stage == 0)
            {
                this.anim.Play("Idle");
                Node dest = new Node();
                m_StageVector.x = 652.4445f;
                m_StageVector.y = 179.3257f;
                m_StageVector.z = -576.8385f;
                dest.m_Position.x = m_StageVector.x;
                dest.m_Position.y = m_StageVector.y;
                dest.m_Position.z = m_StageVector.z;
                dest.m_Rect.width = 25.0f;
                dest.m_Rect.height = 25.0f;
                dest.m_Rect.x = dest.m_Position.x - (dest.m_Rect.width / 2);
                dest.m_Rect.y = dest.m_Position.y - (dest.m_Rect.height / 2);
                // Stored as m_NextNode so that stage 1's Arrive test checks against this node.
                this.m_NextNode = dest;
                ++m_Stage;
            }

            if (this.m_Stage == 1)
            {
                Movement();
            }

            // Once arrived, the z rotation is set from atan2 of the offset to the exit point. For
            // example, an offset of (1, 1) gives 45 degrees. The assignment also replaces any
            // other rotation.
            if (this.m_NextNode.Arrive(transform.position) && this.m_Stage == 1)
            {
                Vector3 toTarget = m_StageVector - transform.position;
                this.transform.eulerAngles = new Vector3(0, 0, Mathf.Atan2(toTarget.y, toTarget.x) * Mathf.Rad2Deg);
                ++m_Stage;
            }

            if (this.m_Stage == 2)
            {
                // Counts whole steps, so 15 steps is 0.3 s at Unity's default 0.02 s step.
                m_StageTimer++;
            }

            // The exact equality holds because this float only ever takes whole values, starting
            // from the 0 set when arrival finished.
            if (this.m_Stage == 2 && this.m_StageTimer == 15)
            {
                this.anim.Play("Peace");
                ++m_Stage;
            }

            // Waits for the Peace clip to stop before removing the object.
            if (this.m_Stage == 3 && !this.anim.IsPlaying("Peace"))
            {
                Destroy(this.gameObject);
            }
        }

        // Normal roaming runs only when neither scripted phase is active; everything after this
        // block runs in every phase.
        if (m_GTFI == false && m_GTFO == false)
        {
            SetSpeed();
            Movement();
        }
        UpdateNode();
        CheckStates();
        m_ResizeTimer++;
        m_ResizeFatnessTimer++;
        // Growth can happen every 7 steps while the shown size lags m_Energy. Otherwise Resize
        // waits 15 steps, which is the only way shrinking occurs. Example: lagging, it resizes at
        // step 7 and the timer resets; ahead, it waits until step 15.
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
        // Fatness catches up at most one unit every 15 steps.
        if (m_ResizeFatnessTimer >= 15)
        {
            ResizeFatness();
            m_ResizeFatnessTimer = 0;
        }

        // If the timer ticks, run
        m_Time++;
        // Fires once every m_Tick steps, and only while not untouchable. Age, drain and hunting
        // therefore freeze during both scripted phases and while eating or spawning.
        if (m_Time >= m_Tick && m_Untouchable == false)
        {
            m_Time = 0;
            ++m_Age;
            ++m_DrainTimer;

            // ENERGY
            if(m_DrainTimer == m_DrainTicks)
            {
                // Drain runs once every m_DrainTicks ticks.
                Drain();
                m_DrainTimer = 0;
            }
            // Zero energy starts the exit rather than a death. Otherwise the otter hunts once
            // energy has fallen to m_EnergyConsumeLevel or below.
            if(m_Energy == 0)
            {
                m_GTFO = true;
            }
            else if(m_EnergyConsumeLevel >= m_Energy)
            {
                Consume();
            }
            // A substance level of 100 or more also makes the otter leave.
            if(m_SubstanceLevel >= 100)
            {
                m_GTFO = true;
            }

            // AGE
            CheckAge();
        }

        // Sickness is checked every step, outside the tick gate.
        CheckSickness();
    }

    /// <summary>
    /// Sends age as a fraction to the material's _Age property; for example, age 30 with max 120
    /// gives 0.25. The float cast keeps the division from truncating to 0. Past max age, each tick
    /// rolls Range(0, 101), which gives 0 to 100. The 33 values from 0 to 32 trigger leaving, a
    /// chance of about 32.7%.
    /// </summary>
    public void CheckAge()
    {
        this.renderer.material.SetFloat("_Age", (float)m_Age / m_AgeMax);
        if (m_Age >= m_AgeMax)
        {
            int RandomChance = Random.Range(0, 101);
            if (RandomChance <= 32)
            {
                m_GTFO = true;
            }
        }
    }

    /// <summary>
    /// Gathers Perch, Pike and Crayfish that are not untouchable and have fatness above zero. Clams
    /// are scanned only when none of those qualify. One candidate is picked at random, and both it
    /// and the otter are locked into an eating pair.
    /// </summary>
    public void Consume()
    {
        int Random;
        List<GameObject> Prey = new List<GameObject>();
        if (GameObject.FindGameObjectsWithTag("Perch") != null)
        {
            foreach (GameObject Perch in GameObject.FindGameObjectsWithTag("Perch"))
            {
                if (Perch.GetComponent<Perch>().m_Untouchable == false && Perch.GetComponent<Perch>().m_Fatness > 0)
                {
                    Prey.Add(Perch);
                }
            }
        }
        if (GameObject.FindGameObjectsWithTag("Pike") != null)
        {
            foreach (GameObject Pike in GameObject.FindGameObjectsWithTag("Pike"))
            {
                if (Pike.GetComponent<Pike>().m_Untouchable == false && Pike.GetComponent<Pike>().m_Fatness > 0)
                {
                    Prey.Add(Pike);
                }
            }
        }
        if (GameObject.FindGameObjectsWithTag("Crayfish") != null)
        {
            foreach (GameObject Crayfish in GameObject.FindGameObjectsWithTag("Crayfish"))
            {
                if (Crayfish.GetComponent<Crayfish>().m_Untouchable == false && Crayfish.GetComponent<Crayfish>().m_Fatness > 0)
                {
                    Prey.Add(Crayfish);
                }
            }
        }
        if (Prey.Count < 1)
        {
            if (GameObject.FindGameObjectsWithTag("Clam") != null)
            {
                foreach (GameObject Clam in GameObject.FindGameObjectsWithTag("Clam"))
                {
                    if (Clam.GetComponent<Clam>().m_Untouchable == false && Clam.GetComponent<Clam>().m_Fatness > 0)
                    {
                        Prey.Add(Clam);
                    }
                }
            }
        }
        // The int overload excludes its upper bound, so the index is always in range. With an
        // empty list it returns 0, and the check below stops it being used.
        Random = UnityEngine.Random.Range(0, Prey.Count);
        if (Prey.Count > 0)
        {
            // The target's m_CreatureNode becomes m_NextNode, and the target is marked Self and
            // untouchable so later scans skip it. The otter stores the prey's tag, which
            // CheckStates reads to choose the eating path. The branches for the other tags do the
            // same with their own component.
            if (Prey[Random].tag == "Perch")
            {
                this.m_NextNode = Prey[Random].GetComponent<Perch>().m_CreatureNode;
                Prey[Random].GetComponent<Perch>().m_PreyNumber = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().GetPreyNumber();
                Prey[Random].GetComponent<Perch>().m_Prey = "Self";
                Prey[Random].GetComponent<Perch>().m_Untouchable = true;
                this.m_PreyNumber = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().GetPreyNumber();
                this.m_Prey = Prey[Random].tag;
                this.m_Untouchable = true;
                this.m_Eating = true;
                Prey.Clear();
            }
            else if (Prey[Random].tag == "Pike")
            {
                this.m_NextNode = Prey[Random].GetComponent<Pike>().m_CreatureNode;
                Prey[Random].GetComponent<Pike>().m_PreyNumber = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().GetPreyNumber();
                Prey[Random].GetComponent<Pike>().m_Prey = "Self";
                Prey[Random].GetComponent<Pike>().m_Untouchable = true;
                this.m_PreyNumber = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().GetPreyNumber();
                this.m_Prey = Prey[Random].tag;
                this.m_Untouchable = true;
                this.m_Eating = true;
                Prey.Clear();
            }
            else if (Prey[Random].tag == "Clam")
            {
                this.m_NextNode = Prey[Random].GetComponent<Clam>().m_CreatureNode;
                Prey[Random].GetComponent<Clam>().m_PreyNumber = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().GetPreyNumber();
                Prey[Random].GetComponent<Clam>().m_Prey = "Self";
                Prey[Random].GetComponent<Clam>().m_Untouchable = true;
                this.m_PreyNumber = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().GetPreyNumber();
                this.m_Prey = Prey[Random].tag;
                this.m_Untouchable = true;
                this.m_Eating = true;
                Prey.Clear();
            }
            else if (Prey[Random].tag == "Crayfish")
            {
                this.m_NextNode = Prey[Random].GetComponent<Crayfish>().m_CreatureNode;
                Prey[Random].GetComponent<Crayfish>().m_PreyNumber = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().GetPreyNumber();
                Prey[Random].GetComponent<Crayfish>().m_Prey = "Self";
                Prey[Random].GetComponent<Crayfish>().m_Untouchable = true;
                this.m_PreyNumber = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().GetPreyNumber();
                this.m_Prey = Prey[Random].tag;
                this.m_Untouchable = true;
                this.m_Eating = true;
                Prey.Clear();
            }
        }
    }

    /// <summary>
    /// Widens only along x by 0.12% per call, one fatness unit at a time, and never narrows. For
    /// example, 10 units behind takes 10 calls, about 150 steps, for a factor of about 1.012.
    /// </summary>
    public void ResizeFatness()
    {
        Vector3 newScale;
        newScale.z = transform.localScale.z;
        if(m_FatnessRepresentation < m_Fatness)
        {
            newScale.x = transform.localScale.x * 1.0012f;
            newScale.y = transform.localScale.y;
            m_FatnessRepresentation++;
            transform.localScale = newScale;
        }
    }

    /// <summary>
    /// Moves m_EnergyRepresentation one unit toward m_Energy per call, scaling x and y by 1.005 up
    /// or 0.995 down while z is kept. Since 1.005 × 0.995 = 0.999975, a grow followed by a shrink
    /// does not restore the exact size.
    /// </summary>
    public void Resize()
    {
        Vector3 newScale;
        newScale.z = transform.localScale.z;
        if (m_EnergyRepresentation < m_Energy)
        {
            newScale.x = transform.localScale.x * 1.005f;
            newScale.y = transform.localScale.y * 1.005f;
            m_EnergyRepresentation++;
            transform.localScale = newScale;
        }

        if (m_EnergyRepresentation > m_Energy)
        {
            newScale.x = transform.localScale.x * 0.995f;
            newScale.y = transform.localScale.y * 0.995f;
            m_EnergyRepresentation--;
            transform.localScale = newScale;
        }
    }

    public void CheckStates()
    {
        if (m_Eating == true)
        {
            // GetEatNode is called every step while chasing one of these prey tags.
            if (m_Prey == "Dace" || m_Prey == "Perch" || m_Prey == "Pike" || m_Prey == "Clam" || m_Prey == "Crayfish")
            {
                GetEatNode();
            }
            // Switching m_Prey to Standby makes the eat happen exactly once per arrival.
            if (m_NextNode.Arrive(transform.position))
            {
                if (m_Prey == "Dace" || m_Prey == "Perch" || m_Prey == "Pike" || m_Prey == "Clam" || m_Prey == "Crayfish")
                {
                    EatPrey();
                    anim.Play("Attack");
                    m_Prey = "Standby";
                }
                else if (m_Prey == "Algae")
                {
                    EatAlgae();
                    m_Prey = "Standby";
                }
            }
            // Eating ends only after the Attack clip has finished. The otter is then released to
            // roam and becomes able to age and hunt again.
            if (m_NextNode.Arrive(transform.position) && !anim.IsPlaying("Attack") && m_Prey == "Standby")
            {
                anim.Play("Idle");
                GetNode();
                m_Prey = string.Empty;
                m_PreyNumber = 0;
                m_Eating = false;
                m_Untouchable = false;
            }
        }

        if (m_Spawning == true)
        {
            // The Spawn clip starts only once any turn toward the node has finished, that is, when
            // m_Turning is false.
            if (m_NextNode.Arrive(transform.position) && m_Prey != "Spawning")
            {
                if (m_NextNode.m_Position.x < transform.position.x && m_Direction == "Right")
                {
                    Turn("Left");
                }
                else if (m_NextNode.m_Position.x > transform.position.x && m_Direction == "Left")
                {
                    Turn("Right");
                }
                if (m_Turning == false)
                {
                    anim.Play("Spawn");
                    m_Prey = "Spawning";
                }
            }
            // When Spawn ends, the egg counts go to Player.Reproduce under this object's tag and
            // are then zeroed, so they are passed on once.
            if (m_Prey == "Spawning" && !anim.IsPlaying("Spawn"))
            {
                anim.Play("Idle");
                GetNode();
                m_Prey = string.Empty;
                m_Untouchable = false;
                m_Spawning = false;
                GameObject Player = GameObject.FindGameObjectWithTag("Player");
                Player.GetComponent<Player>().Reproduce(tag, m_EggLoad, m_EggLoadImpot, m_EggLoadFerti);
                m_EggLoad = 0;
                m_EggLoadImpot = 0;
                m_EggLoadFerti = 0;
            }
        }

        // Removal waits until no clip is playing or Idle has come back on.
        if (m_Dying == true)
        {
            if (!anim.isPlaying)
            {
                Destroy();
            }
            else if (anim.IsPlaying("Idle"))
            {
                Destroy();
            }
        }

        // Maps Player oxygen levels 1 to 5 to animation speed. High preference falls from 1.2
        // at level 1 to 0.8 at level 5, and Low is the mirror image. Any other level or
        // preference leaves the speed unchanged.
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
    }
}

/*
 * Runs one crayfish's life each physics step: it ages, drains energy, hunts food, walks between
 * crayfish nodes, spawns eggs and dies. The `Player` object, found by its "Player" tag, is shared
 * by every step. It supplies the crayfish node list, egg nodes, prey numbers, the oxygen level (1
 * to 5) and the `Reproduce` call. When energy falls low, `Consume` picks a target and sets
 * `m_Prey`, `m_MissionDirection`, `m_Eating` and `m_Untouchable`. `CheckStates` then steers toward
 * that target and eats it, while `Movement` steps node IDs in the chosen direction. The string in
 * `m_Prey` acts as the state: a prey tag, "Standby" after an attack, "Spawning" during the spawn
 * clip, or empty while wandering.
 */
using System.Collections.Generic;
using UnityEngine;

public class Crayfish : Creature
{
    /// <summary>
    /// Read by `Movement`: "Left" steps to node ID + 1 and "Right" to node ID - 1. "Here" means
    /// `m_NextNode` is already the prey's node, and empty means random wandering. `Consume` and
    /// `Spawning` choose "Left" when the target's x is greater than this crayfish's x.
    /// </summary>
    public string m_MissionDirection;

    /// <summary>
    /// Turning and speed are settled before `CheckStates` and `Movement` use them. Movement stops
    /// while dying or while the spawn clip runs ("Spawning"), so the crayfish stays in place.
    /// </summary>
    private void FixedUpdate()
    {
        TurnCheck();
        SetSpeed();
        UpdateNode();
        CheckStates();
        if (!m_Dying && m_Prey != "Spawning")
        {
            Movement();
        }
        // Both resize counters count physics steps, not life ticks, so resizing goes on even while
        // the crayfish is untouchable.
        m_ResizeTimer ++;
        m_ResizeFatnessTimer ++;
        // Size is refreshed after 7 steps while the displayed energy is below the real energy, and
        // otherwise after 15. For example, `m_EnergyRepresentation` 3 and `m_Energy` 5 refresh at
        // step 7, then the counter resets, so the 15-step check does not also fire.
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
        m_Time ++;
        // A life tick happens every `m_Tick` steps. The whole block is skipped while
        // `m_Untouchable` is set (eating or spawning), so age, drain and hunger pause until that
        // state ends.
        if (m_Time >= m_Tick && !m_Untouchable)
        {
            m_Time = 0;
            m_Age ++;
            m_DrainTimer ++;

            // The equality test fires `Drain` once every `m_DrainTicks` ticks, because the counter
            // is reset right after.
            if (m_DrainTimer == m_DrainTicks)
            {
                Drain();
                m_DrainTimer = 0;
            }
            // At zero energy the crayfish dies. Otherwise, once energy is at or below
            // `m_EnergyConsumeLevel`, `Consume` looks for food on each tick until a target is
            // found.
            if (m_Energy == 0)
            {
                Dying("Energy");
            }
            else if (m_EnergyConsumeLevel >= m_Energy)
            {
                Consume();
            }
            // A substance level of 100 or more kills the crayfish, checked on the same tick as the
            // energy death.
            if (m_SubstanceLevel >= 100)
            {
                Dying("Substance");
            }
            CheckAge();
        }
        // Sickness is checked on every physics step, outside the tick gate and even while
        // untouchable.
        CheckSickness();
    }

    /// <summary>
    /// Advances the eating, spawning and dying states, then sets the animation speed from the
    /// oxygen level. It reads and writes the same fields as `Consume` and `Movement`, so the order
    /// of the blocks matters within one step.
    /// </summary>
    public void CheckStates()
    {
        if (m_Eating)
        {
            // Egg prey has no reservation, so the scene is scanned again each step. `m_Prey` is
            // cleared and set back only if at least one egg with that tag still exists.
            if (m_Prey == "DaceEgg")
            {
                m_Prey = string.Empty;
                foreach(GameObject Egg in GameObject.FindGameObjectsWithTag("DaceEgg"))
                {
                    m_Prey = "DaceEgg";
                }
            }
            else if (m_Prey == "PerchEgg")
            {
                m_Prey = string.Empty;
                foreach(GameObject Egg in GameObject.FindGameObjectsWithTag("PerchEgg"))
                {
                    m_Prey = "PerchEgg";
                }
            }
            else if (m_Prey == "PikeEgg")
            {
                m_Prey = string.Empty;
                foreach(GameObject Egg in GameObject.FindGameObjectsWithTag("PikeEgg"))
                {
                    m_Prey = "PikeEgg";
                }
            }
            // When no prey remains, the crayfish goes back to wandering from a fresh crayfish node
            // and becomes touchable again, so life ticks resume.
            if (m_Prey == string.Empty)
            {
                anim.Play("Idle");
                GetCrayfishNode();
                m_PreyNumber = 0;
                m_MissionDirection = string.Empty;
                m_Eating = false;
                m_Untouchable = false;
            }
            // Once the target lies inside this crayfish's area, the destination is fixed: the
            // player's egg node for eggs, or `GetEatNode` for other prey. "Here" marks that the
            // next arrival is the meal.
            if (IsTargetClose())
            {
                if (m_Prey == "DaceEgg")
                {
                    m_NextNode = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_DaceNode;
                }
                else if (m_Prey == "PerchEgg")
                {
                    m_NextNode = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_PerchNode;
                }
                else if (m_Prey == "PikeEgg")
                {
                    m_NextNode = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_PikeNode;
                }
                else
                {
                    GetEatNode();
                }
                
                m_MissionDirection = "Here";
            }
            // On reaching the meal node, the matching eat call runs and the attack clip starts.
            // `m_Prey` becomes "Standby" so `Movement` stops picking new nodes until the clip
            // ends.
            if (m_NextNode.Arrive(transform.position) && m_MissionDirection == "Here")
            {
                if (m_Prey == "Clam")
                {
                    EatPrey();
                    anim.Play("Attack");
                    m_Prey = "Standby";
                    m_MissionDirection = string.Empty;
                }
                else if (m_Prey == "Crayfish")
                {
                    EatPrey();
                    anim.Play("Attack");
                    m_Prey = "Standby";
                    m_MissionDirection = string.Empty;
                }
                else if (m_Prey == "Corpse")
                {
                    EatCorpse();
                    anim.Play("Attack");
                    m_Prey = "Standby";
                    m_MissionDirection = string.Empty;
                }
                else if (m_Prey == "DaceEgg" || m_Prey == "PerchEgg" || m_Prey == "PikeEgg")
                {
                    EatEgg();
                    anim.Play("Attack");
                    m_Prey = "Standby";
                    m_MissionDirection = string.Empty;
                }
            }
            // The meal ends only when the crayfish is at its node, the attack clip has stopped and
            // `m_Prey` is "Standby". Then it clears every eating flag and picks a new crayfish
            // node.
            if (m_NextNode.Arrive(transform.position) && !anim.IsPlaying("Attack") && m_Prey == "Standby")
            {
                anim.Play("Idle");
                GetCrayfishNode();
                m_Prey = string.Empty;
                m_PreyNumber = 0;
                m_Eating = false;
                m_Untouchable = false;
            }
        }
        // Spawning happens at node index 2 of the player's crayfish list, the same node `Spawning`
        // aims at. The crayfish first turns to face `m_NextNode` and starts the clip only after
        // the turn ends.
        if (m_Spawning)
        {
            if (GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_CrayfishNodeList[2].Arrive(transform.position) && m_Prey != "Spawning")
            {
                if (m_NextNode.m_Position.x < transform.position.x && m_Direction == "Right")
                {
                    Turn("Left");
                }
                else if (m_NextNode.m_Position.x > transform.position.x && m_Direction == "Left")
                {
                    Turn("Right");
                }
                if (!m_Turning)
                {
                    anim.Play("Spawn");
                    m_Prey = "Spawning";
                }
            }
            // When the spawn clip finishes, the stored egg loads go to `Reproduce` with this
            // object's tag. They are zeroed afterwards, so they are handed over only once.
            if (m_Prey == "Spawning" && !anim.IsPlaying("Spawn"))
            {
                anim.Play("Idle");
                GetCrayfishNode();
                m_Prey = string.Empty;
                m_MissionDirection = string.Empty;
                m_Untouchable = false;
                m_Spawning = false;
                GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().Reproduce(tag, m_EggLoad, m_EggLoadImpot, m_EggLoadFerti);
                m_EggLoad = 0;
                m_EggLoadImpot = 0;
                m_EggLoadFerti = 0;
            }
        }
        // A dying crayfish is removed once no clip is playing or Idle is playing.
        if (m_Dying)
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
        // Animation speed follows the oxygen level. A "High" preference plays faster at low levels
        // (1.2 at level 1 down to 0.8 at level 5), and "Low" is the mirror image. Level 3 gives
        // 1.0 for both. Any other level or preference leaves the current speed unchanged.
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
                anim.speed = 1f;
            }
            else if (m_OxygenPreference == "Low")
            {
                anim.speed = 1f;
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

    /// <summary>
    /// Picks one food target in a fixed order: a free corpse, then a free clam with fatness, then
    /// any egg (dace, perch, pike), then another crayfish if an oxygen roll succeeds. `Cannibalism`
    /// stays true only while nothing has been chosen, and each later search is skipped once a
    /// target is set.
    /// </summary>
    public void Consume()
    {
        int i;
        int Gain = 0;
        List<GameObject> PreyList = new List<GameObject>();
        bool Cannibalism = true;
        // Corpses already reserved by another eater (`m_Untouchable`) are not offered.
        foreach (GameObject fish in GameObject.FindGameObjectsWithTag("Corpse"))
        {
            if (!fish.GetComponent<Corpse>().m_Untouchable)
            {
                PreyList.Add(fish);
            }
        }
        if (PreyList.Count > 0)
        {
            // A random free corpse is chosen. If its x equals this crayfish's x,
            // `m_MissionDirection` keeps its old value.
            i = Random.Range(0, PreyList.Count);
            if (PreyList[i].GetComponent<Corpse>().m_Node.m_Position.x > transform.position.x)
            {
                m_MissionDirection = "Left";
            }
            else if (PreyList[i].GetComponent<Corpse>().m_Node.m_Position.x < transform.position.x)
            {
                m_MissionDirection = "Right";
            }
            // The target is numbered before this crayfish. `IsTargetClose` accepts only a target
            // whose prey number is exactly one below this crayfish's number, and the target is
            // marked untouchable so no other eater takes it.
            PreyList[i].GetComponent<Corpse>().m_PreyNumber = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().GetPreyNumber();
            PreyList[i].GetComponent<Corpse>().m_Untouchable = true;
            m_PreyNumber = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().GetPreyNumber();
            m_Prey = PreyList[i].tag;
            Cannibalism = false;
            m_Untouchable = true;
            m_Eating = true;
            PreyList.Clear();
        }
        if (Cannibalism)
        {
            // Only clams that are not reserved and still have fatness can be chosen. The chosen
            // clam gets `m_Prey` "Self" and is reserved the same way as a corpse.
            foreach (GameObject fish in GameObject.FindGameObjectsWithTag("Clam"))
            {
                if (!fish.GetComponent<Clam>().m_Untouchable && fish.GetComponent<Clam>().m_Fatness > 0)
                {
                    PreyList.Add(fish);
                }
            }
            if (PreyList.Count > 0)
            {
                i = Random.Range(0, PreyList.Count);
                if (PreyList[i].GetComponent<Clam>().m_CreatureNode.m_Position.x > transform.position.x)
                {
                    m_MissionDirection = "Left";
                }
                else if (PreyList[i].GetComponent<Clam>().m_CreatureNode.m_Position.x < transform.position.x)
                {
                    m_MissionDirection = "Right";
                }
                PreyList[i].GetComponent<Clam>().m_PreyNumber = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().GetPreyNumber();
                PreyList[i].GetComponent<Clam>().m_Prey = "Self";
                PreyList[i].GetComponent<Clam>().m_Untouchable = true;
                m_PreyNumber = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().GetPreyNumber();
                m_Prey = PreyList[i].tag;
                Cannibalism = false;
                m_Untouchable = true;
                m_Eating = true;
            }
            PreyList.Clear();
        }
        if (Cannibalism)
        {
            // Eggs are not reserved or numbered, and every egg of a tag runs the same body. The
            // direction comes from the player's egg node for that species, not from the egg's own
            // position.
            foreach (GameObject fish in GameObject.FindGameObjectsWithTag("DaceEgg"))
            {
                if (GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_DaceNode.m_Position.x > transform.position.x)
                {
                    m_MissionDirection = "Left";
                }
                else if (GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_DaceNode.m_Position.x < transform.position.x)
                {
                    m_MissionDirection = "Right";
                }
                Cannibalism = false;
                m_Prey = fish.tag;
                m_Untouchable = true;
                m_Eating = true;
            }
            if (Cannibalism)
            {
                foreach (GameObject fish in GameObject.FindGameObjectsWithTag("PerchEgg"))
                {
                    if (GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_PerchNode.m_Position.x > transform.position.x)
                    {
                        m_MissionDirection = "Left";
                    }
                    else if (GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_PerchNode.m_Position.x < transform.position.x)
                    {
                        m_MissionDirection = "Right";
                    }
                    Cannibalism = false;
                    m_Prey = fish.tag;
                    m_Untouchable = true;
                    m_Eating = true;
                }
            }
            if (Cannibalism)
            {
                foreach (GameObject fish in GameObject.FindGameObjectsWithTag("PikeEgg"))
                {
                    if (GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_PikeNode.m_Position.x > transform.position.x)
                    {
                        m_MissionDirection = "Left";
                    }
                    else if (GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_PikeNode.m_Position.x < transform.position.x)
                    {
                        m_MissionDirection = "Right";
                    }
                    Cannibalism = false;
                    m_Prey = fish.tag;
                    m_Untouchable = true;
                    m_Eating = true;
                }
            }
        }
        if (Cannibalism)
        {
            foreach (GameObject fish in GameObject.FindGameObjectsWithTag("Crayfish"))
            {
                // Another crayfish qualifies if it is not reserved and has fatness. Comparing
                // positions keeps this crayfish out of its own list, and any other crayfish at
                // exactly the same position is left out too.
                if (!fish.GetComponent<Crayfish>().m_Untouchable && fish.GetComponent<Crayfish>().m_Fatness > 0 && fish.transform.position != transform.position)
                {
                    PreyList.Add(fish);
                }
            }
            if (PreyList.Count > 0)
            {
                int Roll;
                int Hit;
                i = Random.Range(0, PreyList.Count);
                Hit = 0;
                // `Hit` equals the oxygen level (1 to 5), or 0 for any other value.
                if (GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Oxygen == 1)
                {
                    Hit = 1;
                }
                else if (GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Oxygen == 2)
                {
                    Hit = 2;
                }
                else if (GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Oxygen == 3)
                {
                    Hit = 3;
                }
                else if (GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Oxygen == 4)
                {
                    Hit = 4;
                }
                else if (GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Oxygen == 5)
                {
                    Hit = 5;
                }
                // `Random.Range` with ints excludes the upper bound, so `Roll` is 0 to 5. The
                // attack needs `Roll >= Hit`: 5 in 6 chances at oxygen 1 and 1 in 6 at oxygen 5. A
                // miss leaves the crayfish hungry, and `Consume` runs again on the next tick.
                Roll = Random.Range(0, 6);
                if (Roll >= Hit)
                {
                    if (PreyList[i].GetComponent<Crayfish>().m_CreatureNode.m_Position.x > transform.position.x)
                    {
                        m_MissionDirection = "Left";
                    }
                    else if (PreyList[i].GetComponent<Crayfish>().m_CreatureNode.m_Position.x < transform.position.x)
                    {
                        m_MissionDirection = "Right";
                    }
                    PreyList[i].GetComponent<Crayfish>().m_PreyNumber = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().GetPreyNumber();
                    PreyList[i].GetComponent<Crayfish>().m_Prey = "Self";
                    PreyList[i].GetComponent<Crayfish>().m_Untouchable = true;
                    m_PreyNumber = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().GetPreyNumber();
                    m_Prey = PreyList[i].tag;
                    m_Untouchable = true;
                    m_Eating = true;
                    PreyList.Clear();
                }
            }
        }
        if (Gain > 0)
        {
            m_Energy += Gain;
            anim.Play("Attack");
            m_Eating = true;
            m_Untouchable = true;
        }
        // Energy above the maximum becomes fatness, capped at `m_FatnessMax`. For example, energy
        // 12 with a maximum of 10 adds 2 fatness and sets energy to 10.
        if (m_Energy > m_EnergyMax)
        {
            int Excess = m_Energy - m_EnergyMax;
            m_Fatness += Excess;
            if (m_Fatness > m_FatnessMax)
            {
                m_Fatness = m_FatnessMax;
            }
            m_Energy = m_EnergyMax;
        }
    }

    /// <summary>
    /// `ReturnPosition` runs before the GameObject is destroyed, while the object still exists.
    /// </summary>
    public void Destroy()
    {
        ReturnPosition();
        Destroy(gameObject);
    }

    /// <summary>
    /// Does nothing while turning. On arriving at a node, it picks the next node by ID unless the
    /// crayfish is in "Standby". Then it turns to face that node and moves part of the way there.
    /// </summary>
    public void Movement()
    {
        if (!m_Turning)
        {
            int TotalNodes;
            if (m_NextNode.Arrive(transform.position))
            {
                if(m_Prey != "Standby")
                {
                    // `TotalNodes` is the list count minus 3 and is used as the highest ID to
                    // wander to.
                    TotalNodes = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_CrayfishNodeList.Count - 3;

                    if (m_MissionDirection == "Left")
                    {
                        // The node is looked up by ID over the whole list. If no node has ID n,
                        // `m_NextNode` stays the same and the crayfish waits at its current node.
                        int n = m_NextNode.m_ID + 1;
                        foreach (Node NodeOBJ in GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_CrayfishNodeList)
                        {
                            if(NodeOBJ.m_ID == n)
                            {
                                m_NextNode = NodeOBJ;
                            }
                        }
                    }
                    else if (m_MissionDirection == "Right")
                    {
                        int n = m_NextNode.m_ID - 1;
                        foreach (Node NodeOBJ in GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_CrayfishNodeList)
                        {
                            if(NodeOBJ.m_ID == n)
                            {
                                m_NextNode = NodeOBJ;
                            }
                        }
                    }
                    else
                    {
                        // While wandering, the crayfish steps up from IDs of 3 or below, steps
                        // down at `TotalNodes`, and in between picks up or down at random
                        // (`Random.Range(0, 2)` returns 0 or 1).
                        if (m_NextNode.m_ID <= 3)
                        {
                            int n = m_NextNode.m_ID + 1;
                            foreach (Node NodeOBJ in GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_CrayfishNodeList)
                            {
                                if(NodeOBJ.m_ID == n)
                                {
                                    m_NextNode = NodeOBJ;
                                }
                            }
                        }
                        else if (m_NextNode.m_ID == TotalNodes)
                        {
                            int n = m_NextNode.m_ID - 1;
                            foreach (Node NodeOBJ in GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_CrayfishNodeList)
                            {
                                if(NodeOBJ.m_ID == n)
                                {
                                    m_NextNode = NodeOBJ;
                                }
                            }
                        }
                        else
                        {
                            int choose = Random.Range(0, 2);
                            if (choose == 0)
                            {
                                int n = m_NextNode.m_ID + 1;
                                foreach (Node NodeOBJ in GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_CrayfishNodeList)
                                {
                                    if(NodeOBJ.m_ID == n)
                                    {
                                        m_NextNode = NodeOBJ;
                                    }
                                }
                            }
                            else if (choose == 1)
                            {
                                int n = m_NextNode.m_ID - 1;
                                foreach (Node NodeOBJ in GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_CrayfishNodeList)
                                {
                                    if(NodeOBJ.m_ID == n)
                                    {
                                        m_NextNode = NodeOBJ;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            float Speed = Time.deltaTime * m_Speed;
            Vector3 Diff;
            // The diff vector always points toward positive x, so the Z rotation stays between -90
            // and 90 degrees. The left or right facing is handled by `Turn`. When the x values are
            // equal, rotation and facing are left unchanged.
            if (m_NextNode.m_Position.x > transform.position.x)
            {
                Diff =  m_NextNode.m_Position - transform.position;
                transform.eulerAngles = new Vector3(0, 0, Mathf.Atan2(Diff.y, Diff.x) * Mathf.Rad2Deg);
                Turn("Left");
            }
            else if (m_NextNode.m_Position.x < transform.position.x)
            {
                Diff =  transform.position - m_NextNode.m_Position;
                transform.eulerAngles = new Vector3(0, 0, Mathf.Atan2(Diff.y, Diff.x) * Mathf.Rad2Deg);
                Turn("Right");
            }
            // Lerp moves a fraction of the remaining gap each step, so the crayfish slows as it
            // nears the node. For example, speed 1.1 and deltaTime 0.02 cover 2.2% of the gap.
            transform.position = Vector3.Lerp(transform.position, m_NextNode.m_Position, Speed);
        }
    }

    /// <summary>
    /// Stores the egg loads and heads toward node index 2 of the player's crayfish list. Setting
    /// `m_Untouchable` pauses life ticks, and `m_Spawning` lets `CheckStates` take over from here.
    /// </summary>
    public void Spawning(int Amount, int Impot, int Ferti)
    {
        m_EggLoad = Amount;
        m_EggLoadImpot = Impot;
        m_EggLoadFerti = Ferti;
        if (GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_CrayfishNodeList[2].m_Position.x > transform.position.x)
        {
            m_MissionDirection = "Left";
        }
        else if (GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_CrayfishNodeList[2].m_Position.x < transform.position.x)
        {
            m_MissionDirection = "Right";
        }
        m_Untouchable = true;
        m_Spawning = true;
    }

    /// <summary>
    /// Returns the ID of the list node whose x is nearest to the given node's x; y is ignored. The
    /// -1 starting distance means the first node is always taken. Ties keep the earlier node, and
    /// an empty list returns 0.
    /// </summary>
    public int FindClosestNode(Node node)
    {
        float RefDistance = -1;
        float Diff;
        int ID = 0;
        foreach (Node N in GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_CrayfishNodeList)
        {
            Diff = Mathf.Abs(N.m_Position.x - node.m_Position.x);
            if (Diff < RefDistance || RefDistance < 0)
            {
                ID = N.m_ID;
                RefDistance = Diff;
            }
        }
        return ID;
    }

    /// <summary>
    /// Reports whether the current prey lies inside `m_AreaNode`'s rect. Clams, crayfish and
    /// corpses must also match by prey number, one below this crayfish's number. Any egg of the
    /// matching tag counts, and other `m_Prey` values give false.
    /// </summary>
    public bool IsTargetClose()
    {
        int Me;
        int Other;
        int Value;
        if (m_Prey == "Clam")
        {
            foreach (GameObject Clam in GameObject.FindGameObjectsWithTag(m_Prey))
            {
                Me = m_PreyNumber;
                Other = Clam.GetComponent<Clam>().m_PreyNumber;
                Value = Me - Other;
                if (Value == 1)
                {
                    if (m_AreaNode.m_Rect.Contains(Clam.transform.position))
                    {
                        return true;
                    }
                }
            }
        }
        else if (m_Prey == "Crayfish")
        {
            foreach (GameObject Crayfish in GameObject.FindGameObjectsWithTag(m_Prey))
            {
                Me = m_PreyNumber;
                Other = Crayfish.GetComponent<Crayfish>().m_PreyNumber;
                Value = Me - Other;
                if (Value == 1)
                {
                    if (m_AreaNode.m_Rect.Contains(Crayfish.transform.position))
                    {
                        return true;
                    }
                }
            }
        }
        else if (m_Prey == "Corpse")
        {
            foreach (GameObject Corpse in GameObject.FindGameObjectsWithTag(m_Prey))
            {
                Me = m_PreyNumber;
                Other = Corpse.GetComponent<Corpse>().m_PreyNumber;
                Value = Me - Other;
                if (Value == 1)
                {
                    if (m_AreaNode.m_Rect.Contains(Corpse.transform.position))
                    {
                        return true;
                    }
                }
            }
        }
        else if (m_Prey == "DaceEgg")
        {
            foreach (GameObject Egg in GameObject.FindGameObjectsWithTag(m_Prey))
            {
                if (m_AreaNode.m_Rect.Contains(Egg.transform.position))
                {
                    return true;
                }
            }
        }
        else if (m_Prey == "PerchEgg")
        {
            foreach (GameObject Egg in GameObject.FindGameObjectsWithTag(m_Prey))
            {
                if (m_AreaNode.m_Rect.Contains(Egg.transform.position))
                {
                    return true;
                }
            }
        }
        else if (m_Prey == "PikeEgg")
        {
            foreach (GameObject Egg in GameObject.FindGameObjectsWithTag(m_Prey))
            {
                if (m_AreaNode.m_Rect.Contains(Egg.transform.position))
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Sets movement speed from the oxygen level. "High" is fastest at level 1 (1.3) and "Low" is
    /// fastest at level 5 (1.3). Level 3 gives 1.1 for both, and unmatched values leave `m_Speed`
    /// unchanged.
    /// </summary>
    public void SetSpeed()
    {
        if (GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Oxygen == 1)
        {
            if (m_OxygenPreference == "High")
            {
                m_Speed = 1.3f;
            }
            else if (m_OxygenPreference == "Low")
            {
                m_Speed = 0.9f;
            }
        }
        else if (GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Oxygen == 2)
        {
            if (m_OxygenPreference == "High")
            {
                m_Speed = 1.2f;
            }
            else if (m_OxygenPreference == "Low")
            {
                m_Speed = 1f;
            }
        }
        else if (GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Oxygen == 3)
        {
            m_Speed = 1.1f;
        }
        else if (GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Oxygen == 4)
        {
            if (m_OxygenPreference == "High")
            {
                m_Speed = 1f;
            }
            else if (m_OxygenPreference == "Low")
            {
                m_Speed = 1.2f;
            }
        }
        else if (GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Oxygen == 5)
        {
            if (m_OxygenPreference == "High")
            {
                m_Speed = 0.9f;
            }
            else if (m_OxygenPreference == "Low")
            {
                m_Speed = 1.3f;
            }
        }
    }
}

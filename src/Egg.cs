/*
 * Models an egg that lies on a fixed 50 by 50 node, counts game ticks and then hatches. Awake
 * places the node and Start copies the tick length and hatch age from Player. FixedUpdate plays
 * the rupture animation at the hatch age. Once that animation ends, it asks Player to spawn the
 * creature named by the egg's tag and removes itself. Until then predators can Chew it down bite
 * by bite, and CheckImpotFerti picks its look.
 */
using UnityEngine;

public class Egg : MonoBehaviour
{
    /// <summary>
    /// Energy stored in the egg. Chew lowers it, and at hatch it is divided by m_Cost to give the
    /// energy passed to Spawn.
    /// </summary>
    public int m_Energy;

    /// <summary>
    /// Divisor applied at hatch for every tag except ClamEgg, so it must be nonzero there. A value
    /// of exactly 100 also selects the larger bites in Chew.
    /// </summary>
    public int m_Cost;

    /// <summary>
    /// FixedUpdate step counter and the number of steps per game tick, read from Player.
    /// </summary>
    int m_Time, m_Tick;

    /// <summary>
    /// Age in game ticks and the age at which the egg ruptures.
    /// </summary>
    int m_Age, m_EggTicks;

	public Node m_Node;
	
    AnimatorWrapper anim;

    void Awake()
    {
        anim = GetComponent<AnimatorWrapper>();

        // Centres a 50 by 50 rect on the egg. An egg at (100, 40) gets a rect spanning x 75 to 125
        // and y 15 to 65.
        m_Node.m_Position = transform.position;
		m_Node.m_Rect.width = 50;
		m_Node.m_Rect.height = 50;
		
        m_Node.m_Rect.x = transform.position.x - m_Node.m_Rect.width / 2;
        m_Node.m_Rect.y = transform.position.y - m_Node.m_Rect.height / 2;
    }

    void Start()
    {
        m_Time = 0;
        m_Tick = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Tick;

        m_Age = 0;
        m_EggTicks = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_EggTicks;

        // Reproduce may have given the egg its impotent or potent look already
        if (!anim.IsPlaying("EggImpotent") && !anim.IsPlaying("EggPotent"))
            anim.Play("Egg");
    }

    void FixedUpdate()
    {
        m_Time++;

        if (m_Time >= m_Tick)
        {
            m_Time = 0;
            m_Age++;

            // With EggTicks 8, rupture starts at age 8. The extra increment makes the age 9, so
            // this branch never matches again and the hatch check below can pass.
            if (m_Age == m_EggTicks)
            {
                anim.Play("EggRupture");

                m_Age++;
            }
        }

        // Hatching waits until the rupture animation has finished. Each branch removes the egg, so
        // it hatches only once.
        if (m_Age > m_EggTicks && !anim.IsPlaying("EggRupture"))
        {
            if (tag == "DaceEgg")
            {
                // Integer division, so energy 250 with cost 100 spawns a dace with energy 2.
                m_Energy /= m_Cost;

                GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().Spawn(GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().DacePrefab, "Dace",
                                                                                        m_Energy, GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_DaceBornFatness);

                Destroy(gameObject);
            }
            else if (tag == "PerchEgg")
            {
                m_Energy /= m_Cost;

                GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().Spawn(GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().PerchPrefab, "Perch",
                                                                                        m_Energy, GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_PerchBornFatness);

                Destroy(gameObject);
            }
            else if (tag == "PikeEgg")
            {
                m_Energy /= m_Cost;

                GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().Spawn(GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().PikePrefab, "Pike",
                                                                                        m_Energy, GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_PikeBornFatness);

                Destroy(gameObject);
            }
            else if (tag == "ClamEgg")
            {
                // A clam egg records its position with Player and always spawns with energy 1.
                // Destroy takes effect at the end of the frame, so the Spawn call after it still
                // runs.
                GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_ClamPositionList.Add(transform.position);

				Destroy(gameObject);

                GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().Spawn(GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().ClamPrefab,
                                                                                            "Clam",
                                                                                            1,
                                                                                            GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_ClamBornFatness);
            }
            else if (tag == "CrayfishEgg")
            {
                m_Energy /= m_Cost;

                GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().Spawn(GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().CrayfishPrefab, "Crayfish",
                                                                                        m_Energy, GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_CrayfishBornFatness);

                Destroy(gameObject);
            }
        }
    }

    /// <summary>
    /// Returns the energy a predator gains from one bite. Eggs with cost 100 lose 100 and give 50
    /// per bite, and all others lose 50 and give 25. The last bite gives half of what remains and
    /// destroys the egg. Example: cost 100 and energy 250 give 50, then 50, then 25 on the
    /// destroying bite.
    /// </summary>
    public int Chew()
    {
        // Make it shrink and get less energy back
        if (m_Cost == 100 && m_Energy > 100)
        {
            m_Energy -= 100;

            // Each partial bite shrinks the egg by 0.8 on every axis.
            transform.localScale -= new Vector3(0.8f, 0.8f, 0.8f);

            return 50;
        }
        else if (m_Cost == 100 && m_Energy <= 100)
        {
            int returnValue = m_Energy / 2;

            Destroy(gameObject);

            return returnValue;
        }
        else if (m_Energy > 50)
        {
			m_Energy -= 50;

			transform.localScale -= new Vector3(0.8f, 0.8f, 0.8f);

			return 25;
        }
        else if (m_Energy <= 50)
        {
            int returnValue = m_Energy / 2;

            Destroy(gameObject);

            return returnValue;
        }
		
		// The two branches above together cover every energy value, so this return is not reached.
		return 0;
    }

    /// <summary>
    /// Uses strict comparisons, so a tie or two zeros leaves the current animation playing. With
    /// impot 2 and ferti 5 the egg looks potent.
    /// </summary>
    public void CheckImpotFerti(int impot, int ferti)
    {
        if (impot > 0 && impot > ferti)
        {
            anim.Play("EggImpotent");
        }
        else if (ferti > 0 && ferti > impot)
        {
            anim.Play("EggPotent");
        }
    }
}

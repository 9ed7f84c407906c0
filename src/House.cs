/*
 * Drives a creature house's look. At Start the house grows by the Player's house scale vector.
 * Each frame it falls back to Idle when no animation is playing, then counts creatures of its
 * m_Kind that have zero fatness. Five or more shows the Shrivelled animation. Click and NoClick
 * play short feedback animations that end back in Idle.
 */
using UnityEngine;

public class House : MonoBehaviour
{
    /// <summary>
    /// Chooses which tag and component are counted. A value other than the five names handled below
    /// leaves the count at 0.
    /// </summary>
    public string m_Kind;

    AnimatorWrapper anim;

    void Awake()
    {
        anim = GetComponent<AnimatorWrapper>();
    }

    void Start()
    {
        // Adds rather than multiplies, so a house of scale 1 with HouseScale 225 ends at 226 on
        // each axis.
        transform.localScale += GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_HouseScaleVector;
    }

    void Update()
    {
        // Restarting Idle whenever nothing plays is what returns the house to rest after Click or
        // NoClick.
        if (!anim.isPlaying)
        {
            anim.Play("Idle");
        }

        CheckAvailability();
    }

    public void Click()
    {
        anim.Play("Click");
    }

    public void NoClick()
    {
        anim.Play("NoClick");
    }

    public void CheckAvailability()
    {
        int shrivs = 0;

        if (m_Kind == "Dace")
        {
            foreach (GameObject obj in GameObject.FindGameObjectsWithTag("Dace"))
            {
                // Each object with this tag must carry the matching component, or GetComponent
                // returns null here.
                if (obj.GetComponent<Dace>().m_Fatness == 0)
                    shrivs++;
            }
        }
        else if (m_Kind == "Perch")
        {
            foreach (GameObject obj in GameObject.FindGameObjectsWithTag("Perch"))
            {
                if (obj.GetComponent<Perch>().m_Fatness == 0)
                    shrivs++;
            }
        }
        else if (m_Kind == "Pike")
        {
            foreach (GameObject obj in GameObject.FindGameObjectsWithTag("Pike"))
            {
                if (obj.GetComponent<Pike>().m_Fatness == 0)
                    shrivs++;
            }
        }
        else if (m_Kind == "Clam")
        {
            foreach (GameObject obj in GameObject.FindGameObjectsWithTag("Clam"))
            {
                if (obj.GetComponent<Clam>().m_Fatness == 0)
                    shrivs++;
            }
        }
        else if (m_Kind == "Crayfish")
        {
            foreach (GameObject obj in GameObject.FindGameObjectsWithTag("Crayfish"))
            {
                if (obj.GetComponent<Crayfish>().m_Fatness == 0)
                    shrivs++;
            }
        }

        // Idle is restored only when Shrivelled is the playing animation, so a running Click or
        // NoClick is left alone.
        if (shrivs >= 5)
            anim.Play("Shrivelled");
		else if(anim.IsPlaying("Shrivelled"))
		{
			anim.Play("Idle");
		}

    }
}

/*
 * A dead creature's body. It starts untouchable and sinks one unit per fixed update until it drops
 * below a set height, then becomes touchable and refreshes its Node. On each game tick a touchable
 * corpse loses one fatness and is destroyed at zero. Every tick it leaks its stored Impot and
 * Ferti into the player's lake values, cancelling the opposite substance first. Its scale shrinks
 * toward its fatness one step per fixed update, and Chew lets another creature eat it whole.
 */
using UnityEngine;

public class Corpse : MonoBehaviour {

	public string m_Kind;

	public int m_Fatness;
	private int m_FatnessRepresentation;

	private int m_Time;
	private int m_Tick;

	public string m_CauseOfDeath;
	public bool m_Untouchable;

    public int m_PreyNumber;

    public int m_Impot;
    public int m_Ferti;

    public int m_Increase;
    public int m_Decrease;

    private bool m_FallingDown;

    public Node m_Node;

    //Animation
    AnimatorWrapper anim;

	void Awake()
	{
		m_Time = 0;
        // Copied once, so later changes to the player's tick length don't reach an existing
        // corpse.
        m_Tick = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Tick;
        // Stays untouchable while falling, so no fatness is lost before it lands.
        m_Untouchable = true;
        m_PreyNumber = 0;
        m_FallingDown = true;

        anim = GetComponent<AnimatorWrapper>();
	}

	// Use this for initialization
	void Start () 
    {
		//Set fatness representation
		m_FatnessRepresentation = m_Fatness;

        //Node
        UpdateNode();

		//Animation
		switch (m_CauseOfDeath)
		{
            // Cause of death picks the animation; Substance and Fatness share one, and an unknown
            // cause plays none.
            case "Fish":
                anim.Play("Corpse");
                break;
            case "Substance":
                anim.Play("CorpseSubstance");
                break;
            case "Fatness":
                anim.Play("CorpseSubstance");
                break;
            case "Age":
                anim.Play("CorpseAge");
                break;
		}
	}

    void Update()
    {
        //Tiling Texture
        Sprite spriteCurrent = GetComponent<SpriteRenderer>().sprite;
        // Scale is whole texture size over sprite rect size, e.g. a 512-wide texture with a
        // 128-wide sprite gives 4 in x.
        Vector2 textureScale = new Vector2(spriteCurrent.texture.width / spriteCurrent.rect.width, spriteCurrent.texture.height / spriteCurrent.rect.height);
        renderer.material.SetTextureScale("_SickTex", textureScale);
        renderer.material.SetTextureScale("_GeneTex", textureScale);
    }

	void FixedUpdate () 
    {
        m_Time++;
        // Resizes every fixed update, not once per game tick.
        Resize();

        if (m_FallingDown)
        {
            Vector3 t_Pos = this.transform.position;
            t_Pos.y -= 1;
            this.transform.position = t_Pos;

            if (HitTheGround())
            {
                m_FallingDown = false;
                m_Untouchable = false;
                UpdateNode();
            }
        }

        //UPDATE
        if (m_Time >= m_Tick)
        {
            m_Time = 0; 

            if (!m_Untouchable)
            {
                m_Fatness--;
            }

            //Check Destroy
            if (m_Fatness <= 0)
            {
                // Object.Destroy takes effect at the end of the frame, so the substance release
                // below still runs this tick.
                Object.Destroy(this.gameObject);
            }

            //Give substance to environment

            //Impot
            if (m_Impot > 50)
            {
                // Above 50, the corpse loses 4 but the lake gains only 2, and lake Ferti is
                // reduced instead whenever any is present. From 54 this gives 50, which the
                // branch below then takes.
                m_Impot -= 4;
                if (GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Ferti == 0)
                {
                    GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Impot += 2;
                }
                else
                {
                    GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Ferti -= 2;
                }

                GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().CheckMinMaxSubstance();
            }
            else if (m_Impot <= 50 && m_Impot != 0 && m_Impot != 1)
            {
                // From 50 down, 2 leave the corpse and 1 reaches the lake; 0 and 1 are excluded, so
                // 3 steps down to 1 and stops.
                m_Impot -= 2;

                if (GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Ferti == 0)
                {
                    GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Impot++;
                }
                else
                {
                    GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Ferti--;
                }

                GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().CheckMinMaxSubstance();
            }

            //Ferti
            if (m_Ferti > 50)
            {
                // Mirrors the Impot release: lake Impot is reduced first, and Ferti rises only
                // once the lake has no Impot.
                m_Ferti -= 4;
                if (GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Impot == 0)
                {
                    GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Ferti += 2;
                }
                else
                {
                    GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Impot -= 2;
                }

                GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().CheckMinMaxSubstance();
            }
            else if (m_Ferti <= 50 && m_Ferti != 0 && m_Ferti != 1)
            {
                m_Ferti -= 2;

                if (GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Impot == 0)
                {
                    GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Ferti++;
                }
                else
                {
                    GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Impot--;
                }

                GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().CheckMinMaxSubstance();
            }
        }
	}

    /// <summary>
    /// Records the position with the player, then returns the fatness, still readable because
    /// destruction is deferred to the end of the frame.
    /// </summary>
    public int Chew()
    {
        GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_CorpsePositionList.Add(this.transform.position); 
		Object.Destroy(this.gameObject);
		return m_Fatness; 
	} //Function End

	/// <summary>
	/// Only ever shrinks, one step per fixed update while representation exceeds fatness: a Pike
	/// loses 0.25% in x and y each step, so 40 lost fatness leaves about 0.905 of its width; other
	/// kinds lose 0.5% in x.
	/// </summary>
	private void Resize()
	{
		Vector3 t_Vec;
		//Fatness Representation
		if (m_Kind == "Pike")
		{
			if (m_FatnessRepresentation > m_Fatness)
			{
				t_Vec.x = this.transform.localScale.x * 0.9975f;
				t_Vec.y = this.transform.localScale.y * 0.9975f;
				t_Vec.z = this.transform.localScale.z;
				m_FatnessRepresentation--;
				this.transform.localScale = t_Vec;
			}
		}
		else
		{
			if (m_FatnessRepresentation > m_Fatness)
			{
				t_Vec.x = this.transform.localScale.x * 0.995f;
				t_Vec.y = this.transform.localScale.y * 0.9975f;
				t_Vec.z = this.transform.localScale.z;
				m_FatnessRepresentation--;
				this.transform.localScale = t_Vec;
			}
		}	
	} //Function End

    public void UpdateNode()
    {
        m_Node.m_Position = this.transform.position;

        m_Node.m_Rect.width = 50;
        m_Node.m_Rect.height = 50;
        m_Node.m_Rect.x = this.transform.position.x - (m_Node.m_Rect.width / 2);
        // Rect is 50 by 50, centred on the current position.
        m_Node.m_Rect.y = this.transform.position.y - (m_Node.m_Rect.height / 2);
    }

    private bool HitTheGround()
    {
        // Below this y the corpse counts as landed and stops falling.
        if (this.transform.position.y < -364.9396)
        {
            return true;
        }

        return false;
    }
}

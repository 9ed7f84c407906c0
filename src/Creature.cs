/*
 * Simulates one creature in a pond ecosystem. It keeps an energy and fatness economy, two body
 * substances, age and oxygen-dependent speed, and shows that state through sprite scale and shader
 * parameters. Shared counters and pools (tick length, oxygen level, algae energy, node and
 * spawn-position lists) come from the component on the object tagged "Player". FixedUpdate counts
 * physics steps into ticks that drain energy, resize, age and kill the creature. CheckStates
 * drives the eat, spawn and die state flags and the animations each frame. Moving between nodes
 * picks a random destination, turns, then lerps toward it.
 */
using UnityEngine;
using System.Collections.Generic;

public class Creature : MonoBehaviour {
	
	public int m_Energy; //Main mechanic decay in time
	public int m_EnergyMax; //Max energy
	/// <summary>
	/// Copy of m_EnergyMax taken in Start, before anything changes the maximum.
	/// </summary>
	public int m_EnergyMaxNormal;
	public int m_EnergyPerTick; //How much energy is subtracted on every tick
	public int m_EnergyRepresentation; //Space as energy taken
	
	public int m_Fatness; //Secondary mechanic storage energy
	public int m_FatnessMax; //Max fatness
	/// <summary>
	/// Fatness cap before substances; Drain and AddSubstance rebuild m_FatnessMax from it as normal
	/// + Impot - Ferti.
	/// </summary>
	public int m_FatnessMaxNormal;
	public int m_FatnessRepresentation; //Space as energy taken
	
	/// <summary>
	/// Energy at or below this level lets a tick try Consume; Start sets it to 60% of m_EnergyMax,
	/// so a max of 100 gives 60.
	/// </summary>
	public int m_EnergyConsumeLevel;
	public int m_EggLoad; //How many eggs this critter is carrying
	public int m_EggLoadImpot; //How much Impot these eggs have
	public int m_EggLoadFerti; //How much Ferti these eggs have
	
	/// <summary>
	/// Compared with "High" or "Low" in Drain, SetSpeed and CheckStates; any other value gets no
	/// drain except at oxygen 3, and its speeds are left unchanged.
	/// </summary>
	public string m_OxygenPreference;
	
	public int m_Time; //Time since last tick
	public int m_Tick; //Ticks between timing events
	
	public int m_Age; //How old is this critter
	/// <summary>
	/// Age in ticks at which CheckAge starts rolling for death; it is also the divisor for the
	/// shader's age fraction.
	/// </summary>
	public int m_AgeMax;
	
	public int m_DrainTimer; //Ticks since last energy counted down
	public int m_DrainTicks; //Ticks needed before counting down energy
	
	public int m_ResizeTimer; //Ticks between resize update
	public int m_ResizeFatnessTimer; //Ticks between resize fatness update
	
	public int m_Impot; //How much impot there is in the body, never higher than 100
	public int m_Ferti; //How much ferti there is in the body, never higher than 100
	/// <summary>
	/// Impot + Ferti, capped at 100 by AddSubstance; a tick that finds it at 100 kills the creature
	/// by "Substance".
	/// </summary>
	public int m_SubstanceLevel;
	
	public Texture2D m_EnergyTexture;
	public Texture2D m_PotencyTexture;
	
	public Vector3 m_Position; //Position for returning
	public Vector3 m_NormalScale; //For resizing, normal scale before resize
	
	public bool m_Eating; //If the thing is eating something
	public bool m_Untouchable; //This creature might not been lethally eaten
	/// <summary>
	/// Set by Dying; CheckStates destroys the object once the death animation ends or falls back to
	/// Idle.
	/// </summary>
	public bool m_Dying;
	/// <summary>
	/// While set, CheckStates walks the spawn sequence at m_NextNode and then hands the egg load to
	/// the Player.
	/// </summary>
	public bool m_Spawning;
	
	/// <summary>
	/// Chooses the death animation in Dying.
	/// </summary>
	public string m_CauseOfDeath;
	
	public string m_Prey; //Name of what is being eaten, so eating animation is played, and CreatureNode be assigned to prey's node
	public int m_PreyNumber; //Prey number to choose to closest one
	
	public Node m_NextNode; //Node destination
	public Rect m_NodeBox; //Box used to get random node from proposed direction
	public Node m_CreatureNode; //Node used to be eaten
	public Node m_AreaNode; //Node for algae eating
	
	public List<Node> m_NodeList; //List of nodes, from windows to get the node
	
	public string m_Direction; //Left or right
	public bool m_Turning;
	
	public float m_OldTime; //For transition between nodes
	public float m_Speed; //Speed between nodes
	
	public int m_Turntimer; //If animation turn don't play the creature gets stuck, this is time to correct that
	/// <summary>
	/// Marks that m_Turntimer has counted, so TurnCheck resets the counter once turning stops.
	/// </summary>
	public bool m_TurntimerSwitch;
	
	Vector3 temp;
	
	//Component refernce
	protected AnimatorWrapper anim;
	
	void Awake () {
		// The spawn position is kept before teleporting so ReturnPosition can give it back to the
		// Player's per-species pool on destruction.
		m_Position = transform.position;
		// Each species starts at its own Player-owned node; the crayfish uses entry 2 of its node
		// list, and tags not listed here stay where they were placed.
		if(tag == "Dace"){transform.position = GameObject.FindGameObjectWithTag ("Player").GetComponent<Player>().m_DaceNode.m_Position;}
		if(tag == "Perch"){transform.position = GameObject.FindGameObjectWithTag ("Player").GetComponent<Player>().m_PerchNode.m_Position;}
		if(tag == "Pike"){transform.position = GameObject.FindGameObjectWithTag ("Player").GetComponent<Player>().m_PikeNode.m_Position;}
		if(tag == "Crayfish"){transform.position = GameObject.FindGameObjectWithTag ("Player").GetComponent<Player>().m_CrayfishNodeList[2].m_Position;}

        anim = GetComponent<AnimatorWrapper>();

	}
	
	void Start () {

        // Worked example: m_EnergyMax 100 gives a consume level of 60, a fatness max of 200, and
        // both "normal" copies equal to those values.
        m_EnergyConsumeLevel = (int)(m_EnergyMax * .6f);

        m_EnergyMaxNormal = m_EnergyMax;

        m_FatnessMax = m_EnergyMax * 2;
        m_FatnessMaxNormal = m_FatnessMax;

        m_EggLoad = 0;
        m_EggLoadImpot = 0;
        m_EggLoadFerti = 0;

        m_Time = 0;
        m_ResizeTimer = 0;
        m_ResizeFatnessTimer = 0;
        m_PreyNumber = 0;

        // Tick length and drain interval are copied once, so changes to the Player's values after
        // Start do not reach this creature.
        m_Tick = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Tick;
        m_DrainTicks = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_DrainTicks;

        m_Impot = 0;
        m_Ferti = 0;
        m_SubstanceLevel = 0;

        // m_NormalScale is read before ResizeStart grows the scale, so it holds the unscaled
        // prefab size.
        m_NormalScale = transform.localScale;
        m_EnergyRepresentation = 0;
        m_FatnessRepresentation = 0;

        // ResizeStart grows the scale once for each starting energy point. Setting the fatness
        // representation equal to m_Fatness afterwards means starting fatness is never drawn as
        // extra width.
        ResizeStart();
        m_FatnessRepresentation = m_Fatness;

        m_Untouchable = false;
        m_Eating = false;
        m_Dying = false;
        m_Spawning = false;

        // The crayfish goes to entry 3 of its own node list; every other creature picks a random
        // node from the shared list.
        if (tag == "Crayfish") {
            m_NextNode = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_CrayfishNodeList[3];
        }
        else {
            GetNode();
        }

        m_OldTime = Time.time;

        // Pike sprites start mirrored and face "Right"; all others start "Left" with the sprite as
        // authored.
        if (tag == "Pike") {
            FlipX();
            m_Direction = "Right";
        }
        else {
            m_Direction = "Left";
        }

        m_Turning = false;

        // Randomises the shader's value and gene texture offset so individuals of one species look
        // different.
        renderer.material.SetFloat("_Value", Random.Range(0.75f, 1f));
        renderer.material.SetTextureOffset("_GeneTex", Random.insideUnitCircle);

        m_NodeList = new List<Node>();

        // Because ResizeStart already brought m_EnergyRepresentation up to m_Energy, this call
        // normally changes nothing.
        Resize();

        m_Turntimer = 0;
        m_TurntimerSwitch = false;

        anim.Play("Idle");
    }
	
	void Update () {
        // Ratio of the whole texture to this sprite's rect, so the sick and gene overlays tile at
        // sprite size; a 512-wide texture with a 128-wide sprite gives 4.
        Sprite sprite = GetComponent<SpriteRenderer>().sprite;
        Vector2 Scale=new Vector2 (sprite.texture.width/sprite.rect.width,sprite.texture.height/sprite.rect.height);

        renderer.material.SetTextureScale("_SickTex", Scale);
        renderer.material.SetTextureScale("_GeneTex", Scale);

        // Turn only starts the animation. The sprite is flipped here once the clip has returned to
        // Idle, and if neither clip is playing, Idle is forced so the flip can still happen on a
        // later frame.
        if (m_Turning) {
            if (anim.IsPlaying("Idle")) {
                FlipX();
                m_Turning = false;
            }
            else {
                if (!anim.IsPlaying("Turn"))
                {
                    anim.Play("Idle");
                }
            }
        }
	}
	
	void FixedUpdate () {
		// Speed and state checks run on every physics step; the tick block below runs only once
		// every m_Tick steps.
		SetSpeed ();
		CheckStates ();
		
		m_Time++;
		
		// An untouchable creature (eating, spawning or dying) stops its tick clock entirely, so it
		// neither ages nor drains meanwhile.
		if(m_Time >= m_Tick && !m_Untouchable) {
			
			m_Time = 0;
			m_Age++;
            m_DrainTimer++;

			// Exact equality: drain fires on every m_DrainTicks-th tick. With m_Tick 50 and
			// m_DrainTicks 3, it fires once every 150 physics steps.
			if(m_DrainTimer == m_DrainTicks){
				Drain ();
				m_DrainTimer = 0;
			}
			
			
			// Zero energy kills. Otherwise, low energy calls Consume, but only while fatness is
			// below half of m_FatnessMax; a fatness max of 200 with fatness 80 qualifies.
			if(m_Energy ==0) {
				Dying ("Energy");
			}
			
			else if(m_EnergyConsumeLevel >= m_Energy) {
				int LowerLevel = m_FatnessMax/2;
				
				if(LowerLevel>this.m_Fatness) {
					Consume ();
				}
			}
			
			
			// Resize moves the scale only one step toward m_Energy per tick, so large energy
			// changes show up gradually.
			Resize ();
			
			if(m_SubstanceLevel>=100) {
				Dying("Substance");
			}
			
			// CheckAge also pushes the age fraction to the shader every tick.
			CheckAge();
		}
		
		// Sickness tint is refreshed every physics step, outside the tick gate.
		CheckSickness ();

    }

    /// <summary>
    /// Mirrors the sprite by negating the x scale; calling it twice restores the original facing.
    /// </summary>
    public void FlipX()
    {
        Vector3 scale = transform.localScale;
        scale.x *= -1;
        transform.localScale = scale;
    }

    /// <summary>
    /// Impot takes precedence over Ferti for the tint, and only one is shown at a time. The amount
    /// maps 0..100 onto 0..1, so m_Impot 40 gives 0.4.
    /// </summary>
    public void CheckSickness () {
		if(m_Impot>0) {
			renderer.material.SetTexture("_SickTex", m_EnergyTexture);
			
			renderer.material.SetColor("_SickColor", Color.blue);
			renderer.material.SetFloat("_SickAmount", (float)(m_Impot)/100);
		}
		
		else if(m_Ferti>0) {
			renderer.material.SetTexture("_SickTex", m_PotencyTexture);
			
			renderer.material.SetColor("_SickColor", new Color32(180,113,35,255));
			renderer.material.SetFloat("_SickAmount", (float)(m_Ferti)/100);
		}
		
		else {
			// With no substance, the overlay texture is removed and the amount zeroed so no tint
			// lingers.
			renderer.material.SetTexture("_SickTex", null);
			
			renderer.material.SetFloat("_SickAmount", 0);
		}
		
	}
	
	public void CheckStates () {
		if(m_Eating) {
			
			// Live prey move, so their node is looked up again every frame until arrival; algae
			// uses whatever node was set when eating began.
			if(m_Prey =="Dace" || m_Prey =="Perch" || m_Prey =="Pike" || m_Prey == "Clam" || m_Prey == "Crayfish") {
				GetEatNode();
				
			}

            // On arrival the meal is applied once, and m_Prey becomes "Standby" so later frames do
            // not eat again.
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

            // The creature leaves the meal only after the Attack clip finishes. It then resumes
            // wandering and clears the untouchable flag, which restarts its ticks.
            if (m_NextNode.Arrive(transform.position) && !anim.IsPlaying("Attack") && m_Prey == "Standby")
            {
                anim.Play("Idle");
                GetNode();
                m_Prey = "";
                m_PreyNumber = 0;
                m_Eating = false;
                m_Untouchable = false;
            }
		}
		
		if(m_Spawning) {
			// The "Spawning" marker keeps this arrival branch from running again once the spawn
			// clip has started.
			if(m_NextNode.Arrive(transform.position) && m_Prey != "Spawning"){
                if (m_NextNode.m_Position.x < transform.position.x && m_Direction == "Right")
                {
                    Turn("Left");
                }
                else if (m_NextNode.m_Position.x > transform.position.x && m_Direction == "Left")
                {
                    Turn("Right");
                }

                // If a turn was just started, the spawn clip is put off to a later frame, when
                // turning has finished and the arrival check passes again.
                if (!m_Turning)
                {

                    anim.Play("Spawn");
                    m_Prey = "Spawning";
                }
			}
			
			if(m_Prey=="Spawning" && !anim.IsPlaying("Spawn")) {
                anim.Play("Idle");
                GetNode();
                m_Prey = "";
                m_Untouchable = false;
                m_Spawning = false;
                
				// Eggs are handed to the Player with their stored substance loads, then the load
				// is zeroed so it cannot be laid twice.
				GameObject.FindGameObjectWithTag ("Player").GetComponent<Player>().Reproduce(tag, m_EggLoad, m_EggLoadImpot, m_EggLoadFerti);
				m_EggLoad = 0;
				m_EggLoadImpot = 0;
				m_EggLoadFerti = 0;
			}
		}

        if (m_Dying)
        {
            // The object is destroyed when the death clip stops or has fallen back to Idle,
            // whichever the wrapper reports first.
            if (!anim.isPlaying)
            {
                Destroy();
            }
            else
            {
                if (anim.IsPlaying("Idle"))
                {
                    Destroy();
                }
            }
        }

        // Oxygen levels 1..5 set animation speed. At level 1 "High" creatures play at 1.2 and
        // "Low" at 0.8; level 5 reverses this; level 3 is 1 for both. Other levels leave the speed
        // as it was.
        if (GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Oxygen == 1)
        {
            if (m_OxygenPreference == "High")
            {
                anim.speed=1.2f;
            }
            else if (m_OxygenPreference == "Low")
            {
                anim.speed=0.8f;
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
	/// Per-drain energy loss depends on oxygen level and preference, using integer halving. With
	/// m_EnergyPerTick 5: level 1 costs Low 10 and High 2; level 2 Low 7 and High 2; level 3 costs
	/// 5; level 4 Low 2 and High 7; level 5 Low 2 and High 10.
	/// </summary>
	public void Drain () {
		
		int amount;
		
		if(GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Oxygen == 1)
		{
			if(m_OxygenPreference == "Low")
			{
				amount = (this.m_EnergyPerTick);
				amount *= 2;
				m_Energy-=amount;
			}
			
			else if(m_OxygenPreference == "High")
			{
				amount = (this.m_EnergyPerTick);
				amount /= 2;	
				m_Energy-=amount;
			}

		}
		
		if(GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Oxygen == 2)
		{
			if(m_OxygenPreference == "Low")
			{
				amount = (this.m_EnergyPerTick);
				amount /= 2;
				amount += this.m_EnergyPerTick;
				m_Energy-=amount;
			}
			
			else if(m_OxygenPreference == "High")
			{
				amount = (this.m_EnergyPerTick);
				amount /= 2;
				m_Energy-=amount;
			}
		}

		else if(GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Oxygen == 3)
		{
			amount = (this.m_EnergyPerTick);
			m_Energy-=amount;
		}
		
		else if(GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Oxygen == 4)
		{
			if(m_OxygenPreference == "Low")
			{
				amount = (this.m_EnergyPerTick);
				amount /= 2;
				m_Energy-=amount;
			}
			
			else if(m_OxygenPreference == "High")
			{
				amount = (this.m_EnergyPerTick);
				amount /= 2;
				amount += this.m_EnergyPerTick;
				m_Energy-=amount;
			}
		}
		
		else if(GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Oxygen == 5)
		{
			if(m_OxygenPreference == "Low")
			{
				amount = (this.m_EnergyPerTick);
				amount /= 2;
				m_Energy-=amount;
			}
			
			else if(m_OxygenPreference == "High")
			{
				amount = (this.m_EnergyPerTick);
				amount *= 2;
				m_Energy-=amount;
			}
		}
		
		
		// Fatness capacity follows the substances: normal 200 with Impot 30 and Ferti 10 gives
		// 220.
		m_FatnessMax = m_FatnessMaxNormal+(m_Impot)-(m_Ferti);
		
		// Impot feeds and Ferti starves, one point per full 8 units: Impot 40 adds 5, and Ferti 7
		// subtracts 0.
		amount = (m_Impot/8);
		m_Energy += amount;
		
		amount = (m_Ferti/8);
		m_Energy -= amount;
		
		// Energy above the maximum spills into fatness, which is itself capped. Energy 110 against
		// max 100 moves 10 into fatness.
		if(m_Energy>m_EnergyMax)
		{
			amount = m_Energy-m_EnergyMax;
			m_Fatness+=amount;
			
			if(m_Fatness>m_FatnessMax) {
				m_Fatness = m_FatnessMax;
			}
			
			m_Energy = m_EnergyMax;
		}
		
		// Energy is floored at zero, so the next tick's zero check can end the creature.
		if(m_Energy<0) {
			m_Energy=0;
		}
		
	}
	
	/// <summary>
	/// Each Player substance level doubles as a percent chance and as the dose ceiling. With Player
	/// Impot 30 there is a 30% chance of gaining 1..30 Impot, because Random.Range with ints
	/// excludes its upper bound.
	/// </summary>
	public void SubstanceRoll () {
		int Roll;
		
		int Impot = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Impot;
		int Ferti = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Ferti;
		
		if(Impot>0)
		{
			Roll = Random.Range(0,100);
			
			if(Roll<Impot)
			{
				Roll = Random.Range(0,Impot);
				Roll+=1;
					
				AddSubstance("Impot", Roll);
			}
		}
		
		if(Ferti>0)
		{
			Roll = Random.Range(0,100);
			
			if(Roll<Ferti)
			{
				Roll = Random.Range(0,Ferti);
				Roll+=1;
					
				AddSubstance("Ferti", Roll);
			}
		}
	}
	
	public void Consume () {
		
	}
	
	/// <summary>
	/// Compounds the scale once per energy point, starting from m_EnergyRepresentation, with a
	/// growth factor per species: Pike 1.01, Clam 1.03, Otter 1.005, others 1.02. Fifty points at
	/// 1.02 give about 2.69 times the width and height; z is untouched.
	/// </summary>
	public void ResizeStart () { //Call this only when spawning for an accurate representation on screen
		
		if(tag == "Pike")
		{
			while(m_EnergyRepresentation<m_Energy)
			{
				Vector3 TemporalScale;
				
				TemporalScale.x = transform.localScale.x*1.01f;
				TemporalScale.y = transform.localScale.y*1.01f;
				TemporalScale.z = (transform.localScale.z);
				
				m_EnergyRepresentation++;
				
				transform.localScale = TemporalScale;
			}
			
		}
		
		else if(tag == "Clam")
		{
			while(m_EnergyRepresentation<m_Energy)
			{
				Vector3 TemporalScale;
				
				TemporalScale.x = transform.localScale.x*1.03f;
				TemporalScale.y = transform.localScale.y*1.03f;
				TemporalScale.z = (transform.localScale.z);
				
				m_EnergyRepresentation++;
				
				transform.localScale = TemporalScale;
			}
			
		}
		
		else if(tag == "Otter")
		{
			while(m_EnergyRepresentation<m_Energy)
			{
				Vector3 TemporalScale;
				
				TemporalScale.x = transform.localScale.x*1.005f;
				TemporalScale.y = transform.localScale.y*1.005f;
				TemporalScale.z = (transform.localScale.z);
				
				m_EnergyRepresentation++;
				
				transform.localScale = TemporalScale;
			}
			
		}
		
		else
		{
			while(m_EnergyRepresentation<m_Energy)
			{
				Vector3 TemporalScale;
				
				TemporalScale.x = transform.localScale.x*1.02f;
				TemporalScale.y = transform.localScale.y*1.02f;
				TemporalScale.z = (transform.localScale.z);
				
				m_EnergyRepresentation++;
				
				transform.localScale = TemporalScale;
			}
		}
	}
	
	/// <summary>
	/// Widens x only, once per fatness point not yet shown. Pike uses 1.0025 per point; Clam and
	/// all others use 1.005.
	/// </summary>
	public void ResizeFatnessStart () { //Call this only when spawning for an accurate representation on screen
		
		if(tag == "Pike")
		{
			while(m_FatnessRepresentation<m_Fatness)
			{
				Vector3 TemporalScale;
				
				TemporalScale.x = transform.localScale.x*1.0025f;
				TemporalScale.y = transform.localScale.y;
				TemporalScale.z = (transform.localScale.z);
				
				m_FatnessRepresentation++;
				
				transform.localScale = TemporalScale;
			}
			
		}
		
		else if(tag == "Clam")
		{
			while(m_FatnessRepresentation<m_Fatness)
			{
				Vector3 TemporalScale;
				
				TemporalScale.x = transform.localScale.x*1.005f;
				TemporalScale.y = transform.localScale.y;
				TemporalScale.z = (transform.localScale.z);
				
				m_FatnessRepresentation++;
				
				transform.localScale = TemporalScale;
			}
			
		}
		
		else
		{
			while(m_FatnessRepresentation<m_Fatness)
			{
				Vector3 TemporalScale;
				
				TemporalScale.x = transform.localScale.x*1.005f;
				TemporalScale.y = transform.localScale.y;
				TemporalScale.z = (transform.localScale.z);
				
				m_FatnessRepresentation++;
				
				transform.localScale = TemporalScale;
			}
		}
	}
	
	/// <summary>
	/// One step per call toward the energy value: up multiplies width and height by 1.02, down by
	/// 0.98, and m_EnergyRepresentation tracks how many steps are applied. Depth is taken from
	/// m_NormalScale.
	/// </summary>
	public void Resize () {
		
		Vector3 TemporalScale;			
		TemporalScale.x = m_NormalScale.x;
		TemporalScale.y = m_NormalScale.y;
		TemporalScale.z = m_NormalScale.z;
		
		if(m_EnergyRepresentation<m_Energy)
		{
			TemporalScale.x = transform.localScale.x*1.02f;
			TemporalScale.y = transform.localScale.y*1.02f;
			
			m_EnergyRepresentation++;
			
			transform.localScale = TemporalScale;
		}
		
		if(m_EnergyRepresentation>m_Energy)
		{
			TemporalScale.x = transform.localScale.x*0.98f;
			TemporalScale.y = transform.localScale.y*0.98f;
			
			m_EnergyRepresentation--;
			
			transform.localScale = TemporalScale;
		}
	}
	
	/// <summary>
	/// Only grows: one 1.005 widening step per call, while the shown fatness lags the real value.
	/// Losing fatness does not narrow the sprite.
	/// </summary>
	public void ResizeFatness () {
		
		Vector3 TemporalScale;			
		TemporalScale.z = (transform.localScale.z);
		
		if(m_FatnessRepresentation<m_Fatness)
		{
			TemporalScale.x = transform.localScale.x*1.005f;
			TemporalScale.y = transform.localScale.y;
			
			m_FatnessRepresentation++;
			
			transform.localScale = TemporalScale;
		}
	}
	
	public void CheckAge () {
		// Shader age runs from 0 at birth to 1 at m_AgeMax and beyond.
		renderer.material.SetFloat("_Age", (float)(m_Age)/m_AgeMax);
		
		if(m_Age>=m_AgeMax)
		{
			// Range(0,101) yields 0..100, so 76 of 101 values kill: about 75% per tick once old.
			// Survivors roll again on the next tick.
			int Die = Random.Range(0,101);
			
			if(Die<=75)
			{
				Dying("Age");
			}
		}
	}
	
	/// <summary>
	/// Selects the death clip; "Fatness" and "Substance" share one clip, and an unknown cause plays
	/// nothing but still marks the creature dying.
	/// </summary>
	public void Dying (string Cause) {
		m_CauseOfDeath = Cause;
		
		switch(m_CauseOfDeath)
		{
			case "Fish":
				anim.Play("Death");
				break;
			case "Energy":
				anim.Play("DeathEnergy");
				break;
			case "Fatness":
				anim.Play("DeathSubstance");
				break;
			case "Substance":
				anim.Play("DeathSubstance");
				break;
			case "Age":
				anim.Play("DeathAge");
				break;
			
			default:
				break;
		}

        // Untouchable stops ticks and stops others eating this creature lethally while the death
        // clip plays.
        m_Untouchable = true;
        m_Dying = true;
	}
	
	/// <summary>
	/// Order matters: the spawn slot is returned and any corpse spawned while this object still
	/// exists, then the GameObject is removed.
	/// </summary>
	public void Destroy () {
		ReturnPosition();
		
		// Only a creature with some fatness leaves a corpse behind.
		if(m_Fatness>0){
			GameObject.FindGameObjectWithTag ("Player").GetComponent<Player>().SpawnCorpse(this.gameObject);
		}
		
		// The GameObject argument selects Unity's Object.Destroy, not this parameterless method.
		Destroy(gameObject);
	}
	
	/// <summary>
	/// Returns the position captured in Awake to the matching Player list; tags without a list,
	/// such as Otter, return nothing.
	/// </summary>
	public void ReturnPosition () {
		if(tag == "Dace") {GameObject.FindGameObjectWithTag ("Player").GetComponent<Player>().m_DacePositionList.Add(m_Position);}
		else if(tag == "Perch") {GameObject.FindGameObjectWithTag ("Player").GetComponent<Player>().m_PerchPositionList.Add(m_Position);}
		else if(tag == "Pike") {GameObject.FindGameObjectWithTag ("Player").GetComponent<Player>().m_PikePositionList.Add(m_Position);}
		else if(tag == "Clam") {GameObject.FindGameObjectWithTag ("Player").GetComponent<Player>().m_ClamPositionList.Add(m_Position);}
		else if(tag == "Crayfish") {GameObject.FindGameObjectWithTag ("Player").GetComponent<Player>().m_CrayfishPositionList.Add(m_Position);}
	}
	
	/// <summary>
	/// Clamps both substances into 0..100 after any change.
	/// </summary>
	public void CheckMinMaxSubstance () {
		if(m_Impot>100)
		{
			m_Impot = 100;
		}
		
		if(m_Impot<0)
		{
			m_Impot = 0;
		}
		
		if(m_Ferti>100)
		{
			m_Ferti = 100;
		}
		
		if(m_Ferti<0)
		{
			m_Ferti = 0;
		}
	}
	
	/// <summary>
	/// The eater gets the prey's full substance amounts, each added through AddSubstance, so the
	/// 0..100 clamps and the fatness-cap update apply.
	/// </summary>
	public void TransferSubstance(GameObject Creature) {
		
		if(Creature.tag=="Dace")
		{
			if(Creature.GetComponent<Dace>().m_Impot>0)
			{
				AddSubstance("Impot", Creature.GetComponent<Dace>().m_Impot);
			}
			
			if(Creature.GetComponent<Dace>().m_Ferti>0)
			{
				AddSubstance("Ferti", Creature.GetComponent<Dace>().m_Ferti);
			}
		}
		
		if(Creature.tag=="Perch")
		{
			if(Creature.GetComponent<Perch>().m_Impot>0)
			{
				AddSubstance("Impot", Creature.GetComponent<Perch>().m_Impot);
			}
			
			if(Creature.GetComponent<Perch>().m_Ferti>0)
			{
				AddSubstance("Ferti", Creature.GetComponent<Perch>().m_Ferti);
			}
		}
		
		if(Creature.tag=="Pike")
		{
			if(Creature.GetComponent<Pike>().m_Impot>0)
			{
				AddSubstance("Impot", Creature.GetComponent<Pike>().m_Impot);
			}
			
			if(Creature.GetComponent<Pike>().m_Ferti>0)
			{
				AddSubstance("Ferti", Creature.GetComponent<Pike>().m_Ferti);
			}
		}

        if (Creature.tag == "Crayfish")
        {
            if (Creature.GetComponent<Crayfish>().m_Impot > 0)
            {
                AddSubstance("Impot", Creature.GetComponent<Crayfish>().m_Impot);
            }

            if (Creature.GetComponent<Crayfish>().m_Ferti > 0)
            {
                AddSubstance("Ferti", Creature.GetComponent<Crayfish>().m_Ferti);
            }
        }
		
	}
	
	/// <summary>
	/// After the add, the fatness cap is rebuilt and the combined level recomputed. Impot 70 plus
	/// Ferti 50 gives 120, stored as 100, which kills on the next tick.
	/// </summary>
	public void AddSubstance(string Substance, int Amount) {
		
		if(Substance=="Impot")
		{
			m_Impot+=Amount;
			CheckMinMaxSubstance();
		}
		
		if(Substance=="Ferti")
		{
			m_Ferti+=Amount;
			CheckMinMaxSubstance();
		} 

		// Runs even for an unrecognised substance name, so the call still refreshes the cap and
		// the level.
		m_FatnessMax = m_FatnessMaxNormal+(m_Impot)-(m_Ferti);
		
		m_SubstanceLevel = m_Impot + m_Ferti;
		
		if (m_SubstanceLevel>100) 
		{
			m_SubstanceLevel = 100;
		}
	}
	
	public void Spawning(int Amount, int Impot, int Ferti){
	
        
		
	}
	
	public void Movement() {

        if (!m_Turning)
        {

            // A new random node is chosen on arrival unless the creature is busy; an untouchable
            // creature wanders on only when its prey is "Self".
            if (m_NextNode.Arrive(transform.position))
            {
                if (!m_Untouchable || m_Prey == "Self")
                {
                    GetNode();
                }
            }

            float speed;

            // While eating, the lerp factor is a fixed half of the frame time. Otherwise it grows
            // with time since the node was chosen: at m_Speed 0.0025, ten seconds after GetNode
            // the factor is 0.025 per call. Lerp clamps it at 1.
            if (m_Eating)
            {
                speed = Time.deltaTime * 0.5f;
            }
            else
            {
                speed = (Time.time - m_OldTime) * m_Speed;
            }

            float angle;
            Vector3 dif;

            // The rotation angle comes from the vector toward the node when it lies to the right.
            // When it lies to the left, the vector is reversed so the angle stays near horizontal
            // for the mirrored sprite.
            if (m_NextNode.m_Position.x > transform.position.x)
            {
                dif = m_NextNode.m_Position - transform.position;

                angle = (Mathf.Atan2(dif.y, dif.x) * Mathf.Rad2Deg);

                transform.eulerAngles = new Vector3(0, 0, angle);


                Turn("Left");
            }

            else if (m_NextNode.m_Position.x < transform.position.x)
            {

                dif = transform.position - m_NextNode.m_Position;

                angle = (Mathf.Atan2(dif.y, dif.x) * Mathf.Rad2Deg);

                transform.eulerAngles = new Vector3(0, 0, angle);


                Turn("Right");
            }
            // Lerp covers a fraction of the remaining distance each call, so the creature slows as
            // it nears the node.
            transform.position = Vector3.Lerp(transform.position, m_NextNode.m_Position, speed);
        }
    }

    public void GetNode () {
        // Rect x and y are its minimum corner, so the excluded box spans from the creature 800
        // units in +x and 1600 in +y.
        m_NodeBox.height = 1600;
        m_NodeBox.width = 800;
		
        m_NodeBox.x = transform.position.x;
        m_NodeBox.y = transform.position.y;

        foreach (Node node in GameObject.FindGameObjectWithTag ("Player").GetComponent<Player>().m_NodeList) {
			
            // Only nodes outside that box are candidates. If every node falls inside, the list is
            // empty and indexing it throws.
            if(!m_NodeBox.Contains(node.m_Position)){
				
                m_NodeList.Add(node);

            }

        }
		
        int nodenumber = Random.Range (0, m_NodeList.Count);

        m_NextNode = m_NodeList [nodenumber];

        // The scratch list is emptied after each pick, so candidates never carry over between
        // calls.
        m_NodeList.Clear ();

        // Restarting m_OldTime resets the time-based lerp factor in Movement for the new leg.
        m_OldTime = Time.time;

    }
	
	/// <summary>
	/// Picks the crayfish node nearest on x alone; -1 marks that no node has been compared yet.
	/// </summary>
	public void GetCrayfishNode () {
		
		float closest = -1;
		
		foreach (Node node in GameObject.FindGameObjectWithTag ("Player").GetComponent<Player>().m_CrayfishNodeList) {
			
            float difference = (Mathf.Abs(node.m_Position.x - transform.position.x));

            if (difference < closest || closest<0) {
			
                m_NextNode = node;
                closest = difference;
            }
				
		
		}
	}
	
	/// <summary>
	/// Prey are matched by number: the target's m_PreyNumber must be exactly one less than this
	/// creature's, so 5 chases the prey holding 4. If several match, the last one found wins.
	/// </summary>
	public void GetEatNode () {
		int Me;
		int Other;
		int Value;
		
		if(m_Prey=="Dace") {
			foreach (GameObject Dace in GameObject.FindGameObjectsWithTag ("Dace")) {
				
				Me = m_PreyNumber;
				Other = Dace.GetComponent<Dace>().m_PreyNumber;
				
				Value = Me - Other;
				
				if(Value == 1)
				{
					m_NextNode = Dace.GetComponent<Dace>().m_CreatureNode;
				}
			}
		}
		
		else if(m_Prey=="Perch") {
			foreach (GameObject Perch in GameObject.FindGameObjectsWithTag ("Perch")) {
				
				Me = m_PreyNumber;
				Other = Perch.GetComponent<Perch>().m_PreyNumber;
				
				Value = Me - Other;
				
				if(Value == 1)
				{
					m_NextNode = Perch.GetComponent<Perch>().m_CreatureNode;
				}
			}
		}
		
		else if(m_Prey=="Pike") {
			foreach (GameObject Pike in GameObject.FindGameObjectsWithTag ("Pike")) {
				
				Me = m_PreyNumber;
				Other = Pike.GetComponent<Pike>().m_PreyNumber;
				
				Value = Me - Other;
				
				if(Value == 1)
				{
					m_NextNode = Pike.GetComponent<Pike>().m_CreatureNode;
				}
			}
		}
		
		else if(m_Prey=="Clam") {
			foreach (GameObject Clam in GameObject.FindGameObjectsWithTag ("Clam")) {
				
				Me = m_PreyNumber;
				Other = Clam.GetComponent<Clam>().m_PreyNumber;
				
				Value = Me - Other;
				
				if(Value == 1)
				{
					m_NextNode = Clam.GetComponent<Clam>().m_CreatureNode;
				}
			}
		}

        else if (m_Prey == "Crayfish")
        {
            foreach (GameObject Crayfish in GameObject.FindGameObjectsWithTag("Crayfish"))
            {

                Me = m_PreyNumber;
                Other = Crayfish.GetComponent<Crayfish>().m_PreyNumber;

                Value = Me - Other;

                if (Value == 1)
                {
                    m_NextNode = Crayfish.GetComponent<Crayfish>().m_CreatureNode;
                }
            }
        }
		
		else if(m_Prey=="Corpse") {
			foreach(GameObject Corpse in GameObject.FindGameObjectsWithTag("Corpse")) {
				
				Me = m_PreyNumber;
				Other = Corpse.GetComponent<Corpse>().m_PreyNumber;
				
				Value = Me - Other;
				
				if(Value == 1)
				{
					m_NextNode = Corpse.GetComponent<Corpse>().m_Node;
				}
			}
		}
	}

	/// <summary>
	/// Uses the same number match as GetEatNode. Every matching prey is eaten: its substances move
	/// across, its energy and fatness add to this creature's energy, and it dies by "Fish".
	/// </summary>
	public void EatPrey () {
		int me;
		int other;
		int diference;
		
		if(m_Prey=="Dace")
		{
			foreach (GameObject Dace in GameObject.FindGameObjectsWithTag ("Dace")) {
				
				me = m_PreyNumber;
				other = Dace.GetComponent<Dace>().m_PreyNumber;
				
				diference = me - other;
				
				if(diference == 1){									
					TransferSubstance(Dace);
					
					m_Energy += Dace.GetComponent<Dace>().m_Energy;
					m_Energy += (Dace.GetComponent<Dace>().m_Fatness);
					
					Dace.GetComponent<Dace>().Dying("Fish");
					
					// ResizeFatness runs before the cap, so each overflowing meal adds one width
					// step whatever its size. Energy 140 against max 100 puts 40 into fatness,
					// capped at m_FatnessMax.
					if(m_Energy>m_EnergyMax) {
						int temporal = m_Energy - m_EnergyMax;
						
						m_Fatness += temporal;
						
						ResizeFatness();

						if(m_Fatness>m_FatnessMax){
							m_Fatness = m_FatnessMax;
						}

						m_Energy = m_EnergyMax;
					}
				}
			}
		}
		
		else if(m_Prey=="Perch")
		{
			foreach (GameObject Perch in GameObject.FindGameObjectsWithTag ("Perch")) {
				
				me = m_PreyNumber;
				other = Perch.GetComponent<Perch>().m_PreyNumber;
				
				diference = me - other;
				
				if(diference == 1){									
					TransferSubstance(Perch);
					
					m_Energy += Perch.GetComponent<Perch>().m_Energy;
					m_Energy += (Perch.GetComponent<Perch>().m_Fatness);
					
					Perch.GetComponent<Perch>().Dying("Fish");
					
					if(m_Energy>m_EnergyMax) {
						int temporal = m_Energy - m_EnergyMax;
						
						m_Fatness += temporal;
						
						ResizeFatness();
						
						if(m_Fatness>m_FatnessMax){
							m_Fatness = m_FatnessMax;
						}
						
						m_Energy = m_EnergyMax;
					}
				}
			}
		}
		
		else if(m_Prey=="Pike")
		{
			foreach (GameObject Pike in GameObject.FindGameObjectsWithTag ("Pike")) {
				
				me = m_PreyNumber;
				other = Pike.GetComponent<Pike>().m_PreyNumber;
				
				diference = me - other;
				
				if(diference == 1){									
					TransferSubstance(Pike);
					
					m_Energy += Pike.GetComponent<Pike>().m_Energy;
					m_Energy += Pike.GetComponent<Pike>().m_Fatness;
					
					Pike.GetComponent<Pike>().Dying("Fish");
					
					if(m_Energy>m_EnergyMax) {
						int temporal = m_Energy - m_EnergyMax;
						
						m_Fatness += temporal;
						
						ResizeFatness();
						
						if(m_Fatness>m_FatnessMax){
							m_Fatness = m_FatnessMax;
						}
						
						m_Energy = m_EnergyMax;
					}
				}
			}
		}
		
		else if(m_Prey=="Clam")
		{
			foreach (GameObject Clam in GameObject.FindGameObjectsWithTag ("Clam")) {
				
				me = m_PreyNumber;
				other = Clam.GetComponent<Clam>().m_PreyNumber;
				
				diference = me - other;
				
				if(diference == 1){									
					TransferSubstance(Clam);
					
					m_Energy += Clam.GetComponent<Clam>().m_Energy;
					m_Energy += Clam.GetComponent<Clam>().m_Fatness;
					
					Clam.GetComponent<Clam>().Dying("Fish");
					
					if(m_Energy>m_EnergyMax) {
						int temporal = m_Energy - m_EnergyMax;
						
						m_Fatness += temporal;
						
						ResizeFatness();
						
						if(m_Fatness>m_FatnessMax){
							m_Fatness = m_FatnessMax;
						}
						
						m_Energy = m_EnergyMax;
					}
				}
			}
		}

        else if (m_Prey == "Crayfish")
        {
            foreach (GameObject Crayfish in GameObject.FindGameObjectsWithTag("Crayfish"))
            {

                me = m_PreyNumber;
                other = Crayfish.GetComponent<Crayfish>().m_PreyNumber;

                diference = me - other;

                if (diference == 1)
                {
                    TransferSubstance(Crayfish);

                    m_Energy += Crayfish.GetComponent<Crayfish>().m_Energy;
                    m_Energy += Crayfish.GetComponent<Crayfish>().m_Fatness;

                    Crayfish.GetComponent<Crayfish>().Dying("Fish");

                    if (m_Energy > m_EnergyMax)
                    {
                        int temporal = m_Energy - m_EnergyMax;

                        m_Fatness += temporal;
                        ResizeFatness();

                        if (m_Fatness > m_FatnessMax)
                        {
                            m_Fatness = m_FatnessMax;
                        }
                        m_Energy = m_EnergyMax;
                    }
                }
            }
        }

	}
	
	/// <summary>
	/// Takes up to 30 energy from the Player's shared algae pool. A pool of 12 gives 12 and leaves
	/// 0; an empty pool gives nothing, plays no clip and rolls no substance.
	/// </summary>
	public void EatAlgae () {
		int energy = 0;
		
		if(GameObject.FindGameObjectWithTag ("Player").GetComponent<Player>().m_Energy>=30) 
		{
			GameObject.FindGameObjectWithTag ("Player").GetComponent<Player>().m_Energy -= 30;
			
			energy = 30;			
		}
		
		else 
		{
			energy = GameObject.FindGameObjectWithTag ("Player").GetComponent<Player>().m_Energy;
			
			GameObject.FindGameObjectWithTag ("Player").GetComponent<Player>().m_Energy = 0;
		}		
		
		if(energy>0)
		{
			anim.Play("Attack");
			
			SubstanceRoll();
			
			m_Energy += energy;
			
			
			// Algae overflow feeds fatness but does not call ResizeFatness, so the width is not
			// updated here.
			if(m_Energy>m_EnergyMax) {
				int temporal = m_Energy - m_EnergyMax;
				
				m_Fatness += temporal;

				if(m_Fatness>m_FatnessMax){
					m_Fatness = m_FatnessMax;
				}
				
				m_Energy = m_EnergyMax;
			}
		}
	}
	
	/// <summary>
	/// Finds the matching corpse by number and takes half of each substance, leaving the rest on
	/// the corpse: Impot 7 gives 3 and leaves 4. A value of 1 is not shared. Energy then comes from
	/// the corpse's Chew result.
	/// </summary>
	public void EatCorpse () {
		
		int me;
		int other;
		int diference;
		
		foreach(GameObject Corpse in GameObject.FindGameObjectsWithTag ("Corpse")) {
			
			me = m_PreyNumber;
			other = Corpse.GetComponent<Corpse>().m_PreyNumber;
			
			diference = me - other;
			
			if(diference == 1){
				
				int Impot = Corpse.GetComponent<Corpse>().m_Impot;
				
				if(Impot>1)
				{
					Impot /= 2;
					AddSubstance("Impot", Impot);
					
					Corpse.GetComponent<Corpse>().m_Impot-=Impot;
				}
				
				int Ferti = Corpse.GetComponent<Corpse>().m_Ferti;
				if(Ferti>1)
				{
					Ferti /= 2;
					AddSubstance("Ferti", Ferti);
					
					Corpse.GetComponent<Corpse>().m_Ferti-=Ferti;
				}
				
				m_Energy += Corpse.GetComponent<Corpse>().Chew();
				
				if(m_Energy>m_EnergyMax) {
					int temporal = m_Energy - m_EnergyMax;
					
					m_Fatness += temporal;
					
					ResizeFatness();

					if(m_Fatness>m_FatnessMax){
						m_Fatness = m_FatnessMax;
					}
					
					m_Energy = m_EnergyMax;
				}
			}
		}
	}
	
	/// <summary>
	/// Every egg carrying the prey's tag is chewed in one call, not just the nearest, and the total
	/// overflow then spills into fatness.
	/// </summary>
	public void EatEgg () {
		
		if(m_Prey=="DaceEgg")
		{
			foreach (GameObject Egg in GameObject.FindGameObjectsWithTag ("DaceEgg")) {
				m_Energy += Egg.GetComponent<Egg>().Chew();
				
				
			}
			
			if(m_Energy>m_EnergyMax) {
				int temporal = m_Energy - m_EnergyMax;
				
				m_Fatness += temporal;

				if(m_Fatness>m_FatnessMax){
					m_Fatness = m_FatnessMax;
				}
				
				m_Energy = m_EnergyMax;
			}
		}
			
		else if(m_Prey=="PerchEgg")
		{
			foreach (GameObject Egg in GameObject.FindGameObjectsWithTag ("PerchEgg")) {
				m_Energy += Egg.GetComponent<Egg>().Chew();
				
				
			}
			
			if(m_Energy>m_EnergyMax) {
				int temporal = m_Energy - m_EnergyMax;
				
				m_Fatness += temporal;

				if(m_Fatness>m_FatnessMax){
					m_Fatness = m_FatnessMax;
				}
				
				m_Energy = m_EnergyMax;
			}
		}
		
		else if(m_Prey=="PikeEgg")
		{
			foreach (GameObject Egg in GameObject.FindGameObjectsWithTag ("PikeEgg")) {
				m_Energy += Egg.GetComponent<Egg>().Chew();
				
				
			}
			
			if(m_Energy>m_EnergyMax) {
				int temporal = m_Energy - m_EnergyMax;
				
				m_Fatness += temporal;

				if(m_Fatness>m_FatnessMax){
					m_Fatness = m_FatnessMax;
				}
				
				m_Energy = m_EnergyMax;
			}
		}
		
	}
	
	/// <summary>
	/// Acts only when the requested direction differs from the current one; the flip itself happens
	/// in Update once the clip ends.
	/// </summary>
	public void Turn (string direction) {
		if(m_Direction == "Left" && direction == "Right")
		{
            anim.Play("Turn");
			m_Turning = true;
			m_Direction = "Right";
		}
		else if(m_Direction == "Right" && direction == "Left")
		{
            anim.Play("Turn");
			m_Turning = true;
			m_Direction = "Left";
		}
		
	}
	
	/// <summary>
	/// Recenters both rects on the creature: a 50×50 box for being caught and a 150×350 box for
	/// algae grazing, each offset by half its size because Rect x and y are corners.
	/// </summary>
	public void UpdateNode () {
		m_CreatureNode.m_Position = transform.position;
		
		m_CreatureNode.m_Rect.width = 50;
		m_CreatureNode.m_Rect.height = 50;
		m_CreatureNode.m_Rect.x = transform.position.x-(m_CreatureNode.m_Rect.width / 2);
		m_CreatureNode.m_Rect.y = transform.position.y-(m_CreatureNode.m_Rect.height / 2);
		
		m_AreaNode.m_Position = transform.position;
		
		m_AreaNode.m_Rect.width = 150;
		m_AreaNode.m_Rect.height = 350;
		m_AreaNode.m_Rect.x = transform.position.x-(m_AreaNode.m_Rect.width / 2);
		m_AreaNode.m_Rect.y = transform.position.y-(m_AreaNode.m_Rect.height / 2);
	}
	
	/// <summary>
	/// Counts calls while turning; after 300 it forces the turn to finish with a flip and Idle. The
	/// switch lets the counter reset as soon as a turn finishes normally.
	/// </summary>
	public void TurnCheck () {
		
		if(m_Turning) {
			m_TurntimerSwitch = true;
			m_Turntimer++;
			
			if(m_Turntimer>300) {
				m_Turning = false;
				m_TurntimerSwitch = false;
                FlipX();
				anim.Play("Idle");
				m_Turntimer = 0;
			}
		}	
		
		if(!m_Turning && m_TurntimerSwitch) {
			m_Turntimer = 0;
			m_TurntimerSwitch = false;
		}
	}
	
	/// <summary>
	/// Base travel speed per oxygen level: level 1 gives "High" 0.0035 and "Low" 0.0015, level 5
	/// reverses this, and level 3 gives 0.0025 to all. Levels outside 1..5 keep the last value.
	/// </summary>
	public void SetSpeed () {
		if(GameObject.FindGameObjectWithTag ("Player").GetComponent<Player>().m_Oxygen == 1) {
			if(m_OxygenPreference == "High") {
				m_Speed = 0.0035f;
			}
			
			else if(m_OxygenPreference == "Low") {
				m_Speed = 0.0015f;
			}
		}
		
		else if(GameObject.FindGameObjectWithTag ("Player").GetComponent<Player>().m_Oxygen == 2) {
			if(m_OxygenPreference == "High") {
				m_Speed = 0.003f;
			}
			
			else if(m_OxygenPreference == "Low") {
				m_Speed = 0.002f;
			}
		}
		
		else if(GameObject.FindGameObjectWithTag ("Player").GetComponent<Player>().m_Oxygen == 3) {
			m_Speed = 0.0025f;
		}
		
		else if(GameObject.FindGameObjectWithTag ("Player").GetComponent<Player>().m_Oxygen == 4) {
			if(m_OxygenPreference == "High") {
				m_Speed = 0.002f;
			}
			
			else if(m_OxygenPreference == "Low") {
				m_Speed = 0.003f;
			}
		}
		
		else if(GameObject.FindGameObjectWithTag ("Player").GetComponent<Player>().m_Oxygen == 5) {
			if(m_OxygenPreference == "High") {
				m_Speed = 0.0015f;
			}
			
			else if(m_OxygenPreference == "Low") {
				m_Speed = 0.0035f;
			}
			
		}
	}
}

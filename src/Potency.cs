/*
 * Each fixed step reads the tagged Player's two effect levels, shows the matching gauge image, and
 * every 16th step moves the gauge one level toward that strength.
 */
using UnityEngine;

public class Potency : MonoBehaviour {

	public Sprite m_Potency;	// Potency jauge
	public Sprite m_Impotency;	// Impotency jauge

	private int m_Tick;
	private int m_SubstanceLevel;
	private int m_HeightLevel;
	private SpriteRenderer spriteRenderer;

	// Use this for initialization
	void Awake() {
		spriteRenderer = GetComponent<SpriteRenderer>();
	}
	void Start() {
		m_Tick = 0;
	}

	void FixedUpdate () {
	 	// Impotency is checked first, so it wins when both levels are positive.
	 	if (GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Impot > 0)
		{
		 	spriteRenderer.sprite = m_Impotency;
		 	m_SubstanceLevel = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Impot;
		}
		else if (GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Ferti > 0)
		{
		 	spriteRenderer.sprite = m_Potency;
		 	m_SubstanceLevel = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().m_Ferti;
		}
		else
		{
	 		// With neither effect active, the image is hidden and the gauge drifts back to level
	 		// zero.
	 		m_SubstanceLevel = 0;
	 		spriteRenderer.sprite = null;
		}

		// Change meter`s height every 250 ms
		m_Tick++;
		if (m_Tick > 15)
		{
			m_Tick = 0;
			// Each level is 1.5 units, so rising from level 0 to 3 takes three throttled steps and
			// 4.5 units.
			if (m_HeightLevel < m_SubstanceLevel)
			{
				Vector3 l_Pos = transform.position;
				l_Pos.y += 1.5f;
				transform.position = l_Pos;
				m_HeightLevel++;
			}
			else if (m_HeightLevel > m_SubstanceLevel)
			{
				Vector3 l_Pos = transform.position;
				l_Pos.y -= 1.5f;
				transform.position = l_Pos;
				m_HeightLevel--;
			}
		}
	}
}

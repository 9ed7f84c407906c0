/*
 * Eases a particle system's start size toward m_SubstanceLevel, which other code sets, by 0.5 per
 * physics step. m_EffectLevel records how far it has got. At start the object is pushed 50 units
 * along z.
 */
using UnityEngine;

public class ParticleManager : MonoBehaviour 
{
    public Vector3 m_Position;

    public string m_Substance;
    public int m_SubstanceLevel;
    public int m_EffectLevel;

    public bool m_Defunct;

	void Awake () 
    {
        m_Position = transform.position;
        m_SubstanceLevel = 0;
        m_EffectLevel = 0;
	}

    void Start()
    {
        m_Position = transform.position;
        Vector3 newPosition = transform.position;
        newPosition.z = newPosition.z + 50;
        transform.position = newPosition;
        particleSystem.startSize = 0;
        particleSystem.startSpeed = 0.5f;
        particleSystem.Play();
    }

    void FixedUpdate()
    {
        // Example: a substance level of 4 from zero reaches a start size of 2 after four steps.
        if (m_EffectLevel < m_SubstanceLevel)
        {
            particleSystem.startSize = particleSystem.startSize + 0.5f;
            m_EffectLevel++;
        }
        else if (m_EffectLevel > m_SubstanceLevel)
        {
            particleSystem.startSize = particleSystem.startSize - 0.5f;
            m_EffectLevel--;
        }
    }

    public void Destroy()
    {
        Destroy(this.gameObject);
    }
}

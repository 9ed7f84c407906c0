/*
 * Starts the attached audio and calls Player.UpdateSeason each time playback re-enters the first
 * 10000 samples after having passed them. m_Switch starts true, so the opening play does not
 * count.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour {

    public bool m_Switch;

    void Start()
    {
        m_Switch = true;

        audio.Play();
    }

    void Update()
    {
        if (audio.timeSamples < 10000)
        {
            if (!m_Switch)
                GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().UpdateSeason();

            m_Switch = true;
        }
        else
        {
            m_Switch = false;
        }
    }
}

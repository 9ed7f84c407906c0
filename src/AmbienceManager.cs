/*
 * Switches the attached AudioSource to the clip for the named season and starts it playing; any
 * other string, including other casing, matches no case and leaves the current clip untouched.
 */
using UnityEngine;

public class AmbienceManager : MonoBehaviour {

    public AudioClip m_Spring;
    public AudioClip m_Summer;
    public AudioClip m_Autumn;
    public AudioClip m_Winter;

    public void SetAmbience(string Season)
    {
        switch (Season)
        {
            case "Spring":
                audio.clip = m_Spring;
                audio.Play();
                break;
            case "Summer":
                audio.clip = m_Summer;
                audio.Play();
                break;
            case "Autumn":
                audio.clip = m_Autumn;
                audio.Play();
                break;
            case "Winter":
                audio.clip = m_Winter;
                audio.Play();
                break;
        }
    }
}

/*
 * Deactivates its object when running in the editor or web player.
 */
using UnityEngine;

public class StandaloneOnly : MonoBehaviour
{
    void Start()
    {
        if (Application.isWebPlayer || Application.isEditor)
        {
            gameObject.SetActive(false);
        }
    }
}

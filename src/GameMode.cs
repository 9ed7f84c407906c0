/*
 * Static flag that survives scene loads. Menu sets it to choose between the tutorial and the
 * normal game.
 */
using UnityEngine;

public class GameMode : MonoBehaviour {

	public static bool m_Tutorial;
}

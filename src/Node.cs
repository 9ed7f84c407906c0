/*
 * Serializable waypoint holding a position and a Rect. Arrive reports whether a 2D point lies
 * inside that rect.
 */
using UnityEngine;

[System.Serializable]
public class Node
{
	public Vector3 m_Position;
	public Rect m_Rect;
	public int m_ID;

	public bool Arrive(Vector2 pos)
	{	
		if(m_Rect.Contains(pos))
		return true;
		
		return false;
	}
}

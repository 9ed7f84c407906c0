/*
 * Fills the TextMesh on the same object with a fixed credits text when the scene starts.
 * RequireComponent makes sure GetComponent finds one.
 */
using UnityEngine;

[RequireComponent(typeof(TextMesh))]
public class Credits : MonoBehaviour
{
		void Start () 
		{
			TextMesh textMesh = GetComponent<TextMesh>();
			
			textMesh.text = 
				"<b>Game by</b>\n" +
				"Alex Example (Lead designer/Programmer)\n" +
				"Sam Sample (Designer/Artist)\n" +
				"Robin Placeholder (Programmer)\n\n" +
				"<b>Sounds composed by</b>\n" +
				"Sound Studio Example\n\n" +
				"<b>Special thanks to</b>\n" +
				"Jordan Doe\n" +
				"Casey Roe\n" +
				"Taylor Moe";
		}
}

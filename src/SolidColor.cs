/*
 * At start, builds a width-by-height texture filled with one colour and shows it as this object's
 * sprite. The sprite is pivoted at its centre with 1 pixel per unit.
 */
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class SolidColor : MonoBehaviour
{
	public int width = 100;
	public int height = 100;
	public Color color = Color.black;

	void Start()
	{
		//Create Texture
		Texture2D texture = new Texture2D(width, height);
		
		//Create Pixels
		Color[] pixels = new Color[width * height];
		for (int i = 0; i < pixels.Length; i++) {
			pixels[i] = color;
		}
		
		//Apply and Compress
		texture.SetPixels(pixels);
		texture.Apply();
		texture.Compress(false);

		//Create Sprite
		Sprite sprite = Sprite.Create(texture, new Rect(0,0,width,height), Vector2.one/2, 1);

		//Assign Sprite
		GetComponent<SpriteRenderer>().sprite = sprite;
	}
}

using UnityEngine;

// The pond is laid out for a 16:9 screen: this is the largest 16:9 area that fits the screen, centred,
// and the pointer measured from its corner.
public static class AspectUtility
{
    // True when the screen is wider than 16:9, so its height sets the area
    static bool wide
    {
        get { return Screen.width * 9 / 16 > Screen.height; }
    }

    public static int screenWidth
    {
        get
        {
            if (wide)
            {
                return Screen.height * 16 / 9;
            }
            return Screen.width;
        }
    }

    public static int screenHeight
    {
        get
        {
            if (wide)
            {
                return Screen.height;
            }
            return Screen.width * 9 / 16;
        }
    }

    //Where the area starts
    public static int xOffset
    {
        get { return (Screen.width - screenWidth) / 2; }
    }

    public static int yOffset
    {
        get { return (Screen.height - screenHeight) / 2; }
    }

    public static Vector3 mousePosition
    {
        get
        {
            Vector3 position = Input.mousePosition;
            position.x -= xOffset;
            position.y -= yOffset;
            return position;
        }
    }
}

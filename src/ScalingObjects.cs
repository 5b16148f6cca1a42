using UnityEngine;

public class ScalingObjects : MonoBehaviour
{
    /// <summary>
    /// Keeps the view a fixed width in world units. At 100 pixels per unit, 1080 is 10.8 units wide
    /// whatever the screen size.
    /// </summary>
    public int targetWidth = 1080;
    public float pixelToUnit = 100;
    // Start is called before the first frame update
    void Start()
    {
        Debug.Log(Screen.width);
    }

    // Update is called once per frame
    void Update()
    {
        // Example: a 1080x2340 screen gives height 2340 and orthographic size 11.7; a 2160x1080
        // screen gives 540 and 2.7.
        int targetHeight = (Mathf.RoundToInt(((float) targetWidth / Screen.width) * Screen.height));
        Camera.main.orthographicSize = ((targetHeight / pixelToUnit) / 2);
    }
}

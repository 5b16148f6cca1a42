using UnityEngine;

public class FixedRatio : MonoBehaviour
{
    void Start()
    {
        // Scaling the game's display to fit 16:9 window resolution
        Screen.SetResolution(1920, 1080, true);
    }

    void Update()
    {
        
    }
}

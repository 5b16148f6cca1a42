using UnityEngine;
using UnityEngine.SceneManagement;

// Interact with the objects
public class InteractablePainkiller : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Interacting with the objects
    /// </summary>
    public void Interact()
    {
        // For main menu
        if(gameObject.name.Equals("PlayButton"))
        {
            // Load first level
            SceneManager.LoadScene("001");
        }
        else if(gameObject.name.Equals("QuitButton"))
        {
            // Close the game
            Application.Quit();
        }
    }
}

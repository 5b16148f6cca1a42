using UnityEngine;

// For interacting with the objects
public class WorldInteractionsPainkiller : MonoBehaviour
{
    // For allowing the mouse to click
    public bool allowedToClick;

    /// <summary>
    /// For getting the interaction from the objects
    /// </summary>
    private void GetInteraction()
    {
        // Make a ray from the main camera
        Ray mouseClick = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hitInfo;

        // See if the ray hits something
        if(Physics.Raycast(mouseClick, out hitInfo, Mathf.Infinity))
        {
            // Starts at the hit collider and climbs the parents until an object tagged
            // "Interactable Objects" or the root is reached.
            GameObject tempParent = hitInfo.collider.gameObject;

            // Lets a click on a child mesh count for the tagged parent; the loop stops at the root
            // even when no parent carries the tag.
            while ((tempParent.transform.parent != null) && 
                   (!tempParent.CompareTag("Interactable Objects")))
            {
                tempParent = tempParent.transform.parent.gameObject;

                if (tempParent.CompareTag("Interactable Objects"))
                {
                    break;
                }
            }


            // If the object is an interactable object
            if (tempParent.CompareTag("Interactable Objects"))
            {
                // Interact with object
                tempParent.GetComponent<InteractablePainkiller>().Interact();
            }
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        // Clicks are on by default; other scripts can turn them off through this public field.
        allowedToClick = true;
    }

    // Update is called once per frame
    void Update()
    {
        // If the mouse click is allowed
        if (allowedToClick)
        {
            // If the game is played on windows
            if (Application.platform == RuntimePlatform.WindowsPlayer)
            {
                // Clicking the mouse and not pressing the ui elements
                if (Input.GetMouseButtonDown(0) &&
                    !UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject())
                {
                    GetInteraction();
                }
            }
            // For android build
            else if (Application.platform == RuntimePlatform.Android)
            {
                // For mobile support
                if (Input.touchCount > 0)
                {
                    // For mobile, only allow 1 finger input, as well as not to press
                    // the ui elements
                    if (Input.GetTouch(0).phase == TouchPhase.Ended &&
                        !UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
                    {
                        GetInteraction();
                    }
                }
            }
        }
    }
}

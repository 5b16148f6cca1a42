/*
 * Shows the logo scene for about three seconds, then loads the "Menus" scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Logo : MonoBehaviour
{
    private void Start()
    {
        StartCoroutine(DisplayTime());
    }

    private IEnumerator DisplayTime()
    {
        int count = 3;

        // Three one-second waits, so the load comes about 3 s after Start.
        while(count > 0)
        {
            --count;
            yield return new WaitForSeconds(1);
        }

        SceneManager.LoadScene("Menus");
    }

    private void Update()
    {
        
    }
}

/*
 * Pressing Return loads the scene two build indices before this one.
 */
using UnityEngine;

public class GameOverScript : MonoBehaviour
{
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Return))
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex - 2);
        }
    }
}

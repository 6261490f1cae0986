using UnityEngine;

public class VictoryScreenMenu : MonoBehaviour
{
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Return))
        {
            // Enter goes three scenes back. DoorPressing reached this scene by +2 from the game
            // scene, so this lands one before the game scene.
            UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex - 3);
        }
    }
}

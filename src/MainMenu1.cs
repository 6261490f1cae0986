/*
 * Holds the main menu button handlers. New game and load both load the next scene by build index;
 * the other buttons open or close the load and controls panels, or quit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class MainMenu1 : MonoBehaviour
{
    public GameObject loadMenuUI;
    public GameObject controlsMenuUI;
    public void NewGame() {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
    public void LoadGame() {
        loadMenuUI.SetActive(true);
    }
    public void load() {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
    public void leaveLoadMenu() {
        loadMenuUI.SetActive(false);
    }
    public void Options() {
        controlsMenuUI.SetActive(true);
    }
    public void leaveControlsMenu() {
        controlsMenuUI.SetActive(false);
    }
    public void QuitGame() {
        Application.Quit();
    }
}

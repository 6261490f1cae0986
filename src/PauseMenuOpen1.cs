/*
 * Runs the pause menu: Pause shows the panel and sets the static flags, Resume hides it and hands
 * control back to the free camera, and the submenu handlers swap panels. Escape is read both here
 * in LateUpdate and in Cameras.Update, which calls Pausing or Resuming. LateUpdate runs after
 * every Update in a frame, so its branch decides the final panel and cursor state. The two flags
 * are static, so every instance shares them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class PauseMenuOpen1 : MonoBehaviour
{
    /// <summary>
    /// pausedGame is true while the menu is open. pausedMenuVisible turns false when a submenu
    /// replaces the pause panel, and Pausing and LateUpdate then close every submenu before showing
    /// the panel again.
    /// </summary>
    public static bool pausedGame = false;
    public static bool pausedMenuVisible = false;
    public GameObject pausedMenuUI;
    public GameObject saveMenuUI;
    public GameObject loadMenuUI;
    public GameObject controlsMenuUI;

    public Movement playerSc;
    public Cameras camSc;
    public GameObject Player;
    public GameObject Cam;

    
    public void Resume()
    {
        pausedMenuUI.SetActive(false);
        pausedGame = false;
        pausedMenuVisible = true;
        Cam.GetComponent<Cameras>().mouseOff();

        // Lock mouse on in-game screen
        playerSc = Player.GetComponent<Movement>();
        camSc = Cam.GetComponent<Cameras>();
        // Setting camSc.b true and playerSc.b false turns mouse look back on in Cameras and
        // walking back on in Movement.
        camSc.b = true;
        playerSc.b = false;
    }
    // Activates in-game menu
    public void Pause()
    {
        pausedMenuUI.SetActive(true);
        pausedGame = true;
        pausedMenuVisible = true;
    }
    public void saveMenu()
    {
        pausedMenuUI.SetActive(false);
        saveMenuUI.SetActive(true);
        pausedMenuVisible = false;
    }

    public void loadMenu()
    {
        pausedMenuUI.SetActive(false);
        loadMenuUI.SetActive(true);
        pausedMenuVisible = false;
    }
    public void controls()
    {
        controlsMenuUI.SetActive(true);
        pausedMenuUI.SetActive(false);
        pausedMenuVisible = false;
    }
    public void backToMenuControls()
    {
        controlsMenuUI.SetActive(false);
        pausedMenuUI.SetActive(true);
    }
    public void backToMenuLoad()
    {
        loadMenuUI.SetActive(false);
        pausedMenuUI.SetActive(true);
    }
    public void backToMenuSave()
    {
        saveMenuUI.SetActive(false);
        pausedMenuUI.SetActive(true);
    }
    public void newGame()
    {
        // Restarting reloads the active scene. The static pausedGame is cleared by hand because
        // static fields keep their values across scene loads.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        Time.timeScale = 1f;
        pausedGame = false;
    }
    public void quitGame()
    {
        Application.Quit();
    }
    public void Pausing()
    {
        if (pausedMenuVisible == false)
        {
            pausedMenuVisible = true;

            // Closes all other menus (Safeguard)
            loadMenuUI.SetActive(false);
            saveMenuUI.SetActive(false);
            controlsMenuUI.SetActive(false);
            pausedMenuUI.SetActive(true);
            Pause();
        }
        else
        {
            Pause();
        }
    }
    // Closes the menu and resumes mouse-lock
    public void Resuming()
    {
        // Resume only runs when the menu is open and the main panel is the current one, so Escape
        // inside a submenu does not resume play.
        if (pausedGame == true && pausedMenuVisible == true)
        {
            Resume();
        }
    }

    public void LateUpdate()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            camSc = Cam.GetComponent<Cameras>();
            // && binds tighter than ||, so this resumes when the pause panel is open or when the
            // camera is at a table or reader; it also locks and hides the cursor.
            if (pausedGame == true && pausedMenuVisible == true || (camSc.inTable == true || camSc.inReader == true))
            {
                Cursor.lockState = CursorLockMode.Locked;
                Cursor.visible = false;
                Resume();
            }
            else
            {
                if (pausedMenuVisible == false)
                {
                    pausedMenuVisible = true;

                    // Closes all other menus (Safeguard)
                    loadMenuUI.SetActive(false);
                    saveMenuUI.SetActive(false);
                    controlsMenuUI.SetActive(false);
                    pausedMenuUI.SetActive(true);
                    Pause();
                }
                else
                {
                    // Reached when pausedMenuVisible is already true but pausedGame is false, as
                    // after Resume; the cursor is freed and Pause activates the panel.
                    Cursor.lockState = CursorLockMode.None;
                    Cursor.visible = true;
                    Pause();
                }
            }
        }
    }
}

using UnityEngine;

/// <summary>
/// Keeps progress in PlayerPrefs: player position, hearts, and the remaining Count of four Screens.
/// </summary>
public class SaveScript : MonoBehaviour
{
    public GameObject player;
    public GameObject Cam;
    public Cameras camSc;

    public GameObject scVeikals;
    public GameObject scTirgus;
    public GameObject scParks;
    public GameObject scStart;

    public Screens screenSc;

    public void saveGame()
    {
        // Player position saved;
        // Each axis is stored as its own float key.
        PlayerPrefs.SetFloat("PlayerX", player.transform.position.x);
        PlayerPrefs.SetFloat("PlayerY", player.transform.position.y);
        PlayerPrefs.SetFloat("PlayerZ", player.transform.position.z);

        // Player hp saved;
        camSc = Cam.GetComponent<Cameras>();
        PlayerPrefs.SetInt("Health", camSc.hearts);

        // Decodes progress and saves (technical over design);
        screenSc = scParks.GetComponent<Screens>();
        // Only Count is stored. loadGame rebuilds trueAnswer from Answers.
        PlayerPrefs.SetInt("ParkaUzdSk", screenSc.Count);

        screenSc = scTirgus.GetComponent<Screens>();
        PlayerPrefs.SetInt("TirgusUzdSk", screenSc.Count);

        screenSc = scVeikals.GetComponent<Screens>();
        PlayerPrefs.SetInt("VeikalaUzdSk", screenSc.Count);

        // Decodes progress and saves (technical over design);
        screenSc = scStart.GetComponent<Screens>();
        PlayerPrefs.SetInt("StartUzdSk", screenSc.Count);
    }

    public void loadGame()
    {
        // Without a save there is nothing to load: missing keys would read as 0.
        if (!PlayerPrefs.HasKey("Health")) return;

        // Loads player position
        player.transform.position = new Vector3(PlayerPrefs.GetFloat("PlayerX"), PlayerPrefs.GetFloat("PlayerY"), PlayerPrefs.GetFloat("PlayerZ"));

        // Unlocks everything as if you played the game;
        screenSc = scParks.GetComponent<Screens>();
        screenSc.Count = PlayerPrefs.GetInt("ParkaUzdSk");
        Debug.Log(screenSc.max - screenSc.Count);
        // Count 0 means the zone is finished and needs no answer, so the lookup is skipped.
        if (screenSc.Count != 0)
        {
            // max must already be set by Screens.Start. Example: max 3 and saved Count 2 give
            // Answers[1].
            screenSc.trueAnswer = screenSc.Answers[screenSc.max - screenSc.Count];
        }

        screenSc = scTirgus.GetComponent<Screens>();
        screenSc.Count = PlayerPrefs.GetInt("TirgusUzdSk");
        Debug.Log(screenSc.max - screenSc.Count);
        if (screenSc.Count != 0)
        {
            screenSc.trueAnswer = screenSc.Answers[screenSc.max - screenSc.Count];
        }

        screenSc = scVeikals.GetComponent<Screens>();
        screenSc.Count = PlayerPrefs.GetInt("VeikalaUzdSk");
        Debug.Log(screenSc.max - screenSc.Count);
        if (screenSc.Count != 0)
        {
            screenSc.trueAnswer = screenSc.Answers[screenSc.max - screenSc.Count];
        }

        // Unlocks everything as if you played the game;
        screenSc = scStart.GetComponent<Screens>();
        screenSc.Count = PlayerPrefs.GetInt("StartUzdSk");
        if (screenSc.Count != 0)
        {
            screenSc.trueAnswer = screenSc.Answers[screenSc.max - screenSc.Count];
        }

        // Loads player hp
        camSc = Cam.GetComponent<Cameras>();
        camSc.hearts = PlayerPrefs.GetInt("Health");

        // Closes tables if open
        // Leaving table view hands the camera back to the follow logic in FixedUpdate.
        camSc.inTable = false;
    }
}

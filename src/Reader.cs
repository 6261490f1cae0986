/*
 * Shows a region's text for a readable sign and moves the sign to follow progress. Each frame the
 * sign is placed at locations and rotations indexed by how many tasks the linked Screens has
 * solved (max - Count). Clicking the sign from the screen centre sets inReader here and on
 * Cameras, frees the mouse and shows the text for that index. Escape in LateUpdate hides the text
 * and locks the mouse again.
 */
using TMPro;
using UnityEngine;

public class Reader : MonoBehaviour
{
    private string selectableTag = "Readable";

    public string[] text;
    public GameObject regionScreen;
    public Screens regionSc;

    public TextMeshProUGUI textUI;

    public GameObject textObject;
    public GameObject Cam;
    public Cameras camSc;

    public GameObject vidusSuds;
    public Vector3[] locations;
    public Quaternion[] rotations;

    private bool inReader = false;

    // Update is called once per frame
    void Update()
    {
        regionSc = regionScreen.GetComponent<Screens>();
        // The index is the number of solved tasks: max 3 and Count 1 give index 2, and Count 0
        // gives index max. So locations, rotations and text need max+1 entries, while index 0 is
        // skipped and the sign keeps its scene placement.
        if (regionSc.max - regionSc.Count != 0)
        {
            transform.position = locations[regionSc.max - regionSc.Count];
            transform.rotation = rotations[regionSc.max - regionSc.Count];
        }

        RaycastHit hit = new RaycastHit();
        Ray ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width / 2, Screen.height / 2, 0));
        if (inReader == false)
        {
            if (Physics.Raycast(ray, out hit, 3))
            {
                var selection = hit.transform;

                // The name check lets many signs share the Readable tag while only the clicked
                // instance opens.
                if (selection.CompareTag(selectableTag) && selection.name == name) // check if this readable sign
                {
                    if (Input.GetMouseButtonDown(0))
                    {
                        camSc = Cam.GetComponent<Cameras>();
                        camSc.inReader = true;
                        inReader = true;
                        textObject.SetActive(true);
                        vidusSuds.SetActive(false);
                        Cam.GetComponent<Cameras>().mouseOn();

                        regionSc = regionScreen.GetComponent<Screens>();
                        if (regionSc.max - regionSc.Count != 0)
                        {
                            textUI.text = text[regionSc.max - regionSc.Count];
                            textUI.color = Color.white;
                        }
                    }
                }
            }
        }
    }
    private void LateUpdate()
    {
        // Clearing Cameras.inReader lets Cameras.Update resume mouse look and accept table clicks
        // again.
        if (inReader == true)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                camSc = Cam.GetComponent<Cameras>();
                camSc.inReader = false;
                inReader = false;
                textObject.SetActive(false);
                Cam.GetComponent<Cameras>().mouseOff();
                vidusSuds.SetActive(true);
            }
        }
    }
}

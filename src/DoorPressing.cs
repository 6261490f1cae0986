/*
 * Loads the scene two build indices ahead when the player clicks this door while aiming at it. It
 * only does so once the market, shop and park Screens all report Count zero.
 */
using UnityEngine;

public class DoorPressing : MonoBehaviour
{
    private string selectableTag = "finale";

    public GameObject marketGO;
    public GameObject shopGO;
    public GameObject parkGO;

    public Screens parkSc;
    public Screens shopSc;
    public Screens marketSc;
    // Update is called once per frame
    void Update()
    {
        marketSc = marketGO.GetComponent<Screens>();
        shopSc = shopGO.GetComponent<Screens>();
        parkSc = parkGO.GetComponent<Screens>();

        if (marketSc.Count == 0 && parkSc.Count == 0 && shopSc.Count == 0)
        {
            // The ray starts from the screen centre, not the cursor, and reaches at most 3 units.
            RaycastHit hit = new RaycastHit();
            Ray ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width / 2, Screen.height / 2, 0));
            if (Physics.Raycast(ray, out hit, 3))
            {
                var selection = hit.transform;

                // The name match lets several doors share the finale tag while each instance
                // reacts only to clicks on its own object.
                if (selection.CompareTag(selectableTag) && selection.name == name) // check if this door
                {
                    if (Input.GetMouseButtonDown(0))
                    {
                        UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex + 2);
                    }
                }
            }
        }
    }
}

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Follows the player in free-look, glides to a table view while inTable is set, and shows hearts
/// as two heart images.
/// </summary>
public class Cameras : MonoBehaviour
{
    public bool b = true;
    public bool inTable = false;
    public bool inReader = false;
    public float sensitivityX = 1f;
    public float sensitivityY = 1f;
    public float camSpeed = 1f;
    public float camRot = 0.01f;

    public GameObject player;

    private Vector3 offset;
    private float Yaxis, Xaxis;

    [SerializeField] private string selectableTag = "Table";
    private Transform _selection;

    public Vector3 tableCam;
    public Quaternion tableRotation;

    private float timer;
    public Movement movem;
    public GameObject Player;
    public bool mouse;

    public GameObject PauseScreen;

    public Image hpModel;
    public Image hpModel2;
    public Sprite[] hpSprite;
    public int hearts = 3;
    // Start is called before the first frame update
    void Start()
    {
        // The offset is taken once from the scene layout. FixedUpdate keeps the camera at the
        // player position plus this offset.
        offset = transform.position - player.transform.position;
        mouseOff();
    }

    // Uses fixedUpdate to reduce "jumping" motion when camera catches up
    private void FixedUpdate()
    {
        if (inTable == false)
        {
            if (Vector3.Distance(transform.position, player.transform.position + offset) > 0.2f)
            {
                // The timer grows on every step the camera lags, so the MoveTowards distance limit
                // grows too. With 0.02 s steps it is 0.02, 0.04, 0.06 and so on.
                timer += Time.deltaTime;
                transform.position = Vector3.MoveTowards(transform.position, player.transform.position + offset, timer);
                transform.rotation = Quaternion.Slerp(transform.rotation, tableRotation, camRot * Time.deltaTime);
            }
            else
            {
                // Within 0.2 units the camera snaps into place. Resetting the timer makes the next
                // catch-up start slowly again.
                transform.position = player.transform.position + offset;
                timer = 0;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Mouse position relative to the screen centre
        if (Cursor.visible == false)
        {
            Vector3 mousePos = Input.mousePosition;
            mousePos.x -= Screen.width / 2;
            mousePos.y -= Screen.height / 2;
        }



        // Pausing in case player is in freeCam
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Free-look only runs while b is true and no table or reader is open.
            if (b == true && inTable == false && inReader == false)
            {
                b = false;
                PauseScreen.GetComponent<PauseMenuOpen1>().Resuming();
                mouseOn();
            }
            else
            {
                b = true;
                mouseOff();
                PauseScreen.GetComponent<PauseMenuOpen1>().Pausing();
            }
        }

        // Chacking if player isnt stuck in place
        if (b == true && inTable == false && inReader == false)
        {
            // Standart mouse-motion in freeCam
            Xaxis += sensitivityX * Input.GetAxis("Mouse X");
            Yaxis -= sensitivityY * Input.GetAxis("Mouse Y");

            // Put rotation in camera location
            transform.eulerAngles = new Vector3(Yaxis, Xaxis, 0f);
        }

        // Camera in Table-cam mode
        if (inTable == true)
        {
            // This runs in the same frame as the Escape check above. Leaving a table therefore
            // also goes through that check's else branch.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                inTable = false;
                mouseOff();
            }
            // Movement in case player is far away
            if (Vector3.Distance(transform.position, tableCam) > 0.2f)
            {
                timer += Time.deltaTime;
                // The Slerp t is the accumulated timer, so the rotation lands once the timer
                // reaches 1 s. Position moves at camSpeed units per second.
                transform.rotation = Quaternion.Slerp(transform.rotation, tableRotation, timer);
                transform.position = Vector3.MoveTowards(transform.position, tableCam, camSpeed * Time.deltaTime);
            }

            // Snaps camera into right positioning if player is closeby
            else
            {
                timer = 0;
                transform.rotation = tableRotation;
                transform.position = tableCam;
            }
        }

        // raycast for table, clock, arrows, etc.
        if (_selection != null)
        {
            _selection = null;
        }
        RaycastHit hit = new RaycastHit();
        Ray ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width/2, Screen.height/2, 0));
        // Only objects within 3 units along the screen-centre ray can be picked.
        if (Physics.Raycast(ray, out hit, 3))
        {
            var selection = hit.transform;

            if (selection.CompareTag(selectableTag)) // check if Table
            {
                if (Input.GetMouseButtonDown(0))
                {
                    // Screens sets the target view (tableCam, tableRotation) on the same click.
                    inTable = true;
                    mouseOn();
                }

                _selection = selection;
            }
        }

        // Very rudimentary, game resets after you loose once
        if (hearts == 0)
        {
            // Zero hearts loads the next scene in build order. The return skips the sprite code,
            // where hearts - 1 would be -1.
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
            return;
        }

        // Replaces the Hearts with the right sprite
        if (hearts > 3)
        {
            // hpSprite needs at least 4 entries: 0-2 for one to three hearts and 3 for an empty
            // second image. Example: hearts 5 shows [2] and [(5-1)%3] = [1]; hearts 2 shows [1]
            // and [3].
            hpModel.sprite = hpSprite[2];
        } else
        {
            hpModel.sprite = hpSprite[hearts - 1];
        }
        if (hearts < 4)
        {
            hpModel2.sprite = hpSprite[3];
        } else
        {
            hpModel2.sprite = hpSprite[(hearts - 1) % 3];
        }
    }

    // Makes the player able to interact and freecam works properly
    public void mouseOn()
    {
        // Frees the cursor and sets Movement.b true, which stops walking. mouseOff does the
        // reverse, because Movement only moves while b is false.
        mouse = true;
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
        movem = Player.GetComponent<Movement>();
        movem.b = true;
    }

    // Makes player bond player to the freecam
    public void mouseOff()
    {
        mouse = false;
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
        movem = Player.GetComponent<Movement>();
        movem.b = false;
    }
}

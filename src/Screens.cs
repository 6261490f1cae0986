/*
 * Runs one answer table with a counter of Count remaining tasks, a typed numeric answer and a
 * button. Clicking the Table-tagged object with this name from the screen centre sets inTable here
 * and pushes CamPos and tableRotation into the Cameras on Player, which then moves the view. While
 * inTable is set, digit keys build the answer, and clicking Button compares it with trueAnswer. A
 * right answer decrements Count and advances trueAnswer through Answers; a wrong one costs a
 * heart. After each check a 1.5 second timer freezes Update so the result text stays visible.
 */
using TMPro;
using UnityEngine;

public class Screens : MonoBehaviour
{
    /// <summary>
    /// Count is the number of remaining tasks; Start copies it into max, so max - Count is the
    /// index of the current task in Answers.
    /// </summary>
    public int Count = 3;
    public Material green;
    public Material darkGreen;

    /// <summary>
    /// Start reads Answers[0], so the array needs at least one entry; Answers[max - Count] is read
    /// while Count is above zero, so it needs max entries.
    /// </summary>
    public int[] Answers = new int[0];
    public int trueAnswer;
    public Cameras camTable;

    private int answer;
    private bool inTable = false;

    public Vector3 CamPos;
    public Quaternion tableRotation;
    public GameObject Player;

    [SerializeField] private string selectableTag = "Table";
    private Transform _selection;

    public TextMeshPro textBlock;
    public TextMeshPro counterText;

    public GameObject Button;
    public GameObject Reactable;

    public int max;
    public float timer;
    float lengthTimer = 1.5f;
    private bool inTimer;

    private void Start()
    {
        max = Count;
        trueAnswer = Answers[0];

    }
    void Update()
    {
        // Checks if timer is on, used for screen wait after successful answer
        if (inTimer == true)
        {
            timer += Time.deltaTime;
            if (timer >= lengthTimer)
            {
                inTimer = false;
                timer = 0;
            }
            else
            {
                // Returning early skips the whole frame, including the button and typing, until
                // lengthTimer has passed.
                return;
            }
        }

        if (Count == 0)
        {
            counterText.text = "Done";
        }
        else
        {
            counterText.text = Count.ToString();
        }

        // E leaves table mode only here; Cameras keeps its own inTable flag and clears it on
        // Escape.
        if (inTable == true && Input.GetKeyDown("e"))
        {
            inTable = false;
        }
        if (_selection != null)
        {
            _selection = null;
        }

        // Table screen raycast
        RaycastHit hit = new RaycastHit();
        Ray ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width / 2, Screen.height / 2, 0));
        if (Physics.Raycast(ray, out hit, 3))
        {
            var selection = hit.transform;

            if (selection.CompareTag(selectableTag)) // check if Table
            {
                if (Input.GetMouseButtonDown(0) && selection.name == name)
                {
                    inTable = true;


                    // Transporting player to the table
                    camTable = Player.GetComponent<Cameras>();
                    camTable.tableCam = CamPos;
                    camTable.tableRotation = tableRotation;
                }
                _selection = selection;
            }
        }

        //Table button raycast
        if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 3))
        {
            // Checks if player cursor is oven button
            if (hit.transform.name == Button.name && inTable == true)
            {
                // Colorchange
                Button.GetComponent<Renderer>().material = darkGreen;

                // In case player confirms their answer
                if (Input.GetMouseButtonDown(0))
                {
                    // Resets players answer
                    if (answer == trueAnswer && Count != 0)
                    {
                        // Trace with max 3: the first right answer makes Count 2 and trueAnswer
                        // Answers[1]; the third makes Count 0 and shows Done.
                        Count--;
                        if (Count != 0)
                        {
                            trueAnswer = Answers[max - Count];
                        }
                        answer = 0;
                        if (Count == 0)
                        {
                            textBlock.text = "Done";
                        }
                        else
                        {
                            textBlock.text = "Right";
                        }
                        inTimer = true;
                        Reactable.GetComponent<ReactionAnswer>().TrueReact();
                    }
                    else if (Count != 0)
                    {
                        answer = 0;
                        camTable = Player.GetComponent<Cameras>();
                        // Each wrong answer costs one heart on Cameras, which loads another scene
                        // when hearts reach 0.
                        camTable.hearts--;
                        textBlock.text = "Wrong";
                        inTimer = true;
                        Reactable.GetComponent<ReactionAnswer>().FalseReact();
                    }
                }
            }
            else
            {
                // Return to default colour
                Button.GetComponent<Renderer>().material = green;
            }

        }

        // If answered check and beyon one
        if (Count == 0 || inTimer == true)
        {
            // Once all tasks are done, or while the timer runs, typing is ignored and textBlock
            // keeps its Right, Wrong or Done text.
            return;
        }

        // Reads player input so long player is "inTable" is true
        if (inTable == true)
        {
            for (int i = 0; i < 10; i++)
            {
                if (Input.GetKeyDown(i.ToString()))
                {
                    // Each digit is appended: typing 4 then 2 gives 42.
                    answer = (answer * 10) + i;
                }
            }
            if (Input.GetKeyDown(KeyCode.Backspace) || answer >= 10000)
            {
                // Backspace drops the last digit; a fifth digit pushes answer to 10000 or more and
                // is dropped at once, so input stays at four digits (1234 then 5 gives 1234).
                answer = answer / 10;
            }
        }
        textBlock.text = answer.ToString();
    }
}

/*
 * Bobs an arrow between its start and start plus Offset while the starter Screens still has Count
 * 4. It deactivates the object me as soon as that count is anything else.
 */
using UnityEngine;

public class StarterArrowMovement : MonoBehaviour
{
    public Vector3 Offset;
    private float speed = 0.5f;

    public GameObject starterGO;
    public Screens starterSc;

    private Vector3 ogPosition;
    private Vector3 nowPosition;

    public GameObject me;

    // Start is called before the first frame update
    void Start()
    {
        ogPosition = transform.position;
        me.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        starterSc = starterGO.GetComponent<Screens>();
        // Count is compared with 4 exactly, so if the starter table begins with another Count the
        // arrow hides on the first frame.
        if (starterSc.Count == 4)
        {
            if (Vector3.Distance(transform.position, ogPosition) < 0.1f)
            {
                nowPosition = ogPosition + Offset;
            }
            else if (Vector3.Distance(transform.position, ogPosition + Offset) < 0.1f)
            {
                nowPosition = ogPosition;
            }

            float step = speed * Time.deltaTime;
            transform.position = Vector3.MoveTowards(transform.position, nowPosition, step);
        } else
        {
            // Once me is inactive, nothing here turns it back on.
            me.SetActive(false);
        }
    }
}

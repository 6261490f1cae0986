/*
 * Keeps its object at zero scale, so it is invisible, until the market, shop and park Screens all
 * reach Count zero. After that it shows the object and slides it back and forth between its start
 * position and start plus Offset.
 */
using UnityEngine;

public class FinalDoor : MonoBehaviour
{
    public Vector3 Offset;
    private float speed = 0.5f;

    private Vector3 ogPosition;
    private Vector3 nowPosition;

    public GameObject marketGO;
    public GameObject shopGO;
    public GameObject parkGO;

    public Screens parkSc;
    public Screens shopSc;
    public Screens marketSc;

    public GameObject me;

    // Start is called before the first frame update
    void Start()
    {
        // Starts hidden; Update keeps it at zero scale while any of the three counters is above
        // zero.
        transform.localScale = new Vector3(0, 0, 0);
        ogPosition = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        marketSc = marketGO.GetComponent<Screens>();
        shopSc = shopGO.GetComponent<Screens>();
        parkSc = parkGO.GetComponent<Screens>();

        if (marketSc.Count == 0 && parkSc.Count == 0 && shopSc.Count == 0)
        {
            transform.localScale = new Vector3(0.06f, 0.5f, 0.5f);

            // On the first visible frame the object sits at its start, so the target becomes start
            // plus Offset. Afterwards the target flips only within 0.2 of either end.
            if (Vector3.Distance(transform.position, ogPosition) < 0.2f)
            {
                nowPosition = ogPosition + Offset;
            }
            else if (Vector3.Distance(transform.position, ogPosition + Offset) < 0.2f)
            {
                nowPosition = ogPosition;
            }

            float step = speed * Time.deltaTime;
            transform.position = Vector3.MoveTowards(transform.position, nowPosition, step);
        } else
        {
            transform.localScale = new Vector3(0, 0, 0);
        }
    }
}

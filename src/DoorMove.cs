using UnityEngine;

public class DoorMove : MonoBehaviour
{
    public Vector3 Offset;
    private float speed = 1f;

    public GameObject starterGO;

    public Screens starterSc;

    private Vector3 ogPosition;

    // Start is called before the first frame update
    void Start()
    {
        ogPosition = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        starterSc = starterGO.GetComponent<Screens>();
        // Once the starter Screens has no tasks left, the door slides toward its start position
        // plus Offset at one unit per second.
        if (starterSc.Count == 0 && starterSc != null)
        {
            float step = speed * Time.deltaTime;
            transform.position = Vector3.MoveTowards(transform.position, ogPosition + Offset, step);
        }
    }
}

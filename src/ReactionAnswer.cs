/*
 * Recolours its renderer green or red through sharedMaterial; Screens calls these after a right or
 * a wrong answer.
 */
using UnityEngine;

public class ReactionAnswer : MonoBehaviour
{
    private Renderer rend;

    [SerializeField] private Material red;
    [SerializeField] private Material green;

    // Start is called before the first frame update
    void Start()
    {
        rend = GetComponent<Renderer>();
        rend.enabled = true;
    }

    public void TrueReact()
    {
        rend.sharedMaterial = green;
    }
    public void FalseReact()
    {
        rend.sharedMaterial = red;
    }
}

/*
 * Highlights the Table-tagged object under the screen centre within 3 units by swapping in
 * highlightMaterial. On the next frame it restores defaultMaterial before raycasting again, so
 * only the object currently aimed at stays highlighted.
 */
using UnityEngine;

public class Selection : MonoBehaviour
{
    [SerializeField] private string selectableTag = "Table";
    [SerializeField] private Material highlightMaterial;
    [SerializeField] private Material defaultMaterial;
    private Transform _selection;
    private bool inTable = false;

    void Update()
    {
        if (inTable == true && Input.GetKeyDown("e"))
        {
            inTable = false;
        }

        // Resetting before the raycast means the default material returns as soon as the aim
        // leaves the object.
        if (_selection != null)
        {
            _selection.GetComponent<Renderer>().material = defaultMaterial;
            _selection = null;


        }

        RaycastHit hit = new RaycastHit();
        Ray ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width / 2, Screen.height / 2, 0));
        if (Physics.Raycast(ray, out hit, 3)) 
        {
            var selection = hit.transform;

            if (selection.CompareTag(selectableTag)) // check if Table
            {
                var selectionRenderer = selection.GetComponent<Renderer>();
                // Objects without a Renderer are not remembered, so the reset above never touches
                // them.
                if(selectionRenderer != null)
                {
                    selectionRenderer.material = highlightMaterial;
                    _selection = selection;
                }

                if (Input.GetMouseButtonDown(0))
                {
                    inTable = true;
                }
            }
        }
    }
}

using UnityEngine;
using UnityEngine.UI;
using calculateProg;

namespace tabletText
{
    /// <summary>
    /// Shows a text panel while P is held and hides it otherwise.
    /// </summary>
    public class TaskText : MonoBehaviour
    {
        // All UI elements needed to display text
        public Text textUI;
        public GameObject textPanel;

        // All information, that needs to be sent to reader, so that it prints it
        private int[] variables = new int[] { 3, 2 };
        int zone = 1;

        // return element for a specific message
        public string textExamples(int zone, int[] variables)
        {
            // Only zone picks the message: 0, 1, or anything else for the last string.
            if (zone == 0)
            {
                return "Tutorial";
            }
            else if (zone == 1)
            { 
                return "Ja šo tekstu rāda, tad strādā";
            }
            else
            {
                return "Problēma meklējot zonu.";
            }
        }

        // Only needed for first time setup
        public void setText()
        {
            textPanel.SetActive(true);
            textUI.text = textExamples(1, new[] { 3, 2 });
        }

        // Start is called before the first frame update
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
            // GetKey is true every frame P is down, so the panel hides once P is released. This
            // also overrides setText's SetActive(true) on the next frame.
            if (Input.GetKey(KeyCode.P))
            {
                textPanel.SetActive(true);
                textUI.text = textExamples(zone, variables);
            } else
            {
                textPanel.SetActive(false);
            }
        }
    }
}

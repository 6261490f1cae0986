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
        private int[] tempArray = new int[] { 3, 2 };
        int z = 1;

        // return element for a specific message
        public string textExamples(int z, int[] variables)
        {
            // Only z picks the message: 0, 1, or anything else for the last string.
            if (z == 0)
            {
                return "Tutorial";
            }
            else if (z == 1)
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
            int[] receiver = new[] { 3, 2 };
            int zTest = 1;

            textPanel.SetActive(true);
            textUI.text = textExamples(zTest, receiver);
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
                textUI.text = textExamples(z, tempArray);
            } else
            {
                textPanel.SetActive(false);
            }
        }
    }
}

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Menu button; with special set to "Training" it passes its slot to TrainingManager to page-adjust,
/// otherwise it toggles g.
/// </summary>
public class menu : MonoBehaviour
{
    public GameObject g;
    public Text t;
    public string special;
    public int n;
    public void selected()
        {
        if (special == "Training")
        {
            // checkTraining adds the page, e.g. n = 1 on page 3 gives 1 + 4 * 2 = 9.
            g.GetComponent<TrainingManager>().checkTraining(n);
        }
        else
        {
            g.GetComponent<Toggle>().enable();
        }
    }
}

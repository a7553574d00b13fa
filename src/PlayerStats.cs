/*
 * Holds one player's display name and several stat strings, and switches the details view from the
 * attributes panel to the stats panel. Callers set name before ShowStats; only name is written to
 * its text label here.
 */
using TMPro;
using UnityEngine;

public class PlayerStats : MonoBehaviour
{
    public GameObject stats;
    public GameObject attributes;
    /// <summary>
    /// This field hides the inherited Object.name, so setting it leaves the GameObject's name
    /// unchanged.
    /// </summary>
    public string name;
    public TMP_Text nameText;
    public string MatchesPlayed;
    public TMP_Text MatchesText;
    public string CleanSheets;
    public TMP_Text CleanSheetsText;
    public string Goals;
    public TMP_Text GoalsText;
    public string Assists;
    public TMP_Text AssistsText;
    public int chosenPlayer;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ShowStats()
    {
        // Hides attributes before showing stats so only one panel is visible.
        attributes.SetActive(false);
        nameText.text = name;
        stats.SetActive(true);
    }
}

/*
 * Opens the stats panel on its attributes tab for player: activates its own object, shows
 * attributes, hides stats, and writes the overall and shooting values.
 */
using TMPro;
using UnityEngine;

public class PlayerAtributes : MonoBehaviour
{
    public GameObject attributes, stats;
    public players player;
    public TMP_Text OvrText, ShootingText, SPowerText, SAccuracyText, PassingText, PSpeedText, PAccuracyText;

    void Start()
    {

    }

    void Update()
    {

    }

    public void ShowAttributes()
    {
        gameObject.SetActive(true);
        OvrText.text = player.Overall.ToString();
        attributes.SetActive(true);
        stats.SetActive(false);
        ShootingText.text = player.Shooting.ToString();
    }
}

/*
 * Fills one card with a player's name and overall, styles it by rarity through the RarityCheck on
 * the object named "myteam", and shows it; hideCard hides it.
 */
using TMPro;
using UnityEngine;

public class DisplayCard : MonoBehaviour
{
    public GameObject face,me, database;
    public TMP_Text nameD, ovrD;
    
    public void displayCard(players p)
    {
        database = GameObject.Find("myteam");
        nameD.text = p.Name;
        ovrD.text = p.Overall.ToString();
        database.GetComponent<RarityCheck>().rarityCheck(me, p.Rarity);
        me.SetActive(true);
    }
    public void hideCard()
    {
        me.SetActive(false);
    }
}

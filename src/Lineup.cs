/*
 * Keeps a two-player lineup and its card displays, swaps a slot for a player picked from the club
 * inventory, and rescores both players' Comfort from how they link. A caller first picks the slot
 * with choosePReplaced, then replacePlayer copies the inventory's chosen player in, redraws that
 * slot's card and reruns the chemistry check, which also recolors the line between the two cards.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using TMPro;

public class Lineup : MonoBehaviour
{
    /// <summary>
    /// Elements are dynamic, so Nation, League, Club and Comfort are looked up at run time on
    /// whatever object is stored.
    /// </summary>
    public List<dynamic> players = new List<dynamic>();
    public List<string> Pos433 = new List<string>();
    public List<int> Links433 = new List<int>();
    /// <summary>
    /// Slot index shared by players and Displays, set by choosePReplaced.
    /// </summary>
    public int chosenPlayer;
    public int replacement;
    public List<dynamic> Displays = new List<dynamic>();
    public players p1;
    public players p2;
    public GameObject Choose;
    public GameObject myClub;
    public GameObject chemLine;
    public GameObject p1Display;
    public GameObject p2Display;

    public void Start()
    {
        // Players and displays are added in the same order, so index 0 pairs p1 with p1Display and
        // index 1 pairs p2 with p2Display.
        players.Add(p1);
        players.Add(p2);
        Displays.Add(p1Display);
        Displays.Add(p2Display);
    }

    public void replacePlayer()
    {
        // This index points into the inventory's own list, not into the lineup.
        replacement = myClub.GetComponent<playerInventory>().chosenPlayer;
        players[chosenPlayer] = myClub.GetComponent<playerInventory>().players[replacement];
        // Only the replaced slot is redrawn here, even though checkChem also changes the other
        // player's Comfort.
        refreshD();
        checkChem();
    }

    public void refreshD()
    {
        // chosenPlayer must be 0 or 1, the only indexes Start fills.
        Displays[chosenPlayer].GetComponent<DisplayCard>().displayCard(players[chosenPlayer]);
    }

    public void choosePReplaced(int chosenP)
    {
        chosenPlayer = chosenP;
    }
    
    /// <summary>
    /// Both players' Comfort is scored afresh from their link on each swap, and the clamp at the end
    /// caps it.
    /// </summary>
    private void checkChem()
    {
        if (players[0] != null && players[1] != null)
        {
            players[0].Comfort = 0;
            players[1].Comfort = 0;
            // For example, the same nation, league and club give 3 + 3 + 4 = 10, while the same
            // nation with one Legend in another league gives 3 + 10 = 13.
            if (players[0].Nation == players[1].Nation)
            {
                players[0].Comfort += 3;
                players[1].Comfort += 3;
                chemLine.GetComponent<Image>().color = new Color(255, 255, 0 );

                if (players[0].League == players[1].League)
                {
                    players[0].Comfort += 3;
                    players[1].Comfort += 3;
                    chemLine.GetComponent<Image>().color = new Color(0, 255, 0 );

                    if (players[0].Club == players[1].Club)
                    {
                        players[0].Comfort += 4;
                        players[1].Comfort += 4;
                    }
                }
                else if (players[0].League == "Legend" || players[1].League == "Legend")
                {
                    players[0].Comfort += 10;
                    players[1].Comfort += 10;
                    chemLine.GetComponent<Image>().color = new Color(0, 255, 0 );
                }
            }
            
            else
            {
                // Without a shared nation, the same league and club reach 3 + 3 = 6, and the line
                // takes the full-link color only when the club also matches.
                if (players[0].League == players[1].League)
                {
                    players[0].Comfort += 3;
                    players[1].Comfort += 3;
                    chemLine.GetComponent<Image>().color = new Color(255, 255, 0 );

                    if (players[0].Club == players[1].Club)
                    {
                        players[0].Comfort += 3;
                        players[1].Comfort += 3;
                        chemLine.GetComponent<Image>().color = new Color(0, 255, 0 );
                    }
                }
                else if (players[0].League == "Legend" || players[1].League == "Legend")
                {
                    players[0].Comfort += 10;
                    players[1].Comfort += 10;
                    chemLine.GetComponent<Image>().color = new Color(0, 255, 0 );
                }
                else
                {
                    chemLine.GetComponent<Image>().color = new Color(255, 0, 0 );
                }
            }
        }
        
        // This is the cap, so the 13 from the Legend path ends as 10.
        if (players[0].Comfort >= 10) players[0].Comfort = 10;
        else if (players[0].Comfort <= 0) players[0].Comfort = 0;

        if (players[1].Comfort >= 10) players[1].Comfort = 10;
        else if (players[1].Comfort <= 0) players[1].Comfort = 0;
    }
}

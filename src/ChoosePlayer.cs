/*
 * Shows a roster eight players per page on eight card objects, and maps a clicked slot back to an
 * index in the full list. displayPlayers draws the current page from eligibleP, which is filled
 * either by Market.openMarket or, with Default set, from the club inventory. pageUp and pageDown
 * change page and redraw, and playerchosen hands the index to playerInventory. Market also reads
 * page to place its price labels, so cards and prices must be drawn for the same page.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ChoosePlayer : MonoBehaviour
{
    public GameObject myClub;
    public Dictionary<string, object> card1 = new Dictionary<string, object>();
    public Dictionary<string, object> card2 = new Dictionary<string, object>();
    public Dictionary<string, object> card3 = new Dictionary<string, object>();
    public Dictionary<string, object> card4 = new Dictionary<string, object>();
    public Dictionary<string, object> card5 = new Dictionary<string, object>();
    public Dictionary<string, object> card6 = new Dictionary<string, object>();
    public Dictionary<string, object> card7 = new Dictionary<string, object>();
    public Dictionary<string, object> card8 = new Dictionary<string, object>();
    /// <summary>
    /// Only page has an initializer, so paging starts at 1 and player starts at 0.
    /// </summary>
    public int player,page = 1;
    public List<Dictionary<string, object>> cards = new List<Dictionary<string, object>>();
    public GameObject card1D,card2D,card3D,card4D,card5D,card6D,card7D,card8D;
    public List<players> eligibleP = new List<players>();
    public GameObject up,down;
    public bool isView,Default;
    public void displayPlayers() {
        // With Default set, eligibleP becomes the inventory's own list object, so sorting it here
        // also reorders the inventory.
        if(Default)
            {
                eligibleP = myClub.GetComponent<playerInventory>().players;
        }
        card1["Display"] = card1D;
        card2["Display"] = card2D;
        card3["Display"] = card3D;
        card4["Display"] = card4D;
        card5["Display"] = card5D;
        card6["Display"] = card6D;
        card7["Display"] = card7D;
        card8["Display"] = card8D;

        cards.Add(card1);
        cards.Add(card2);
        cards.Add(card3);
        cards.Add(card4);
        cards.Add(card5);
        cards.Add(card6);
        cards.Add(card7);
        cards.Add(card8);

        // Every slot is hidden first, so slots past the end of the last page stay empty.
        for (int i = 0; i < 8; i++)
        {
            ((GameObject)cards[i]["Display"]).GetComponent<DisplayCard>().hideCard();
        }
            
         
        // With 20 players on page 2, baseIndex is 8 and end is 16, so slots 0 to 7 show players 8
        // to 15; on page 3 end is 20 and only slots 0 to 3 fill.
        int baseIndex = (page - 1) * 8;
        int end = Mathf.Min(baseIndex + 8, eligibleP.Count); // Exclusive upper bound

        for (int i = baseIndex, j = 0; i < end; i++, j++)
        {
            ((GameObject)cards[j]["Display"]).GetComponent<DisplayCard>().displayCard(eligibleP[i]);
        }

        if (page >= 2)
        {
            up.SetActive(true);
        }
        else
        {
            up.SetActive(false);
        }

        // A next page exists only when more than 8 × page players exist: 20 > 16 shows down on
        // page 2, and 20 > 24 hides it on page 3.
        if(eligibleP.Count > 8* page)
        {
            down.SetActive(true);
        }
        else
        {
            down.SetActive(false);
        }
        
    }

    public void refresh()
    {
        displayPlayers();
    }

    public void playerchosen(int number)
    {
        // Slot 3 on page 2 becomes index 3 + 8 = 11 in the full list.
        number += (page - 1) * 8;

        myClub.GetComponent<playerInventory>().chosenPlayer = number;
        if (isView)
        {
            myClub.GetComponent<playerInventory>().getPlayer();
        }
    }

    public void pageDown()
    {
        // down advances to later players; which of up and down is visible, as set in
        // displayPlayers, is what bounds the paging.
        page++;
        displayPlayers();
    }
    public void pageUp()
    {
        page--;
        displayPlayers();
    }

    public void SortPlayersByOverall()
    {
        // Sorts highest Overall first but does not redraw, so callers run displayPlayers
        // afterwards.
        eligibleP.Sort((player1, player2) => player2.Overall.CompareTo(player1.Overall));
        
    }
}

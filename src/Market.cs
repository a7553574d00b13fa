/*
 * Runs the transfer market over the gold pool. openMarket shows the pool sorted by overall through
 * ChoosePlayer, and displayPrices labels the eight visible slots. purchase picks a slot and
 * previews the player with the money before and after. confirmPurchase then moves the player into
 * the club inventory if the money covers the price. The page offset always comes from
 * ChoosePlayer.page, so cards and prices must be redrawn together.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Market : MonoBehaviour
{
    public GameObject marketScreen, database, myClub, statsD ,
        price1, price2, price3, price4, 
        price5, price6, price7, price8, previewD,previewS,
        notEnough;
    public List<GameObject> pricesD = new List<GameObject>();
    public players inPurchase;
    public TMP_Text moneyText,moneyTextFuture;

    public void openMarket()
    {
        marketScreen.SetActive(true);
        // eligibleP becomes the gold list itself, so the sort on the next step also reorders
        // MyTeamDatabase.gold.
        marketScreen.GetComponent<ChoosePlayer>().eligibleP = database.GetComponent<MyTeamDatabase>().gold; 
        marketScreen.GetComponent<ChoosePlayer>().SortPlayersByOverall(); 
        marketScreen.GetComponent<ChoosePlayer>().displayPlayers();
        displayPrices();
    }
    public void displayPrices()
    {
        // The list is rebuilt on each call, so it holds exactly the eight label objects.
        pricesD.Clear();
        pricesD.Add(price1);
        pricesD.Add(price2);
        pricesD.Add(price3);
        pricesD.Add(price4);
        pricesD.Add(price5);
        pricesD.Add(price6);
        pricesD.Add(price7);
        pricesD.Add(price8);
        for (int i = 0; i < 8; i++)
        {
            pricesD[i].SetActive(false);
        }
        List<players> eligibleP = marketScreen.GetComponent<ChoosePlayer>().eligibleP;

        // This is the index of the first visible player: page 3 gives 16.
        int page = (marketScreen.GetComponent<ChoosePlayer>().page - 1) * 8;
        for (int i = 0;i < 8; i++)
        {
            
            if (((page + i) < eligibleP.Count))
            {
                pricesD[i].SetActive(true);

                // Contains compares references, since players defines no Equals, so only the very
                // object bought from this list reads Owned.
                if (myClub.GetComponent<playerInventory>().players.Contains(eligibleP[page + i]))
                {
                    pricesD[i].GetComponentInChildren<TextMeshProUGUI>().text = "Owned";
                    continue;
                }
                    if (eligibleP[page + i].Price == 0)
                {
                    pricesD[i].GetComponentInChildren<TextMeshProUGUI>().text = "Free";
                }
                else
                {
                    pricesD[i].GetComponentInChildren<TextMeshProUGUI>().text = eligibleP[page + i].Price.ToString();
                }
            }
        }
    }

    public void purchase(int player)
    {
        player += (marketScreen.GetComponent<ChoosePlayer>().page - 1) * 8;
        inPurchase = marketScreen.GetComponent<ChoosePlayer>().eligibleP[player];
        if (myClub.GetComponent<playerInventory>().players.Contains(inPurchase))
        {
            return;
        }
        previewS.SetActive(true);
        moneyText.text = myClub.GetComponent<playerInventory>().money.ToString();
        // The future balance may show a negative value; refusing the purchase is left to
        // confirmPurchase.
        moneyTextFuture.text = (myClub.GetComponent<playerInventory>().money - inPurchase.Price).ToString();
        previewD.GetComponent<DisplayCard>().displayCard(inPurchase);
    }

    public void confirmPurchase()
    {
        if (myClub.GetComponent<playerInventory>().players.Contains(inPurchase))
        {
            return;
        }
        if (myClub.GetComponent<playerInventory>().money >= inPurchase.Price)
        {
            // The pool object itself is added, not a clone, which is what lets displayPrices mark
            // it as Owned.
            myClub.GetComponent<playerInventory>().players.Add(inPurchase);
            // Sorting also saves the inventory file; the money is deducted afterwards and is not
            // part of that file.
            myClub.GetComponent<playerInventory>().SortPlayersByOverall();
            myClub.GetComponent<playerInventory>().money -= inPurchase.Price;
            displayPrices();
        }
        else
        {
            notEnough.SetActive(true);
        }
    }
    public void previewPlayer()
    {
        statsD.GetComponent<PlayerStats>().name = inPurchase.FullName;
        statsD.GetComponent<PlayerAtributes>().player = inPurchase;
        statsD.GetComponent<Toggle>().enable();
        statsD.GetComponent<PlayerAtributes>().ShowAttributes();
        statsD.GetComponent<PlayerStats>().ShowStats();
    }
}

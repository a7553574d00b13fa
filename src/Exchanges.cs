using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using TMPro;
using UnityEngine.UI;


[System.Serializable]


public class ExchangePlayer
{
    public string Name;                 // The name of the exchange
    public players Reward;              // The player being exchanged
    public int OVRCost;                 // The overall cost of the exchange
    public int AmmountCost;             // The amount cost of the exchange
}
public class Exchanges : MonoBehaviour
{
    public GameObject myClub;
    public GameObject database;
    public GameObject select;
    public GameObject reward;
    public GameObject ExchangeScreen;
    public GameObject ExchangeSelectScreen;
    public GameObject ExchangeManager;
    public GameObject ExchangeButton1;
    public GameObject ExchangeButton2;
    public GameObject ExchangeButton3;

    public int selectedExchange;

    public List<ExchangePlayer> AvailbleExchanges = new List<ExchangePlayer>(); // List to hold all the exchanges
    public List<int> SelectedPlayers = new List<int>();
    private string url = "https://exchanges.example/Exchanges/Live%20Exchanges.json";

    public List<string> CompletedExchanges = new List<string>();

    public int page;
    public TMP_Text requirements;

    public int debugger;

    public GameObject PageUp;
    public GameObject PageDown;

    public void displayExchanges()
    {
        //displays 3 of the exchanges according to the page number
        List<GameObject> container = new List<GameObject>();    
        //add all my gameobjects to the array
        container.Add(ExchangeButton1);
        container.Add(ExchangeButton2);
        container.Add(ExchangeButton3);

        for(int i = 0; i < container.Count; i++)
        {
            container[i].SetActive(false);
        }
        //right first we need to calculate what exchanges to show
        //we will increment our display loop by 3  and display exchanges by 3
        int displayOriginalPosition = (page - 1) * 3;
        // The end index is capped at the list size, so a last page with fewer than three exchanges
        // leaves the spare buttons hidden. Example: page 2 with 5 exchanges shows indices 3 and 4.
        int displayPositions = Mathf.Min(displayOriginalPosition + 3, AvailbleExchanges.Count);

        Debug.Log(string.Format("Displaying exchanges from index {0} to {1} (Total: {2})",
                                    displayOriginalPosition, displayPositions, AvailbleExchanges.Count));

        //we need to know the original position and the end position
        int index = displayOriginalPosition;

        //to handle index resetting
        int containerIndex = 0;

        // containerIndex runs 0 to 2 alongside index, so each visible exchange lands on its own
        // button whatever the page.
        while (index < displayPositions)
        {
            //object activation
            container[containerIndex].SetActive(true);
            //text modification
            container[containerIndex].GetComponentInChildren<TextMeshProUGUI>().text = AvailbleExchanges[index].Name;
            //card Assignment
            container[containerIndex].GetComponentInChildren<DisplayCard>().displayCard(AvailbleExchanges[index].Reward);
            index++;
            containerIndex++;

        }
        //conditional statements to display the up and down arrows based on the value we need
        if (page * 3 < AvailbleExchanges.Count)
        {
            PageUp.SetActive(true);
        }
        else
        {
            PageUp.SetActive(false);
        }

        if (page > 1)
        {
            PageDown.SetActive(true);
        }
        else
        {
            PageDown.SetActive(false);
        }
    }


    public void NextPage()
    {
        // Page is not clamped here; the arrow visibility set in displayExchanges is what keeps it
        // in range.
        page++;
        displayExchanges();
    }

    public void PreviousPage()
    {
        page--;
        displayExchanges();
    }
    public void SelectExchange(int selected)
    {
        //when the button for each exchange is selected its list index is stored for use in the next screen
        //we shall call this selectedExchange: button 0 on page 2 gives 3
        selectedExchange = selected + (page - 1) * 3;
        // Picks made for another exchange, or for a failed attempt, do not carry over.
        SelectedPlayers.Clear();
        DisplayExchange();
    }

    public void DisplayExchange()
    {
        //we need to display the exchange selected, which will actually be in the array
        //we have already selected the one we need above so 
        //we can now use that as our index to display the content we need

        ExchangePlayer selected = AvailbleExchanges[selectedExchange];

        reward.GetComponent<DisplayCard>().displayCard(selected.Reward);

        //so now we can display the reward for the exchange
        //we need to display the requirements also the card

        requirements.text = selected.AmmountCost.ToString() + " " + selected.OVRCost.ToString() + "+ rated players";

    }

    public void SelectPlayer(int player)
    {
        //we have to find the exchange that is selected by again using out index 
        ExchangePlayer selected = AvailbleExchanges[selectedExchange];
        //we need to level check to make sure only as many players as needed are selected
        if (SelectedPlayers.Count < selected.AmmountCost)
        {
            // A repeated pick of the same player index is ignored, so a player cannot count twice
            // toward the cost.
            if(!SelectedPlayers.Contains(player))
            {
                SelectedPlayers.Add(player);
                Debug.Log(string.Format("Player at index {0} selected for exchange.", player));
            }   
        }
        else
        {
            //we have to disable all the other buttons
            //that are of the types toggle
            select.GetComponent<Toggle>().disable();
        }
        
    }
    public void CheckRequirements()
    {
        ExchangePlayer selected = AvailbleExchanges[selectedExchange];

        // The exchange only goes ahead when every chosen player is at least OVRCost overall; one
        // player below it stops the whole exchange without removing anything.
        if (SelectedPlayers.Count >= selected.AmmountCost)
        {
            foreach (int player in SelectedPlayers)
            {
                players currentplayer = myClub.GetComponent<playerInventory>().players[player];
                if (currentplayer.Overall < selected.OVRCost)
                {
                    return;
                }
            }
            PerformExchange();
        }
    }

    public void PerformExchange()
    {
        //get the current exchange
        ExchangePlayer selectedExchange = AvailbleExchanges[this.selectedExchange];

        //collect the players been exchanging before any removal shifts the indices
        List<players> exchangedPlayers = new List<players>();
        foreach(int player in SelectedPlayers)
        {
            exchangedPlayers.Add(myClub.GetComponent<playerInventory>().players[player]);
        }

        //remove the players been exchanging
        foreach(players currentplayer in exchangedPlayers)
        {
            // Removal is by reference, so it takes out the exact players looked up above rather
            // than whoever now sits at those indices.
            myClub.GetComponent<playerInventory>().players.Remove(currentplayer);
            Debug.Log("Removed player: " + currentplayer.Name);
        }

        //clear the selected player list
        SelectedPlayers.Clear();

        //add the exchange reward
        myClub.GetComponent<playerInventory>().players.Add(selectedExchange.Reward);

        // Recording the name first means the reload that follows skips this exchange.
        CompletedExchanges.Add(selectedExchange.Name);
        // The reload runs as a coroutine, so the list stays empty until the download finishes and
        // redraws the page.
        refreshExchanges(); //refresh

        myClub.GetComponent<playerInventory>().SortPlayersByOverall();
        ExchangeScreen.SetActive(false);
        ExchangeSelectScreen.SetActive(true);
    }

    public void LoadExchangeData()
    {
        // The download is asynchronous; AvailbleExchanges is filled only once the request
        // completes.
        StartCoroutine(FetchExchangeData());
    }

    private IEnumerator FetchExchangeData()
    {
        // Start a web request to fetch the JSON file
        using UnityWebRequest request = UnityWebRequest.Get(url);

        // Wait for the request to complete
        yield return request.SendWebRequest();

        // Check if the request was successful
        if (request.result == UnityWebRequest.Result.Success)//we need this to match the result type of the webrequest
        {
            string jsonContent = request.downloadHandler.text;

            // Deserialize the JSON content into a List<ExchangePlayer> object
            // Wrap the JSON string in a wrapper class
            List<ExchangePlayer> exchanges = JsonUtility.FromJson<ExchangeListWrapper>(jsonContent).Exchanges;
            // Log the response for debugging
            Debug.Log(jsonContent);

            //now we will go through the exchanges and check them against the completed exchanges list to make 
            //sure we only display the ones that are allowed to be exchanged


            foreach (ExchangePlayer exchange in exchanges)
            {
                // Exchanges are matched to completed ones by Name, so two exchanges sharing a name
                // are hidden together.
                if (CompletedExchanges.Contains(exchange.Name))
                {
                    continue;
                }
                else
                {
                    // Entries are appended rather than replacing the list, so the list should be
                    // cleared before loading again to avoid duplicates.
                    AvailbleExchanges.Add(exchange);
                }
            }
        }
            else
            {
            // Log an error message if the request fails
            Debug.LogError("Failed to load data: " + request.error);
        }

        displayExchanges();
    }


    public void removeExchanges()
    {
        AvailbleExchanges.Clear();
    }


    public void refreshExchanges()
    {
        //remove all exchanges
        removeExchanges();

        //fetch new exchanges
        LoadExchangeData();
    }


    // Wrapper class to handle the root object in the JSON
    [System.Serializable]
    private class ExchangeListWrapper
    {
        public List<ExchangePlayer> Exchanges;
    }
}

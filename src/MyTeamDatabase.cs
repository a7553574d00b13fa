/*
 * Holds the card pools and the rarity table, and builds pack openings. LoadRarityData fetches the
 * rarity list, then passes control to RarityCheck for textures. givePlayer makes playersPack
 * draws: a gold draw picks from the gold pool at once, while a special draw first downloads the
 * pool of every packable rarity. Each pick is cloned into playerInventory.addPlayers and merged by
 * updatePList.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using UnityEngine.Networking;
using System.Collections;



public class MyTeamDatabase : MonoBehaviour
{
    private string url = "https://cards.example/data/Cards/RaritiesData.json";
    public GameObject myInventory,loader;
    public List<RarityData> rarities = new List<RarityData>();
    public List<Sprite> faces = new List<Sprite>();

    public List<players> gold = new List<players>();
    public List<players> packSpecial = new List<players>();
    public List<string> packableRarities = new List<string>();
    public List<object> playerList;
    public List<players> packPulls = new List<players>();
    public List<string> URLS = new List<string>();
    public int packedRating, packedRarity, packedPlayer, minOvr, maxOvr, playersPack;
    /// <summary>
    /// pending counts downloads still in flight across all special draws; specialDraws counts draws
    /// waiting for packS.
    /// </summary>
    private int pending, specialDraws;

    // Start is called before the first frame update
    public void Start()
    {
        
    }

    /// <summary>
    /// Each of the playersPack draws rolls 0-99; 0-70 (71 of 100) gives a gold card, otherwise a
    /// special card if a packable rarity was loaded.
    /// </summary>
    public void givePlayer()
    {
        for (int play = 0; play < playersPack; play++)
        {
            packedRarity = UnityEngine.Random.Range(0, 100);
            if (packedRarity <= 70)
            {
                packedGold();
            }
            else if (rarities.Exists(d => packableRarities.Contains(d.Name)))
            {
                // A special draw needs at least one loaded rarity that is listed in
                // packableRarities; without one the roll falls back to gold.
                packedSpecial();
            }
            else
            {
                packedGold();
            }
        }


    }

    public void packedGold()
    {
        gold.Sort((player1, player2) => player2.Overall.CompareTo(player1.Overall));
        packedRating = UnityEngine.Random.Range(1, 100);
        // Only players at or above minOvr qualify; with none, this draw adds nothing and the pack
        // yields fewer cards.
        var eligiblePlayers = gold.Where(player => player.Overall >= minOvr).ToList();
        if (eligiblePlayers.Count == 0)
        {
            Debug.LogWarning("No eligible gold players meet the minimum overall rating.");
            return;
        }
        // Integer Range excludes its upper bound, so the index runs from 0 to Count − 1.
        packedPlayer = UnityEngine.Random.Range(0, eligiblePlayers.Count);
        // The club receives its own copy rather than the pool entry.
        myInventory.GetComponent<playerInventory>().addPlayers.Add(eligiblePlayers[packedPlayer].Clone());
        myInventory.GetComponent<playerInventory>().updatePList();

    }

    /// <summary>
    /// Queues the pool URL of every packable rarity and fetches them; once every fetch has finished,
    /// packS runs once for each special draw.
    /// </summary>
    public void packedSpecial()
    {
        URLS.Clear();
        foreach (RarityData d in rarities)
        {


            if (packableRarities.Contains(d.Name))
            {
                URLS.Add(d.Players);
            }
            
        }
        
        LoadRarityUrls();
     }

    public void packS()
    {
        // packS runs only after every outstanding download has ended, so packSpecial holds all
        // pools fetched so far.
        var eligiblePlayers = packSpecial.Where(player => player.Overall >= minOvr).ToList();
        if (eligiblePlayers.Count == 0)
        {
            return;
        }
        packedPlayer = UnityEngine.Random.Range(0, eligiblePlayers.Count);
        myInventory.GetComponent<playerInventory>().addPlayers.Add(eligiblePlayers[packedPlayer].Clone());
        myInventory.GetComponent<playerInventory>().updatePList();
    }

    [System.Serializable]
    private class RarityUrlListWrapper
    {
        public List<string> rarityUrls;
    }

    public void LoadRarityUrls()
    {
        // pending counts outstanding downloads of every draw; the last to finish, even a failed
        // one, triggers packS for each draw.
        pending += URLS.Count();
        // For example, two special draws over three packable rarities raise pending to 6 and
        // specialDraws to 2, and the sixth finished download calls packS twice. With no URLs,
        // pending stays the same, so that draw waits for a later batch to finish.
        specialDraws++;
        // StartCoroutine runs FetchRarityUrls up to its first yield at once, so every fetch starts
        // before the next draw clears URLS.
        StartCoroutine(FetchRarityUrls(URLS));
    }

    private IEnumerator FetchRarityUrls(List<string> rarityUrls)
    {
        foreach (string rarityUrl in rarityUrls)
        {
            StartCoroutine(FetchRarityPlayers(rarityUrl));
        }
        // LiveUpdate runs as soon as the fetches start, not after they finish, and it reads the
        // gold pool.
        myInventory.GetComponent<playerInventory>().LiveUpdate();
        yield return null;
        
    }

    [System.Serializable]
    private class PlayerListWrapper
    {
        public List<players> players;
    }

    private IEnumerator FetchRarityPlayers(string rarityUrl)
    {
        using UnityWebRequest request = UnityWebRequest.Get(rarityUrl);
        yield return request.SendWebRequest();

        if (request.result == UnityWebRequest.Result.Success)
        {
            string json = request.downloadHandler.text;
            PlayerListWrapper playerList = JsonUtility.FromJson<PlayerListWrapper>(json);

            if (playerList != null && playerList.players != null)
            {
                foreach (players p in playerList.players)
                {
                    packSpecial.Add(p);
                }
            }
        }
        else
        {
            Debug.LogError("Failed to load players from " + rarityUrl + ": " + request.error);
        }

        // pending is decremented on success and failure alike, so a failed pool still lets the
        // waiting draws run.
        pending--;
        for (; pending == 0 && specialDraws > 0; specialDraws--)
        {
            packS();
        }
    }

    public void LoadRarityData()
    {
        // Both are cleared so that a reload replaces the rarity table and the special pool instead
        // of adding to them.
        rarities.Clear();
        packSpecial.Clear();
        StartCoroutine(FetchRarityData());
    }

    [System.Serializable]
    private class ListWrapper
    {
        public List<RarityData> Rarities;
    }

    [System.Serializable]
    public class RarityData
    {
        public string Name;
        public string Link;
        /// <summary>
        /// Holds the address of this rarity's pool, which packedSpecial queues for download.
        /// </summary>
        public string Players;
        public int weight;
    }

    IEnumerator FetchRarityData()
    {
        using UnityWebRequest request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();

        if (request.result == UnityWebRequest.Result.Success)
        {
            // Parse the JSON data
            List<RarityData> jsonData = JsonUtility.FromJson<ListWrapper>(request.downloadHandler.text).Rarities;
            Debug.Log(jsonData);
            // Access the data
            foreach (var item in jsonData)
            {
                rarities.Add(item);
            }
            
            
        }
        else
        {
            Debug.LogError("Failed to load player data: " + request.error);
        }
        // Texture loading starts whether or not the rarity list arrived.
        loader.GetComponent<RarityCheck>().LoadTextureData();
    }
}

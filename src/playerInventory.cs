/*
 * Owns the club's player list and its save file. Start reads the language setting and loads the
 * saved list. New cards arrive in addPlayers, and updatePList merges them by Codename; every sort
 * writes the file again. LiveUpdate swaps live cards for the current gold pool entries, and
 * getPlayer opens the stats panel for chosenPlayer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TMPro;
using UnityEngine;


public class playerInventory : MonoBehaviour
{
    public GameObject myInventory,playerSettings,statsD,database;
    public List<players> addPlayers = new List<players>();
    public List<players> players = new List<players>();
    /// <summary>
    /// Index into players, set by ChoosePlayer.playerchosen with the page offset already added.
    /// </summary>
    public int chosenPlayer;
    public TMP_Text packAnnounce;
    public string Language;
    public int money;
    private int ammountNewP = 1;

    // Start is called before the first frame update
    void Start()
    {
        checkLanguage();
        LoadPlayers();
    }

    public void getPlayer()
    {
        statsD.GetComponent<PlayerStats>().name = players[chosenPlayer].FullName;
        statsD.GetComponent<PlayerAtributes>().player = players[chosenPlayer];
        statsD.GetComponent<global::Toggle>().enable();
        statsD.GetComponent<PlayerAtributes>().ShowAttributes();
        statsD.GetComponent<PlayerStats>().ShowStats();
    }

    [Serializable]
    public class PlayerListWrapper
    {
        public List<players> players;
    }

    public void updatePList()
    {
        foreach (var p in addPlayers)
        {
            // Identity is Codename, so a second copy of a card is announced as a duplicate and
            // dropped.
            if (!players.Exists(player => player.Codename == p.Codename))
            {
                // The announcement is overwritten for each card, so after a multi-card pack only
                // the last one stays shown.
                packAnnounce.text = "You packed " + p.Name + " " + p.Rarity + " Version";
                // Player not found in the list, add them
                players.Add(p);
                SortPlayersByOverall();
            }
            else
            {
                packAnnounce.text = "Duplicate(" + p.Name + " " + p.Rarity + ")";
            }
        }
        addPlayers.Clear();
    }
  
    public void checkLanguage()
    {
        Language = playerSettings.GetComponent<Settings>().Language;


    }

    public void SortPlayersByOverall()
    {
        players.Sort((player1, player2) => player2.Overall.CompareTo(player1.Overall));
        // Each sort saves, so every card added rewrites the file.
        SavePlayers();
    }

    public void SavePlayers()
    {
        PlayerListWrapper wrapper = new PlayerListWrapper { players = players };
        string json = JsonUtility.ToJson(wrapper, true);

        File.WriteAllText(Application.persistentDataPath + "/playerInventory.json", json);
        Debug.Log(json);
    }

    public void LoadPlayers()
    {
        string path = Application.persistentDataPath + "/playerInventory.json";
        if (File.Exists(path))
        {
            string json = File.ReadAllText(path);
            PlayerListWrapper wrapper = JsonUtility.FromJson<PlayerListWrapper>(json);
            players = JsonUtility.FromJson<List<players>>(json);
            

            // The wrapped form is what SavePlayers writes, and a parsed list replaces the current
            // one; without a file the list stays as it was.
            if (wrapper != null && wrapper.players != null)
            {
                players = wrapper.players;
            }
        }
    }

    public void LiveUpdate()
    {
        players.FindAll(player => player.Live).ForEach(player =>
        {
            int i = players.IndexOf(player);
            // A live card whose Codename is found in gold is replaced by that pool object itself;
            // a card with no match keeps its saved data.
            player = database.GetComponent<MyTeamDatabase>().gold.Find(p => p.Codename == player.Codename);
            if (player != null)
            {
                players[i] = player;
            }
        });
    }
}

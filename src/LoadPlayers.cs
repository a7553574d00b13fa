/*
 * Downloads the gold player list as JSON and refills MyTeamDatabase.gold with a clone of each
 * entry. LoadPlayerData empties gold first, and the coroutine fills it once the request ends; on
 * failure gold stays empty and only an error is logged.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public class LoadPlayers : MonoBehaviour
{
    private string url = "https://cards.example/data/Players.json";
    public GameObject database;

    public void LoadPlayerData()
    {
        database.GetComponent<MyTeamDatabase>().gold.Clear();
        StartCoroutine(FetchPlayerData());
    }

    private IEnumerator FetchPlayerData()
    {
        using UnityWebRequest request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();

        if (request.result == UnityWebRequest.Result.Success)
        {
            string json = request.downloadHandler.text;
            PlayerListWrapper playerList = JsonUtility.FromJson<PlayerListWrapper>(json);

            List<players> players = playerList.players;
            Debug.Log(players);

            foreach (players p in players)
            {
                database.GetComponent<MyTeamDatabase>().gold.Add(p.Clone());
            }
        }
        else
        {
            Debug.LogError("Failed to load player data: " + request.error);
        }
    }

    [System.Serializable]
    private class PlayerListWrapper
    {
        public List<players> players;
    }
}

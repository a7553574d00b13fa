/*
 * Starts the match simulation scene and passes the first two lineup players and the first two
 * entries of otherT to MatchSim through its static fields.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadGameplay : MonoBehaviour
{
    public GameObject lineup,database,sim;
    public List<players> otherT = new List<players>();

    public void LoadG()
    {
        SceneManager.LoadScene("ShittyBetaSim");
        // Both lists need at least two entries.
        MatchSim.T1P1 = lineup.GetComponent<Lineup>().players[0];
        MatchSim.T1P2 = lineup.GetComponent<Lineup>().players[1];
        MatchSim.T2P1 = otherT[0];
        MatchSim.T2P2 = otherT[1];
    }

}

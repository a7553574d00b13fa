/*
 * Simulates a ten-chance, two-a-side match and shows it in Unity text fields. sim10 starts the Sim
 * coroutine, which gets a possession percentage from getOdds once and then runs ten rounds. Each
 * round picks the attacking side by that percentage and draws one random attacker and one random
 * defender. It rolls against getOddsG, updates the score and summary, then waits. The four static
 * players must be assigned before sim10 runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
public class MatchSim : MonoBehaviour
{
    public static players T1P1;
    public static players T1P2;
    public int T1Score;
    public int T1Comfort;
    public int T2Comfort;
    public static players T2P1;
    public static players T2P2;
    public int T2Score;
    public int min;
    public TMP_Text T1ScoreText;
    public TMP_Text T2ScoreText;

    public TMP_Text SummaryText;

    public void sim10()
    {
        StartCoroutine(Sim());
    }
    public IEnumerator Sim()
    {

        
        // All ten rounds share this one split. Random.Range(0,100) yields 0 to 99, so odds of 100
        // or more give team one every attack, and odds of 0 or less give team two every attack.
        int possesionOdds1 = getOdds();
        int Attacking;
        int Defending;
        List<players> T1 = new List<players>();
        List<players> T2 = new List<players>();
        T1.Add(T1P1);
        T1.Add(T1P2);
        T2.Add(T2P1);
        T2.Add(T2P2);
        // Index 0 is team one and index 1 is team two, matching the Attacking and Defending
        // values.
        List<dynamic> Teams = new List<dynamic>();
        Teams.Add(T1);
        Teams.Add(T2);
        for (int i = 0; i < 10; i++)
        {
            if(Random.Range(0,100) < possesionOdds1)
            {
                Attacking = 0;
                Defending = 1;
            }
            else
            {
                Defending = 0;
                Attacking = 1;
            }
            

            // The integer Random.Range excludes its maximum, so a and b are 0 or 1.
            int a =  Random.Range(0, Teams[Attacking].Count );
            int b =  Random.Range(0, Teams[Defending].Count );

            
            int Odds = Random.Range(0, 100);
            if (Odds < getOddsG(Teams[Attacking][a],Teams[Defending][b]) )
            {
                SummaryText.text = Teams[Attacking][a].Name + " does brilliantly to get past " + Teams[Defending][b].Name + " and scores!";

                if(Attacking == 0)
                {
                    T1Score++;
                    T1ScoreText.text = T1Score.ToString();
                }
                else
                {
                    T2Score++;

                    T2ScoreText.text = T2Score.ToString();
                }
            }
            else
            {
                SummaryText.text = Teams[Attacking][a].Name + " shoots but " + Teams[Defending][b].Name + " blocks it!";
            }
            // Each round's summary stays on screen for 1.5 seconds before the next round
            // overwrites it.
            yield return new WaitForSeconds(1.5f);
            
        }
    }
    public int maxMin = 90;
    /// <summary>
    /// Even sides start at 50; each pairing won adds 25 and each lost takes 25, plus twice the
    /// comfort gap. For example, one pairing won, one lost, and comfort 10 against 8 gives 50 + 4 = 54.
    /// </summary>
    public int getOdds()
    {
        int odds = 50;
        // The comfort totals are kept in the public fields as well as used below.
        T1Comfort = T1P1.Comfort + T1P2.Comfort;
        T2Comfort = T2P1.Comfort + T2P2.Comfort;
        if(T1P1.Overall > T2P1.Overall)
        {
            odds += 25;
        }
        else if(T1P1.Overall < T2P1.Overall)
        {
            odds -= 25;
        }
        if (T1P2.Overall > T2P2.Overall)
        {
            odds += 25;
        }
        else if (T1P2.Overall < T2P2.Overall)
        {
            odds -= 25;
        }
        odds += 2 * (T1Comfort - T2Comfort);
        return odds;
    }
    public int getOddsG(players Attacker, players Defender)
    {
        int odds = 0;
        
        // The result is a goal chance in percent. For example, Shooting 70 against Defending 60
        // with comfort 5 against 3 gives 10 + 4 = 14, so rolls 0 to 13 score.
        odds += (Attacker.Shooting - Defender.Defending);

        odds += 2 * (Attacker.Comfort - Defender.Comfort);
        return odds;
    }
}

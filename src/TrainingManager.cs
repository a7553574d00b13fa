/*
 * Downloads a list of trainings as JSON, keeps those not already used or added, and shows them
 * four per page on fixed buttons. Picking a button shows the training's requirements and upgrades.
 * chooseTraining then filters the inventory to eligible players. displayPlayerP builds an upgraded
 * clone of the chosen player for preview, and trainPlayer commits that clone to the inventory and
 * spends one use of the training. The steps share ChosenTraining, page, chosenPlayer and
 * inTraining, so displayPlayerP must run before trainPlayer or previewD.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.Networking;
using UnityEngine.UI;

public class TrainingManager : MonoBehaviour
{
    /// <summary>
    /// Trainings currently available, in download order; ChosenTraining and the page buttons index
    /// into this list.
    /// </summary>
    public List<Training> Trainings = new List<Training>();
    public List<Training> Tab1 = new List<Training>();
    public List<Training> Tab2 = new List<Training>();
    public List<Training> Tab3 = new List<Training>();
    public List<List<Training>> Tabs = new List<List<Training>>();
    public GameObject inventory;
    public GameObject displays;
    public List<GameObject> buttons = new List<GameObject>();
    public GameObject Button1;
    public GameObject Button2;
    public GameObject Button3;
    public GameObject Button4;
    public GameObject back;
    public GameObject next;
    public GameObject SelectScreen;
    public GameObject NoTrainingsScreen;
    public GameObject trained;
    public GameObject baseP;
    public GameObject preview;
    public GameObject statsD;
    public int chosenPlayer;
    /// <summary>
    /// One-based page number; page p covers Trainings indexes 4*(p-1) to 4*(p-1)+3.
    /// </summary>
    public int page;
    public int tab;
    public int ChosenTraining;
    public string CodeName;
    public List<string> UsedPlayers;
    /// <summary>
    /// Names of trainings already applied; FetchTrainingData skips these on later loads.
    /// </summary>
    public List<string> UsedTrainings = new List<string>();
    /// <summary>
    /// Names added by any earlier load; they stay here after removal, so a reload never adds the
    /// same name twice.
    /// </summary>
    private List<string> AddedTrainings = new List<string>();
    public TMP_Text requirements;
    public TMP_Text upgrades;
    public TMP_Text name;
    public TMP_Text description;
    private string url = "https://trainings.example/Trainings/Live%20Trainings.json";
    public string test;
    /// <summary>
    /// Preview clone built by displayPlayerP; trainPlayer writes this object into the inventory.
    /// </summary>
    public players inTraining;
    public void Start()
    {


        print(buttons.Count);
        // Tabs holds the three tab lists in order, so Tabs[0] is Tab1.
        Tabs.Add(Tab1);
        Tabs.Add(Tab2);
        Tabs.Add(Tab3);

    }
    public void trainPlayer()
    {
        preview.SetActive(false);
        check();
        // ChosenTraining must still point at the training that was previewed, because the upgrade
        // was already applied to inTraining in displayPlayerP.
        Training training = Trainings[ChosenTraining];
        if (inTraining.Trained == false)
        {
            inTraining.Trained = true;
            UsedPlayers.Add(inTraining.Codename);
        }
        // Appends " Trained" to the code name, so a player trained twice ends up with the suffix
        // twice.
        inTraining.Codename = inTraining.Codename + " Trained";
        inTraining.Live = false;
        // Removes the original entry at the inventory index found by check and appends the trained
        // clone, which lands at the end until the sort below.
        inventory.GetComponent<playerInventory>().players.Remove(inventory.GetComponent<playerInventory>().players[chosenPlayer]);
        inventory.GetComponent<playerInventory>().players.Add(inTraining);
        UsedTrainings.Add(training.Name);

        //Refresh the display and send to selection menu
        displays.GetComponent<ChoosePlayer>().refresh();
        SelectScreen.SetActive(true);
        displays.SetActive(false);
        // Update the uses and remove if 0
        training.Uses -= 1;
        // With the default of one use, a training is removed after a single application;
        // refreshTraining then also handles the page shrinking.
        if (training.Uses == 0)
        {
            Trainings.Remove(training);
        }
        refreshTraining();

        inventory.GetComponent<playerInventory>().SortPlayersByOverall();
    }
    public void displayPlayerP()
    {
        preview.SetActive(true);
        displays.SetActive(false);
        SelectScreen.SetActive(true);
        check();
        Training training = Trainings[ChosenTraining];
        // Works on a clone so the inventory player is untouched if the preview is abandoned.
        inTraining = inventory.GetComponent<playerInventory>().players[chosenPlayer].Clone();
        //Display the base player
        baseP.GetComponent<DisplayCard>().displayCard(inTraining);

        //Modify so it appears as a trained card
        if (inTraining.Trained ==false)
        {
            inTraining.Trained = true;
        }
        // A stat at or below a nonzero cap is raised but clamped to the cap; a cap of 0 adds the
        // upgrade without limit; a stat already above a nonzero cap is left as it is. Example:
        // Overall 82, upgrade 5, cap 85 gives 85.
        if (inTraining.Overall <= training.statCapOvr)
        {
            inTraining.Overall = Mathf.Clamp(inTraining.Overall + training.ovrUpgrade, 0, training.statCapOvr);
        }
        else if (training.statCapOvr == 0)
        {
            inTraining.Overall += training.ovrUpgrade;
        }
        print(training.statCapShooting);
        if (inTraining.Shooting <= training.statCapShooting)
        {
            inTraining.Shooting = Mathf.Clamp(inTraining.Shooting + training.ShootingUpgrade, 0, training.statCapShooting);
        }
        else if (training.statCapShooting == 0)
        {
            inTraining.Shooting += training.ShootingUpgrade;
        }
        // The rarity replaces the player's own and defaults to "Training" when the training has no
        // other value.
        inTraining.Rarity = training.rarity;
        //Display the trained player
        trained.GetComponent<DisplayCard>().displayCard(inTraining);

    }
    public void previewD()
    {
        // Pushes the preview clone into the stats panel's components before enabling and showing
        // them.
        statsD.GetComponent<PlayerStats>().name = inTraining.Name;
        statsD.GetComponent<PlayerAtributes>().player = inTraining;
        statsD.GetComponent<Toggle>().enable();
        statsD.GetComponent<PlayerAtributes>().ShowAttributes();
        statsD.GetComponent<PlayerStats>().ShowStats();
    }
    private void check()
    {
        // eligibleP is a filtered subset, so the selected entry is looked up in the full inventory
        // list to get its real index; the result is -1 if it is absent.
        chosenPlayer = inventory.GetComponent<playerInventory>().players.IndexOf(displays.GetComponent<ChoosePlayer>().eligibleP[inventory.GetComponent<playerInventory>().chosenPlayer]);

        print(chosenPlayer);
    }
    public void checkTraining(int chosenTraining)
    {
        // Converts a button slot on the current page to a Trainings index: slot 1 on page 2 gives
        // 1 + 4 = 5.
        ChosenTraining=chosenTraining+(4*(page-1));
        
        displayTraining(ChosenTraining);
    }
    public void chooseTraining(int chosenTraining)
    {
        Training training = Trainings[chosenTraining];
        test = training.requiredRarity;
        ChosenTraining = chosenTraining;
        GetEligiblePlayers(training).Clear();
        // The eligible list must be set before displayPlayers so the chooser shows only players
        // who meet the requirements.
        displays.GetComponent<ChoosePlayer>().eligibleP = GetEligiblePlayers(training);
        print(training.requiredRarity);


        displays.GetComponent<ChoosePlayer>().displayPlayers();
    }
    /// <summary>
    /// A new list of the club's players, in inventory order, that meet the training's requirements:
    /// Overall at most maxOvr, one of positionR when it is not empty, requiredRarity when set.
    /// </summary>
    public List<players> GetEligiblePlayers(Training training)
    {
        return inventory.GetComponent<playerInventory>().players.FindAll(p => p.Overall <= training.maxOvr
            && (training.positionR.Count == 0 || p.Position.Exists(training.positionR.Contains))
            && (string.IsNullOrEmpty(training.requiredRarity) || p.Rarity == training.requiredRarity));
    }
    public void trainingChosen()
    {
        // Re-runs selection with the already-mapped index, so it must not go through
        // checkTraining's page offset again.
        chooseTraining(ChosenTraining);
    }
    public void displayTraining(int chosenTraining)
    {
        string requirementText = "Requirements:\nMaximum Ovr: " + Trainings[chosenTraining].maxOvr.ToString();
        string UpgradeText = "Upgrades:";
        // A zero upgrade is left out of the text, and a zero cap is shown as no cap, matching how
        // displayPlayerP treats 0.
        if (Trainings[chosenTraining].ovrUpgrade != 0)
        {
            // Example: upgrade 3 with cap 85 adds "Overall + 3 (85 upgrade cap)" on a new line.
            UpgradeText = UpgradeText + " \n Overall + " + Trainings[chosenTraining].ovrUpgrade.ToString();
            if (Trainings[chosenTraining].statCapOvr != 0)
            {
                UpgradeText = UpgradeText + " (" + Trainings[chosenTraining].statCapOvr.ToString() + " upgrade cap)";
            }
        }


        if (Trainings[chosenTraining].ShootingUpgrade != 0)
        {
            UpgradeText = UpgradeText + " \n Shooting + " + Trainings[chosenTraining].ShootingUpgrade.ToString();
            if (Trainings[chosenTraining].statCapShooting != 0)
            {
                UpgradeText = UpgradeText + " (" + Trainings[chosenTraining].statCapShooting.ToString() + " upgrade cap)";
            }
        }



        // New positions are joined with commas, while required positions below are joined with
        // "or" because any one of them qualifies.
        if (Trainings[chosenTraining].position.Count != 0)
        {
            for (int i = 0; i < Trainings[chosenTraining].position.Count; i++)
            {
                if (i == 0)
                {
                    UpgradeText = UpgradeText + "\n New positions: " + Trainings[chosenTraining].position[i];
                }
                else
                {
                    UpgradeText = UpgradeText + ", " + Trainings[chosenTraining].position[i];
                }
            }
        }

        if (Trainings[chosenTraining].positionR.Count != 0)
        {
            for (int i = 0; i < Trainings[chosenTraining].positionR.Count; i++)
            {
                if (i == 0)
                {
                    requirementText = requirementText + "\n Position: " + Trainings[chosenTraining].positionR[i];
                }
                else
                {
                    requirementText = requirementText + " or " + Trainings[chosenTraining].positionR[i];
                }
            }
        }


        UpgradeText = UpgradeText + " \n Rarity:" + Trainings[chosenTraining].rarity;
        requirements.text = requirementText;
        upgrades.text = UpgradeText;
        name.text = Trainings[chosenTraining].Name;
        description.text = Trainings[chosenTraining].Description;





    }

    public void refreshTraining()
    {
        // The list is rebuilt from the four button fields on each refresh, so it always holds
        // exactly four entries in slot order.
        buttons.Clear();
        

            buttons.Add(Button1);
            buttons.Add(Button2);
            buttons.Add(Button3);
            buttons.Add(Button4);

        // A removal that empties the last page goes back one page.
        if (page > 1 && Trainings.Count <= 4 * (page - 1))
        {
            page--;
        }
        for (int i = 0; i < 4; i++)
        {
            // Slots past the end of the list are hidden; with 5 trainings on page 2, only slot 0
            // (index 4) is shown.
            if (i + (4 * (page - 1)) >= Trainings.Count)
            {
                buttons[i].SetActive(false);
            }
            else
            {
                buttons[i].SetActive(true);
            }
        }

        // Next is shown only if trainings exist beyond this page, and back only away from page 1;
        // nextP and backP do no range checks of their own and rely on these buttons being hidden.
        if (Trainings.Count > 4 * page)
        {
            next.SetActive(true);
        }
        else
        {
            next.SetActive(false);
        }

        if (page != 1)
        {
            back.SetActive(true);
        }
        else
        {
            back.SetActive(false);
        }
        buttons[0].GetComponent<FOCUS>().focus();
        requirements.text = "";
        upgrades.text = "";
        name.text = "";
        description.text = "";
        // Slot 0 of the current page is shown in the detail panel, so ChosenTraining points at the
        // first training on the page after every refresh.
        if (Trainings.Count != 0)
        {
            NoTrainingsScreen.SetActive(false);
            checkTraining(0);

        }
        else
        {
            NoTrainingsScreen.SetActive(true);
        }

    }
    public void nextP()
    {

        page++;
        refreshTraining();
    }
    public void backP()
    {
        page--;
        refreshTraining();
    }
    public void trainingUsed()
    {
        // Removes without adding the name to UsedTrainings, but AddedTrainings still blocks it
        // from returning on a reload.
        Trainings.Remove(Trainings[ChosenTraining]);
        refreshTraining();
    }
    public void LoadTrainingData()
    {
        // Resets to page 1 before the download finishes, so the refresh that follows the load
        // starts on the first page.
        page = 1;
        StartCoroutine(FetchTrainingData());
    }

    IEnumerator FetchTrainingData()
    {
        using UnityWebRequest request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.Success)
        {
            string jsonData = request.downloadHandler.text;
            // JsonUtility cannot parse a bare array, so the response must be an object whose
            // Trainings field holds the list.
            List<Training> trainings = JsonUtility.FromJson<TrainingListWrapper>(jsonData).Trainings;
           print(jsonData);
            foreach (var training in trainings)
            {
                // Matching is by Name alone, so two different entries that share a name keep only
                // the first one.
                if (!UsedTrainings.Contains(training.Name) && !AddedTrainings.Contains(training.Name))
                {
                    AddedTrainings.Add(training.Name);
                    Trainings.Add(training);
                }
                
            }
            // Refreshes only on success; on failure the current list and page stay as they were.
            refreshTraining();
        }
        else
        {
            Debug.LogError("Failed to load data: " + request.error);
        }
    }
    [System.Serializable]
    public class Training
    {
        public string Name;
        public string Description;
        public int maxOvr;
        /// <summary>
        /// Each statCap of 0 means uncapped, both in the upgrade preview and in the text shown.
        /// </summary>
        public int statCapOvr;
        public int ovrUpgrade;
        public int statCapShooting;
        public int ShootingUpgrade;
        public int statCapPassing;
        public int PassingUpgrade;
        public int statCapDefending;
        public int DefendingUpgrade;
        public int maxPositions;
        public List<string> position;
        public List<string> positionR;
        public int tab;
        public string requiredRarity = "";
        /// <summary>
        /// Each trainPlayer call lowers this by one and removes the training when it reaches 0.
        /// </summary>
        public int Uses = 1;
        public string rarity = "Training";
    }
    // Wrapper class to handle the deserialization
    [System.Serializable]
    private class TrainingListWrapper
    {
        public List<Training> Trainings;
    }
}

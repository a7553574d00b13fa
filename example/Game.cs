// The engine's part for a console: builds the scene in code as Unity's scene file would, forwards
// typed clicks ("<object> <member> [value]") to the scripts' handlers and prints what is on screen.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Game
{
    /// <summary>
    /// Builds and prints the scene once, then reads clicks from standard input until it ends. Each
    /// non-blank line is echoed after "&gt; ", handled by Click, and any error is printed. The
    /// whole screen is printed again even after a failed click.
    /// </summary>
    public static void Main()
    {
        Build();
        Print();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim() == "") continue;
            Console.WriteLine("> " + line.Trim());
            string error = Click(line);
            if (error != null) Console.WriteLine("error: " + error);
            Print();
        }
    }

    static void Print()
    {
        foreach (string shown in Screen()) Console.WriteLine("  " + shown);
    }

    /// <summary>
    /// A null parent leaves the object at the root. The active flag is the object's own, so an
    /// active child of an inactive parent stays hidden from Screen and from GameObject.Find until
    /// the parent is shown.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        GameObject made = new GameObject(name);
        made.transform.SetParent(parent?.transform);
        made.SetActive(active);
        return made;
    }

    /// <summary>
    /// Text defaults to empty, and Screen skips empty text, so such a label stays off the screen
    /// until a script writes to it.
    /// </summary>
    static TextMeshProUGUI Label(GameObject parent, string name, string text = "", bool active = true)
    {
        TextMeshProUGUI label = Obj(name, parent, active).AddComponent<TextMeshProUGUI>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// Cards start hidden. Screen reads a card's Image without a null check, so each DisplayCard
    /// needs an Image on its object, as added here. Screen prints the text of the child labels
    /// nameD and ovrD on the card's own line.
    /// </summary>
    static GameObject Card(string name, GameObject parent, bool active = false)
    {
        GameObject card = Obj(name, parent, active);
        card.AddComponent<Image>();
        DisplayCard display = card.AddComponent<DisplayCard>();
        display.me = card;
        display.nameD = Label(card, "name");
        display.ovrD = Label(card, "ovr");
        return card;
    }

    /// <summary>A screen of eight card slots with its up and down arrows.</summary>
    static ChoosePlayer Chooser(GameObject screen, GameObject club)
    {
        ChoosePlayer choose = screen.AddComponent<ChoosePlayer>();
        choose.myClub = club;
        // This makes card1 to card8, all hidden. Chooser runs for four screens, so four objects
        // share each of these names. Game.Find gives the club view's, because Build makes it
        // first.
        GameObject[] c = Enumerable.Range(1, 8).Select(i => Card("card" + i, screen)).ToArray();
        (choose.card1D, choose.card2D, choose.card3D, choose.card4D) = (c[0], c[1], c[2], c[3]);
        (choose.card5D, choose.card6D, choose.card7D, choose.card8D) = (c[4], c[5], c[6], c[7]);
        choose.up = Label(screen, "up", "up", false).gameObject;
        choose.down = Label(screen, "down", "down", false).gameObject;
        return choose;
    }

    static GameObject Panel(string name, bool active = false)
    {
        GameObject panel = Obj(name, null, active);
        panel.AddComponent<Toggle>();
        return panel;
    }

    /// <summary>Builds a fresh scene with its inspector values, then calls Start as Unity would.</summary>
    public static void Build()
    {
        // Emptying the object list lets Build run again in one process, as a test does; objects of
        // the previous scene can no longer be found, shown or started.
        GameObject.all.Clear();
        // Each scene gets its own EventSystem, so the selection of a previous scene is forgotten.
        EventSystem.current = new EventSystem();
        GameObject settings = Obj("Settings");
        settings.AddComponent<Settings>().Language = "English";
        settings.AddComponent<FileExplorer>();

        GameObject myteam = Obj("myteam");
        GameObject club = Obj("myclub");
        GameObject stats = Panel("stats");
        MyTeamDatabase database = myteam.AddComponent<MyTeamDatabase>();
        (database.myInventory, database.loader) = (club, myteam);
        (database.playersPack, database.minOvr, database.maxOvr) = (3, 75, 99);
        database.packableRarities = new List<string> { "TOTW", "Legend" };
        RarityCheck rarity = myteam.AddComponent<RarityCheck>();
        rarity.database = myteam;
        // rarityNames and raritySprites each get one entry here. Screen prints a card's art as its
        // sprite's texture name, so a card given this sprite shows "[Gold (blank) art]".
        rarity.rarityNames.Add("Gold");
        Texture2D blank = new Texture2D(1, 1) { name = "Gold (blank)" };
        rarity.raritySprites = new List<Sprite> { Sprite.Create(blank, new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f)) };
        myteam.AddComponent<LoadPlayers>().database = myteam;

        playerInventory inventory = club.AddComponent<playerInventory>();
        (inventory.myInventory, inventory.playerSettings, inventory.statsD, inventory.database) = (club, settings, stats, myteam);
        inventory.money = 20000;
        inventory.packAnnounce = Label(club, "announce");

        PlayerStats playerStats = stats.AddComponent<PlayerStats>();
        PlayerAtributes atributes = stats.AddComponent<PlayerAtributes>();
        // The chained assignment gives PlayerStats and PlayerAtributes the same two view labels.
        playerStats.stats = atributes.stats = Label(stats, "statsView", "Stats").gameObject;
        playerStats.attributes = atributes.attributes = Label(stats, "attributesView", "Attributes").gameObject;
        playerStats.nameText = Label(stats, "name");
        atributes.OvrText = Label(stats, "overall");
        atributes.ShootingText = Label(stats, "shooting");

        // The club view is the only chooser on an active root, so its cards can show as soon as a
        // script activates them. The other three choosers sit under hidden panels.
        ChoosePlayer clubView = Chooser(Obj("club"), club);
        clubView.Default = clubView.isView = true;

        GameObject marketScreen = Panel("marketScreen");
        Chooser(marketScreen, club);
        Market market = Obj("market").AddComponent<Market>();
        (market.marketScreen, market.database, market.myClub, market.statsD) = (marketScreen, myteam, club, stats);
        // These are eight hidden price labels under the market screen, as many as its chooser has
        // card slots.
        GameObject[] p = Enumerable.Range(1, 8).Select(i => Label(marketScreen, "price" + i, "", false).gameObject).ToArray();
        (market.price1, market.price2, market.price3, market.price4) = (p[0], p[1], p[2], p[3]);
        (market.price5, market.price6, market.price7, market.price8) = (p[4], p[5], p[6], p[7]);
        market.previewS = Panel("marketPreview");
        market.previewD = Card("card", market.previewS);
        market.moneyText = Label(market.previewS, "money");
        market.moneyTextFuture = Label(market.previewS, "moneyAfter");
        market.notEnough = Panel("notEnough");
        Label(market.notEnough, "message", "Not enough money");

        GameObject exchangeList = Obj("exchangeList");
        GameObject exchangeScreen = Panel("exchangeScreen");
        exchangeScreen.AddComponent<displayExchange>();
        Exchanges exchanges = Obj("exchanges").AddComponent<Exchanges>();
        (exchanges.myClub, exchanges.database, exchanges.ExchangeManager) = (club, myteam, exchanges.gameObject);
        (exchanges.ExchangeSelectScreen, exchanges.ExchangeScreen, exchanges.page) = (exchangeList, exchangeScreen, 1);
        // These are three hidden buttons, exchange1 to exchange3. The card inside each is made
        // active, so it shows once its button is shown.
        GameObject[] b = Enumerable.Range(1, 3).Select(i => Obj("exchange" + i, exchangeList, false)).ToArray();
        foreach (GameObject button in b)
        {
            Label(button, "label");
            Card("card", button, true);
        }
        (exchanges.ExchangeButton1, exchanges.ExchangeButton2, exchanges.ExchangeButton3) = (b[0], b[1], b[2]);
        exchanges.PageUp = Label(exchangeList, "next", "next page", false).gameObject;
        exchanges.PageDown = Label(exchangeList, "back", "previous page", false).gameObject;
        exchanges.reward = Card("reward", exchangeScreen);
        exchanges.requirements = Label(exchangeScreen, "requirements");
        exchanges.select = Label(exchangeScreen, "exchangeSelect", "select players").gameObject;
        exchanges.select.AddComponent<Toggle>();

        GameObject trainings = Obj("trainings");
        trainings.AddComponent<Trainings>();
        TrainingManager training = trainings.AddComponent<TrainingManager>();
        GameObject trainingList = Obj("trainingList");
        // The buttons are named training1 to training4, while the n given to each menu below is
        // the zero-based index, 0 to 3.
        GameObject[] t = Enumerable.Range(0, 4).Select(n => Label(trainingList, "training" + (n + 1), "Training " + (n + 1), false).gameObject).ToArray();
        for (int n = 0; n < 4; n++)
        {
            t[n].AddComponent<FOCUS>().extra = true;
            menu button = t[n].AddComponent<menu>();
            (button.special, button.n, button.g) = ("Training", n, trainings);
        }
        (training.Button1, training.Button2, training.Button3, training.Button4) = (t[0], t[1], t[2], t[3]);
        training.back = Label(trainingList, "back", "back", false).gameObject;
        training.next = Label(trainingList, "next", "next", false).gameObject;
        training.name = Label(trainingList, "name");
        training.description = Label(trainingList, "description");
        training.requirements = Label(trainingList, "requirements");
        training.upgrades = Label(trainingList, "upgrades");
        training.NoTrainingsScreen = Obj("noTrainings", null, false);
        Label(training.NoTrainingsScreen, "message", "No trainings available");
        training.displays = Panel("trainingPick");
        Chooser(training.displays, club);
        training.preview = Obj("trainingPreview", null, false);
        training.baseP = Card("base", training.preview);
        training.trained = Card("trained", training.preview);
        (training.inventory, training.statsD, training.SelectScreen) = (club, stats, trainingList);
        training.UsedPlayers = new List<string>();

        GameObject lineupObject = Obj("lineup");
        Lineup lineup = lineupObject.AddComponent<Lineup>();
        (lineup.p1, lineup.p2, lineup.myClub) = (new players(), new players(), club);
        lineup.p1Display = Card("card1", lineupObject);
        lineup.p2Display = Card("card2", lineupObject);
        lineup.chemLine = Obj("chemistry", lineupObject);
        lineup.chemLine.AddComponent<Image>();
        lineup.Choose = Panel("lineupPick");
        // The lineup's chooser gets Default but not isView, unlike the club view.
        Chooser(lineup.Choose, club).Default = true;

        LoadGameplay gameplay = Obj("loadGameplay").AddComponent<LoadGameplay>();
        // The match simulation lives under this hidden root, so its score and summary labels stay
        // off the screen until something activates it.
        GameObject sim = Obj("ShittyBetaSim", null, false);
        (gameplay.lineup, gameplay.database, gameplay.sim) = (lineupObject, myteam, sim);
        gameplay.otherT = new List<players>
        {
            new players { Name = "Rival Keeper", Overall = 82, Shooting = 40, Defending = 84, Comfort = 4 },
            new players { Name = "Rival Striker", Overall = 84, Shooting = 83, Defending = 45, Comfort = 4 },
        };
        MatchSim match = sim.AddComponent<MatchSim>();
        match.T1ScoreText = Label(sim, "T1Score", "0");
        match.T2ScoreText = Label(sim, "T2Score", "0");
        match.SummaryText = Label(sim, "summary");

        GameObject menuBar = Obj("menuBar");
        GameObject menuPanel = Panel("menuPanel");
        Label(menuPanel, "options", "Options");
        GameObject menuButton = Obj("menuButton", menuBar);
        menuButton.AddComponent<menu>().g = menuPanel;
        Translate translate = Obj("translate").AddComponent<Translate>();
        translate.settings = settings;
        // texts, English and Spanish line up by index; the fourth entry of each belongs to the
        // menu button's label.
        translate.texts = new List<TMP_Text> { Label(menuBar, "market", "Market"), Label(menuBar, "exchanges", "Exchanges"), Label(menuBar, "trainings", "Trainings"), Label(menuButton, "label", "Settings") };
        translate.English = new List<string> { "Market", "Exchanges", "Trainings", "Settings" };
        translate.Spanish = new List<string> { "Mercado", "Intercambios", "Entrenamientos", "Ajustes" };

        GameObject dropdowns = Obj("dropdownSample");
        DropdownSample sample = dropdowns.AddComponent<DropdownSample>();
        TMP_Dropdown placeholder = Obj("dropdownPlaceholder", dropdowns).AddComponent<TMP_Dropdown>();
        placeholder.value = -1;
        foreach ((string field, object value) in new (string, object)[] { ("text", Label(dropdowns, "result")),
            ("dropdownWithoutPlaceholder", Obj("dropdown", dropdowns).AddComponent<TMP_Dropdown>()), ("dropdownWithPlaceholder", placeholder) })
        {
            // DropdownSample keeps these fields non-public, so they are set by reflection. A name
            // that matches no field gives null from GetField, and Build then stops with a
            // NullReferenceException.
            typeof(DropdownSample).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(sample, value);
        }

        // Start runs last, once every reference above is wired, so each script's Start sees the
        // complete scene.
        GameObject.StartAll();
    }

    /// <summary>The first object of that name, active or not.</summary>
    public static GameObject Find(string name) => GameObject.all.FirstOrDefault(g => g.name == name);

    /// <summary>Calls a public method of one of the object's components, or sets a field or property;
    /// gives an error line, or null when the click went through.</summary>
    public static string Click(string line)
    {
        // At most three parts are made, so the value keeps any inner spaces. For example,
        // "exchanges SelectPlayer 2" gives the object, the member and "2".
        string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length < 2) return "type <object> <member> [value]";
        // Game.Find also matches hidden objects, so a click can reach a script on a screen that is
        // not shown.
        GameObject target = Find(words[0]);
        if (target == null) return "no object named " + words[0];
        string value = words.Length > 2 ? words[2] : null;
        try
        {
            // Components are tried in the order they were added, and the first one with a matching
            // member takes the click. On a panel, the Toggle comes first.
            foreach (Component component in target.components)
            {
                Type type = component.GetType();
                // Public methods are matched by name and by parameter count: a click without a
                // value needs a method with no parameters, and a click with a value needs one with
                // a single parameter. Generic definitions such as GetComponent<T> are passed over.
                MethodInfo method = type.GetMethods().FirstOrDefault(m => m.Name == words[1] && !m.IsGenericMethodDefinition && m.GetParameters().Length == (value == null ? 0 : 1));
                if (method != null)
                {
                    // The typed string is converted to the parameter's type, so "1" reaches an int
                    // parameter as 1. A failed conversion lands in the second catch, and an
                    // exception inside the handler comes back wrapped by Invoke.
                    method.Invoke(component, value == null ? null : new[] { Convert.ChangeType(value, method.GetParameters()[0].ParameterType) });
                    return null;
                }
                MemberInfo member = type.GetField(words[1]) ?? (MemberInfo)type.GetProperty(words[1]);
                // Without a value, fields and properties are not read, so such a click falls
                // through to the next component and may end in "no member".
                if (value != null && member is FieldInfo field)
                {
                    field.SetValue(component, Convert.ChangeType(value, field.FieldType));
                    return null;
                }
                if (value != null && member is PropertyInfo property && property.CanWrite)
                {
                    property.SetValue(component, Convert.ChangeType(value, property.PropertyType));
                    return null;
                }
            }
        }
        catch (TargetInvocationException e)
        {
            // The handler's own exception is reported by its type name and message, so Main keeps
            // reading.
            return e.InnerException.GetType().Name + ": " + e.InnerException.Message;
        }
        catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
        {
            return "bad value " + value + ": " + e.Message;
        }
        // This is reached when no component took the click. For example, "club foo 3" gives "no
        // member foo taking a value on club".
        return "no member " + words[1] + (value == null ? "" : " taking a value") + " on " + words[0];
    }

    /// <summary>
    /// Joins the names from the root down, e.g. "club/card1" for a slot of the club view.
    /// </summary>
    static string Path(GameObject g) => g.transform.parent == null ? g.name : Path(g.transform.parent.gameObject) + "/" + g.name;

    /// <summary>
    /// Only whether each channel is above zero counts, so (0.5, 0, 0) reads as red. Combinations
    /// without a name, such as black, print their raw values.
    /// </summary>
    static string Colour(Color c) => (c.r > 0, c.g > 0, c.b > 0) switch
    {
        (true, true, true) => "white",
        (true, true, false) => "yellow",
        (false, true, false) => "green",
        (true, false, false) => "red",
        _ => $"({c.r}, {c.g}, {c.b})",
    };

    /// <summary>Each active object's non-empty text, the rarity art of each active card and the
    /// colour of each plain image.</summary>
    public static List<string> Screen()
    {
        List<string> lines = new List<string>();
        // Objects come in the order they were made, and only those active through all their
        // parents are shown.
        foreach (GameObject g in GameObject.all.Where(g => g.activeInHierarchy))
        {
            DisplayCard card = g.GetComponent<DisplayCard>();
            Image image = g.GetComponent<Image>();
            if (card != null)
            {
                // A card without a sprite shows "[no art]". The continue keeps the card's Image
                // from also being printed as a colour.
                lines.Add(Path(g) + ": " + card.nameD.text + " " + card.ovrD.text + " [" + (image.sprite?.texture.name ?? "no") + " art]");
                continue;
            }
            // A plain image, such as the lineup's chemistry line, gets a colour line. An object
            // with both an image and text gets two lines.
            if (image != null) lines.Add(Path(g) + ": colour " + Colour(image.color));
            string text = g.GetComponent<TMP_Text>()?.text;
            // Labels directly inside a card are skipped, because the card line already shows their
            // text.
            if (!string.IsNullOrEmpty(text) && g.transform.parent?.gameObject.GetComponent<DisplayCard>() == null)
            {
                // Line breaks become " | " so that each object stays on one screen line.
                lines.Add(Path(g) + ": " + text.Replace("\n", " | "));
            }
        }
        return lines;
    }
}

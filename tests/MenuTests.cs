/*
 * Checks the menu button and panel, language switching of the translated labels, and the dropdown
 * sample's result text. Labels reads the Translate component's texts in order, so the assertions
 * follow its label order. An unknown language leaves the last translation in place.
 */
using System.Linq;
using Xunit;

public class MenuTests : SceneTest
{
    /// <summary>
    /// Read afresh on each use, after the clicks have run.
    /// </summary>
    static string[] Labels => Get<Translate>("translate").texts.Select(t => t.text).ToArray();

    [Fact]
    public void AMenuButtonOpensItsPanelAndDisableClosesIt()
    {
        Click("menuButton selected");
        Assert.Contains("menuPanel/options: Options", Game.Screen());

        Click("menuPanel disable");
        Assert.False(Game.Find("menuPanel").activeSelf);
    }

    [Fact]
    public void TranslationWritesSpanishThenEnglish()
    {
        Click("Settings Language Spanish", "translate Translation");
        Assert.Equal(new[] { "Mercado", "Intercambios", "Entrenamientos", "Ajustes" }, Labels);

        Click("Settings Language English", "translate Translation");
        Assert.Equal(new[] { "Market", "Exchanges", "Trainings", "Settings" }, Labels);
    }

    [Fact]
    public void AnUnknownLanguageLeavesTheLabels()
    {
        // French is not handled, so the Spanish labels from the first translation stay.
        Click("Settings Language Spanish", "translate Translation", "Settings Language French", "translate Translation");

        Assert.Equal("Mercado", Labels[0]);
    }

    [Fact]
    public void TheDropdownSampleNeedsASelection()
    {
        // With nothing selected, the button shows an error rather than a result.
        Click("dropdownSample OnButtonClick");
        Assert.Contains("dropdownSample/result: Error: Please make a selection", Game.Screen());

        // Once both dropdowns have values, the result lists 1 and 2 in the order shown.
        Click("dropdownPlaceholder value 2", "dropdown value 1", "dropdownSample OnButtonClick");
        Assert.Contains("dropdownSample/result: Selected values: | 1 - 2", Game.Screen());
    }
}

/*
 * Replaces the text of each listed label with the string at the same index in the English or
 * Spanish list, chosen by the Language setting read from the Settings object. Any other language
 * value leaves the labels unchanged.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class Translate : MonoBehaviour
{
    /// <summary>
    /// The English and Spanish lists must each have at least as many entries as texts, in the same
    /// order.
    /// </summary>
    public List<TMP_Text> texts;
    public List<string> English;
    public List<string> Spanish;
    public GameObject settings;
    public string Language;
    public void Translation()
    {
        Language = settings.GetComponent<Settings>().Language;
        if (Language == "English")
        {
            for (int i = 0; i < texts.Count; i++)
            {
                texts[i].text = English[i];
            }
        }
        else if (Language == "Spanish")
        {
            for (int i = 0; i < texts.Count; i++)
            {
                texts[i].text = Spanish[i];
            }
        }
    }
}

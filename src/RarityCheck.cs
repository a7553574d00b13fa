using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public class RarityCheck : MonoBehaviour
{
    public List<Sprite> raritySprites;
    public GameObject database;
    public List<string> rarityNames = new List<string>();
    /// <summary>
    /// Unknown rarities fall back to the first sprite, so raritySprites must hold at least one
    /// entry.
    /// </summary>
    public void rarityCheck(GameObject me, string rarity)
    {

        me.GetComponent<Image>().color = new Color(255f, 255f, 255f);
        if (rarityNames.Contains(rarity))
        {
            // The name's index is used on raritySprites, which relies on both lists being in the
            // same order.
            int index = rarityNames.IndexOf(rarity);
            me.GetComponent<Image>().sprite = raritySprites[index];
        }
        else
        {
            me.GetComponent<Image>().sprite = raritySprites[0];
        }

    }



    public void LoadTextureData()
    {
        StartCoroutine(FetchTextureData());
    }

    /// <summary>
    /// Downloads run one at a time in database order. A name and its sprite are added together, only
    /// when the request succeeds.
    /// </summary>
    IEnumerator FetchTextureData()
    {
        // Iterate over each rarity data (name and image link) from the database
        foreach (MyTeamDatabase.RarityData category in database.GetComponent<MyTeamDatabase>().rarities)
        {
            // Create a web request using the provided link from the JSON data
            using UnityWebRequest textureRequest = UnityWebRequestTexture.GetTexture(category.Link);
            yield return textureRequest.SendWebRequest(); // Send the web request and wait for a response

            // If the web request was successful
            if (textureRequest.result == UnityWebRequest.Result.Success)
            {

                // Cast the downloaded media to a Texture2D
                Texture2D receivedTexture = DownloadHandlerTexture.GetContent(textureRequest);
                // Create the sprite
                Sprite receivedSprite = Sprite.Create(receivedTexture, new Rect(0, 0, receivedTexture.width, receivedTexture.height), new Vector2(0.5f, 0.5f));
                // Add the sprite to the rarity sprites
                rarityNames.Add(category.Name);
                raritySprites.Add(receivedSprite);
            }
        }
    }
}

using UnityEngine;

public class Settings : MonoBehaviour
{
    /// <summary>
    /// Translate reads this. Only "English" and "Spanish" change any text.
    /// </summary>
    public string Language;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

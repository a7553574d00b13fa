using UnityEngine;

/// <summary>
/// This component defines no behaviour; Start and Update are empty.
/// </summary>
public class FileExplorer : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

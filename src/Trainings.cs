using UnityEngine;

/// <summary>
/// This holds no state, and the empty Start and Update do nothing each frame.
/// </summary>
public class Trainings : MonoBehaviour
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

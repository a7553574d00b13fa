using UnityEngine;

public class Toggle : MonoBehaviour
{
    public GameObject me;
    // Start is called before the first frame update
    public void Start()
    {
        // This replaces any inspector value, so after Start enable and disable act on this object
        // itself.
        me = this.gameObject;
    }
    public void enable()
    {
        me.SetActive(true);
    }
    public void disable()
    {
        me.SetActive(false);
    }
}

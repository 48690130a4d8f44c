using UnityEngine;

/// <summary>
/// Spawns the level sound object once when the scene starts.
/// </summary>
public class Master1 : MonoBehaviour
{
    public GameObject sonidonivel1;
    // Start is called before the first frame update
    void Start()
    {
        Instantiate(sonidonivel1);
    }

}

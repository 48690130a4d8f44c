using UnityEngine;

/// <summary>
/// Both lifecycle methods are empty, so this component does nothing at runtime.
/// </summary>
public class ElScript : MonoBehaviour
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

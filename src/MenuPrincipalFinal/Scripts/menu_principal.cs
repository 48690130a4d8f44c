using UnityEngine;
using UnityEngine.SceneManagement;

public class jugar : MonoBehaviour
{
    public GameObject menuconintro;
    /// <summary>
    /// Build index 3 depends on the order of scenes in build settings.
    /// </summary>
    public void play ()
{
    SceneManager.LoadScene(3);
}
    // Start is called before the first frame update
    void Start()
    {
        Instantiate(menuconintro);
    }

}

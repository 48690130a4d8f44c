using UnityEngine;
using UnityEngine.SceneManagement;
public class MasterPrecargalvl1 : MonoBehaviour
{
   private float timer;
   public GameObject precargalvl1;
    // Start is called before the first frame update
    void Start()
    {
        Instantiate(precargalvl1);
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        // The main scene loads after 6.5 seconds of scene time.
        if(timer >= 6.5f)
        {
            SceneManager.LoadScene("SampleScene");
        }
    }
}

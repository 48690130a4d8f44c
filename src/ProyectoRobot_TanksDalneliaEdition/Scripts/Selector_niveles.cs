/*
 * Loads the scene named Precargalvl1 when elegir is invoked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Selectorniveles : MonoBehaviour
{
    public void elegir ()
    {
        SceneManager.LoadScene("Precargalvl1");
    }
}

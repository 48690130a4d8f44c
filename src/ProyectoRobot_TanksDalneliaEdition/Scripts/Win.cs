/*
 * Spawns the level music, collects results through addWinner and shows the matching result object
 * after tiempo seconds. It then loads scene index 3 thirteen seconds later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Win : MonoBehaviour
{
    public GameObject p1wins;
	public GameObject p2wins;
	public GameObject empate;
    public GameObject musicalvl1;
	private int winNumber;
    private float timer;
    public float tiempo;
	bool esperando = false;
	float inicioEspera;

    // Start is called before the first frame update
    void Start()
    {
        // Replaces the prefab reference with the spawned instance, so the later Destroy removes
        // the playing copy.
        musicalvl1 = Instantiate(musicalvl1);
    }

    // Update is called once per frame
    void Update()
    {
        // Thirteen seconds after the result appears.
        if (esperando && Time.time > inicioEspera + 13)
        {
            SceneManager.LoadScene(3);
        }
			
        if (winNumber != 0)
        {
            // The timer runs from the first report; a second report within tiempo seconds changes
            // the outcome.
            timer += Time.deltaTime;
            if (timer >= tiempo&&esperando == false)
            {
                if (winNumber == 1)
                {
                    Debug.Log("Gano player 1");
                    Instantiate(p1wins);
                    Destroy(musicalvl1);
					if (!esperando)
					{
						inicioEspera = Time.time;
						esperando = true;
					}

					
                    
                }
                if (winNumber == 2)
                {
                    Debug.Log("Gano Player 2");
                    Instantiate(p2wins);
                    Destroy(musicalvl1);
					if (!esperando)
					{
						inicioEspera = Time.time;
						esperando = true;
					}
				}
                // 3 arises when reports of 1 and 2 both arrive, as in 1 + 2.
                if (winNumber == 3)
                {
                    Debug.Log("Empate");
                    Instantiate(empate);
                    Destroy(musicalvl1);
					if (!esperando)
					{
						inicioEspera = Time.time;
						esperando = true;
					}
				}

            }
        }
    }
    /// <summary>
    /// Adds rather than replaces, so several reports accumulate; sums other than 1–3 show nothing.
    /// </summary>
    public void addWinner(int win)
    {
        winNumber += win;
    }
}

/*
 * Every five seconds spawns one power-up prefab at each of two respawn points, always placing
 * different prefabs at the two points.
 */
using UnityEngine;

public class spawnergeneral : MonoBehaviour
{
	public GameObject power1;
	public GameObject power2;
	public GameObject respawn1;
	public GameObject respawn2;
	private float timer;
	private bool existe = false;
	int x;
	int y;
	// Start is called before the first frame update
	void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        if(timer >= 5)
        {
            // Random.Range with ints excludes the upper bound, so x and y are each 0 or 1.
            x = Random.Range(0,2);
            y = Random.Range(0, 2);

            // Equal picks are forced apart: (1,1) becomes (0,1) and (0,0) becomes (1,0).
            if (x == 1 && y == 1)
            {
                x = 0;
                Debug.Log("Numero de Y = " + y);
                Debug.Log("Numero de X = " + x);
            }
            if (x == 0 && y == 0)
            {
				x = 1;
				Debug.Log("Numero de Y = " + y);
				Debug.Log("Numero de X = " + x);
			}

            if (x == 0)
            {
                // Spawned with this object's local rotation; the timer is reset to zero, so any
                // time beyond five seconds is dropped.
                Instantiate(power1, respawn1.transform.position, transform.localRotation);
                timer = 0;
            }
            if(x == 1)
            {
                Instantiate(power2, respawn1.transform.position, transform.localRotation);
                timer = 0;
			}
            if (y == 0)
            {
                Instantiate(power1, respawn2.transform.position, transform.localRotation);
                timer = 0;
            }
            if (y == 1)
            {
				Instantiate(power2, respawn2.transform.position, transform.localRotation);
				timer = 0;

            }


		}
    }
}

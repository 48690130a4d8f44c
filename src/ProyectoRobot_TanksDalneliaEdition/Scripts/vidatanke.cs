/*
 * Takes damage from "Balas" triggers, throws out a tuerca for each full dañoParaTuerca of damage,
 * and reports playerNumber to Master through addWinner when vida reaches zero.
 */
using UnityEngine;

public class vidatanke : MonoBehaviour
{
    public float vida;
    public float velocidadMin, velocidadMax;
    public int playerNumber;
    public float dañoParaTuerca;
    private float dañoAcumulado;
    public GameObject Master;
    public GameObject tuerca;
    public GameObject gameover;

	void Start()
    {
        
    }
	private float x;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.CompareTag("Balas"))
        {
            float dañoTotal = other.GetComponent<bala>().damage;
            vida -= dañoTotal;
            dañoAcumulado += dañoTotal;
            // dañoParaTuerca must be positive. Example: with 10, accumulated 7 plus a hit of 25
            // gives 32, so three nuts are thrown and 2 carries over.
            while(dañoAcumulado >= dañoParaTuerca)
            {
                dañoAcumulado -= dañoParaTuerca;
                GameObject aCrear = Instantiate(tuerca, transform.position, Quaternion.Euler(0, 0, Random.Range(0f, 360f)));
                Rigidbody2D r = aCrear.GetComponent<Rigidbody2D>();
                r.velocity = aCrear.transform.rotation * Vector2.right * Random.Range(velocidadMin, velocidadMax);
                // The integer overload gives values from -500 to 499.
                r.angularVelocity = Random.Range(-500, 500);
            }
            if (vida <= 0)// aca pierde
            {
                Master.SendMessage("addWinner", playerNumber);
                Destroy(gameObject);
                Instantiate(gameover);
            }
            
            // The bullet is removed after it is counted.
            Destroy(other.gameObject);
        }
    }
}

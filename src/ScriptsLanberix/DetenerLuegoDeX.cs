/*
 * Gives an object a random one of three sprites and lets it drift for tiempoMax seconds, then
 * stops it, enables its BoxCollider2D and removes this component.
 */
using UnityEngine;

public class DetenerLuegoDeX : MonoBehaviour
{
    public float tiempoMax;
    private float tiempo;
    private Rigidbody2D rigidbody;


    public Sprite[] sprites;
    private int indiceSprite;
    // Start is called before the first frame update
    void Start()
    {
        // Yields 0, 1 or 2, so sprites needs at least three entries.
        indiceSprite = Random.Range(0, 3);
        rigidbody = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        tiempo += Time.deltaTime;
        if (tiempo >= tiempoMax)
        {
            rigidbody.velocity = Vector2.zero;
            rigidbody.angularVelocity = 0;
            // The collider is enabled only once the object is at rest.
            GetComponent<BoxCollider2D>().enabled = true;
            // Removes only this script, so Update stops while the object stays.
            Destroy(this);
        }

        // Set every frame, including the frame in which the script is being removed.
        if (indiceSprite == 0)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = sprites[0];
        }
        if (indiceSprite == 1)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = sprites[1];
        }
        if (indiceSprite == 2)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = sprites[2];
        }

    }
}

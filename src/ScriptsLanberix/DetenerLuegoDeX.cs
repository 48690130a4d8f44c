using UnityEngine;

public class DetenerLuegoDeX : MonoBehaviour
{
    public float tiempoMax;
    private float tiempo;
    private Rigidbody2D rigidbody;


    public Sprite[] sprites;
    private int x;
    // Start is called before the first frame update
    void Start()
    {
        x = Random.Range(0, 3);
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
            GetComponent<BoxCollider2D>().enabled = true;
            Destroy(this);
        }

        if (x == 0)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = sprites[0];
        }
        if (x == 1)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = sprites[1];
        }
        if (x == 2)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = sprites[2];
        }

    }
}

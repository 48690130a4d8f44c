using UnityEngine;

public class bala : MonoBehaviour
{
    public float damage;
    public float velocidad;

    // Start is called before the first frame update
    void Start()
    {
        // The bullet flies along its own up at velocidad units a second. A bullet turned -90
        // degrees about z moves along +x.
        GetComponent<Rigidbody2D>().velocity = transform.rotation * Vector2.up * velocidad;
    }
}

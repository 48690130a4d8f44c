/*
 * Makes this object trail a target GameObject each physics step, offset along the target's last
 * nonzero velocity times escala. CambiarObjetivo sets or clears the target and caches its
 * Rigidbody2D.
 */
using UnityEngine;

public class Seguimiento : MonoBehaviour
{
    public GameObject folow;
    private Rigidbody2D elRigi;
    private Vector3 offset;
    public float escala;
    // Start is called before the first frame update
    void Start()
    {
        // folow starts null, which other scripts read as "free to pick up".
        folow = null;
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        if (folow!= null)
        {
            if(elRigi.velocity != Vector2.zero)
            {
                // The offset keeps the last moving direction when the target stops. Example:
                // velocity (3, 0), escala 0.5 gives offset (1.5, 0, 0.5).
                offset = elRigi.velocity;
            }
            offset.z = 1;
		    transform.position = folow.transform.position + offset * escala;
        }
    }

    public void CambiarObjetivo(GameObject target)
    {
        this.folow = target;
        if (folow != null)
        {
            elRigi = folow.GetComponent<Rigidbody2D>();
        }
        else
        {
            elRigi = null;
        }
    }
}

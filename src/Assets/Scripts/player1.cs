/*
 * Moves a top-down Rigidbody2D from four configurable keys each physics step, turns its first
 * child toward the direction of travel and drives the Run, Golpe and Charge animator parameters.
 * It carries at most one object at a time: touching an "objeto" makes that object follow this
 * player through Seguimiento, touching a "piña" releases it, and bumping a "tanke" passes the
 * object's powerUp effect to that tank or its first child and destroys the object.
 */
using UnityEngine;

public class player1 : MonoBehaviour
{
    public float speed;
    /// <summary>
    /// Key names read with Input.GetKey each physics step.
    /// </summary>
    public string up, down, left, right, hitButton;
    public Animator animator;
    private Rigidbody2D elRigi;
    public GameObject elhit;

    private float eltime;
    private bool diogolpe;
    private GameObject elObject;

    public GameObject reparar;

    /// <summary>
    /// Last heading applied to the child, so each step rotates it only by the change in heading.
    /// </summary>
    private float anguloanterior;
    private bool lastMoviendo;

    // Start is called before the first frame update
    void Start()
    {
        elRigi= GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        // Velocity is rebuilt from zero every step, so releasing all keys stops the player at
        // once; opposite keys cancel out, and two adjacent keys give a diagonal of length speed
        // times √2.
        elRigi.velocity = Vector2.zero;
        if (Input.GetKey(right))
        {
            elRigi.velocity += Vector2.right * speed;
        }
        if (Input.GetKey(left))
        {
            elRigi.velocity += Vector2.left * speed;
        }
        if (Input.GetKey(up))
        {
            elRigi.velocity += Vector2.up * speed;
        }
        if (Input.GetKey(down))
        {
            elRigi.velocity += Vector2.down * speed;
        }

        if(elRigi.velocity != Vector2.zero)
        {
            // Atan2 takes x first, so the angle is measured from +y: moving up gives 0 and moving
            // right gives π/2.
            float angulo = Mathf.Atan2(elRigi.velocity.x,elRigi.velocity.y);
            Transform turret = transform.GetChild(0);
            turret.RotateAround(turret.up, angulo - anguloanterior);
            anguloanterior = angulo;
            //hacer correr animacion

            if (!lastMoviendo)
                animator.SetBool("Run", true);
            lastMoviendo = true;
        }
        else
        {
            if (lastMoviendo)
                animator.SetBool("Run", false);
            lastMoviendo = false;
            //hacer animacion de idle
        }

        if (Input.GetKey(hitButton))
        {
            animator.SetTrigger("Golpe");
        }



    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        // Picks up only when empty-handed and when no other holder is already being followed by
        // the object.
        if(other.gameObject.CompareTag("objeto")&&elObject == null&&other.gameObject.GetComponent<Seguimiento>().folow == null)
        {
            elObject = other.gameObject;
            elObject.GetComponent<Seguimiento>().CambiarObjetivo(gameObject);
            animator.SetBool("Charge",true);
        }
        // A "piña" releases the carried object, clearing its target so another player can take it.
        if(other.gameObject.CompareTag("piña")&&elObject != null )
        {
            elObject.GetComponent<Seguimiento>().CambiarObjetivo(null);
            animator.SetBool("Charge", false);
            elObject = null;

        }
    }
    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.CompareTag("tanke") && elObject != null)
        {
            powerUp p = elObject.GetComponent<powerUp>();
            GameObject target = null;
            // disparar targets the tank itself, firerate and damage target its first child, and
            // any other type passes null.
            if (p.tipo == powerUp.Efecto.disparar)
            {
                target = other.gameObject;
            }
            else if (p.tipo == powerUp.Efecto.firerate)
            {
                target = other.transform.GetChild(0).gameObject;
            }
            else if (p.tipo == powerUp.Efecto.damage)
            {
                target = other.transform.GetChild(0).gameObject;
            }
            elObject.GetComponent<powerUp>().ActivarEfecto(target);
            animator.SetBool("Charge", false);
            Destroy(elObject);
        }
    }
}

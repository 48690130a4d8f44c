/*
 * Fires a bala every tiempodedisparo seconds, triggering Dispara on the parent's Animator and
 * giving the bullet its damage.
 */
using UnityEngine;

public class Disparabala : MonoBehaviour
{
    private float timer;
    public float tiempodedisparo;
    public float damagePerBullet;
    private Animator anima;
    public GameObject bala;

    // Start is called before the first frame update
    void Start()
    {
        anima = GetComponentInParent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        if(timer >= tiempodedisparo)
        {
            anima.SetTrigger("Dispara");
            // Uses the parent's local rotation, so the bullet faces the way the parent faces.
            GameObject balaobjeto = Instantiate(bala,transform.position,transform.parent.localRotation);
            bala mibala = balaobjeto.GetComponent<bala>();
            mibala.damage = damagePerBullet;
            // Subtracting keeps the remainder: 0.52 with period 0.5 leaves 0.02, so the rate holds
            // steady.
            timer -= tiempodedisparo;
        }
    }
}

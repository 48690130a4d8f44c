/*
 * Applies one effect to a target, chosen by tipo: firerate divides the target's Disparabala
 * interval by cantidad, damage adds cantidad to its damage, and disparar instantiates bala at the
 * target with cantidad as damage.
 */
using UnityEngine;

public class powerUp : MonoBehaviour
{
    public enum Efecto { disparar, firerate, damage }
    public Efecto tipo;
    public float cantidad;
    public GameObject bala;

    public void ActivarEfecto(GameObject target)
    {
        if (tipo == Efecto.firerate)
        {
            // With cantidad 5, an interval of 2 becomes 0.4.
            target.GetComponent<Disparabala>().tiempodedisparo /= cantidad;
        }
        else if (tipo == Efecto.damage)
        {
            target.GetComponent<Disparabala>().damagePerBullet += cantidad;
        }
        else if (tipo == Efecto.disparar)
        {
            GameObject balaobjeto = Instantiate(bala, target.transform.position, Quaternion.identity);
            balaobjeto.GetComponent<bala>().damage = cantidad;
        }
    }
}

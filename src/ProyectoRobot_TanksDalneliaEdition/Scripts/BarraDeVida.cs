using UnityEngine;

public class BarraDeVida : MonoBehaviour
{
    public GameObject tanque;
    // Start is called before the first frame update
    vidatanke lavid;
    void Start()
    {
        lavid = tanque.GetComponent<vidatanke>();
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 localPos = transform.localPosition;
        // Maps vida linearly to x: 20 gives 0, 10 gives -1.5, 0 gives -3.
        localPos.x= lavid.vida * 3 / 20 - 3 ;
        transform.localPosition = localPos;
    }
}

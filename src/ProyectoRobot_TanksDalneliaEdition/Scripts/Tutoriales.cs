/*
 * Steps through four tutorial slideshows: activarTutorial spawns the chosen ImagenesQuePasan
 * prefab as a child, and once one is active, any key press advances to the next. Requesting number
 * 4 sends "play" to salir.
 */
using UnityEngine;

public class Tutoriales : MonoBehaviour
{
	public GameObject tutorial0;
	public GameObject tutorial1;
	public GameObject tutorial2;
	public GameObject tutorial3;

	/// <summary>
	/// -1 means no tutorial started, which disables key input in Update.
	/// </summary>
	int tutoActual = -1;

	public GameObject salir;

	GameObject tutor;

	// Start is called before the first frame update
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
		if (tutoActual == -1)
			return;
		if (Input.anyKeyDown)
		{
			activarTutorial(tutoActual + 1);
		}
	}

	/// <summary>
	/// Empty receiver, so ImagenesQuePasan can target this object with SendMessage without a
	/// missing-receiver error.
	/// </summary>
	public void FinAnimacion()
	{
	}

	public void activarTutorial(int numero)
	{
		// Checked before tutoActual changes, so the last tutorial remains current.
		if (numero == 4)
		{
			salir.SendMessage("play");
			return;
		}
		// Values other than 0–4 only change tutoActual.
		tutoActual = numero;
		switch (numero)
		{
			case 0:
				// The previous slideshow is destroyed before the next one is spawned.
				if (tutor != null)
					Destroy(tutor);
				GameObject aCrear = Instantiate(tutorial0);
				aCrear.transform.parent = transform;
				aCrear.GetComponent<ImagenesQuePasan>().receptor = gameObject;
				aCrear.GetComponent<ImagenesQuePasan>().activar();
				// detenerse holds the last image instead of ending, so only a key press moves on.
				aCrear.GetComponent<ImagenesQuePasan>().detenerse = true;
				tutor = aCrear;
				break;
			case 1:
				if (tutor != null)
					Destroy(tutor);
				aCrear = Instantiate(tutorial1);
				aCrear.transform.parent = transform;
				aCrear.GetComponent<ImagenesQuePasan>().receptor = gameObject;
				aCrear.GetComponent<ImagenesQuePasan>().activar();
				aCrear.GetComponent<ImagenesQuePasan>().detenerse = true;
				tutor = aCrear;
				break;
			case 2:
				if (tutor != null)
					Destroy(tutor);
				aCrear = Instantiate(tutorial2);
				aCrear.transform.parent = transform;
				aCrear.GetComponent<ImagenesQuePasan>().receptor = gameObject;
				aCrear.GetComponent<ImagenesQuePasan>().activar();
				aCrear.GetComponent<ImagenesQuePasan>().detenerse = true;
				tutor = aCrear;
				break;
			case 3:
				if (tutor != null)
					Destroy(tutor);
				aCrear = Instantiate(tutorial3);
				aCrear.transform.parent = transform;
				aCrear.GetComponent<ImagenesQuePasan>().receptor = gameObject;
				aCrear.GetComponent<ImagenesQuePasan>().activar();
				aCrear.GetComponent<ImagenesQuePasan>().detenerse = true;
				tutor = aCrear;
				break;
			default:
				break;
		}
	}
}

/*
 * Plays a sequence of sprites as a crossfading slideshow on child SpriteRenderers after activar is
 * called. Each image i is centred at time (i + 0.5) × tiempoEntreImagenes and fades in and out
 * over a band of width desfase around its edges. Without detenerse it sends FinAnimacion to
 * receptor and deactivates itself once the sequence ends; with detenerse it holds the last image.
 */
using System.Collections.Generic;
using UnityEngine;

public class ImagenesQuePasan : MonoBehaviour
{
	public Sprite[] imagenes;

	public float tiempoEntreImagenes;

	public float desfase;

	float inicio;
	List<SpriteRenderer> renderers;

	public GameObject receptor;
	public bool arrancarSolo;
	public bool detenerse; 

	bool funcionando = false;
	bool fin;

	// Start is called before the first frame update
	void Start()
	{
		// Needs at least one sprite, since the first renderer is made visible below.
		renderers = new List<SpriteRenderer>();
		foreach (Sprite s in imagenes)
		{
			SpriteRenderer createdSR = new GameObject
			{
				transform =
				{
					position = transform.position,
					rotation = Quaternion.identity,
					localScale = new Vector3(1.0f/0.6f,1.666666f,1),
					parent = this.transform
				}
			}.AddComponent<SpriteRenderer>();
			createdSR.sprite = s;
			// All images start fully transparent.
			createdSR.color = new Color(createdSR.color.r, createdSR.color.g, createdSR.color.b, 0);
			renderers.Add(createdSR);
		}

		renderers[0].color = new Color(renderers[0].color.r, renderers[0].color.g, renderers[0].color.b, 1);

		if (arrancarSolo)
			activar();
	}

	public void activar()
	{
		funcionando = true;
		fin = false;
		inicio = Time.time;
	}

	// Update is called once per frame
	void Update()
	{
		// Checked before the funcionando test, so the last image stays visible even after the
		// slideshow stops.
		if(Mathf.FloorToInt((Time.time - inicio) / tiempoEntreImagenes) >= renderers.Count -1 && detenerse)
			renderers[renderers.Count - 1].color = new Color(renderers[renderers.Count-1].color.r, renderers[renderers.Count - 1].color.g, renderers[renderers.Count - 1].color.b, 1);
		if (!funcionando)
			return;
		// Ends after every slot plus half the fade width; fin makes FinAnimacion get sent only
		// once.
		if(Time.time - inicio > renderers.Count * tiempoEntreImagenes + desfase/2 && !detenerse)
		{
			if(!fin)
			{
				fin = true;
				receptor.SendMessage("FinAnimacion");
				funcionando = false;
				gameObject.SetActive(false);
			}
			return;
		}
		int id = 0;
		foreach (SpriteRenderer r in renderers)
		{
			float distanciaAlTiempoOptimo = Mathf.Abs(Time.time - inicio - tiempoEntreImagenes * id - tiempoEntreImagenes / 2.0f);
			// Example with tiempoEntreImagenes 2 and desfase 0.5: full alpha within 0.75 of the
			// centre, fading until 1.25.
			float tiempoSinFade = tiempoEntreImagenes / 2.0f - desfase / 2.0f;
			float tiempoDeFade = tiempoEntreImagenes / 2.0f + desfase / 2.0f;

			float alphaTarget = 0;
			// The first image stays fully shown through its whole first slot, and with detenerse
			// the last image stays shown through its slot.
			if (distanciaAlTiempoOptimo < tiempoSinFade || (Mathf.FloorToInt((Time.time - inicio) / tiempoEntreImagenes) == 0 && id == 0)|| (Mathf.FloorToInt((Time.time - inicio) / tiempoEntreImagenes) == renderers.Count-1 && id == renderers.Count-1 && detenerse))
			{
				alphaTarget = 1;
			}
			else if (distanciaAlTiempoOptimo < tiempoDeFade)
			{
				float tiempoEnFade = distanciaAlTiempoOptimo - tiempoSinFade;
				// Linear fade scaled by 1.666666; at time 1.9 in the example, image 0 gets (1 −
				// 0.15/0.5) × 1.666666 ≈ 1.17.
				alphaTarget = (1 - tiempoEnFade / (tiempoDeFade - tiempoSinFade)) * 1.666666f;
			}
			if (Mathf.FloorToInt((Time.time - inicio) / tiempoEntreImagenes) >= renderers.Count - 1 && id == renderers.Count - 1 && detenerse)
				alphaTarget = 1;
			r.color = new Color(r.color.r, r.color.g, r.color.b, alphaTarget);
			id++;
		}
	}
}

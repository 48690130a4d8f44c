/*
 * Enables every Button under this object once FinAnimacion arrives.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActivarBotones : MonoBehaviour
{
	public void FinAnimacion()
	{
		Button[] buttons = GetComponentsInChildren<Button>();
		foreach (Button b in buttons)
		{
			b.enabled = true;
		}
	}
}

/*
 * Shows how many frames ran in each second of accumulated Time.deltaTime.
 */
using UnityEngine;

public class UIFPS : MonoBehaviour
{
	public UILabel labelFPS;

	private float timer;
	private int count;

	void Update()
	{
		timer += Time.deltaTime;
		count++;
		if (timer >= 1)
		{
			labelFPS.text = "FPS: " + count;
			// Subtracting one keeps the overshoot for the next second.
			timer--;
			count = 0;
		}
	}
}

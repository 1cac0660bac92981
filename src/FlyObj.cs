/*
 * Holds a label for floating text; the object destroys itself five seconds after Start.
 */
using UnityEngine;

public class FlyObj : MonoBehaviour
{
	public UILabel label1;

	void Start()
	{
		Destroy(gameObject, 5);
	}
}

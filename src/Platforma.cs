/*
 * Platform that on Start clamps random to 1 through 100. At each direct child carrying BonusSpawn,
 * it clones the GameBonus from "Bonuses/" plus bonusName with a random-percent chance, so 30 gives
 * 0.3 per spawn point.
 */
using UnityEngine;

public class Platforma : MonoBehaviour
{
	public bool landed;
	public int random;
	public int bonusValue;
	public string bonusName;

	void Start()
	{
		if (random <= 0)
		{
			random = 1;
		}
		if (random >= 101)
		{
			random = 100;
		}

		foreach (Transform child in transform)
		{
			if (child.GetComponent<BonusSpawn>() != null)
			{
				if (Random.Range(0.0f, 1.0f) < random / 100.0f)
				{
					Lib.AddObject(Resources.Load<GameBonus>("Bonuses/" + bonusName), child);
				}
			}
		}
	}
}

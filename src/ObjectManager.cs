/*
 * Builds a row of platform clones under this transform from a cursor (curPosX, curPosY). Each
 * clone is placed at the cursor, which then moves right by the clone's "Mesh" child X scale plus a
 * random gap, and up or down by a random step. GameRepeat rebuilds the row from scratch, and each
 * PlayerLanded adds one platform and widens the gaps.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectManager : MonoBehaviour
{
	public List<Platforma> platforms;
	
	private Player player;
	private List<Platforma> objs;
	
	public float offX = 100;
	public float offY = 50;
	
	public float curPosX = 600;
	public float curPosY = 200;
	
	void Start()
	{
		objs = new List<Platforma>();

		player = FindObjectOfType<Player>();

		GameDispatcher.Add(GameEventName.PlayerLanded, PlayerLanded);
		GameDispatcher.Add(GameEventName.GameRepeat, GameRepeat);
	}
	
	void GameRepeat()
	{
		objs.Clear();
		Lib.RemoveObjects(transform);

		curPosX = 0;
		curPosY = 0;
		offX = 50;
		offY = 50;

		AddPlatform(0);

		for (int i = 0; i < 5; i++)
		{
			// The int range excludes its max, so picks run from index 1 to the last; index 0 is
			// only for the start platform.
			AddPlatform(Random.Range(1, platforms.Count));
		}
		
		player.transform.localRotation = Quaternion.identity;
		player.transform.localPosition = new Vector3(100, 20);
	}

	void PlayerLanded()
	{
		AddPlatform(Random.Range(1, platforms.Count));
		
		offX += 10;
		offY += 5;
		
		if (objs.Count > 10)
		{
			// Trimming only drops the list entry; the platform object stays until RemoveObjects
			// runs on GameRepeat.
			objs.RemoveAt(0);
		}
	}

	void AddPlatform(int index)
	{
		Platforma obj = Lib.AddObject(platforms[index], transform);
		obj.transform.localPosition = new Vector3(curPosX, curPosY, 0);

		// The X gap falls between half and one and a half times offX, e.g. 25 to 75 when offX is
		// 50.
		float offsetX = offX + Random.Range(-offX / 2, offX / 2);
		float offsetY = Random.Range(-offY, offY);

		curPosX += obj.transform.FindChild("Mesh").localScale.x + offsetX;
		curPosY += offsetY;

		objs.Add(obj);
	}
}

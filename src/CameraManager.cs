/*
 * Eases parallax layers each frame toward their entries in targetPositions. CameraSetTarget makes
 * the last target the given transform's position and shifts each earlier target left by a step
 * that doubles per layer. A layer whose local x falls below -1024 jumps right by 1024 together
 * with its target. Awake turns the cameras off and GameRepeat turns them back on.
 */
using UnityEngine;
using System.Collections.Generic;

public class CameraManager : MonoBehaviour
{
	public List<Camera> cams;
	public List<Transform> layers;
	public List<Vector3> targetPositions;

	void Awake()
	{
		foreach (var item in cams)
		{
			item.enabled = false;
		}
		for (int i = 0; i < targetPositions.Count; i++)
		{
			targetPositions[i] = layers[i].position;
		}
		
		GameDispatcher.Add(GameEventName.CameraSetTarget, CameraSetTarget);
		GameDispatcher.Add(GameEventName.GameRepeat, GameRepeat);
	}
	

	void CameraSetTarget(params object[] args)
	{
		Transform target = (Transform)args[0];

		// The base step is half the gap divided by the count. For example, 3 targets and a 30-unit
		// gap give 5, so the first two layers move 5 and 10.
		float distance = Vector3.Distance(targetPositions[targetPositions.Count - 1], target.position) / targetPositions.Count * 0.5f;
		for (int i = 0; i < targetPositions.Count - 1; i++)
		{
			Vector3 targetPos = targetPositions[i];
			targetPos.x -= distance;
			targetPositions[i] = targetPos;
			distance += distance;
		}
		
		targetPositions[targetPositions.Count - 1] = target.position;
	}

	void GameRepeat()
	{
		foreach (var item in cams)
		{
			item.enabled = true;
		}
		layers[layers.Count - 1].localPosition = Vector3.zero;
		targetPositions[targetPositions.Count - 1] = layers[layers.Count - 1].localPosition;
	}
	
	void Update()
	{
		for (int i = 0; i < layers.Count; i++)
		{
			layers[i].position = Vector3.Lerp(layers[i].position, targetPositions[i], Time.deltaTime * 2);

			if (layers[i].localPosition.x < -1024)
			{
				// The target is shifted by the same 1024 as the layer, so the distance still left
				// to ease is unchanged.
				Vector3 currentPosition = layers[i].localPosition;
				layers[i].position = targetPositions[i];
				Vector3 pos = layers[i].localPosition;
				pos.x += 1024;
				layers[i].localPosition = pos;
				targetPositions[i] = layers[i].position;
				currentPosition.x += 1024;
				layers[i].localPosition = currentPosition;
			}
		}
	}
}

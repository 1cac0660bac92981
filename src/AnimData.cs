/*
 * Serializable settings for one sprite animation: its name, resource folder, frame rate and wrap
 * mode.
 */
using UnityEngine;

[System.Serializable]
public class AnimData
{
	public string animName;
	public string animPath;
	public float speed = 10f;
	public WrapMode wrapMode = WrapMode.Loop;
}

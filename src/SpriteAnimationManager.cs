/*
 * Switches between SpriteAnimations by animData.animName. Play stops them all, then starts the
 * first match, so an unknown name leaves all stopped; Stop stops only the first match.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpriteAnimationManager : MonoBehaviour
{
	public List<SpriteAnimation> animations;

	public void Play(string animName)
	{
		foreach (var item in animations)
		{
			item.Stop();
		}
		
		foreach (var item in animations)
		{
			if (item.animData.animName == animName)
			{
				item.Play();
				break;
			}
		}
	}

	public void Stop(string animName)
	{
		foreach (var item in animations)
		{
			if (item.animData.animName == animName)
			{
				item.Stop();
				break;
			}
		}
	}
}

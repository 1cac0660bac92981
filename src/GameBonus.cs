/*
 * Pickup that, when a "Player"-tagged collider enters its trigger, hides its mesh, starts its
 * particle emitter, destroys itself after 2 seconds and raises BonusGet and SoundPlay.
 */
using UnityEngine;

public class GameBonus : MonoBehaviour
{
	public GameObject mesh;
	public ParticleEmitter emitter;
	public int bonusValue = 2;
	public string soundBonusGet;

	void OnTriggerEnter2D(Collider2D collider)
	{
		if (collider.gameObject.CompareTag("Player"))
		{
			mesh.SetActive(false);
			emitter.emit = true;

			Destroy(gameObject, 2);
  			
			GameDispatcher.GameEvent(GameEventName.BonusGet, this);
			GameDispatcher.GameEvent(GameEventName.SoundPlay, soundBonusGet);
		}
	}
}

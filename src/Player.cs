/*
 * Reads taps and landings for the player. Holding the button charges force into the scale of fire,
 * and releasing launches through the rigidbody and plays "fly". Landing on a "Platforma"-tagged
 * collider stops flying, plays "idle", moves the camera, requests the next platform and pays the
 * platform's bonus the first time. Drifting more than 10 units from lastPosition, which both
 * release and landing reset, sets die and raises GameOverShow.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
	public SpriteAnimationManager anim;
	public Rigidbody2D rigid;
	public Transform fire;

	public bool fly;
	public bool die;
	
	public string soundJetStart;
	public string soundJetFly;
	public string soundLanded;

	public int score;
	public int scoreMax;

	private float pathScale = 0.2f;
	private Vector3 lastPosition;
	private float speed = 2f;
	private float force;
	private float offX = 14;
	private float offY = 56;

	void Start()
	{
		lastPosition = transform.position;
	}

	void Update()
	{
		if (die)
		{
			// While die is set, the player is parked far below every frame and takes no taps.
			transform.localPosition = new Vector3(0, -10000, 0);
			return;
		}
		// Presses over NGUI widgets are ignored, so they do not charge a jump.
		if (UICamera.isOverUI)
		{
			return;
		}
		if (Input.GetMouseButtonDown(0) && !fly)
		{
			die = false;
			GameDispatcher.GameEvent(GameEventName.SoundPlay, soundJetStart);
		}
		if (Input.GetMouseButton(0) && !fly)
		{
			// Force grows 2 per second and caps at 4 after 2 seconds; a release at 0.5 or less,
			// from holding 0.25 s or less, does not launch.
			force += Time.deltaTime * speed;
			if (force > 4)
			{
				force = 4;
			}
			fire.gameObject.SetActive(true);
			fire.localScale = new Vector3(1, force, 1);
		}
		if (Input.GetMouseButtonUp(0) && !fly)
		{
			if (force > 0.5f)
			{
				fly = true;
				// For example, force 2 pushes (28, 112).
				rigid.AddForce(new Vector2(offX * force, offY * force));
				anim.Play("fly");
				GameDispatcher.GameEvent(GameEventName.SoundPlay, soundJetFly);
			}

			force = 0;
			fire.gameObject.SetActive(false);
			
			lastPosition = transform.position;

			GameDispatcher.GameEvent(GameEventName.SoundStop, soundJetStart);
		}

		// The die guard raises GameOverShow once; from then on Update returns early until die is
		// cleared, as Game.GameRepeat does.
		if (Vector3.Distance(lastPosition, transform.position) > 10 && !die)
		{
			die = true;
			GameDispatcher.GameEvent(GameEventName.GameOverShow);
			fly = false;
		}
		if (fly)
		{
			transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.identity, Time.deltaTime * 5);
		}
	}

	void OnCollisionEnter2D(Collision2D collider)
	{
		if (collider.gameObject.CompareTag("Platforma"))
		{
			fly = false;
			anim.Play("idle");
			lastPosition = transform.position;
			GameDispatcher.GameEvent(GameEventName.CameraSetTarget, transform);
			GameDispatcher.GameEvent(GameEventName.PlayerLanded);
			GameDispatcher.GameEvent(GameEventName.SoundPlay, soundLanded);

			// The hit collider must sit on a direct child of the Platforma object.
			Platforma platform = collider.transform.parent.GetComponent<Platforma>();
			if (!platform.landed)
			{
				platform.landed = true;
				if (platform.bonusValue > 0)
				{
					GameDispatcher.GameEvent(GameEventName.FlyText, transform.position, "+" + platform.bonusValue, Color.white);
					GameDispatcher.GameEvent(GameEventName.PlayerScoreAdd, platform.bonusValue);
				}
			}

			GameDispatcher.GameEvent(GameEventName.SoundStop, soundJetFly);
		}
	}
}

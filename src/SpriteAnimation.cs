/*
 * Flipbook animation on a mesh. Start copies the renderer's material and loads every Texture2D
 * under animData.animPath. Play puts the copy on the renderer, and while play is set, Update swaps
 * its mainTexture at animData.speed frames per second, looping.
 */
using UnityEngine;

public class SpriteAnimation : MonoBehaviour
{
	public MeshRenderer mesh;
	public AnimData animData;
	public Texture2D[] textures;
	
	public bool playOnAwake;
	public bool play;
	
	public float timer;
	public int index;
	
	private Material mat;

	void Start()
	{
		mat = new Material(mesh.material);
		textures = Resources.LoadAll<Texture2D>(animData.animPath);

		if (playOnAwake)
		{
			Play();
		}
	}
	
	public void Play()
	{
		mesh.material = mat;
		play = true;
	}
	
	public void Stop()
	{
		play = false;
	}

	void Update()
	{
		if (mat == null)
		{
			return;
		}

		if (play)
		{
			timer -= Time.deltaTime;
			if (timer < 0)
			{
				// Adding the period instead of resetting keeps leftover time; speed 10 gives 0.1 s
				// per frame, still at most one frame per Update.
				timer += 1.0f / animData.speed;
				
				mat.mainTexture = textures[index];
				
				index++;
				if (index >= textures.Length)
				{
					index = 0;
				}
			}
		}
	}
}

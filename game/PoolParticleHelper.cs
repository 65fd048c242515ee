/*
 * Restarts or halts a particle system so a pooled object can be reused. Play rewinds and clears it
 * before playing. Stop and OnDisable both rewind, clear and hide the renderer, so a reused object
 * starts with no leftover particles.
 */
using UnityEngine;

public class PoolParticleHelper : MonoBehaviour {

	private ParticleSystem system;
	private Renderer renderer;
	
	void Awake()
	{
		system = GetComponent<ParticleSystem>();
		renderer = system.GetComponent<Renderer>();
	}

	public void  Play()
	{
		if (renderer != null)
			renderer.enabled = true;

		system.time = 0;
		system.Clear(true);	
		system.Play(true);
    }
	
	public void  Stop()
	{
		system.Stop();
		system.time = 0;
		system.Clear(true);
		if (renderer != null)
			renderer.enabled = false;
    }

	public void  OnDisable()
	{
		system.Stop();
		system.time = 0;
		system.Clear(true);
		if (renderer != null)
			renderer.enabled = false;
    }
}

/*
 * Runs a drifting, fading sun-ray particle effect; Initialize must run first, since every other
 * method does nothing while particle is null. SwitchOn resets the tint and starts two coroutines
 * that share the color field. waitToOff moves the object, then lowers color.a until the effect
 * switches itself off. controlAlpha applies color each frame and dims it near the bottom of the
 * camera view.
 */
using UnityEngine;

public class FXSunRay : FX {
	private ParticleSystem particle;
	private Renderer rend;
	public float minLifeTime = 100;
	public float maxLifeTime = 100;
	public float MoveRadius = 2;
	private Color color;

	public override void Initialize () {
		particle = GetComponentInChildren<ParticleSystem>();
		if (particle != null) {
			ParticleSystem.EmissionModule emitter = particle.emission;
			emitter.enabled = true;
			rend = particle.GetComponent<Renderer>();
			color = rend.material.GetColor("_TintColor");
		}
	}

	public override void SwitchOn () {
		base.SwitchOn();
		if (particle != null) {
			rend.enabled = true;
			// Stops any earlier runs by name so repeated SwitchOn calls don't stack duplicate
			// coroutines.
			StopCoroutine("waitToOff");
			StopCoroutine("controlAlpha");
			resetRayColor();
			ParticleSystem.EmissionModule emitter = particle.emission;
			emitter.enabled = true;
			particle.Play();
			StartCoroutine("waitToOff");
			StartCoroutine("controlAlpha");
		}
	}

	public override void SwitchOff () {
		base.SwitchOff();
		if (particle != null) {
			particle.Stop();
			resetRayColor();
			rend.enabled = false;
		}
	}

	System.Collections.IEnumerator controlAlpha () {
		while (particle.isPlaying){
			yield return null;
			Vector3 v = Camera.main.WorldToViewportPoint (transform.position);
			if (v.y > 0.2f){
				rend.material.SetColor("_TintColor",color);
			} else {
				// Below 20% of viewport height, alpha scales linearly, e.g. v.y = 0.1 halves it.
				float alpha_f = v.y/0.2f;
				Color c = color;
				c.a *= alpha_f;
				rend.material.SetColor("_TintColor",c);
			}
		}
	}

	void resetRayColor () {
		color = new Color(0.5f,0.5f,0.5f,0.5f);
		rend.material.SetColor("_TintColor",color);
	}

	System.Collections.IEnumerator waitToOff () {
		float t = UnityEngine.Random.Range (minLifeTime, maxLifeTime);
		Vector3 v = UnityEngine.Random.insideUnitCircle;
		v.z = 0;
		float dist = UnityEngine.Random.Range (0, MoveRadius);
		// Spreads a random distance over the lifetime, e.g. 2 units over 100 s gives 0.02 units
		// per second.
		float speed = dist/t;
		while (t > 0) {
			transform.position += v * speed * Time.deltaTime;
			t -= Time.deltaTime;
			yield return null;
		}
		float alpha = rend.material.GetColor ("_TintColor").a;
		color.a = alpha;
		float trailTime = 60;
		while (trailTime > 0) {
			yield return null;
			transform.position += v * speed * Time.deltaTime;
			trailTime -= Time.deltaTime;
			// Fades 0.5 per second, so an alpha of 0.5 hits zero after about one second, long
			// before trailTime ends.
			alpha -= Time.deltaTime/2;
			color.a = alpha;
			if (alpha <= 0) {
				StopCoroutine("controlAlpha");
				SwitchOff();
				break;
			}
		}
	}
}

/*
 * Each physics step moves every particle of the legacy ParticleEmitter a fraction speed *
 * deltaTime toward the object named Convergence. The array is written back so the moves apply.
 */
using UnityEngine;

public class ParticleConvergence : MonoBehaviour {
	public Transform target;
	public float speed = 1f;
	void Start() {
		target =GameObject.Find("Convergence").transform;
	}
	
	void FixedUpdate() {
		
		Vector3 v3Target = new Vector3(target.position.x,target.position.y,target.position.z);
		
		Particle[] particles =GetComponent<ParticleEmitter>().particles;
		
		for(int i=0;i<particles.Length;i++){
			
			particles[i].position =Vector3.Lerp(particles[i].position,v3Target, Time.deltaTime*speed);
		}
		
		GetComponent<ParticleEmitter>().particles = particles;
	}
}

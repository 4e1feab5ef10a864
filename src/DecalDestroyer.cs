/*
 * Destroys its own object lifeTime seconds after Start; WaitForSeconds uses scaled time, so
 * pausing delays it.
 */
using UnityEngine;
using System.Collections;

public class DecalDestroyer : MonoBehaviour {

	public float lifeTime = 5;

	IEnumerator Start() {
		yield return new WaitForSeconds(lifeTime);
		Destroy(this.gameObject);
	}
}

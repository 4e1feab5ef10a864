/*
 * Every frame, shows the one shop effect that matches MotoState.state_moto (1 to 6) and hides the
 * other five, clearing their particles first. The value comes from a shared static, so whatever
 * sets it switches the effect on the next Update. Values outside 1 to 6 change nothing and leave
 * the last effect shown.
 */
using UnityEngine;

public class EfControlShop : MonoBehaviour {

	/// <summary>
	/// Each of ef1 to ef6 must be assigned and carry a ParticleSystem, or the GetComponent calls
	/// below throw; efN belongs to state N.
	/// </summary>
	public GameObject ef1;
	public GameObject ef2;
	public GameObject ef3;
	public GameObject ef4;
	public GameObject ef5;
	public GameObject ef6;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The blocks are separate ifs, but at most one matches. Each runs again every frame, even
		// when the state has not changed.
		if (MotoState.state_moto == 1) {
			ef1.SetActive(true);
			// Clear discards particles already emitted before an effect is hidden. The chosen
			// effect is never cleared, so its running particles stay.
			ef2.GetComponent<ParticleSystem>().Clear();
			ef3.GetComponent<ParticleSystem>().Clear();
			ef4.GetComponent<ParticleSystem>().Clear();
			ef5.GetComponent<ParticleSystem>().Clear();
			ef6.GetComponent<ParticleSystem>().Clear();
			ef2.SetActive(false);
			ef3.SetActive(false);
			ef4.SetActive(false);
			ef5.SetActive(false);
			ef6.SetActive(false);
		}
		if (MotoState.state_moto == 2) {
			ef1.GetComponent<ParticleSystem>().Clear();
			ef3.GetComponent<ParticleSystem>().Clear();
			ef4.GetComponent<ParticleSystem>().Clear();
			ef5.GetComponent<ParticleSystem>().Clear();
			ef6.GetComponent<ParticleSystem>().Clear();
			ef1.SetActive(false);
			ef2.SetActive(true);
			ef3.SetActive(false);
			ef4.SetActive(false);
			ef5.SetActive(false);
			ef6.SetActive(false);
		}
		if (MotoState.state_moto == 3) {
			ef2.GetComponent<ParticleSystem>().Clear();
			ef1.GetComponent<ParticleSystem>().Clear();
			ef4.GetComponent<ParticleSystem>().Clear();
			ef5.GetComponent<ParticleSystem>().Clear();
			ef6.GetComponent<ParticleSystem>().Clear();
			ef1.SetActive(false);
			ef2.SetActive(false);
			ef3.SetActive(true);
			ef4.SetActive(false);
			ef5.SetActive(false);
			ef6.SetActive(false);
		}
		if (MotoState.state_moto == 4) {
			ef2.GetComponent<ParticleSystem>().Clear();
			ef3.GetComponent<ParticleSystem>().Clear();
			ef1.GetComponent<ParticleSystem>().Clear();
			ef5.GetComponent<ParticleSystem>().Clear();
			ef6.GetComponent<ParticleSystem>().Clear();
			ef1.SetActive(false);
			ef2.SetActive(false);
			ef3.SetActive(false);
			ef4.SetActive(true);
			ef5.SetActive(false);
			ef6.SetActive(false);
		}
		if (MotoState.state_moto == 5) {
			ef2.GetComponent<ParticleSystem>().Clear();
			ef3.GetComponent<ParticleSystem>().Clear();
			ef4.GetComponent<ParticleSystem>().Clear();
			ef1.GetComponent<ParticleSystem>().Clear();
			ef6.GetComponent<ParticleSystem>().Clear();
			ef1.SetActive(false);
			ef2.SetActive(false);
			ef3.SetActive(false);
			ef4.SetActive(false);
			// SetActive runs in a different order here, but the result matches the other blocks:
			// only ef5 ends active.
			ef6.SetActive(false);
			ef5.SetActive(true);
		}
		if (MotoState.state_moto == 6) {
			ef2.GetComponent<ParticleSystem>().Clear();
			ef3.GetComponent<ParticleSystem>().Clear();
			ef4.GetComponent<ParticleSystem>().Clear();
			ef1.GetComponent<ParticleSystem>().Clear();
			ef5.GetComponent<ParticleSystem>().Clear();
			ef1.SetActive(false);
			ef2.SetActive(false);
			ef3.SetActive(false);
			ef4.SetActive(false);
			ef6.SetActive(true);
			ef5.SetActive(false);
		}
    }
}

/*
 * Each frame sets the "hp" sprite's fill amount to the Motorcycle's hp divided by c_hp, so that
 * ratio drives the health bar's fill.
 */
using UnityEngine;

public class HPBot : MonoBehaviour {
    GameObject moto;
    dfSprite hp;
    float percent = 1;
	// Use this for initialization
    void Start()
    {
        moto = GameObject.Find("Motorcycle");
        hp = GameObject.Find("hp").GetComponent<dfSprite>();
    }
	// Update is called once per frame
	void Update () {
        percent = moto.GetComponent<BikeControler>().hp/moto.GetComponent<BikeControler>().c_hp;
        hp.FillAmount = percent;
	}

}

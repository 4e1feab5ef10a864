/*
 * A plain object that moves a coin icon in 480-wide screen space from the bike's mapped x at y 435
 * toward (160, 90) over 0.7 s, shrinking until GetState returns 2.
 */
using UnityEngine;

public class CoinObject : Object {
	public float x, y;
	public float scale = 1;
	GameObject moto;
	Vector2 velocity;
	int state = 1; //1 coin, 2:die
	
	public CoinObject(){
		moto = GameObject.Find ("Motorcycle");
		// A bike x of 72.25 maps to 240.
		x = ((moto.GetComponent ("Transform") as Transform).transform.position.x - 61.5f) /
			21.5f * 480f +
			(72.25f - (moto.GetComponent ("Transform") as Transform).transform.position.x) /
			100f * 480f;
		y = 435;

		velocity = new Vector2 (160 - x, 90 - y);
	}
	
	public void Update(float deltaTime){
		if (state == 1) {
			x += velocity.x * deltaTime/0.7f; y += velocity.y * deltaTime/0.7f;
			scale -= deltaTime;
			if(y <= 90) {
				state = 2;
			}
		}
	}
	public int GetState() {
				return state;
	}
}

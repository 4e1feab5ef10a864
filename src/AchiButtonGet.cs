/*
 * Handles the claim button on an achievement row. It plays a click, spawns the firework prefab,
 * flags the parent AchievementScrip and starts its AddAchi coroutine with the button's
 * panel-relative position.
 */
using UnityEngine;

public class AchiButtonGet : MonoBehaviour {
	public GameObject firework;
	Vector2 toado;
		// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void OnClick (dfControl control, dfMouseEventArgs mouseEvent)
	{
		GameObject.Find("UI Camera").GetComponent<SoundClick>().play_click();
		// Adds the button's offset to its parent panel's offset, with 35 more on y.
		toado = new Vector2(gameObject.GetComponent<dfButton>().RelativePosition.x + transform.parent.GetComponent<dfPanel>().RelativePosition.x,gameObject.GetComponent<dfButton>().RelativePosition.y + transform.parent.GetComponent<dfPanel>().RelativePosition.y + 35);
		Debug.Log(toado);
		Instantiate(firework,firework.transform.position,firework.transform.rotation);
		// getAchi is set before AddAchi starts, so the coroutine sees the claim already flagged.
		transform.parent.GetComponent<AchievementScrip>().getAchi = true;
		StartCoroutine(transform.parent.GetComponent<AchievementScrip>().AddAchi(toado));
	}
}

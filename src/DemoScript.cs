/*
 * Sets up Facebook logging at start and logs one named event when loginFacebook runs.
 */
using UnityEngine;

public class DemoScript : MonoBehaviour
{

	void Start ()
	{
		FbLogger.Instance().IniFacebook();
	}

	public void loginFacebook() {
		FbLogger.Instance().LogEvent("snappper");
	}
}

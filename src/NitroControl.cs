/*
 * Deactivates this pickup once the "Motorcycle" object is more than 30 units ahead of it along z,
 * except after game over.
 */
using UnityEngine;

public class NitroControl : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (GameOverScrip.state != GameOverScrip.GAME_OVER)
        {
            if (GameObject.Find("Motorcycle").transform.position.z - transform.position.z > 30f)
            {
                gameObject.SetActive(false);
            }
        }

    }
}

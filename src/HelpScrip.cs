/*
 * Sets up the first-play tutorial. When checkFirstPlay is set, Start hides thongbao and enemy;
 * otherwise it hides bantay, guide, taxiGuide and nghieng. While the taptoPlay overlay is active,
 * Update keeps every enemy hidden. Once tapToPlay hides the overlay, Update turns three enemies
 * back on.
 */
using UnityEngine;

public class HelpScrip : MonoBehaviour {
    public GameObject bantay;
	public GameObject guide;
    public GameObject taxiGuide;
	public GameObject thongbao;
	public GameObject enemy;
    public GameObject enemy1;
    public GameObject enemy2;
    public GameObject enemy3;
    public GameObject enemy4;
    public GameObject nghieng;
    public GameObject taptoPlay;
    // Use this for initialization
    void Start () {
        if (MotoState.checkFirstPlay)
        {
            thongbao.SetActive(false);
            enemy.SetActive(false);
        }
        else
        {
            bantay.SetActive(false);
            guide.SetActive(false);
            taxiGuide.SetActive(false);
            nghieng.SetActive(false);
        }
	}
	
	// Update is called once per frame
	void Update () {
        if (taptoPlay.activeSelf)
        {
            thongbao.SetActive(false);
            enemy.SetActive(false);
            enemy1.SetActive(false);
            enemy2.SetActive(false);
            enemy3.SetActive(false);
            enemy4.SetActive(false);
        } if(!taptoPlay.activeSelf)
        {
            enemy2.SetActive(true);
            enemy3.SetActive(true);
            enemy4.SetActive(true);
        }
	}
    public void tapToPlay()
    {
        taptoPlay.SetActive(false);
    }
}

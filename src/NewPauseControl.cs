/*
 * Pause-screen button handlers. Each one plays the click sound on the "Camera" object. It then
 * either sets the PauseScrip state on "PauseControl" to switch panels, or restores Time.timeScale
 * and fades to another scene. Resume and Restart also request an ad placement first.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewPauseControl : MonoBehaviour
{
    public Image pause;
    public Image menu;

    void Start()
    {

    }



    void Update()
    {
      
    }

    private void ResumeBut()
    {
        Monotization.LoadAds(PlacementTypes.mid);
        Debug.Log("Load Ad");
        GameObject.Find("Camera").GetComponent<SoundClick>().play_click();
        BikeControler.check_ad_banner = false;
        // The pause key sets timeScale to 0, so resuming must restore it to 1 together with pause
        // state 0.
        Time.timeScale = 1f;
        GameObject.Find("PauseControl").GetComponent<PauseScrip>().state = 0;
    }

    public void rateus()
    {
        FbLogger.RateUS();
    }

    private void MenuBut()
    {
        GameObject.Find("Camera").GetComponent<SoundClick>().play_click();
        // State 2 is reached only from here; from it YesBut fades to the Menu scene and NoBut
        // returns to state 1.
        GameObject.Find("PauseControl").GetComponent<PauseScrip>().state = 2;
    }

    public void RestartBut()
    {
        Monotization.LoadAds(PlacementTypes.end);
        GameObject.Find("Camera").GetComponent<SoundClick>().play_click();
        // timeScale is reset before fading out of a paused game into a fresh gameplay scene.
        Time.timeScale = 1f;
        AutoFade.LoadLevel("gameplay", 0.5f, 0.5f, Color.black);
        LoadInfo.SaveInfo(4);

    }

    private void YesBut()
    {
        GameObject.Find("Camera").GetComponent<SoundClick>().play_click();
        Time.timeScale = 1f;
        AutoFade.LoadLevel("Menu", 0.5f, 0.5f, Color.black);
        // Both ways out of gameplay save with the same argument 4.
        LoadInfo.SaveInfo(4);
    }

    private void NoBut()
    {
        GameObject.Find("Camera").GetComponent<SoundClick>().play_click();
        GameObject.Find("PauseControl").GetComponent<PauseScrip>().state = 1;
    }

    public void MainMenuBut()
    {
        GameObject.Find("Camera").GetComponent<SoundClick>().play_click();
        AutoFade.LoadLevel("Menu", 0.5f, 0.5f, Color.black);
    }
}

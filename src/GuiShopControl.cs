/*
 * Runs the bike-selection screen with GUITexture buttons that are hit-tested in OnGUI. Pressing
 * dims a button, dragging dims only the button under the pointer, and releasing restores the
 * button and acts on it. A release either loads another scene through AutoFade or cycles
 * MotoState.state_moto through 1, 2 and 3, activating the new bike off-centre and hiding the old
 * one. check_back_next records the last direction, and Update then slides the active bike toward x
 * = 0 each frame.
 */
using UnityEngine;

public class GuiShopControl : MonoBehaviour {
    public GUITexture bt_back;
    public GUITexture bt_next;
    public GUITexture bt_achievement;
    public GUITexture bt_nextmoto;
    public GUITexture bt_backmoto;
    /// <summary>
    /// Stays 0 until a bike arrow is released. It becomes 1 after the back arrow, where the bike
    /// enters from the right and moves left, and 2 after the next arrow, where it enters from the
    /// left and moves right.
    /// </summary>
    int check_back_next = 0;
    public GameObject moto1;
    public GameObject moto2;
    public GameObject moto3;
    void Awake()
    {
        // Fixes the screen at the 480x800 size that the GUI matrix and the hit tests below assume.
        Screen.SetResolution(480, 800, true);
    }
	
    void OnGUI()
    {
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / 480f, Screen.height / 800f, 1f));

        // Scale the rest of the GUI's virtual pixels so that they fit the user's resolution.
        Vector2 temp = Event.current.mousePosition;
        // Event mouse y counts down from the top while GetScreenRect counts up from the bottom, so
        // y is mirrored against the 800-pixel height.
        temp.y = 800 - temp.y;
        if (Event.current.type == EventType.MouseDown)
        {
            
            if (bt_next.GetScreenRect().Contains(temp))
            {
                // Alpha 40 is the pressed look; alpha 128 on release or drag-off restores the
                // normal look.
                bt_next.color = new Color32(128, 128, 128, 40);
            }
            if (bt_back.GetScreenRect().Contains(temp))
            {
                bt_back.color = new Color32(128, 128, 128, 40);
            }
            if (bt_achievement.GetScreenRect().Contains(temp))
            {
                bt_achievement.color = new Color32(128, 128, 128, 40);
            }
            if (bt_nextmoto.GetScreenRect().Contains(temp))
            {
                bt_nextmoto.color = new Color32(128, 128, 128, 40);
            }
            if (bt_backmoto.GetScreenRect().Contains(temp))
            {
                bt_backmoto.color = new Color32(128, 128, 128, 40);
            }
            
        }
        else if (Event.current.type == EventType.MouseUp)
        {
            if (bt_next.GetScreenRect().Contains(temp))
            {
                bt_next.color = new Color32(128, 128, 128, 128);
                // Resets the shared game state before the gameplay scene loads.
                GameOverScrip.state = GameOverScrip.GAME_READY;
                
                AutoFade.LoadLevel("gameplay", 0.5f, 0.5f, Color.black);
            }
            if (bt_back.GetScreenRect().Contains(temp))
            {
                bt_back.color = new Color32(128, 128, 128, 128);
                AutoFade.LoadLevel("Menu", 0.5f, 0.5f, Color.black);
            }
            if (bt_achievement.GetScreenRect().Contains(temp))
            {
                bt_achievement.color = new Color32(128, 128, 128, 128);
                AutoFade.LoadLevel("Achievement", 0.5f, 0.5f, Color.black);
            }
            if (bt_backmoto.GetScreenRect().Contains(temp))
            {
                bt_backmoto.color = new Color32(128, 128, 128, 128);
                // The back arrow steps the bike 1 to 3 to 2 to 1. The new bike is placed at x = 5,
                // and Update moves it left.
                check_back_next = 1;
                if(MotoState.state_moto == 1)
                {
                    // For example, from bike 1 the state becomes 3 and moto3 starts at x = 5;
                    // Update then calls show_moto33 every frame.
                    MotoState.state_moto = 3;
                    moto3.SetActive(true);
                    moto1.SetActive(false);
                    moto3.transform.position = new Vector3(5,0,0);
                    
                }
                else if(MotoState.state_moto == 2)
                {
                    MotoState.state_moto = 1;
                    moto1.SetActive(true);
                    moto2.SetActive(false);
                    moto1.transform.position = new Vector3(5, 0, 0);
                }
                else if(MotoState.state_moto == 3)
                {
                    MotoState.state_moto = 2;
                    moto2.SetActive(true);
                    moto3.SetActive(false);
                    moto2.transform.position = new Vector3(5, 0, 0);
                }
                
            }
            if (bt_nextmoto.GetScreenRect().Contains(temp))
            {
                bt_nextmoto.color = new Color32(128, 128, 128, 128);
                // The next arrow steps the bike 1 to 2 to 3 to 1, placing the new bike at x = -5
                // so that Update moves it right.
                check_back_next = 2;
                if (MotoState.state_moto == 1)
                {
                    MotoState.state_moto = 2;
                    moto2.SetActive(true);
                    moto1.SetActive(false);
                    moto2.transform.position = new Vector3(-5, 0, 0);
                    
                }
                else if (MotoState.state_moto == 2)
                {
                    MotoState.state_moto = 3;
                    moto3.SetActive(true);
                    moto2.SetActive(false);
                    moto3.transform.position = new Vector3(-5, 0, 0);
                }
                else if (MotoState.state_moto == 3)
                {
                    MotoState.state_moto = 1;
                    moto1.SetActive(true);
                    moto3.SetActive(false);
                    moto1.transform.position = new Vector3(-5, 0, 0);
                }
                
            }
        }
        else if (Event.current.type == EventType.MouseDrag)
        {
            // While dragging, each button stays dimmed only while the pointer is over it, so
            // sliding off a button undoes its pressed look.
            if (bt_next.GetScreenRect().Contains(temp))
            {
                bt_next.color = new Color32(128, 128, 128, 40);
            }
            else
            {
                bt_next.color = new Color32(128, 128, 128, 128);
            }
            if (bt_back.GetScreenRect().Contains(temp))
            {
                bt_back.color = new Color32(128, 128, 128, 40);
            }
            else
            {
                bt_back.color = new Color32(128, 128, 128, 128);
            }
            if (bt_achievement.GetScreenRect().Contains(temp))
            {
                bt_achievement.color = new Color32(128, 128, 128, 40); 
            }else
            {
                bt_achievement.color = new Color32(128, 128, 128, 128); 
            }
            if (bt_backmoto.GetScreenRect().Contains(temp))
            {
                bt_backmoto.color = new Color32(128, 128, 128, 40);
            }
            else
            {
                bt_backmoto.color = new Color32(128, 128, 128, 128);
            }
            if (bt_nextmoto.GetScreenRect().Contains(temp))
            {
                bt_nextmoto.color = new Color32(128, 128, 128, 40);
            }
            else
            {
                bt_nextmoto.color = new Color32(128, 128, 128, 128);
            }
        }
    }
    void Update()
    {
        // Only the bike that matches state_moto is moved, because the previous bike was
        // deactivated on release.
        if(check_back_next ==1)
        {
            if (MotoState.state_moto == 1)
                show_moto11();
            if (MotoState.state_moto == 2)
                show_moto22();
            if (MotoState.state_moto == 3)
                show_moto33();
        }
        if (check_back_next == 2)
        {
            if (MotoState.state_moto == 1)
                show_moto1();
            if (MotoState.state_moto == 2)
                show_moto2();
            if (MotoState.state_moto == 3)
                show_moto3();
        }
    }
    /// <summary>
    /// Moves right at 10 units per second and stops after the first frame past 0. Starting from x =
    /// -5, the slide lasts about half a second and can end slightly right of 0.
    /// </summary>
    void show_moto1()
    {
        if(moto1.transform.position.x <= 0)
        {
            moto1.transform.position = new Vector3(moto1.transform.position.x + Time.deltaTime * 10, 0, 0);
        }
    }
    /// <summary>
    /// The same rightward slide as show_moto1, applied to moto2.
    /// </summary>
    void show_moto2()
    {
        if (moto2.transform.position.x <= 0)
        {
            moto2.transform.position = new Vector3(moto2.transform.position.x + Time.deltaTime * 10, 0, 0);
        }
    }
    /// <summary>
    /// The same rightward slide, applied to moto3.
    /// </summary>
    void show_moto3()
    {
        if (moto3.transform.position.x <= 0)
        {
            moto3.transform.position = new Vector3(moto3.transform.position.x + Time.deltaTime * 10, 0, 0);
        }
    }
    /// <summary>
    /// Mirror of show_moto1: moves left from x = 5 at 10 units per second until x drops below 0.
    /// </summary>
    void show_moto11()
    {
        if (moto1.transform.position.x >= 0)
        {
            moto1.transform.position = new Vector3(moto1.transform.position.x - Time.deltaTime * 10, 0, 0);
        }
    }
    /// <summary>
    /// The same leftward slide, applied to moto2.
    /// </summary>
    void show_moto22()
    {
        if (moto2.transform.position.x >= 0)
        {
            moto2.transform.position = new Vector3(moto2.transform.position.x - Time.deltaTime * 10, 0, 0);
        }
    }
    /// <summary>
    /// The same leftward slide, applied to moto3.
    /// </summary>
    void show_moto33()
    {
        if (moto3.transform.position.x >= 0)
        {
            moto3.transform.position = new Vector3(moto3.transform.position.x - Time.deltaTime * 10, 0, 0);
        }
    }
    
}

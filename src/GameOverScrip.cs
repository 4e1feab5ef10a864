/*
 * Builds the game-over screen. Start shows an ad every time and the rating panel every third time,
 * reads distance, coins and hits from the "Diem" and "CoinInfo" objects, and computes the final
 * score. Update then counts the shown score up to that value. OnGUI draws it with the best score,
 * distance and coins on a 480x800 virtual canvas.
 */
using UnityEngine;

public class GameOverScrip : MonoBehaviour {
	
	public static int GAME_READY=0;
	public static int GAME_PLAY=1;
	public static int GAME_OVER=2;
    public static int GAME_CATCH = 3;
	public static int GAME_GUIDe=4;
	public static int state;
    public Font myFont;
    public Texture2D khung;
    /// <summary>
    /// Static, so it keeps counting across scene loads; Start resets it to 0 when it reaches 3.
    /// </summary>
    public static int Counter;
    public static int score;
    public GameObject gui;
	int somet, coin,kill;
    public GameObject GameOver;
    public GameObject Rateus;
    private float scoreView=0;
    GUIStyle guiStyle;
    void OnGUI()
    {
        GUI.depth = 2;
        // Scales a 480x800 layout to the real screen, so the Rect coordinates below are virtual
        // pixels.
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / 480f, Screen.height / 800f, 1f));
        GameOver.SetActive(true);

        guiStyle.fontSize = 38;
        guiStyle.alignment = TextAnchor.MiddleCenter;
        guiStyle.normal.textColor = Color.yellow;
        GUI.Label(new Rect(225, 260, 10, 10), FormatString((int)scoreView), guiStyle);

        guiStyle.fontSize = 32;
        guiStyle.normal.textColor = new Color32(0, 255, 255, 255);
        GUI.Label(new Rect(225, 320, 10, 10), FormatString(MotoState.highScore), guiStyle);

        guiStyle.fontSize = 18;
        guiStyle.alignment = TextAnchor.MiddleLeft;
        GUI.Label(new Rect(250, 365, 10, 10), FormatString(somet) + "M", guiStyle);
        GUI.Label(new Rect(250, 425, 10, 10), FormatString(GameObject.Find("CoinInfo").GetComponent<CoinInfo>().coin), guiStyle);

    }
	
	void MyDraw(Texture2D image, float x, float y){
		GUI.DrawTexture ( new Rect(x-203,y-256,406,512),image);
	}

    // Use this for initialization
    void Start()
    {
        Counter++;
        Monotization.ShowAds();
        if(Counter==3)
        {      
            Rateus.SetActive(true);  
             Counter=0;
        }
      
        guiStyle = new GUIStyle();
        guiStyle.font = myFont;
        somet = GameObject.Find("Diem").GetComponent<Score>().score;
        coin = GameObject.Find("CoinInfo").GetComponent<CoinInfo>().coin;
        kill = GameObject.Find("CoinInfo").GetComponent<CoinInfo>().hit;
        // For example, distance 120, 3 coins and 1 hit give (120 + 300 + 100) * 50 = 26000.
        score = (GameObject.Find("Diem").GetComponent<Score>().score + 
            GameObject.Find("CoinInfo").GetComponent<CoinInfo>().coin*100 + 
            GameObject.Find("CoinInfo").GetComponent<CoinInfo>().hit*100)*50;
        gui.GetComponent<dfSprite>().RelativePosition = new Vector2(-480, 0);
    }
    
    // Update is called once per frame
    void Update()
    {
        if (scoreView < score)
        {
            // Adds half the final score per second, so the count-up takes about two seconds for
            // any score. The else branch snaps the last frame's overshoot back to the exact value.
            scoreView += Time.deltaTime * score / 2f;
        }else
        {
            scoreView = score;
        }

    }
   
    public void crossBut()
    {
        Rateus.SetActive(false);
    }

   public string FormatString(int numb)
    {
        string digits = string.Empty + numb;
        string result = string.Empty;
        int count = 0;
        // Walks the digits from the right, adding a comma after every third one except the
        // leftmost, then reverses the result; e.g. 1234567 builds "765,432,1" and returns
        // "1,234,567".
        for (int i = digits.Length - 1; i >= 0; i--)
        {
            count++;
            if (count % 3 == 0 && count != digits.Length)
                result += digits[i] + ",";
            else
                result += digits[i];
        }
        string lastResult = string.Empty;
        for (int i = result.Length - 1; i >= 0; i--)
        {
            lastResult += result[i];
        }
        return (lastResult);
    }
 
}

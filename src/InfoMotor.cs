/*
 * Fills one bike's card in the shop. GetInfo maps a bike number 1–6 to speed, hp and nitro
 * ratings, then reads that bike's owned flag and its coin and money prices from MotoState's arrays
 * at index-1. It hides the buy buttons and lock once the bike is owned, and points the InfoHp,
 * InfoNitro and InfoSpeed child sprites at sprites named by the rating digits.
 */
using UnityEngine;

public class InfoMotor : MonoBehaviour {
	
	public bool buy;
	public GameObject btBuy1, btBuy2;
	public GameObject lbCoin, lbMoney;
	public GameObject Lock;
	
	private int speed = 1, hp = 1, nitro = 1;
	
	void Start () {
		GetInfo(MotoState.state_moto);
	}

	void Update () {
		
	}
	
	/// <summary>
	/// index is 1-based. An unknown number keeps the previous ratings, but the arrays are still
	/// read at index-1, so it must stay within 1..6.
	/// </summary>
	public void GetInfo(int index)
	{
		switch (index) {
		case 1:
			speed = 2;
			hp = 1;
			nitro = 1;
			break;
		case 2:
			speed = 3;
			hp = 2;
			nitro = 2;
			break;
		case 3:
			speed = 4;
			hp =2;
			nitro = 3;
			break;
		case 4:
			speed = 4;
			hp = 4;
			nitro = 3;
			break;
		case 5:
			speed = 4;
			hp = 5;
			nitro = 4;
			break;
		case 6:
			speed = 5;
			hp = 5;
			nitro = 5;
			break;
		default:
			break;
		}
		
		buy = MotoState.buyMoto [index-1];
		// Lay so coin hien thi chi so coin
		lbCoin.GetComponent<dfLabel>().Text = formatString(MotoState.costCoinMoto [index - 1]);
		lbMoney.GetComponent<dfLabel>().Text = formatString(MotoState.costMoneyMoto [index - 1]);
		
		if (buy) {
			btBuy1.SetActive (false);
			btBuy2.SetActive (false);
			Lock.SetActive (false);
		}
		else
		{
			btBuy1.SetActive (true);
			btBuy2.SetActive (true);
			Lock.SetActive (true);
		}
		
		foreach (Transform child in transform) {
			if(child.name == "InfoHp")
			{
				// The rating digit is the sprite name, e.g. hp 4 selects sprite "4"; the resize
				// keeps the image at its pixel size.
				child.GetComponent<dfSprite>().SpriteName = "" + hp;
				child.GetComponent<dfSprite>().Size = child.GetComponent<dfSprite>().SpriteInfo.sizeInPixels;
			}

			if(child.name == "InfoNitro")
			{
				child.GetComponent<dfSprite>().SpriteName = "" + nitro;
				child.GetComponent<dfSprite>().Size = child.GetComponent<dfSprite>().SpriteInfo.sizeInPixels;
			}


			if(child.name == "InfoSpeed")
			{
				child.GetComponent<dfSprite>().SpriteName = "" + speed;
				child.GetComponent<dfSprite>().Size = child.GetComponent<dfSprite>().SpriteInfo.sizeInPixels;
			}


		}
		
		
		
	}
	
	// Dua so ve format 2,000
	public string formatString(int numb)
	{
		// Walks the digits right to left, adding a comma after every third one unless it is the
		// leftmost, then reverses: 12345 builds "543,21" and returns "12,345", while 123 gets no
		// comma because dem reaches the length.
		string s = "" + numb;
		string result = "";
		int dem = 0;
		for (int i = s.Length - 1; i >= 0; i--) {
			dem += 1;
			if(dem % 3 == 0 && dem != s.Length)
			{
				result = result + s[i] + ","; 
			}
			else
			{
				result += s[i];
			}
		}
		
		string result1 = "";
		
		for (int i = result.Length - 1; i >= 0; i--) {
			result1 = result1 + result[i];
		}
		
		return result1;
	}
}

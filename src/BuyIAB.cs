using UnityEngine;

/// <summary>
/// Dispatches the "Buy1" to "Buy4" buttons by control name; none of the branches does anything yet.
/// </summary>
public class BuyIAB : MonoBehaviour {

    public void OnClick(dfControl controll,dfMouseEventArgs mouseeven)
    {
        if (controll.name == "Buy1")
        {
            

        }

        if (controll.name == "Buy2")
        {

        }

        if (controll.name == "Buy3")
        {
           
        }

        if (controll.name == "Buy4")
        {
           
        }
    }
}

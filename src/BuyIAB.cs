/*
 * Routes a UI click by the clicked control's name into one of four branches, Buy1 through Buy4,
 * each holding no statements.
 */
using UnityEngine;

public class BuyIAB : MonoBehaviour {

    public void OnClick(dfControl control,dfMouseEventArgs mouseEvent)
    {
        if (control.name == "Buy1")
        {
            

        }

        if (control.name == "Buy2")
        {

        }

        if (control.name == "Buy3")
        {
           
        }

        if (control.name == "Buy4")
        {
           
        }
    }
}

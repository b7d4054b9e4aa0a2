#pragma warning disable 0618

using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class UIMoney : MonoBehaviour
{
    public Text cashText;
    public Text goldText;

    public void Update()
    {
        // Either text may be left unassigned, so each is checked on its own before it is refreshed
        // every frame.
        if ((Object)cashText != (Object)null)
            cashText.text = Player.cash + "";
        if ((Object)goldText != (Object)null)
            goldText.text = Player.gold + "";
    }
}

/*
 * Copies the player's cash and gold into their labels every frame, skipping any label that is not
 * assigned.
 */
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
        if (cashText != null)
            cashText.text = Player.cash + "";
        if (goldText != null)
            goldText.text = Player.gold + "";
    }
}

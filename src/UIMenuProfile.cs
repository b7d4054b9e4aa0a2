/*
 * Fills the profile UI with the player's login, rank, rank progress and rating, on Start and
 * whenever updateProfile is called.
 */
using UnityEngine;
using UnityEngine.UI;



[System.Serializable]
public class UIMenuProfile : MonoBehaviour
{

    public Text login;
    public Image ratingLine;
    public Text rating;
    public Text rank;

    public void Start()
    {
        updateProfile();
    }

    public void updateProfile()
    {
        login.text = Player.login;
        rank.text = Player.getRank();
        ratingLine.fillAmount = Player.getDeltaRank();
        rating.text = Player.raiting + "";
    }
}

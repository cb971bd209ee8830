/*
 * Shop button for one skin. Skin 0 counts as owned; any other skin is owned when the key "Skin"
 * plus its number holds 1. FixedUpdate shows the check image for the selected skin, a set label
 * for owned but unselected skins, and the price for unowned ones. Pressing buys an unowned skin if
 * Money covers myCost or selects an owned one. Buying does not select the skin, so a second press
 * is needed.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkinBTN : MonoBehaviour 
{
    public int mySkinNumb;
    public int myCost;
    public Text TextCost2;
    public GameObject okImg;
    public GameObject TextCost;
    public GameObject TextSet;
    public GameObject DownTextImg;

	void Start () 
    {
        if(mySkinNumb > 0)
        {
            TextCost2.text = myCost.ToString();
        }
	}

	void FixedUpdate()
    {
        if(mySkinNumb > 0)
        {
            // An unset ownership key reads as 0, so every paid skin starts unowned.
            if(PlayerPrefs.GetInt("Skin" + mySkinNumb.ToString()) == 1)
            {
                if(PlayerPrefs.GetInt("Skin") == mySkinNumb)
                {
                    okImg.SetActive(true);
                    DownTextImg.SetActive(false);
                }
                else
                {
                    okImg.SetActive(false);
                    DownTextImg.SetActive(true);
                    TextSet.SetActive(true);
                    TextCost.SetActive(false);
                }
            }
            else
            {
                okImg.SetActive(false);
                DownTextImg.SetActive(true);
                TextSet.SetActive(false);
                TextCost.SetActive(true);
            }
        }
        else
        {
            if(PlayerPrefs.GetInt("Skin") == mySkinNumb)
            {
                okImg.SetActive(true);
                DownTextImg.SetActive(false);
            }
            else
            {
                okImg.SetActive(false);
                DownTextImg.SetActive(true);
                TextSet.SetActive(true);
                TextCost.SetActive(false);
            }
        }
    }

    public void PressBtn()
    {
        if(mySkinNumb > 0)
        {
            if(PlayerPrefs.GetInt("Skin" + mySkinNumb.ToString()) == 0)
            {
                // With Money 250 and cost 200 the skin becomes owned and Money drops to 50; with
                // 150 nothing happens.
                if(PlayerPrefs.GetInt("Money") >= myCost)
                {
                    PlayerPrefs.SetInt("Skin" + mySkinNumb.ToString(), 1);
                    PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - myCost);
                }
            }
            else
            {
                PlayerPrefs.SetInt("Skin", mySkinNumb);
            }
        }
        else
        {
            PlayerPrefs.SetInt("Skin", mySkinNumb);
        }
    }
}

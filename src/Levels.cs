/*
 * Shows a level entry as locked or unlocked by comparing the player's total stars with
 * unlockNoOfStar. For an unlocked entry it lights one star icon per star saved under this entry's
 * name. A static counter tallies the unlocked entries enabled since the last disable.
 */
using UnityEngine;

public class Levels : MonoBehaviour
{
    public bool isLock = false;
    public int noOfStars = 0;
    public int unlockNoOfStar = 0;
    public string name = "Sample Name";
    public string Description = "Sample Description Shown Here";
    /// <summary>
    /// Every Levels instance shares this counter. It starts at -1, so after three unlocked entries
    /// enable it reads 2, and any single OnDisable resets it.
    /// </summary>
    public static int unlockLevels = -1;
    //Reward coins
    
    public int coin_completeMission = 5000;
    public int coin_getStar = 200;
    public int coin_dontRetry = 300;

    void OnEnable()
    {
        if (Game_Manager.instance.get_star() >= unlockNoOfStar)
        {
            isLock = false;
        }
        else
        {
            isLock = true;
        }


        if (isLock)
        {
            Transform starParent = transform.Find("starParent");
            // The entry needs a child named starParent, whose children are the star icons.
            for (int i = 0; i < starParent.childCount; i++)
            {
                starParent.GetChild(i).gameObject.SetActive(false);
            }
        }
        else
        {
            unlockLevels++;
            Transform starParent = transform.Find("starParent");
            // The name field, not the GameObject's name, is the key used to look up the saved
            // stars.
            noOfStars = Prefrences.instance.get_levels_stars(name);
            for (int i = 0; i < starParent.childCount; i++)
            {
                if (noOfStars > i)
                    starParent.GetChild(i).gameObject.SetActive(true);
                else
                    starParent.GetChild(i).gameObject.SetActive(false);

            }
        }

    }
    void OnDisable()
    {
        unlockLevels = -1;
    }
    public int get_coin_completeMission()
    {
        return coin_completeMission;
    }

    public int get_coin_getStar()
    {
        return coin_getStar;
    }

    public int get_coin_dontRetry()
    {
        return coin_dontRetry;
    }
}

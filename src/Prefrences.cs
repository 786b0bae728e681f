/*
 * Saves and restores player progress through PlayerPrefs: coin and star totals, per-plane stats,
 * prices and lock state, the selected plane index and per-level star counts. Awake loads in order:
 * totals first, then each plane under the garage parent gets its saved values copied onto its
 * Aero_Plane before its price display is set from the loaded isLock, then the selected plane is
 * shown and the own/lock marker refreshed. On first run each missing key is seeded from the
 * current in-scene values, so later loads return those defaults.
 */
using UnityEngine;

public class Prefrences : MonoBehaviour {

    #region singleton
    /// <summary>
    /// Found in the scene on first access and cached; stays null if no Prefrences object exists.
    /// </summary>
    private static Prefrences Instance;
    public static Prefrences instance
    {
        get
        {
            if (Instance == null)
            {
                Instance = FindObjectOfType<Prefrences>();
            }
            return Instance;
        }
    }
    #endregion


    void Awake()
    {
        load_coin_star();

        for (int i = 0; i < Game_Manager.instance.garajAeroplaneParent.transform.childCount; i++)
        {
            instance.aeroPlane_load(Game_Manager.instance.garajAeroplaneParent.transform.GetChild(i).gameObject);
            // Must follow aeroPlane_load, since the price display reads isLock, which that call
            // may overwrite.
            UI_Manager.instance.planePriceShow(Game_Manager.instance.garajAeroplaneParent.transform.GetChild(i).gameObject.GetComponent<Aero_Plane>().isLock, i);
        }

        load_selected_aeroPlane();
        set_own_OR_lock_txt();
    }

    void load_coin_star()
    {
        if (PlayerPrefs.HasKey("Coin"))
        {
            Game_Manager.instance.set_coin(PlayerPrefs.GetInt("Coin"));
            UI_Manager.instance.update_all_coin_txt();
        }
        else
        {
            PlayerPrefs.SetInt("Coin", Game_Manager.instance.get_coin());
            UI_Manager.instance.update_all_coin_txt();
        }

        if (PlayerPrefs.HasKey("Star"))
        {
            Game_Manager.instance.set_star(PlayerPrefs.GetInt("Star"));
            UI_Manager.instance.update_all_star_txt();
        }
        else
        {
            PlayerPrefs.SetInt("Star", Game_Manager.instance.get_star());
            UI_Manager.instance.update_all_star_txt();
        }
    }

    /// <summary>
    /// Writes the plane's current values back under keys prefixed with its GameObject name, so two
    /// planes with the same name would share saved data.
    /// </summary>
    public void aeroPlaneUpgrade(GameObject aeroPlane)
    {
        Aero_Plane planeData = aeroPlane.GetComponent<Aero_Plane>();
        string aeroPlaneName = aeroPlane.name;
        PlayerPrefs.SetFloat(aeroPlaneName + "_maxSpeed", planeData.maxSpeed);
        PlayerPrefs.SetFloat(aeroPlaneName + "_handling", planeData.handling);
        PlayerPrefs.SetFloat(aeroPlaneName + "_weight", planeData.weight);
        PlayerPrefs.SetFloat(aeroPlaneName + "_unlock_price", planeData.unlock_price); 
        PlayerPrefs.SetFloat(aeroPlaneName + "_upgrade_price", planeData.upgrade_price);
        
        if (planeData.isLock == true)
        {
            // Lock state is stored as a float: 0 means locked, 1 unlocked, matching the check in
            // aeroPlane_load.
            PlayerPrefs.SetFloat(aeroPlaneName + "_isLock", 0);
        }
        else
        {
            PlayerPrefs.SetFloat(aeroPlaneName + "_isLock", 1);
        }
    } 

    public void aeroPlane_load(GameObject aeroPlane)
    {
        Aero_Plane data = aeroPlane.GetComponent<Aero_Plane>();
        string name = aeroPlane.name;
        // For each stat a saved value overrides the component; otherwise the component's value is
        // saved, so the first load leaves the plane unchanged.
        if (PlayerPrefs.HasKey(name+"_maxSpeed"))
        {
            aeroPlane.GetComponent<Aero_Plane>().maxSpeed = PlayerPrefs.GetFloat(name + "_maxSpeed");
        }
        else
        {
            PlayerPrefs.SetFloat(name + "_maxSpeed", data.maxSpeed);
        }

        if (PlayerPrefs.HasKey(name + "_handling"))
        {
            aeroPlane.GetComponent<Aero_Plane>().handling = PlayerPrefs.GetFloat(name + "_handling");
        }
        else
        {
            PlayerPrefs.SetFloat(name + "_handling", data.handling);
        }

        if (PlayerPrefs.HasKey(name + "_weight"))
        {
            aeroPlane.GetComponent<Aero_Plane>().weight = PlayerPrefs.GetFloat(name + "_weight");
        }
        else
        {
            PlayerPrefs.SetFloat(name + "_weight", data.weight);
        }

        if (PlayerPrefs.HasKey(name + "_unlock_price"))
        {
            // Prices are saved as floats and floored back to int, e.g. a stored 1500.0 loads as
            // 1500.
            aeroPlane.GetComponent<Aero_Plane>().unlock_price = Mathf.FloorToInt(PlayerPrefs.GetFloat(name + "_unlock_price"));
        }
        else
        {
            PlayerPrefs.SetFloat(name + "_unlock_price", data.unlock_price);
        }

        if (PlayerPrefs.HasKey(name + "_upgrade_price"))
        {
            aeroPlane.GetComponent<Aero_Plane>().upgrade_price = Mathf.FloorToInt(PlayerPrefs.GetFloat(name + "_upgrade_price"));
        }
        else
        {
            PlayerPrefs.SetFloat(name + "_upgrade_price", data.upgrade_price);
        }

        if (PlayerPrefs.HasKey(name + "_isLock"))
        {
            // Any saved value other than exactly 0 loads as unlocked.
            if (PlayerPrefs.GetFloat(name + "_isLock") == 0)
            {
                aeroPlane.GetComponent<Aero_Plane>().isLock = true;
            }
            else
            {
                aeroPlane.GetComponent<Aero_Plane>().isLock = false;
            }
        }
        else
        {
            if (data.isLock == true)
            {
                PlayerPrefs.SetFloat(name + "_isLock", 0);
            }
            else
            {
                PlayerPrefs.SetFloat(name + "_isLock", 1);
            }
        }
    }

    public void set_own_OR_lock_txt()
    {
        bool isLock = Game_Manager.instance.garaj_active_plane.GetComponent<Aero_Plane>().isLock;
        // Child 0 of selectOrLockObj is shown for an unlocked plane and child 1 for a locked one,
        // one at a time.
        UI_Manager.instance.selectOrLockObj.transform.GetChild(0).gameObject.SetActive(!isLock);
        UI_Manager.instance.selectOrLockObj.transform.GetChild(1).gameObject.SetActive(isLock);
    }

    void load_selected_aeroPlane()
    {
        // Falls back to the index Game_Manager already holds when nothing was saved.
        Game_Manager.instance.aeroplaneIndex = PlayerPrefs.GetInt("aeroplaneIndex", Game_Manager.instance.aeroplaneIndex);

        Aero_Plane selectedPlaneData = Game_Manager.instance.garaj_active_plane.GetComponent<Aero_Plane>();
        UI_Manager.instance.set_aeroPlaneInfo(selectedPlaneData.maxSpeed, selectedPlaneData.handling,
            selectedPlaneData.weight, selectedPlaneData.isLock, selectedPlaneData.unlock_price, selectedPlaneData.upgrade_price);

        UI_Manager.instance.set_plane_bottom_UI_garaj(Game_Manager.instance.aeroplaneIndex);

        Game_Manager.instance.show_aeroPlane(Game_Manager.instance.aeroplaneIndex);
    }

    public void set_selected_aeroPlane(int index)
    {
        PlayerPrefs.SetInt("aeroplaneIndex", index);
    }

    /// <summary>
    /// Only writes the saved total; Game_Manager's own count is not touched here.
    /// </summary>
    public void set_coin(int noOfCoin)
    {
        PlayerPrefs.SetInt("Coin", noOfCoin);
    }

    public void set_star(int noOfStar)
    {
        PlayerPrefs.SetInt("Star", noOfStar);
    }

    /// <summary>
    /// The level string is the key itself, and an unsaved level reads as 0 stars.
    /// </summary>
    public int get_levels_stars(string level)
    {
        return PlayerPrefs.GetInt(level, 0);
    }

    public void set_levels_stars(string level, int noOfStars)
    {
        PlayerPrefs.SetInt(level, noOfStars);
    }
}

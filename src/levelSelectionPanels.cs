/*
 * Switches a level-selection screen between two panels with matching arrow buttons, and opens on
 * Panel2 when the saved Star count is at least 14.
 */
using UnityEngine;

public class levelSelectionPanels : MonoBehaviour
{
    public GameObject leftBtn;
    public GameObject RightBtn;
    public GameObject Panel1;
    public GameObject Panel2;
    private void Awake()
    {
        // OnNext may show this button again straight afterwards.
        leftBtn.SetActive(false);
        if (PlayerPrefs.GetInt("Star") >= 14)
        {
            OnNext();
        }
    }

    public void OnNext()
    {
        Panel1.SetActive(false);
        Panel2.SetActive(true);
        leftBtn.SetActive(true);
        RightBtn.SetActive(false);
    }

    public void OnPrev()
    {
        Panel1.SetActive(true);
        Panel2.SetActive(false);
        leftBtn.SetActive(false);
        RightBtn.SetActive(true);
    }
}

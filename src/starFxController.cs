using System.Collections;
using UnityEngine;

public class starFxController : MonoBehaviour {
    [HideInInspector]
    public int NoOfStars;
    [HideInInspector]
    public bool isEnd;

    void OnEnable() {
        StartCoroutine(showStars());
    }

    // each star plays its own sound when it is turned on
    IEnumerator showStars() {
        for(int i = 0; i < NoOfStars; i++) {
            yield return new WaitForSeconds(0.5f);
            transform.GetChild(i).gameObject.SetActive(true);
        }
        isEnd = true;
    }
}

/*
 * Drives a loading screen in one of two modes: menu_to_gamePlay streams the Game_Play scene while
 * Update eases the slider toward real progress, and any other type fills the slider one step per
 * frame. Both end in afterLoading_set_UI, which sets UI and banner ads for the direction of
 * travel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class Loading : MonoBehaviour {

    public Loading_type loadingType;
     public Slider slider;
     public Text loadingTxt;
    /// <summary>
    /// Target percentage, 0 to 100, written by changeScene and chased by the slider in Update.
    /// </summary>
    private float progressUpdateValue;

	void OnEnable ()
    {
             if (loadingType == Loading_type.menu_to_gamePlay)
              {
                  StartCoroutine(changeScene());
              }
             else
              {
                 StartCoroutine(sliderIncrease());
              }

        _ads_manager.Instance._show_admob_Banner(AdPosition.TopRight);
   }

    IEnumerator sliderIncrease()
    {
        slider.value = 0;
        while (slider.value < slider.maxValue)
        {
            slider.value += 1;
            loadingTxt.text = "Loading... ( " + Mathf.FloorToInt(slider.value) + "% )";
            // A zero wait still yields at least a frame, so a slider with maxValue 100 fills in
            // about 100 frames.
            yield return new WaitForSeconds(0f);
        }
        afterLoading_set_UI();
    }

    public void afterLoading_set_UI()
    {
        if (loadingType == Loading_type.menu_to_gamePlay)
        {
            UI_Manager.instance.AfterLoading_MenuToGamePlay();

            _ads_manager.Instance._show_admob_Banner(AdPosition.TopLeft);
        }
        else if (loadingType == Loading_type.gamePlay_to_menu)
        {
            UI_Manager.instance.show_menu_after_loading();
            _ads_manager.Instance.hideBanner();
        }

        if (UI_Manager.instance != null)
        {
            UI_Manager.instance.hide_loading_panel();
        }
    }

    IEnumerator changeScene()
    {
        slider.value = 0;
        loadingTxt.text = "Loading... ( 0% )";
        progressUpdateValue = 0;
        yield return new WaitForSeconds(0.2f);

        AsyncOperation operation = SceneManager.LoadSceneAsync("Game_Play");
        // With activation off, progress stalls at 0.9, so the loop must turn activation back on
        // there or isDone never becomes true.
        operation.allowSceneActivation = false;

        while (!operation.isDone)
        {
            progressUpdateValue = (operation.progress * 100);
            if (operation.progress >= 0.9f)
            {
                operation.allowSceneActivation = true;
            }
            yield return null;
        }
        progressUpdateValue = 100;
        afterLoading_set_UI();
    }

    private void Update()
    {
        if (loadingType == Loading_type.menu_to_gamePlay)
        {
            // The factor is 0.5 * deltaTime, about 0.008 at 60 fps, so each frame closes under 1%
            // of the gap and the bar trails the real progress.
            slider.value = Mathf.Lerp(slider.value, progressUpdateValue, 0.5f * Time.deltaTime);
            loadingTxt.text = "Loading... ( " + Mathf.FloorToInt(slider.value) + "% )";
        }
    }
}

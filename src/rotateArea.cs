/*
 * UI touch area that, while pressed or dragged, sets isRotating, tells UI_Manager and engages the
 * active plane's air brakes; releasing, leaving, dropping or ending the drag clears all three.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class rotateArea : EventTrigger
{
    /// <summary>
    /// Static, so every rotateArea and any other reader share one flag.
    /// </summary>
    public static bool isRotating = false;

    public override void OnDrag(PointerEventData data)
    {
        // Drag events arrive on each pointer move, so the guard makes the UI call and brake set
        // happen once per press rather than on every move; after OnPointerDown it is already true
        // and nothing runs.
        if (!isRotating)
        {
            isRotating = true;
            UI_Manager.instance.change_info_on_touch(isRotating);
            Game_Manager.instance.gamePlay_active_plane.GetComponent<UnityStandardAssets.Vehicles.Aeroplane.AeroplaneController>().AirBrakes = true;
        }
    }

    /// <summary>
    /// Leaving the area counts as a release even if the finger is still down.
    /// </summary>
    public override void OnPointerExit(PointerEventData data)
    {
        isRotating = false;
        UI_Manager.instance.change_info_on_touch(isRotating);
        Game_Manager.instance.gamePlay_active_plane.GetComponent<UnityStandardAssets.Vehicles.Aeroplane.AeroplaneController>().AirBrakes = false;
    }

    public override void OnPointerUp(PointerEventData data)
    {
        isRotating = false;
        UI_Manager.instance.change_info_on_touch(isRotating);
        Game_Manager.instance.gamePlay_active_plane.GetComponent<UnityStandardAssets.Vehicles.Aeroplane.AeroplaneController>().AirBrakes = false;
    }

    public override void OnPointerDown(PointerEventData data)
    {
        isRotating = true;
        UI_Manager.instance.change_info_on_touch(isRotating);
        Game_Manager.instance.gamePlay_active_plane.GetComponent<UnityStandardAssets.Vehicles.Aeroplane.AeroplaneController>().AirBrakes = true;
    }

    public override void OnDrop(PointerEventData data)
    {
        isRotating = false;
        UI_Manager.instance.change_info_on_touch(isRotating);
        Game_Manager.instance.gamePlay_active_plane.GetComponent<UnityStandardAssets.Vehicles.Aeroplane.AeroplaneController>().AirBrakes = false;
    }

    public override void OnEndDrag(PointerEventData data)
    {
        isRotating = false;
        UI_Manager.instance.change_info_on_touch(isRotating);
        Game_Manager.instance.gamePlay_active_plane.GetComponent<UnityStandardAssets.Vehicles.Aeroplane.AeroplaneController>().AirBrakes = false;
    }
}

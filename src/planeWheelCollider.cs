/*
 * Tracks whether a wheel touches the runway, terrain or water and sets the active plane's pitch
 * effect to match; once the wheel is more than 5 units above or below the runway and levelIndex is
 * above 1, it releases the plane's rigidbody and enables tilt steering.
 */
using UnityEngine;
using UnityStandardAssets.Vehicles.Aeroplane;

public class planeWheelCollider : MonoBehaviour {

    /// <summary>
    /// Shared by every instance, so with several wheels the last one updated in a frame sets it.
    /// </summary>
    public static bool isOnGround = false;

    private WheelCollider wheel;
    private WheelHit hit;
    private Transform runwayObj;
    private float distance;

    void OnEnable()
    {
        wheel = GetComponent<WheelCollider>();
        runwayObj = Game_Manager.instance.runwayCollider.transform;
    }

    void Update ()
    {
        // Absolute vertical gap between this wheel and the runway collider, e.g. runway at 10 and
        // wheel at 16.5 gives 6.5.
        distance = Mathf.Max(runwayObj.position.y, transform.position.y) -
            Mathf.Min(runwayObj.position.y, transform.position.y);
        
        if (distance > 5)
        {
            if (  Game_Manager.levelIndex > 1   && Game_Manager.instance.gamePlay_active_plane.GetComponent<Rigidbody>().constraints != RigidbodyConstraints.None)
            {
                Game_Manager.instance.gamePlay_active_plane.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                Game_Manager.instance.mobileControl.transform.Find("TiltSteerInputV").GetComponent<UnityStandardAssets.CrossPlatformInput.TiltInput>().isUpDownEnable = true;
                Game_Manager.instance.mobileControl.transform.Find("TiltSteerInputH").GetComponent<UnityStandardAssets.CrossPlatformInput.TiltInput>().isLeftRightEnable = true;
            }
        }
        else if (wheel.GetGroundHit(out hit))
        {
            if (hit.collider.gameObject.name.Contains("Runwaycollider") )
            {
                isOnGround = true;
                Game_Manager.instance.gamePlay_active_plane.GetComponent<AeroplaneController>().m_PitchEffect = 1;
            }
            else if (hit.collider.gameObject.name.Contains("earthMesh") || hit.collider.gameObject.name.Contains("AQUASWater"))
            {
                isOnGround = true;
                Game_Manager.instance.gamePlay_active_plane.GetComponent<AeroplaneController>().m_PitchEffect = 1;
            }
            else 
            {
                Game_Manager.instance.gamePlay_active_plane.GetComponent<AeroplaneController>().m_PitchEffect = 0.3f;
                isOnGround = false;
            }
         }
        else if (distance >= 0.9f)
        {
            Game_Manager.instance.gamePlay_active_plane.GetComponent<AeroplaneController>().m_PitchEffect = 0.3f;
            isOnGround = false;
        }
    }
}

/*
 * Boundary trigger that keeps the player's plane in the play area: each instance guards one face,
 * chosen by mySide, and when a collider tagged Player enters it the active gameplay plane is
 * shifted 200 local units along one axis and, on the four horizontal faces, given a fixed heading.
 */
using UnityEngine;

public class Limitation_Manager : MonoBehaviour {

    /// <summary>
    /// Which face this trigger guards; it picks both the axis and the sign of the 200-unit shift,
    /// and the heading applied.
    /// </summary>
    public enum side
    {
        Left, Right, Up, Down, Front, Back
    }
    public side mySide;
	// Use this for initialization
	void Start ()
    {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.tag=="Player")
        {
            // The tag only gates the move: the plane that is repositioned is Game_Manager's active
            // gameplay plane, not the entering collider itself.
            Transform player_tras = Game_Manager.instance.gamePlay_active_plane.transform;
            if (mySide == side.Front)
            {
                // Each branch freezes the body, writes the new local position and rotation, then
                // sets constraints to None, so any constraint the plane had before entering is
                // cleared afterwards.
                player_tras.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                player_tras.localPosition = new Vector3(player_tras.localPosition.x - 200, player_tras.localPosition.y, player_tras.localPosition.z);
                // Yaw is absolute: in the parent's frame 0 faces +z, 90 +x, 180 -z and 270 -x, so
                // Front (x - 200, yaw 270) turns the plane to face the way it was pushed, and
                // likewise for Back, Left and Right.
                player_tras.localRotation = Quaternion.Euler(new Vector3(player_tras.localEulerAngles.x, 270, player_tras.localEulerAngles.z));
                player_tras.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            }
            else if (mySide == side.Back)
            {
                player_tras.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                player_tras.localPosition = new Vector3(player_tras.localPosition.x+ 200, player_tras.localPosition.y, player_tras.localPosition.z);
                player_tras.localRotation = Quaternion.Euler(new Vector3(player_tras.localEulerAngles.x, 90, player_tras.localEulerAngles.z));
                player_tras.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            }
            else if (mySide == side.Left)
            {
                player_tras.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                player_tras.localPosition = new Vector3(player_tras.localPosition.x, player_tras.localPosition.y, player_tras.localPosition.z-200);
                player_tras.localRotation = Quaternion.Euler(new Vector3(player_tras.localEulerAngles.x, 180, player_tras.localEulerAngles.z));
                player_tras.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            }
            else if (mySide == side.Right)
            {
                player_tras.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                player_tras.localPosition = new Vector3(player_tras.localPosition.x, player_tras.localPosition.y, player_tras.localPosition.z+ 200);
                player_tras.localRotation = Quaternion.Euler(new Vector3(player_tras.localEulerAngles.x, 0, player_tras.localEulerAngles.z));
                player_tras.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            }
            else if (mySide == side.Up)
            {
                player_tras.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                player_tras.localPosition = new Vector3(player_tras.localPosition.x, player_tras.localPosition.y -200, player_tras.localPosition.z);
                // Up and Down rebuild the rotation from the current Euler angles, so only the
                // height changes: 200 down for Up, 200 up for Down.
                player_tras.localRotation = Quaternion.Euler(new Vector3(player_tras.localEulerAngles.x, player_tras.localEulerAngles.y, player_tras.localEulerAngles.z));
                player_tras.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            }
            else if (mySide == side.Down)
            {
                player_tras.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                player_tras.localPosition = new Vector3(player_tras.localPosition.x, player_tras.localPosition.y +200, player_tras.localPosition.z);
                player_tras.localRotation = Quaternion.Euler(new Vector3(player_tras.localEulerAngles.x, player_tras.localEulerAngles.y, player_tras.localEulerAngles.z));
                player_tras.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            }
        }
    }
}

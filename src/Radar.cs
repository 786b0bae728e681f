/*
 * Turns two UI layers each frame: a north layer rolled by the player's heading, and a mission
 * layer rotated by the bearing between player and target.
 */
using UnityEngine;

public class Radar : MonoBehaviour {

    public GameObject Player;
    private Vector3 NortDirection;
    public Transform Northlayer;
    public Transform target;
    private Quaternion MissionDirection;
    public Transform MissionLayer;

    void Update()
    {
        if (Player != null)
        {
            NortDirection.z = Player.transform.eulerAngles.y;
        }
            Northlayer.localEulerAngles = NortDirection;
        if (target != null)
        {
            if (Player != null)
            {
                Vector3 relativePos = Player.transform.position - target.position;
                MissionDirection = Quaternion.LookRotation(relativePos);
                // Moves the yaw part onto z: a level yaw a gives (0, sin(a/2), 0, cos(a/2)), which
                // becomes a roll of -a.
                MissionDirection.z = -MissionDirection.y;
                MissionDirection.x = MissionDirection.y = 0;
            }
    }

        MissionLayer.localRotation = MissionDirection * Quaternion.Euler(Northlayer.localEulerAngles);

    }

    void OnEnable()
    {
        Player = Game_Manager.instance.gamePlay_active_plane;
    }
}

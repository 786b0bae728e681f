using UnityEngine;

public class AirShip_collider : MonoBehaviour {

    void OnTriggerEnter(Collider other) {
        if(other.tag == "Player") {
            completeLevel();
        }
    }

    public void completeLevel() {
        if(Game_Manager.isLevelCompleted) {
            return;
        }
        Game_Manager.isLevelCompleted = true;
        GameObject go = new GameObject("completeCameraObj");
        go.transform.position = Game_Manager.instance.gamePlay_active_plane.transform.Find("completeCameraPoints").GetChild(Random.Range(0, 2)).position;
        go.AddComponent<helping_function_myScript>();
        go.AddComponent<Camera>();
        Game_Manager.instance.completeParticle_Show(true);
        Sound_Manager.instance.play_levelComplete_Sound();
    }
}

using UnityEngine;

public class Aero_Plane : MonoBehaviour {
    // stats run from 0 to 1
    public float maxSpeed, handling, weight;
    public int unlock_price, upgrade_price;
    public bool isLock;

    public void upgradeAeroPlane() {
        maxSpeed = Mathf.Min(1, maxSpeed + 0.1f);
        handling = Mathf.Min(1, handling + 0.1f);
        weight = Mathf.Min(1, weight + 0.1f);
        Prefrences.instance.aeroPlaneUpgrade(gameObject);
        UI_Manager.instance.set_aeroPlaneInfo(maxSpeed, handling, weight, isLock, unlock_price, upgrade_price);
    }
}

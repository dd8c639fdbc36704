/*
 * Shows one camera at a time by activating its GameObject and deactivating the other.
 */
using UnityEngine;

public class CameraManager : MonoBehaviour
{
    public GameObject driverCam;
    public GameObject topCam;
    public void Driver() {
        driverCam.SetActive(true);
        topCam.SetActive(false);
    }
    public void TopDown() {
        topCam.SetActive(true);
        driverCam.SetActive(false);
    }
}

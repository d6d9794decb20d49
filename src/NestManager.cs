/*
 * Moves the main camera between an overview position and this station's close-up point, and
 * changes the field of view to match. ZoomIn steps toward camPoint and targetCamFOV. ZoomOut
 * tweens back to a fixed position whose x comes from gs.currentCamY, and fades the field of view
 * back to 35 through setDefaultFov. The Camera component is cached in Start, so neither zoom
 * method may run before Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class NestManager : MonoBehaviour
{
    [Header("Core")]
    public gameScript gs;
    [Header("Camera Point")]
    public GameObject camPoint;

    [Header("Target Fov")]
    public float targetCamFOV;

    [Header("Dino Object")]
    public GameObject EggModel;

    [Header("Misc")]
    public int stationID;
    public GameObject mainCamera;
    private Camera _Camera;

    // Use this for initialization
    void Start()
    {
        _Camera = Camera.main;
    }

    // Update is called once per frame
    void Update()
    {

    }

    //Camera Zoom
    public void ZoomIn()
    {
        //Camera MoveTo
        iTween.MoveUpdate(mainCamera, iTween.Hash(
            "x", camPoint.transform.position.x, //Position X
            "y", camPoint.transform.position.y, //Position Y
            "z", camPoint.transform.position.z, //Position Z
            "time", 2.0f,
            "easeType", "easeInSine",
            "loopType", "none",
            "delay", .1,
            "onComplete", "Test",
            "onCompleteTarget", gameObject));

        // MoveUpdate and this Lerp each cover only part of the way per call, so ZoomIn must be
        // called every frame to arrive; at 60 fps each call closes about 3% (deltaTime × 2 ≈
        // 0.033) of the remaining gap to targetCamFOV.
        _Camera.fieldOfView = Mathf.Lerp(_Camera.fieldOfView, targetCamFOV, Time.deltaTime * 2.0f);
    }

    public void ZoomOut()
    {
        //Camera MoveTo
        iTween.MoveTo(mainCamera, iTween.Hash(
            "x", gs.currentCamY, //Position X
            "y", 222.2f, //Position Y
            "z", -1.3f, //Position Z
            "time", 2.0f,
            "easeType", "easeInSine",
            "loopType", "none"));

        // iTween calls setDefaultFov on this object with each value between targetCamFOV and 35,
        // over 1.8 s, starting 0.2 s after the call.
        iTween.ValueTo(mainCamera, iTween.Hash(
            "from", targetCamFOV,
            "to", 35f,
            "time", 1.8f,
            "delay", 0.2f,
            "easeType", "easeInSine",
            "onupdate", "setDefaultFov",
            "onupdatetarget", gameObject));
    }

    //DEBUG
    //https://stackoverflow.com/questions/30685153/delegate-in-tween-with-value-transition-lerp-vector-to-vector-unity3d/30741678#30741678
    public void setDefaultFov(float newFov)
    {
        _Camera.fieldOfView = newFov;

        //Debug
        Debug.Log("sasadasdasdasd");
    }
}

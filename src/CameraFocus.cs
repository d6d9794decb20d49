/*
 * Zooms the main camera onto a target transform and back with DOTween. ZoomIn records the camera
 * pose, then tweens for 1.5 s to the target's child whose name contains "cam" and to the FOV from
 * the target's KenelCameraManager. ZoomOut works only after some ZoomIn. It clears
 * gameScript.mapMove on this object and tweens back, and completing the FOV tween runs myAction,
 * which sets mapMove true again.
 */
using UnityEngine;
using DG.Tweening;

public class CameraFocus : MonoBehaviour {

    Transform cam;
    Vector3 startPos;
    float startFov;

    bool initialized;

    Transform lastKenel;
    public TweenCallback myAction;
    // Use this for initialization
    void Start()
    {
        myAction += SetMapMoveBack;
        cam = Camera.main.transform;
    }

    public void ZoomIn(Transform kenel)
    {

        // The start pose is kept when the same target is zoomed again, so ZoomOut returns to the
        // view from before the first zoom, not a zoomed one.
        if (lastKenel != null)
        {
            if (lastKenel != kenel)
            {
                startPos = cam.position;
                startFov = cam.gameObject.GetComponent<Camera>().fieldOfView;
                lastKenel = kenel;
            }
        }
        else
        {
            startPos = cam.position;
            startFov = cam.gameObject.GetComponent<Camera>().fieldOfView;
            lastKenel = kenel;
        }

        Vector3 camPos = Vector3.zero;

        // The last child whose name contains "cam" wins; if none matches, the camera moves to the
        // world origin.
        foreach (Transform t in kenel)
        {
            if (t.name.Contains("cam"))
            {
                camPos = t.position;
            }
        }

        float targetFov = kenel.gameObject.GetComponent<KenelCameraManager>().targetCamFOV;

        cam.GetComponent<Camera>().DOFieldOfView(targetFov, 1.5f).SetEase(Ease.InSine);
        // The target needs at least two children, or GetChild(1) throws.
        Debug.Log(kenel.GetChild(1).position);

        cam.DOMove(camPos, 1.5f).SetEase(Ease.InSine);
        initialized = true;
    }

    public void ZoomOut()
    {
        if (initialized)
        {
            GetComponent<gameScript>().mapMove = false;
            cam.GetComponent<Camera>().DOFieldOfView(startFov, 1.5f).OnComplete(myAction).SetEase(Ease.InSine);
            cam.DOMove(startPos, 1.5f).SetEase(Ease.InSine);
        }
    }

    void SetMapMoveBack(){
        GetComponent<gameScript>().mapMove = true;
    }
}

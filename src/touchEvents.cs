using UnityEngine;

public class touchEvents : MonoBehaviour
{
    public GameObject touchGfx;
    public Animator GFXAnim;
    public Camera MainCam;
    float rayLenght;
    public float add;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount > 0)
        {
            // This fires once per touch, when the first finger lifts.
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {

                showTouchGFX();
            }
        }

    }


    //Show TouchGFX
    public void showTouchGFX()
    {
        //Raycast Target Detect
        Ray ray = MainCam.ScreenPointToRay(Input.mousePosition);
        Debug.DrawLine(ray.origin, MainCam.transform.forward * rayLenght, Color.red);

        // Only z is overridden, so the effect appears under the tap at depth add.
        ray.origin = new Vector3(ray.origin.x, ray.origin.y, add);

        //Instantiate TouchGFX
        Instantiate(touchGfx, ray.origin, Quaternion.Euler(0, 0, 0));
    }
}

/*
 * On any 2D trigger entry, calls switched with this transform on the switchScriptInterface
 * component found on myInterface during Awake.
 */
using UnityEngine;

public class switchScript : MonoBehaviour {

    public GameObject myInterface;
    public switchScriptInterface _myInterface;

    public interface switchScriptInterface
    {
        void switched(Transform t);
    }

    void Awake()
    {
        // GetComponent with an interface type finds a component that implements it.
        _myInterface = myInterface.GetComponent<switchScriptInterface>();
    }

    void OnTriggerEnter2D() {
        _myInterface.switched(transform);
    }
}

using UnityEngine;

public class AlwaysZeroRot : MonoBehaviour
{
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Forces world rotation to zero every frame, which cancels any rotation inherited from a
        // parent.
        transform.eulerAngles = Vector3.zero;

    }
}

using UnityEngine;

public class rotate : MonoBehaviour
{
    void Start()
    {
		
    }

    // Update is called once per frame
    void Update()
    {
        // The x term is always zero. This turns 0.1 degrees about z per frame, so speed depends on
        // frame rate.
        transform.Rotate(new Vector3(Time.deltaTime * 0, 0, 0.1f));
    }
}

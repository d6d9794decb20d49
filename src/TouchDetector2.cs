/*
 * When a 2D trigger enters, the object switches to sp1, grows to 130% of its starting scale and
 * adds 10 to the main camera's scoreSripct score. Update then shrinks it by a factor of (1 -
 * 3·deltaTime) each frame until its width is back at the original. At that point it restores the
 * exact scale and switches to sp2.
 */
using UnityEngine;

public class TouchDetector2 : MonoBehaviour
{
    private SpriteRenderer sr;
    public Sprite sp1;
    public Sprite sp2;
    Transform t;
    Vector3 originalv3;

	void Start()
    {
        sr = GetComponent<SpriteRenderer>();
        t = GetComponent<Transform>();
        originalv3 = t.localScale;
	}
    
    void OnTriggerEnter2D(Collider2D coll)
    {
        sr.sprite = sp1;
        t.localScale = originalv3 * 1.30f;
        Camera.main.GetComponent<scoreSripct>().Score += 10;
    }

    void Update()
    {
        if (t.localScale.x > originalv3.x + 0.001f)
        {
            t.localScale *= 1 - 3.0f * Time.deltaTime;
            if (t.localScale.x <= originalv3.x + 0.001f)
            {
                sr.sprite = sp2;
                t.localScale = originalv3;
            }
        }
    }
}

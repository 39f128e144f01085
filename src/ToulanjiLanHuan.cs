/*
 * Shakes the object after each collision: for 0.5 s it sets a random X rotation between -2 and 2
 * degrees every frame, then resets the rotation to zero. A new collision restarts the 0.5 s
 * window.
 */
using UnityEngine;

public class ToulanjiLanHuan : MonoBehaviour
{
    private float startTime = 0f;
    private bool isFirst;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (isFirst)
        {
            if (Time.time - startTime < 0.5f)
            {
                float x = Random.Range(-2.0f, 2.0f);
                gameObject.transform.rotation = Quaternion.Euler(new Vector3(x, 0, 0));
            }
            else
            {
                gameObject.transform.rotation = Quaternion.Euler(Vector3.zero);
                isFirst = false;
            }
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        startTime = Time.time;
        isFirst = true;
    }
}

using UnityEngine;

/// <summary>
/// Sphere held at one random point inside the camera bounds and destroyed when the object tagged
/// Cube touches it.
/// </summary>
public class SphereScript : MonoBehaviour
{
    /// <summary>
    /// Separate static bounds with the same names as GeneralScript's, recomputed by every sphere in
    /// its Start.
    /// </summary>
    public static float bottom; //bottom of screen
    public static float top; //top of screen
    public static float left; //left side of screen
    public static float right; //right side of screen

    public float randomX;
    public float randomY;

    // Start is called before the first frame update
    void Start()
    {
        //unity built in values for top, bottom, right, left
        //sizes of the bounds for the camera
        top = Camera.main.orthographicSize;
        bottom = -top;
        right = top * Camera.main.aspect;
        left = -right;

        //random values for x, y
        //using range
        randomX = Random.Range(left, right);
        // As in GeneralScript, the bounds are passed high first and Range still returns a value
        // between them.
        randomY = Random.Range(top, bottom);

        print(randomX);
        print(randomY);
    }


    // Update is called once per frame
    void Update()
    {
        //keep the sphere at its random x and y position
        transform.position = new Vector3(randomX, randomY, -1f);
    }

    //detect if collider is the cube
    void OnTriggerEnter(Collider other)
    {
        // Triggers fire only if one of the two colliders has a Rigidbody.
        print("OnTriggerEnter");

        //for the other gameObject, compare tag to Cube
        //if true(equal), then execute conditions
        if (other.tag.Equals("Cube"))
        {
            print("Cube touched Sphere");

            //destroy gameobject(sphere)
            Destroy(gameObject);
        }
    }
}

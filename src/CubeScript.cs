using UnityEngine;

/// <summary>
/// Player box: applies width and height to its scale and collider every frame, moves from input
/// axes and clamps its position to the camera bounds held in GeneralScript.
/// </summary>
public class CubeScript : MonoBehaviour
{
    /// <summary>
    /// Rebuilt each frame from width and height; z is 0.
    /// </summary>
    private Vector3 scale; //get and stores the scale of the cube
    public float width; //width of the cube
    public float height; //height of the cube
    /// <summary>
    /// Must be on the same object, or the resize in Update fails.
    /// </summary>
    private BoxCollider boxCollider; //store collider size

    //start is called before the first frame update
    void Start()
    {
        // Pickups add 0.05 each, so after all 20 are collected both sides reach 0.4 + 20 * 0.05 =
        // 1.4.
        width = 0.4f; //initial width of the cube
        height = 0.4f; //initial height of the cube
        boxCollider = GetComponent<BoxCollider>(); //get coliider for box
        // z of -1 matches the depth the pickups are spawned at.
        transform.position = new Vector3(0f, 0f, -1f); //set initial position of cube at start
    }

    //public gives ability to edit from unity console, 10f is a placeholder value
    public float cannonSpeed = 10f;

    //update is called once per frame
    void Update()
    {
        //assign scale it's new values
        scale = new Vector3(width, height, 0f);
        // Scale z of 0 makes the box flat in depth.
        transform.localScale = scale; //changes the box's width and height accordingly

        //set collidersize equal to width and height of the cube, adding one to make sure it collides before the cube side touches orb
        boxCollider.size = new Vector3(width + 1f, height + 1f, 0f);

        //horizontal controls
        //getaxis returns floating point
        //time.deltatime returns the time since the last frame
        float x = Input.GetAxis("Horizontal") * Time.deltaTime * cannonSpeed;
        // At cannonSpeed 10 and full axis input the box moves 10 units per second; with timeScale
        // 0 deltaTime is 0, so it stops while a notice is shown.
        float y = Input.GetAxis("Vertical") * Time.deltaTime * cannonSpeed;
        // Moves in local space, so a rotated box would not move along screen x and y.
        transform.Translate(x, y, 0.0f);

        //if x value is greater than right side of screen, set equal to right side
        if (transform.position.x > GeneralScript.right)
        {
            // The clamp uses the box centre, so up to half of the box can still leave the screen.
            transform.position = new Vector3(GeneralScript.right, transform.position.y, transform.position.z);
        }

        //if y value is greater than the top side of screen, set equal to top
        if (transform.position.y > GeneralScript.top)
        {
            transform.position = new Vector3(transform.position.x, GeneralScript.top, transform.position.z);
        }

        //if y value is less than the bottom side of screen, set equal to bottom
        if (transform.position.y < GeneralScript.bottom)
        {
            transform.position = new Vector3(transform.position.x, GeneralScript.bottom, transform.position.z);
        }

        //if x value is less than the left side of screen, set equal to left side
        if (transform.position.x < GeneralScript.left)
        {
            transform.position = new Vector3(GeneralScript.left, transform.position.y, transform.position.z);
        }
    }
}

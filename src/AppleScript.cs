using UnityEngine;

/// <summary>
/// Pickup that spins in place and, on contact with the object tagged Cube, grows that object's
/// width and height by 0.05 each, counts one collected item on the main camera's GeneralScript,
/// then destroys itself.
/// </summary>
public class AppleScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Turns 1 degree about its own z axis every frame, so spin speed follows the frame rate
        // rather than elapsed time.
        transform.Rotate(0, 0, 1, Space.Self);
    }

    //detect if collider is the cube
    void OnTriggerEnter(Collider other)
    {
        //for the other gameObject, compare tag to Cube
        //if true(equal), then execute conditions
        if(other.tag.Equals("Cube"))
        {
            //for loop to increase size of box
            for (int i = 0; i < 1; i++)
            {
                //call Cube Game Object given its name is "Cube"
                GameObject.Find("Cube").GetComponent<CubeScript>().width += 0.05f;
                //call Cube Game Object given its name is "Cube"
                GameObject.Find("Cube").GetComponent<CubeScript>().height += 0.05f;
            }
            //increment variable ApplesGo on main camera
            GameObject.Find("Main Camera").GetComponent<GeneralScript>().ApplesGo += 1;
            //destroy gameobject(apple)
            Destroy(gameObject);
        }    
    }
}

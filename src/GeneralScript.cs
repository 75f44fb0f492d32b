using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Lives on the object named "Main Camera", which the pickups look up by that name. Spawns the
/// pickups, runs the countdown, shows the win or lose notice and reloads the scene on Cancel.
/// </summary>
public class GeneralScript : MonoBehaviour
{
    /// <summary>
    /// The win check compares the collected count with this, so every spawned pickup has to be
    /// collected.
    /// </summary>
    private int numApples = 20; //number of apples to spawn in the beginning
    public float startingTime = 20f; //start with 20 seconds on clock
    /// <summary>
    /// The bounds are static and are set in Start, so CubeScript reads zero if it clamps before
    /// this Start runs.
    /// </summary>
    public static float bottom; //bottom of screen
    public static float top; //top of screen
    public static float left; //left side of screen
    public static float right; //right side of screen
    public Transform apple;
    public int ApplesGo;
    public float currentTime; //this is the time the game is currently at
    public Text CountdownText; //this is the UI text for the countdown
    public GameObject gameoverptr; //stores GameObject for gameover, displays gameover text once player loses
    public GameObject youWinPtr; //stores GameObject for youwin, displays youwin text once player wins
    public static bool gameOver; //boolean value for checking when player loses
    public static bool youWin; //boolean value for checking when player wins
    public GameObject Field; //stores GameObject for the bounds of the playable screen

    // Start is called before the first frame update
    void Start()
    {
        //number of apples that have been collected currently
        //reset to 0 every time you start a new game
        ApplesGo = 0;

        //set visibility of YouWin Notice to false on start
        youWinPtr.GetComponent<SpriteRenderer>().enabled = false;

        //set gameOver boolean
        gameOver = false;

        //set visibility of GameOver Notice to false on start
        gameoverptr.GetComponent<SpriteRenderer>().enabled = false;

        //unity built in values for top, bottom, right, left
        //sizes of the bounds for the camera
        top = Camera.main.orthographicSize;
        bottom = -top;
        // With orthographicSize 5 and aspect 16/9, right is about 8.89.
        right = top * Camera.main.aspect;
        left = -right;

        //create apples til reach preset numApples
        for (int i = 0; i < numApples; i++)
        {
            //instantiate new vector for position, randomize x and y
            float randX = Random.Range(left, right);
            // Range accepts min and max in either order, so top before bottom still gives a value
            // between them.
            float randY = Random.Range(top, bottom);
            Vector3 pos =  new Vector3(randX, randY, -1f);

            //initiate instance of apple with position
            //the rotation is using the current game object's rotation
            Instantiate(apple, pos, transform.rotation);
        }
    }

    // Update is called once per frame
    void Update()
    {
        print("printed");

        currentTime += Time.deltaTime; //current time is increasingly increased by the time it takes for each frame
        // The cast truncates toward zero, so with 20 seconds the display shows 19 during the first
        // second and shows 0 from 20 to 21 seconds.
        int timeNow = (int)(startingTime - currentTime); //timeNow takes starting time and subtracts it by game's current time, converted to integer
        CountdownText.text = "" + timeNow;

        //condition for gameover, script in main camera
        //if timenow reaches 0, then run script to gameover function in GeneralScript
        if (timeNow == 0)
        {
            // Runs every frame while timeNow is 0; once timeScale is 0 the time stops changing and
            // the condition stays true.
            GameObject.Find("Main Camera").GetComponent<GeneralScript>().GameOver();
        }

        //if number of apples collected, is the same as the total number of apples provided
        if (ApplesGo == numApples)
        {
            //activate YouWin() function in GeneralScript
            GameObject.Find("Main Camera").GetComponent<GeneralScript>().YouWin();
        }

        //if cancel button is pressed
        //cancel button is escape key
        //for loadscene method use 
        //using UnityEngine.SceneManagement;
        if(Input.GetAxis("Cancel") != 0)
        {
            //unfreeze time so the reloaded scene runs
            Time.timeScale = 1f;
            //call scene SampleScene()
            SceneManager.LoadScene("SampleScene");
        }
    }

    //GameOver function definition
    public void GameOver()
    {
        //if player losesm turn on the GameOver Text
        gameoverptr.GetComponent<SpriteRenderer>().enabled = true;

        //set time scale to 0, freezing apples
        Time.timeScale = 0f;
    }

    //YouWin function definition
    public void YouWin()
    {
        //if player wins, turn on YouWin Text
        youWinPtr.GetComponent<SpriteRenderer>().enabled = true;

        //set time scale to 0, freezing apples
        Time.timeScale = 0f;
    }

    /// <summary>
    /// Taking from currentTime raises the remaining countdown by 10 seconds.
    /// </summary>
    public void AddTime()
    {
        print("addtime worked");
        currentTime -= 10f;
    }
}

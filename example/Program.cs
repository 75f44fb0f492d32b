using System;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

//the start of the game, doing the engine's part for the scripts in src/; Ctrl+C ends it
public static class Program
{
    const int Columns = 72; //width of the drawn field
    const int Rows = 21; //height of the drawn field

    public static void Main()
    {
        Register();
        Engine.Load("SampleScene");
        Console.Clear();
        Stopwatch clock = Stopwatch.StartNew();
        while (true)
        {
            //an arrow key pressed during the frame gives its axis 1 or -1 for that frame
            float horizontal = 0f, vertical = 0f, cancel = 0f;
            while (Console.KeyAvailable)
            {
                switch (Console.ReadKey(true).Key)
                {
                    case ConsoleKey.LeftArrow: horizontal = -1f; break;
                    case ConsoleKey.RightArrow: horizontal = 1f; break;
                    case ConsoleKey.DownArrow: vertical = -1f; break;
                    case ConsoleKey.UpArrow: vertical = 1f; break;
                    case ConsoleKey.Escape: cancel = 1f; break;
                }
            }
            Input.SetAxis("Horizontal", horizontal);
            Input.SetAxis("Vertical", vertical);
            Input.SetAxis("Cancel", cancel);

            //each frame's time is the time since the last one
            float seconds = (float)clock.Elapsed.TotalSeconds;
            clock.Restart();
            Engine.Frame(seconds);
            Draw();
            Thread.Sleep(40);
        }
    }

    public static void Register()
    {
        Engine.Register("SampleScene", BuildSampleScene);
    }

    //SampleScene, built in code
    static void BuildSampleScene()
    {
        GameObject mainCamera = new GameObject("Main Camera");
        Camera camera = mainCamera.AddComponent<Camera>();
        camera.orthographicSize = 5f;
        camera.aspect = 16f / 9f;
        GeneralScript general = mainCamera.AddComponent<GeneralScript>();

        //the apple prefab stays out of the scene; GeneralScript spawns copies of it
        GameObject apple = new GameObject("Apple", true);
        apple.AddComponent<AppleScript>();
        apple.AddComponent<BoxCollider>();
        general.apple = apple.transform;

        general.CountdownText = new GameObject("Countdown").AddComponent<Text>();
        general.gameoverptr = new GameObject("GameOver");
        general.gameoverptr.AddComponent<SpriteRenderer>();
        general.youWinPtr = new GameObject("YouWin");
        general.youWinPtr.AddComponent<SpriteRenderer>();

        GameObject cube = new GameObject("Cube") { tag = "Cube" };
        cube.AddComponent<BoxCollider>();
        cube.AddComponent<CubeScript>();

        GameObject sphere = new GameObject("Sphere");
        sphere.AddComponent<BoxCollider>();
        sphere.AddComponent<SphereScript>();
    }

    //the plain stand-in for the renderer: # the cube, o the apples, O the sphere
    static void Draw()
    {
        //a scene just loaded is drawn once its first frame has run
        Text countdown = GameObject.Find("Main Camera").GetComponent<GeneralScript>().CountdownText;
        if (countdown.text == null)
        {
            return;
        }
        float top = Camera.main.orthographicSize;
        float right = top * Camera.main.aspect;
        char[][] field = Enumerable.Range(0, Rows).Select(row => new string(' ', Columns).ToCharArray()).ToArray();
        foreach (GameObject thing in Engine.Objects)
        {
            char mark = thing.GetComponent<CubeScript>() != null ? '#'
                : thing.GetComponent<AppleScript>() != null ? 'o'
                : thing.GetComponent<SphereScript>() != null ? 'O' : ' ';
            int column = (int)Math.Round((thing.transform.position.x + right) / (2f * right) * (Columns - 1));
            int row = (int)Math.Round((top - thing.transform.position.y) / (2f * top) * (Rows - 1));
            //the cube stays on top
            if (mark != ' ' && field[row][column] != '#')
            {
                field[row][column] = mark;
            }
        }

        string notices = string.Join(" ", Engine.Objects.Where(g => g.GetComponent<SpriteRenderer>()?.enabled == true).Select(g => g.name));
        string border = "+" + new string('-', Columns) + "+";
        StringBuilder screen = new StringBuilder("\x1b[H");
        screen.AppendLine($"Time: {countdown.text,-3} {notices,-20}");
        screen.AppendLine(border);
        foreach (char[] line in field)
        {
            screen.Append('|').Append(line).AppendLine("|");
        }
        screen.AppendLine(border);
        Console.Write(screen);
    }
}

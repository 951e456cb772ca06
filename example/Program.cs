// The host's part, played as Unity would: it builds the scenes that Unity's scene files would hold,
// and feeds them frames, clicks and keys read one a line from standard input:
//   click NAME     a click on that object
//   key Escape     the key held for one frame
//   wait SECONDS   that much game time in frames
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// LoadScene clears every object before it calls this builder, so only "LangurBurja" has objects;
// any other name leaves an empty scene.
SceneManager.sceneBuilder = name =>
{
    if (name != "LangurBurja") return;
    GameObject diceObject = new GameObject("dice");
    rollDice dice = diceObject.AddComponent<rollDice>();
    dice.dice = diceObject.AddComponent<SpriteRenderer>();
    dice.diceRoot = diceObject.transform;
    // Blank placeholders for the art of the faces 1 to 6.
    dice.diceSides = Enumerable.Range(1, 6).Select(face => new Sprite { name = face.ToString() }).ToArray();
    // Only the red piece gets check, which blinks it on red's turn.
    Piece<redmovement>("red", -2.2f, 2.4f).AddComponent<check>();
    Piece<YellowMovement>("yellow", 2.2f, -1.8f);
    Piece<bluemovement>("blue", -2.2f, -1.8f);
    GameObject turn = new GameObject("turn");
    turn.AddComponent<Text>();
    turn.AddComponent<TurnLabel>();
};
foreach (string name in new[] { "langurburja", "rateus", "othergames" })
    new GameObject(name).AddComponent<Mainmenu>();

string line;
// The run ends at the end of input or once Quit is called, which Escape does in the menu.
while (!Application.quitRequested && (line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 2 && words[0] == "click")
    {
        // A name that finds no object still costs one frame.
        GameObject.Find(words[1])?.SendMessage("OnMouseDown");
        Engine.Frame();
    }
    else if (words.Length == 2 && words[0] == "key" && Enum.TryParse(words[1], out KeyCode key))
    {
        // The key is held for exactly one frame, so GetKey sees it on that frame only.
        Input.held.Add(key);
        Engine.Frame();
        Input.held.Remove(key);
    }
    else if (words.Length == 2 && words[0] == "wait" && double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds))
        Engine.Run(seconds);
    else
    {
        Console.WriteLine("commands: click NAME, key Escape, wait SECONDS");
        // An unknown line runs no frame and lists no objects.
        continue;
    }
    // Loading a scene empties Engine.objects, so this lists only the current scene.
    foreach (GameObject shown in Engine.objects)
        Console.WriteLine($"  {shown.name} at {shown.transform.position} scale {shown.transform.localScale}"
            + (shown.GetComponent<SpriteRenderer>()?.sprite is Sprite face ? " shows " + face.name : "")
            + (shown.GetComponent<Text>() is Text text ? " reads \"" + text.text + "\"" : ""));
}

static GameObject Piece<T>(string name, float x, float y) where T : MonoBehaviour, new()
{
    GameObject piece = new GameObject(name);
    // z is 1 for every piece, and the 0.3 scale is the small scale that check blinks from.
    piece.transform.position = new Vector3(x, y, 1);
    piece.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
    piece.AddComponent<T>();
    piece.AddComponent<Positioncheck>();
    return piece;
}

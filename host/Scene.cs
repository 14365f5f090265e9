// Stands in for the Unity player, which cannot run here: it builds the game's scene in code, sends
// Awake and Start, delivers one message a line from standard input, runs a frame (Update, then the GUI
// pass) after each and shows the screen; at the end of input it closes the game.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Scene
{
    /// <summary>
    /// Instance methods of any visibility, so message methods declared private are found as Unity
    /// finds them.
    /// </summary>
    private const BindingFlags AnyMethod = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
    private readonly List<GameObject> objects = new List<GameObject>();
    /// <summary>
    /// Labels from the last GUI pass; Screen lists them until the next message replaces them.
    /// </summary>
    private List<string> drawn = new List<string>();

    public Scene()
    {
        // Time.timeScale is static, so each new scene resets it even after an earlier scene in the
        // same process sped up.
        Time.timeScale = 1;
        GameObject managerObject = Add("GameManager");
        GameManager manager = managerObject.AddComponent<GameManager>();
        managerObject.AddComponent<SpeedUp>();
        manager.AttemptsText = Text("AttemptsText").GetComponent<GUIText>();
        manager.bestText = Text("bestText");
        manager.bestText.AddComponent<HighScoreDisplay>().bScore = manager.bestText.GetComponent<GUIText>();
        manager.scoreInGame = Text("scoreInGame");
        manager.scoreInGame.AddComponent<Counter>();
        manager.scoreOnDeath = Text("scoreOnDeath");
        manager.scoreOnDeath.AddComponent<Counter>();
        manager.DeathScreenTexture = Picture("DeathScreenTexture");
        manager.RewardDeathScreenTexture = Picture("RewardDeathScreenTexture");
        manager.FBScreenshotButton = Picture("FBScreenshotButton").gameObject;
        manager.TWScreenshotButton = Picture("TWScreenshotButton").gameObject;
        manager.StartScreen = Picture("StartScreen");
        manager.DonateInfoPic = Picture("DonateInfoPic");
        // Inactive objects are left off the screen and get no messages.
        manager.DonateInfoPic.active = false;
        manager.ChallenegwaitPic = Picture("ChallenegwaitPic");
        manager.ChallenegwaitPic.active = false;
        manager.ChalllengeCompleteTexture = Picture("ChalllengeCompleteTexture");
        manager.Challenegestarter = Add("Challenegestarter");
        manager.Challenegestarter.AddComponent<ChallengeAttempts>();
        Add("Coin").AddComponent<CoinCollector>();
        Add("Gate").AddComponent<MyTrigger>();
        Add("Player").AddComponent<Test_Death>().textureToDisplay = new Texture2D(1, 1) { name = "textureToDisplay" };
        // Every active script gets Awake before any gets Start, as in Unity.
        SendToAll("Awake");
        SendToAll("Start");
    }

    // "Script.Method", or "Script.Method Name" where Name is the object that touches the script's
    // trigger or collider. Returns a line to show when the scene has no such script or method.
    public string Send(string line)
    {
        // At most two parts: "CoinCollector.OnTriggerEnter Player" gives the target and the name
        // "Player", which may itself hold spaces.
        string[] words = line.Split(' ', 2);
        string[] target = words[0].Split('.');
        // Only scripts on active, undestroyed objects count, and the first of that type name wins;
        // a target without exactly one dot finds no method.
        MonoBehaviour script = Scripts().FirstOrDefault(s => s.GetType().Name == target[0]);
        MethodInfo method = target.Length == 2 ? script?.GetType().GetMethod(target[1], AnyMethod) : null;
        if (method == null)
            return "The scene has no " + words[0];
        // The touching object stays out of the scene, so it is never shown or messaged; without a
        // name its name is null.
        GameObject other = new GameObject(words.Length == 2 ? words[1] : null);
        // A Collision parameter gets a Collision wrapping that object; any other parameter gets a
        // new Collider added to it.
        object[] args = method.GetParameters()
            .Select(p => p.ParameterType == typeof(Collision) ? new Collision(other) : (object)other.AddComponent<Collider>())
            .ToArray();
        method.Invoke(script, args);
        SendToAll("Update");
        // GUI.drawn is a list only during OnGUI, so GUI.Label throws anywhere else, even in Update
        // or the message itself.
        GUI.drawn = new List<string>();
        SendToAll("OnGUI");
        drawn = GUI.drawn;
        GUI.drawn = null;
        return null;
    }

    public string Screen()
    {
        // Texts as name: "text", then pictures as [name], then labels, each group in the order the
        // objects were added.
        IEnumerable<string> shown = Shown<GUIText>().Select(t => t.gameObject.name + ": \"" + t.text + "\"")
            .Concat(Shown<GUITexture>().Select(t => "[" + t.gameObject.name + "]")).Concat(drawn);
        return string.Join("\n", shown.Prepend("-- screen, Time.timeScale " + Time.timeScale + " --"));
    }

    public void Close()
    {
        // OnDisable goes out before Save, so what scripts store while being disabled reaches the
        // file.
        SendToAll("OnDisable");
        PlayerPrefs.Save();
    }

    private GameObject Add(string name)
    {
        GameObject obj = new GameObject(name);
        objects.Add(obj);
        return obj;
    }

    private GameObject Text(string name)
    {
        GameObject obj = Add(name);
        obj.AddComponent<GUIText>();
        return obj;
    }

    private GUITexture Picture(string name)
    {
        return Add(name).AddComponent<GUITexture>();
    }

    private IEnumerable<T> Shown<T>() where T : Component
    {
        // The implicit bool drops null and destroyed objects and components, so Destroy hides even
        // a script or picture on an active object.
        return objects.Where(o => o && o.active).SelectMany(o => o.components.OfType<T>()).Where(c => c);
    }

    private List<MonoBehaviour> Scripts()
    {
        // Copied first, so a script adding a component or changing an active flag mid-message does
        // not alter the walk in progress.
        return Shown<MonoBehaviour>().ToList();
    }

    private void SendToAll(string message)
    {
        // The list is taken once, so a script deactivated by another during this pass still gets
        // the message; scripts lacking the method are skipped.
        foreach (MonoBehaviour script in Scripts())
            script.GetType().GetMethod(message, AnyMethod)?.Invoke(script, null);
    }

    public static void Main()
    {
        Scene scene = new Scene();
        Console.WriteLine(scene.Screen());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string answer = scene.Send(line);
            if (answer != null)
                Console.WriteLine(answer);
            Console.WriteLine(scene.Screen());
        }
        // Reached only at the end of input, so PlayerPrefs reach the file only then.
        scene.Close();
    }
}

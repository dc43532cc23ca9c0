// Stand-in for the host's part of Unity (the player): it builds the scene the game expects
// ("Main Camera", "Quad", "Quad1" and an object with the Init component), calls Awake and Start,
// then Update about 60 times a second, and takes typed commands for the finger. There is no
// renderer: a command names the object under the finger.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;

public sealed class Player
{
    public const int FrameMs = 16;
    public bool quit;
    private readonly Action<string> output;
    private readonly Init init;

    /// <summary>dataDir: the folder the game's data paths point at; output: where lines go.</summary>
    public Player(string dataDir, Action<string> output)
    {
        this.output = output;
        Directory.CreateDirectory(dataDir);
        UnityEngine.Application.dataPath = UnityEngine.Application.persistentDataPath = dataDir;
        UnityEngine.Application.platform = RuntimePlatform.Android;  // a touch host: the finger's commands are touches
        UnityEngine.Application.Log = s => { output(s); if (s == "Quit") quit = true; };
        new GameObject("Main Camera").AddComponent<Camera>();
        new GameObject("Quad").AddComponent<MeshRenderer>().material = new Material(new Shader("Self-Illumin/Diffuse"));
        new GameObject("Quad1").AddComponent<MeshRenderer>().material = new Material(new Shader("Self-Illumin/VertexLit"));
        init = new GameObject("Init").AddComponent<Init>();
        Call("Awake");
        Call("Start");
    }

    private void Call(string message)
    {
        MethodInfo m = typeof(Init).GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        m.Invoke(init, null);
    }

    /// <summary>One frame: Update with this frame's touches, then a begun touch is held and an ended one lifted.</summary>
    public void Frame()
    {
        Call("Update");
        for (int i = Input.touches.Count - 1; i >= 0; i--)
        {
            if (Input.touches[i].phase == TouchPhase.Ended) Input.touches.RemoveAt(i);
            else Input.touches[i] = new Touch { phase = TouchPhase.Stationary };
        }
    }

    private void Touch(string name, TouchPhase phase)
    {
        Physics.pointed = name;
        Input.touches.Clear();
        Input.touches.Add(new Touch { phase = phase });
        Frame();
    }

    /// <summary>Frames for about this long, at about 60 a second.</summary>
    public void Wait(double seconds)
    {
        DateTime end = DateTime.Now.AddSeconds(seconds);
        while (DateTime.Now < end && !quit) { Frame(); Thread.Sleep(FrameMs); }
    }

    /// <summary>
    /// tap NAME, press NAME, release NAME, show, wait SECONDS, quit. Returns false for a line it
    /// does not know.
    /// </summary>
    public bool Run(string line)
    {
        string[] w = line.Trim().Split(' ', 2);
        string arg = w.Length > 1 ? w[1].Trim() : null;
        switch (w[0])
        {
            case "tap": Touch(arg, TouchPhase.Began); Touch(arg, TouchPhase.Ended); return true;
            case "press": Touch(arg, TouchPhase.Began); return true;
            case "release": Touch(arg, TouchPhase.Ended); return true;
            case "show": Show(); return true;
            case "wait": Wait(double.Parse(arg, CultureInfo.InvariantCulture)); return true;
            case "quit": quit = true; return true;
            case "": return true;
        }
        return false;
    }

    private static string Text(GameObject go)
    {
        TextMesh t = go == null ? null : go.GetComponent<TextMesh>();
        return t == null || t.text == null ? "" : t.text.Replace("\n", "\\n");
    }

    /// <summary>The camera, textState, textError, and each live object in front of the camera with its text and colour.</summary>
    public void Show()
    {
        Vector3 cam = Camera.main.transform.position;
        output("camera " + cam);
        output("textState \"" + Text(GameObject.Find("textState")) + "\"");
        output("textError \"" + Text(GameObject.Find("textError")) + "\"");
        foreach (GameObject go in GameObject.live.ToList())
        {
            float dz = go.transform.position.z - cam.z;
            if (dz <= 0 || dz > 10) continue;
            TextMesh t = go.GetComponent<TextMesh>();
            MeshRenderer r = go.GetComponent<MeshRenderer>();
            if (t == null && r == null) continue;
            Color32 c = t != null ? (Color32)t.color : (Color32)r.material.color;
            output(go.name + " \"" + Text(go) + "\" " + c);
        }
    }
}

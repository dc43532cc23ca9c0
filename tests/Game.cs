using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The one started program of the game tests, joined as the player joins it. Each test goes on from
/// where it finds the camera.
/// </summary>
static class Game
{
    public static readonly List<string> log = new List<string>();
    public static readonly string data = Path.Combine(Path.GetTempPath(), "torrorio-player-" + Guid.NewGuid().ToString("N"));
    public static readonly Player player;

    static Game()
    {
        G3Stub.Use();
        player = new Player(data, s => log.Add(s));
        player.Wait(1.1);  // the calibration second
        Fast();
    }

    /// <summary>Quick steps and clicks, set as PageConfig sets them.</summary>
    public static void Fast()
    {
        Init.deltaMove = 0.5f;
        Init.deltaClick = 0;
    }

    public static void Frames(int n) { for (int i = 0; i < n; i++) player.Frame(); }

    public static Vector3 Camera() { return UnityEngine.Camera.main.transform.position; }

    public static bool Live(string name) { return GameObject.Find(name) != null; }

    public static string Text(string name) { return GameObject.Find(name).GetComponent<TextMesh>().text; }

    public static Color32 Colour(string name)
    {
        GameObject go = GameObject.Find(name);
        return go.GetComponent<TextMesh>() != null ? (Color32)go.GetComponent<TextMesh>().color : (Color32)go.GetComponent<MeshRenderer>().material.color;
    }

    /// <summary>A tap; with deltaClick 0 its click fires on the frame the finger lifts.</summary>
    public static void Tap(string name)
    {
        Assert.True(Live(name), name + " is not live");
        player.Run("tap " + name);
    }

    /// <summary>Taps a page link and flies until the camera has reached the page.</summary>
    public static void Fly(string link, string page)
    {
        Tap(link);
        Assert.Equal(page, Init.Cgoto.text);
        Vector3 to = (Vector3)Init.Cgoto.Link;
        for (int i = 0; i < 2000 && Init.Cgoto.text != null; i++) player.Frame();
        Assert.Null(Init.Cgoto.text);
        Vector3 cam = Camera();
        Assert.InRange(cam.x, to.x + 0.6f - 0.51f, to.x + 0.6f + 0.51f);
        Assert.InRange(cam.y, to.y - 1.5f - 0.51f, to.y - 1.5f + 0.51f);
        Assert.InRange(cam.z, to.z - 9f - 0.51f, to.z - 9f + 0.51f);
    }

    /// <summary>Back links, tapped in this order, bring the camera home from any row.</summary>
    public static void Home()
    {
        foreach (string back in new[] { "imageBackTestFS", "imageBackNeuroCloudProducts", "imageBackProducts", "imageBackUnity",
                                        "imageBackConfig", "imageBackOffice" })
            if (Live(back)) Fly(back, back == "imageBackTestFS" ? "PageLab" : back == "imageBackNeuroCloudProducts" ? "PageProducts" : "PageHome");
    }
}

/*
 * Shows the Unity applications page: a panel, a back control given "PageHome", a title, a logo and
 * an underlined link. Every object is registered under one key, so GO can hide and restore them
 * together. The stage field drives the page: Index builds on null, restores on "Closed" and does
 * nothing on "Visible", and Close hides the page only while it is visible.
 */
using UnityEngine;

/// <summary>
/// Unity applications page. It follows the same build-once, then hide and restore pattern.
/// </summary>
public class PageUnity
{
  //--
  private static string key = "PageUnity";

  private static string stage = null;

  public static float _x;
  public static float _y;
  public static float _z;

  /// <summary>
  /// InitPage must run before the first Index, because positions are read from _x, _y and _z only
  /// when the objects are built; a later call does not move a page that already exists.
  /// </summary>
  public static void InitPage(float x, float y, float z)
  {
    _x = x;
    _y = y;
    _z = z;
  }

  public static void Index()
  {
    if (stage == "Visible")
    {
      return;
    }
    else if (stage == "Closed")
    {
      Restore();
      return;
    }
    else if (stage == null) /* but does not yet exist */
    {
      string name = "panelUnity";

      float width = 10.0f;
      float height = 10.0f;

      // With the origin at (0, 0, 0), the panel's corner lands at (-1.8, -6, 0.1), a step further
      // in z than the texts at _z.
      Vector3 position = new Vector3(_x - 1.8f, _y - 6.0f, _z + 0.1f);

      GO.AddPanel(name, width, height, position, key);

      //---

      GO.Back("imageBackUnity",
               "PageHome",
               new Vector3(_x - 1.5f, _y + 2.9f, _z),
               key);

      GO.AddText(textName: "textUnity",
                 "Unity applications" +
                 "\nUnity додатки",
                 GO.ColorBlue,
                 16,
                 new Vector3(_x - 1.0f, _y + 2.8f, _z),
                 key);

      GO.AddImage("imageUnity",
                  "Unity_Logo.png",
                  1.2f,
                  1.2f,
                  new Vector3(_x + 0.5f, _y + 1.0f, _z),
                  key);

      //--
      string textHttp = "https://studio.example/Unity";

      string textHttpUnderline = "______________________";

      int textHttpFontSize = 14;

      Vector3 positionTextHttp = new Vector3(_x - 1.0f,
                                             _y - 3.0f,
                                             _z);

      GO.AddTextUnderlineLink("textHttpUnity",
                              textHttp,
                              textHttpUnderline,
                              GO.ColorBlue,
                              textHttpFontSize,
                              positionTextHttp,
                              null,
                              key);

      //--------
      stage = "Visible";
    }
  }//Index

  public static void Close()
  {
    if (stage == "Visible")
    {
      GO.CloseGObyKey(key);
      // The objects are kept, not destroyed, so the next Index restores them instead of building a
      // second set under the same names.
      stage = "Closed";
    }
  }//Close

  private static void Restore()
  {
    GO.RestoreGObyKey(key);
    stage = "Visible";
  }//Restore

}//PageUnity

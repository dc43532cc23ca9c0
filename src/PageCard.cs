/*
 * Shows a small panel with two version strings, built on the first Index call and after that only
 * closed and restored through the same null, "Visible" and "Closed" stage values as the other
 * pages.
 */
using UnityEngine;

/// <summary>
/// Card page: the versions of the library and of the program.
/// </summary>
public class PageCard
{
  //--
  private static string key = "PageCard";

  /// <summary>
  /// Stays null until the first Index builds the page; any value other than the three that Index
  /// compares would leave Index doing nothing.
  /// </summary>
  private static string stage = null;

  public static float _x;
  public static float _y;
  public static float _z;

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
      string name = "panelCard";

      float width = 10.0f;
      float height = 10.0f;

      Vector3 position = new Vector3(_x - 1.8f, _y - 6.0f, _z + 0.1f);

      GO.AddPanel(name, width, height, position, key);

      //---

      GO.Back("imageBackCard",
               "PageHome",
               new Vector3(_x - 1.5f, _y + 2.9f, _z),
               key);

      // The two strings are joined with a newline so both versions sit in one text object, one per
      // line.
      GO.AddText(textName: "textCard",
                 Init.verTORRORIO +
                 "\n" + Init.ver,
                 GO.ColorBlue,
                 16,
                 new Vector3(_x - 1.0f, _y + 2.8f, _z),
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
      stage = "Closed";
    }
  }//Close

  private static void Restore()
  {
    GO.RestoreGObyKey(key);
    stage = "Visible";
  }//Restore

}//PageCard

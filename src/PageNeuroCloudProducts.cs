/*
 * Builds the neuro cloud products page once and afterwards only restores it, with the same stage
 * dispatch as the other page classes. The build adds a panel, a GO.Back entry given
 * "PageProducts", a heading, one plain text and two links with null targets, placed from the
 * origin set by InitPage. PageProducts passes "PageNeuroCloudProducts" as a target, and Close and
 * Restore use the same key as the build.
 */
using UnityEngine;

public class PageNeuroCloudProducts
{
  //--
  private static string key = "PageNeuroCloudProducts";

  /// <summary>
  /// Holds only null, "Visible" or "Closed" and is never reset to null, so the build runs once per
  /// run.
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
      string name = "panelNeuroCloudProducts";

      float width = 10.0f;
      float height = 10.0f;

      Vector3 position = new Vector3(_x - 1.8f, _y - 6.0f, _z + 0.1f);

      GO.AddPanel(name, width, height, position, key);

      //---

      GO.Back("imageBackNeuroCloudProducts",
               "PageProducts",
               new Vector3(_x - 1.5f, _y + 2.9f, _z),
               key);

      // The heading at _y + 2.8 is 0.1 below the GO.Back entry at _y + 2.9.
      GO.AddText(textName: "textNeuroCloudProducts0",
                 "NeuroCloud products" +
                 "\nПродукція для НейроХмари",
                 GO.ColorBlue,
                 16,
                 new Vector3(_x - 1.0f, _y + 2.8f, _z),
                 key);

      //---

      string textHttp1 = "QUAVINOR виділяє окрему "+
                         "Хмару3 під нейропроєкти\n" +
                         "TORRORIO allocates a separate "+
                         "Cloud3 for neuroprojects";

      // One 14 is shared by the plain text and both links below.
      int textHttpFontSize = 14;

      Vector3 positionTextHttp1 = new Vector3(_x - 1.5f,
                                             _y + 1.8f,
                                             _z);

      // Passed to GO.AddText, so unlike the two rows below it gets no underline string and no
      // target.
      GO.AddText(textName: "textNeuroCloudProducts2",
                 textHttp1,
                 GO.ColorBlue,
                 textHttpFontSize,
                 positionTextHttp1,
                 key);

      //---

      string textHttp = "https://studio.example/NeuroCloud";

      string textHttpUnderline = "__________________________";

      // The three rows sit at _y + 1.8, _y + 0.0 and _y - 1.0, all at _x - 1.5.
      Vector3 positionTextHttp = new Vector3(_x - 1.5f,
                                             _y + 0.0f,
                                             _z);

      GO.AddTextUnderlineLink("textHttpNeuroCloud",
                              textHttp,
                              textHttpUnderline,
                              GO.ColorBlue,
                              textHttpFontSize,
                              positionTextHttp,
                              null,
                              key);

      //---

      string textHttp2 = "https://studio.example/NeuroCloudProducts";

      string textHttpUnderline2 = "_________________________________";

      Vector3 positionTextHttp2 = new Vector3(_x - 1.5f,
                                             _y - 1.0f,
                                             _z);

      GO.AddTextUnderlineLink("textHttpNeuroCloudProducts",
                              textHttp2,
                              textHttpUnderline2,
                              GO.ColorBlue,
                              textHttpFontSize,
                              positionTextHttp2,
                              null,
                              key);

      //--------
      stage = "Visible";
    }
  }//Index

  /// <summary>
  /// No-op unless visible.
  /// </summary>
  public static void Close()
  {
    if (stage == "Visible")
    {
      GO.CloseGObyKey(key);
      stage = "Closed";
    }
  }//Close

  /// <summary>
  /// Reached only from Index in the "Closed" stage. Key is reused and nothing is rebuilt.
  /// </summary>
  private static void Restore()
  {
    GO.RestoreGObyKey(key);
    stage = "Visible";
  }//Restore

}//PageNeuroCloudProducts

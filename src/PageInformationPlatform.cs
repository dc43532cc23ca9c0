/*
 * Builds the information platform page once and later only restores it, with the same stage logic
 * as the other page classes here: null builds, "Closed" goes through Restore, and "Visible"
 * returns. The build adds a panel, a GO.Back entry given "PageProducts", a heading, a long body
 * text and one link with a null target. All of them are placed from the origin set by InitPage and
 * given key as their last argument. PageProducts passes "PageInformationPlatform" as a target, and
 * this page points back with "PageProducts".
 */
using UnityEngine;

public class PageInformationPlatform
{
  //--
  private static string key = "PageInformationPlatform";

  /// <summary>
  /// Holds only null, "Visible" or "Closed" and never returns to null, so the build branch runs
  /// once per run.
  /// </summary>
  private static string stage = null;

  public static float _x;
  public static float _y;
  public static float _z;

  /// <summary>
  /// Must run before the first Index, because the origin is read only while building; unset, it is
  /// (0, 0, 0).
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
    else if (stage == null)                    /* but does not yet exist */
    {
      string name = "panelInformationPlatform";

      float width = 10.0f;
      float height = 10.0f;

      Vector3 position = new Vector3(_x - 1.8f, _y - 6.0f, _z + 0.1f);

      GO.AddPanel(name, width, height, position, key);

      //---

      GO.Back("imageBackInformationPlatform",
               "PageProducts",
               new Vector3(_x - 1.5f, _y + 2.9f, _z),
               key);

      // textName: names the first argument in its own position, which C# allows before positional
      // ones. The heading sits at _y + 2.8, 0.1 below the GO.Back entry at _y + 2.9.
      GO.AddText(textName: "textInformationPlatform0",
                  "Information platform for" +
                  " your business\n" +
                  "Інформаційна платформа" +
                  " вашого підприємства",
                  GO.ColorBlue,
                  16,
                  new Vector3(_x - 1.0f, _y + 2.8f, _z),
                  key);

      string text1 = "Створіть інформаційну платформу\n" +
      "для свого підприємства.\n" +
      "Ми допоможем.\n" +
      "Create an information platform\n" +
      "for your business.\n" +
      "We will help.\n" +
      "\n" +
      "Від простих рішень до\n" +
      "автоматизованої комплексної\n" +
      "документо-орієнтованої\n" +
      "платформи підприємства.\n" +
      "From simple solutions to automated\n" +
      "complex document-oriented\n" +
      "enterprise platform.\n" +
      "\n" +
      "Платформа розвивається разом\n" +
      "з вашим підприємством.\n" +
      "The platform evolves with your\n" +
      "business.";

      // The body sits at (_x - 1.3, _y + 2.0) at font 14. Its 19 lines, blank ones included, come
      // only from the explicit \n breaks in text1.
      GO.AddText(textName: "textInformationPlatform2",
                  text1,
                  GO.ColorBlue,
                  14,
                  new Vector3(_x - 1.3f, _y + 2.0f, _z),
                  key);
      //--

      string textHttp = "https://studio.example/InformationPlatform";

      string textHttpUnderline = "________________________________";

      int textHttpFontSize = 14;

      Vector3 positionTextHttp = new Vector3(_x - 1.3f,
                                             _y - 5.0f,
                                             _z);

      // The bottom link at _y - 5.0 has a null target, unlike the GO.Back entry, which gets a page
      // name.
      GO.AddTextUnderlineLink("textHttpInformationPlatform",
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
      stage = "Closed";
    }
  }//Close

  /// <summary>
  /// Called only from Index in the "Closed" stage; it reuses key and does not recompute positions.
  /// </summary>
  private static void Restore()
  {
    GO.RestoreGObyKey(key);
    stage = "Visible";
  }//Restore

}//PageInformationPlatform

/*
 * Builds the lab page once and afterwards only restores it, using the same stage dispatch as the
 * other page classes here. The first Index adds a panel, a GO.Back entry given "PageHome", a
 * heading, five rows targeting "PageCreator", "PageDic", "PageTestNN", "PageTestFS" and
 * "PageTestJoin", and a closing link. Close passes key to GO.CloseGObyKey only while visible, and
 * the next Index passes the same key to GO.RestoreGObyKey through Restore. PageHome passes
 * "PageLab" as a target, and this page points back with "PageHome".
 */
using UnityEngine;

/// <summary>
/// Lab page. It links out to five sub-pages, each shown as an icon next to a two-line text link.
/// </summary>
public class PageLab
{
  //--
  private static string key = "PageLab";

  /// <summary>
  /// Holds only null, "Visible" or "Closed". Being static, it is shared by every caller, and it is
  /// never reset to null, so the rows are built once per run.
  /// </summary>
  private static string stage = null;

  /// <summary>
  /// Every offset below is taken from these. They are 0 until InitPage runs and are read only while
  /// building.
  /// </summary>
  public static float _x;
  public static float _y;
  public static float _z;

  /// <summary>
  /// With InitPage(1, 0, 0), the first row's text lands at (-0.2, 1.1, 0) and its icon at (0.0,
  /// 1.5, 0).
  /// </summary>
  public static void InitPage(float x, float y, float z)
  {
    _x = x;
    _y = y;
    _z = z;
  }

  /// <summary>
  /// A repeat call while visible returns, a call after Close goes through Restore, and only the
  /// first call builds and then sets stage to "Visible".
  /// </summary>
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
      string name = "panelLab";

      float width = 10.0f;
      float height = 10.0f;

      // Same 10 by 10 panel at (_x - 1.8, _y - 6.0, _z + 0.1) as the home page, and the only
      // element here off the _z plane.
      Vector3 position = new Vector3(_x - 1.8f, _y - 6.0f, _z + 0.1f);

      GO.AddPanel(name, width, height, position, key);

      //---

      GO.Back("imageBackLab",
               "PageHome",
               new Vector3(_x - 1.5f, _y + 2.9f, _z),
               key);

      // The heading at _y + 2.8 is 0.1 below the GO.Back entry at _y + 2.9 and 1.7 above the first
      // row's text.
      GO.AddText(textName: "textLab",
                 "TORRORIO Lab" +
                 "\nQUAVINOR Лабораторія",
                 GO.ColorBlue,
                 16,
                 new Vector3(_x - 1.0f, _y + 2.8f, _z),
                 key);

      //---

      string textHttp0 = "CreatorTORRORIO\nРозробникNISOO7";

      // Each row's text has two lines, and its underline string has two lines of underscores with
      // lengths typed by hand per line.
      string textHttpUnderline0 = "____________\n_______________";

      int textHttpFontSize0 = 14;

      // The rows are 1.0 apart, at _y + 1.1, + 0.1, - 0.9, - 1.9 and - 2.9. Each icon sits 0.2 right of
      // and 0.4 above its text.
      Vector3 positionTextHttp0 = new Vector3(_x - 1.2f,
                                              _y + 1.1f,
                                              _z);

      // The file, the 0.4 by 0.4 size and the font size 14 are declared once and reused by all
      // five rows.
      string file = "blueball.png";
      float width0 = 0.4f;
      float height0 = 0.4f;

      Vector3 positionImage0 = new Vector3(_x - 1.0f,
                                          _y + 1.5f,
                                          _z);

      // Text position precedes image position. Both are Vector3, so swapping them compiles and
      // only shows up in placement.
      GO.AddImageTextUnderlineLink(
                       "textCreatorLab",
                       file,
                       textHttp0,
                       textHttpUnderline0,
                       GO.ColorBlue,
                       textHttpFontSize0,
                       width0,
                       height0,
                       positionTextHttp0,
                       positionImage0,
                       "PageCreator",
                       key);

      //---

      string textHttp1 = "DicTORRORIO\nСловникNISOO7";

      string textHttpUnderline1 = "_________\n_____________";

      Vector3 positionTextHttp1 = new Vector3(_x - 1.2f,
                                              _y + 0.1f,
                                              _z);

      Vector3 positionImage1 = new Vector3(_x - 1.0f,
                                          _y + 0.5f,
                                          _z);

      // Only the texts, positions, element name and target differ from the row above; here the
      // target is "PageDic".
      GO.AddImageTextUnderlineLink(
                     "textDicLab",
                     file,
                     textHttp1,
                     textHttpUnderline1,
                     GO.ColorBlue,
                     textHttpFontSize0,
                     width0,
                     height0,
                     positionTextHttp1,
                     positionImage1,
                     "PageDic",
                     key);

      //----
      string textHttp2 = "NeuralNet testing\nТестування нейронної мережі";

      string textHttpUnderline2 = "_____________\n_________________________";

      Vector3 positionTextHttp2 = new Vector3(_x - 1.2f,
                                              _y - 0.9f,
                                              _z);

      Vector3 positionImage2 = new Vector3(_x - 1.0f,
                                          _y - 0.5f,
                                          _z);

      GO.AddImageTextUnderlineLink(
                              "textTestNNLab",
                              file,
                              textHttp2,
                              textHttpUnderline2,
                              GO.ColorBlue,
                              textHttpFontSize0,
                              width0,
                              height0,
                              positionTextHttp2,
                              positionImage2,
                              "PageTestNN",
                              key);

      //--

      string textHttp3 = "FS-repository testing\nТестування FS-сховища";

      string textHttpUnderline3 = "________________\n____________________";

      Vector3 positionTextHttp3 = new Vector3(_x - 1.2f,
                                              _y - 1.9f,
                                              _z);

      Vector3 positionImage3 = new Vector3(_x - 1.0f,
                                          _y - 1.5f,
                                          _z);

      GO.AddImageTextUnderlineLink(
                              "textTestFSLab",
                              file,
                              textHttp3,
                              textHttpUnderline3,
                              GO.ColorBlue,
                              textHttpFontSize0,
                              width0,
                              height0,
                              positionTextHttp3,
                              positionImage3,
                              "PageTestFS",
                              key);

      //--

      string textHttp4 = "Join testing\nТестування Приєднання";

      string textHttpUnderline4 = "____________\n____________________";

      Vector3 positionTextHttp4 = new Vector3(_x - 1.2f,
                                              _y - 2.9f,
                                              _z);

      Vector3 positionImage4 = new Vector3(_x - 1.0f,
                                          _y - 2.5f,
                                          _z);

      // The last row has its text at _y - 2.9 and icon at _y - 2.5. The closing link at _y - 4.0
      // is 1.1 below this text, slightly more than the 1.0 row step.
      GO.AddImageTextUnderlineLink(
                              "textTestJoinLab",
                              file,
                              textHttp4,
                              textHttpUnderline4,
                              GO.ColorBlue,
                              textHttpFontSize0,
                              width0,
                              height0,
                              positionTextHttp4,
                              positionImage4,
                              "PageTestJoin",
                              key);

      //--
      string textHttp = "https://studio.example/Lab";

      string textHttpUnderline = "____________________";

      // A separate 14 from textHttpFontSize0, so the closing link's size can change without
      // touching the rows.
      int textHttpFontSize = 14;

      // The link is at _x - 1.0, 0.2 right of the row texts at _x - 1.2.
      Vector3 positionTextHttp = new Vector3(_x - 1.0f,
                                             _y - 4.0f,
                                             _z);

      // This link passes a null target, unlike the five rows above it.
      GO.AddTextUnderlineLink("textHttpLab",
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

  /// <summary>
  /// Acts only while visible, so before the first Index or after a Close it does nothing.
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
  /// Reached only from Index when stage is "Closed". It reuses key and the positions from the first
  /// build.
  /// </summary>
  private static void Restore()
  {
    GO.RestoreGObyKey(key);
    stage = "Visible";
  }//Restore

}//PageLab

/*
 * Builds the products page once and afterwards only restores it, with the same stage dispatch as
 * the other page classes here. The build adds a panel, a GO.Back entry given "PageHome", a
 * heading, five icon rows with page-name targets, and one closing link with a null target. Three
 * of those targets, "PageJoinProducts", "PageNeuroCloudProducts" and "PageInformationPlatform",
 * are classes above whose own GO.Back entry is given "PageProducts". Close and Restore use the
 * same key as every GO call in the build.
 */
using UnityEngine;

public class PageProducts
{
  //--
  private static string key = "PageProducts";

  /// <summary>
  /// Holds only null, "Visible" or "Closed" and is never reset to null, so the five rows are added
  /// once per run.
  /// </summary>
  private static string stage = null;

  public static float _x;
  public static float _y;
  public static float _z;

  /// <summary>
  /// Must run before the first Index. With InitPage(0, 0, 0), the first icon lands at (-0.5, 2.0,
  /// 0) and its text at (-1.0, 1.8, 0).
  /// </summary>
  public static void InitPage(float x, float y, float z)
  {
    _x = x;
    _y = y;
    _z = z;
  }

  /// <summary>
  /// A repeat call while visible returns, and a call after Close goes through Restore. Only the
  /// first call reaches the build, which sets stage to "Visible" last.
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
      string name = "panelProducts";

      float width = 10.0f;
      float height = 10.0f;

      Vector3 position = new Vector3(_x - 1.8f, _y - 6.0f, _z + 0.1f);

      GO.AddPanel(name, width, height, position, key);

      //---

      GO.Back("imageBackProducts",
              "PageHome",
              new Vector3(_x - 1.5f, _y + 2.9f, _z),
              key);

      // The heading sits at _y + 3.0, 0.1 above the GO.Back entry at _y + 2.9. It passes its name
      // positionally rather than with textName:.
      GO.AddText("textProducts",
                 "TORRORIO Products" +
                 "\nПродукція QUAVINOR",
                 GO.ColorBlue,
                 16,
                 new Vector3(_x - 0.5f, _y + 3.0f, _z),
                 key);

      //---

      string textHttp0 = "Unity applications\nUnity додатки";

      string textHttpUnderline0 = "______________\n___________";

      int textHttpFontSize0 = 14;

      // Rows put the text at _x - 1.0 and the icon 0.5 to its right at _x - 0.5. Icons step
      // exactly 1.0 down from _y + 2.0 to _y - 2.0. Texts sit 0.2 below their icon in the first
      // two rows and 0.3 below in the last three.
      Vector3 positionTextHttp0 = new Vector3(_x - 1.0f,
                                              _y + 1.8f,
                                              _z);

      string file = "Unity_Logo.png";
      float width0 = 0.4f;
      float height0 = 0.4f;

      Vector3 positionImage0 = new Vector3(_x - 0.5f,
                                          _y + 2.0f,
                                          _z);

      GO.AddImageTextUnderlineLink(
                       "textUnityProductsProducts",
                       file,
                       textHttp0,
                       textHttpUnderline0,
                       GO.ColorBlue,
                       textHttpFontSize0,
                       width0,
                       height0,
                       positionTextHttp0,
                       positionImage0,
                       "PageUnity",
                       key);

      //---

      string textHttp1 = "Продукція Приєднання\nJoin products";

      string textHttpUnderline1 = "___________________\n___________";

      Vector3 positionTextHttp1 = new Vector3(_x - 1.0f,
                                              _y + 0.8f,
                                              _z);

      // From here on, file is blueball.png for the remaining four rows. width0 and height0 are
      // assigned the 0.4 they already hold.
      file = "blueball.png";
      width0 = 0.4f;
      height0 = 0.4f;

      Vector3 positionImage1 = new Vector3(_x - 0.5f,
                                          _y + 1.0f,
                                          _z);

      // This row targets "PageJoinProducts"; the next rows pass "PageCloud2Products",
      // "PageNeuroCloudProducts" and "PageInformationPlatform".
      GO.AddImageTextUnderlineLink(
                     "textJoinProductsProducts",
                     file,
                     textHttp1,
                     textHttpUnderline1,
                     GO.ColorBlue,
                     textHttpFontSize0,
                     width0,
                     height0,
                     positionTextHttp1,
                     positionImage1,
                     "PageJoinProducts",
                     key);

      //----
      string textHttp2 = "Продукція для Хмари2\nCloud2 products";

      string textHttpUnderline2 = "___________________\n_____________";

      Vector3 positionTextHttp2 = new Vector3(_x - 1.0f,
                                              _y - 0.3f,
                                              _z);

      Vector3 positionImage2 = new Vector3(_x - 0.5f,
                                          _y - 0.0f,
                                          _z);

      GO.AddImageTextUnderlineLink(
                              "textCloud2ProductsProducts",
                              file,
                              textHttp2,
                              textHttpUnderline2,
                              GO.ColorBlue,
                              textHttpFontSize0,
                              width0,
                              height0,
                              positionTextHttp2,
                              positionImage2,
                              "PageCloud2Products",
                              key);

      //--

      string textHttp3 = "NeuroCloud products" +
                         "\nПродукція для НейроХмари";

      string textHttpUnderline3 = "_________________\n_______________________";

      Vector3 positionTextHttp3 = new Vector3(_x - 1.0f,
                                              _y - 1.3f,
                                              _z);

      Vector3 positionImage3 = new Vector3(_x - 0.5f,
                                          _y - 1.0f,
                                          _z);

      GO.AddImageTextUnderlineLink(
                              "textNeuroCloudProductsProducts",
                              file,
                              textHttp3,
                              textHttpUnderline3,
                              GO.ColorBlue,
                              textHttpFontSize0,
                              width0,
                              height0,
                              positionTextHttp3,
                              positionImage3,
                              "PageNeuroCloudProducts",
                              key);

      //--

      string textHttp4 = "Information platform for"+
                         " your business\n" +
                         "Інформаційна платформа" +
                         " вашого підприємства";

      // Two underscore lines for the two text lines, with lengths typed by hand; its 39-underscore
      // second line is the longest underline on the page.
      string textHttpUnderline4 =
       "______________________________\n" +
       "_______________________________________";

      Vector3 positionTextHttp4 = new Vector3(_x - 1.0f,
                                              _y - 2.3f,
                                              _z);

      Vector3 positionImage4 = new Vector3(_x - 0.5f,
                                          _y - 2.0f,
                                          _z);

      GO.AddImageTextUnderlineLink(
        "textInformationPlatformProductsProducts",
        file,
        textHttp4,
        textHttpUnderline4,
        GO.ColorBlue,
        textHttpFontSize0,
        width0,
        height0,
        positionTextHttp4,
        positionImage4,
        "PageInformationPlatform",
        key);

      //---

      string textHttp = "https://studio.example/Products";

      string textHttpUnderline =
      "________________________";

      int textHttpFontSize = 14;

      // The closing link at _y - 3.5 is 1.2 below the last row's text at _y - 2.3.
      Vector3 positionTextHttp = new Vector3(_x - 1.0f,
                                             _y - 3.5f,
                                             _z);

      // Null target, the only link on the page without a page name.
      GO.AddTextUnderlineLink("textHttpProducts",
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
  /// Reached only from Index in the "Closed" stage. Key is reused and nothing is recomputed.
  /// </summary>
  private static void Restore()
  {
    GO.RestoreGObyKey(key);
    stage = "Visible";
  }//Restore

}//PageProducts

/*
 * Builds a tall panel of link texts the first time Index runs, with a back control that leads to
 * PageProducts, and from then on only closes and restores those objects through stage and key.
 * Close marks stage "Closed"; the next Index sees that and calls Restore instead of building
 * again, so each object is created once. Positions come from _x, _y and _z as they stand at that
 * first build.
 */
using UnityEngine;

/// <summary>
/// Cloud2 products page. Like the Join products page it is aimed 10 above its origin, with a 10 by
/// 29 panel.
/// </summary>
public class PageCloud2Products
{
  //--
  private static string key = "PageCloud2Products";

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
      string name = "panelCloud2Products";

      float width = 10.0f;
      float height = 29.0f;

      // The panel is offset 16 down, while the texts sit between _y+12.3 and _y+9.0, each about
      // 1.0 to 1.3 below the one above it.
      Vector3 position = new Vector3(_x - 1.8f, _y - 16.0f, _z + 0.1f);

      GO.AddPanel(name, width, height, position, key);

      //---

      GO.Back("imageBackCloud2Products",
               "PageProducts",
               new Vector3(_x - 1.5f, _y + 12.0f, _z),
               key);

      GO.AddText(textName: "textCloud2Products",
                 "Cloud2 products" +
                 "\nПродукція Хмари2",
                 GO.ColorBlue,
                 16,
                 new Vector3(_x - 1.0f, _y + 12.3f, _z),
                 key);

      //---

      string textHttp1 = "Взаємодія елементів систем TORRORIO "+
                         "забезпечується Хмарами TORRORIO.\n" +
                         "The interaction of the elements of TORRORIO systems\n"+
                         "is provided by TORRORIO Clouds.";

      // There is one underscore run per line of textHttp1, which has two line breaks, so each of
      // its three lines gets its own underline.
      string textHttpUnderline1 = "_________________________________________________\n" +
      "__________________________________\n" +
      "______________________";

      // All three link texts share this size, so one change resizes them together.
      int textHttpFontSize = 14;

      Vector3 positionTextHttp1 = new Vector3(_x - 1.5f,
                                             _y + 11.3f,
                                             _z);

      GO.AddTextUnderlineLink("textHttpCloud2Products1",
                              textHttp1,
                              textHttpUnderline1,
                              GO.ColorBlue,
                              textHttpFontSize,
                              positionTextHttp1,
                              null,
                              key);

      //---

      string textHttp = "Вхід в Cloud2 https://studio.example/Cloud2";

      // A single run, matching the one-line text above it.
      string textHttpUnderline = "_______________________________";

      Vector3 positionTextHttp = new Vector3(_x - 1.5f,
                                             _y + 10.0f,
                                             _z);

      GO.AddTextUnderlineLink("textHttpCloud2",
                              textHttp,
                              textHttpUnderline,
                              GO.ColorBlue,
                              textHttpFontSize,
                              positionTextHttp,
                              null,
                              key);

      //---

      string textHttp2 = "https://studio.example/Cloud2Products";

      string textHttpUnderline2 = "____________________________";

      Vector3 positionTextHttp2 = new Vector3(_x - 1.5f,
                                             _y + 9.0f,
                                             _z);

      GO.AddTextUnderlineLink("textHttpCloud2Products2",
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

  public static void Close()
  {
    if (stage == "Visible")
    {
      // Only a visible page is closed; Close on a page that was never built, or is already closed,
      // leaves stage as it is.
      GO.CloseGObyKey(key);
      stage = "Closed";
    }
  }//Close

  private static void Restore()
  {
    // Restore does not check stage; Index calls it only when stage is "Closed".
    GO.RestoreGObyKey(key);
    stage = "Visible";
  }//Restore

}//PageCloud2Products

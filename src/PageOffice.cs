/*
 * Builds the office page once and afterwards only restores it, with the same stage dispatch as the
 * other page classes. The build adds a panel, a GO.Back entry given "PageHome", a large
 * image-and-text heading that targets "PageAbout", a block of registration and contact text, and a
 * link with a null target. All of them are placed from the origin set by InitPage. PageHome passes
 * "PageOffice" as a target, and Close and Restore use the same key as the build.
 */
using UnityEngine;

public class PageOffice
{
  //--
  private static string key = "PageOffice";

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
      string name = "panelOffice";

      float width = 10.0f;
      float height = 10.0f;

      Vector3 position = new Vector3(_x - 1.8f, _y - 6.0f, _z + 0.1f);

      GO.AddPanel(name, width, height, position, key);

      //---

      GO.Back("imageBackOffice",
              "PageHome",
              new Vector3(_x - 1.5f, _y + 2.9f, _z),
              key);

      string textName = "TORRORIO Office\nQUAVINOR Офіс";

      string textName2 =
      "____________\n" +
      "____________";

      // Font 20 is the largest on this page. The underline has 12 underscores on each of its two
      // lines, one per heading line.
      int textNameFontSize = 20;
      Vector3 positionTextName = new Vector3(_x - 1.0f,
                                             _y + 2.0f,
                                             _z);

      // The 1.2 by 1.2 image is three times the 0.4 icons on the other pages. At (_x, _y + 2.5),
      // it sits 1.0 right of and 0.5 above the heading text at (_x - 1.0, _y + 2.0).
      string file = "sun.png";
      float width0 = 1.2f;
      float height0 = 1.2f;

      Vector3 positionImage0 = new Vector3(_x + 0.0f,
                                          _y + 2.5f,
                                          _z);

      // Text position precedes image position. Both are Vector3, so swapping them compiles and
      // only changes placement.
      GO.AddImageTextUnderlineLink(
                               "textOffice_0",
                               file,
                               textName,
                               textName2,
                               GO.ColorBlue,
                               textNameFontSize,
                               width0,
                               height0,
                               positionTextName,
                               positionImage0,
                               "PageAbout",
                               key);

      // Every line break is explicit, so the block's height follows its \n count. It is plain text
      // with no underline or target.
      string text1 =
      "Товариство з обмеженою відповідальністю\n" +
      "\"Зразкова Студія\n" +
      "Програм.\" (ТОВ \"QUAVINOR\")\n" +
      "Limited liability company \"Sample Software\n" +
      "Studio.\" (LLC \"TORRORIO\")\n\n" +
      "Код ЄДРПОУ Code EDRPOU\n" +
      "(National State Registry of Ukrainian\n" +
      "Enterprises and Organizations) 00000000\n" +
      "IBAN UA000000000000000000000000000(UAH)\n" +
      "Назва банку: ФГОЛОВНЕ УПРАВЛІННЯ\n" +
      "ПО АТ ОЩАД М.КИЇВ МФО банку 322669\n\n"+
      "Юридичної адреса Legal address:\n"+
      "00000, Зразкова обл., Зразковий район,\n"+
      "село Зразкове, вулиця Зразкова, будинок 1\n\n"+
      "Телефон 1 Phone 1: +000000000001\n"+
      "Телефон 2 Phone 2: +000000000002\n"+
      "E-mail: office@studio.example\n\n"+
      "Керівник Director:\n" +
      "Іваненко Іван Іванович Ivanenko Ivan";

      int textFontSize = 12;
      // Placed at (_x - 1.7, _y + 1.3), 0.7 below the heading text, at font 12.
      GO.AddText(textName: "textOffice_1",
                 text1,
                 GO.ColorBlue,
                 textFontSize,
                 new Vector3(_x - 1.7f, _y + 1.3f, _z),
                 key);
      //---

      string textHttp = "https://studio.example/Office";

      string textHttpUnderline = "_____________________";

      int textHttpFontSize = 14;

      // The bottom link sits at _y - 5.2 with a null target.
      Vector3 positionTextHttp = new Vector3(_x - 1.5f,
                                             _y - 5.2f,
                                             _z);

      GO.AddTextUnderlineLink("textHttpOffice",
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
  /// Reached only from Index in the "Closed" stage. Key is reused, and the positions from the first
  /// build stay.
  /// </summary>
  private static void Restore()
  {
    GO.RestoreGObyKey(key);
    stage = "Visible";
  }//Restore

}//PageOffice

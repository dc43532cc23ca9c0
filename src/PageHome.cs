/*
 * Builds the home screen once from GO calls placed around a stored origin, and afterwards only
 * passes its key to GO.RestoreGObyKey. InitPage stores the origin in _x, _y and _z, and the first
 * Index reads them to compute every position, adds the elements and sets stage to "Visible". Close
 * passes key to GO.CloseGObyKey and marks the page "Closed", and the next Index goes through
 * Restore instead of rebuilding. Most elements get a page name such as "PageAbout",
 * "PageProducts", "PageOffice" or "PageLab" as their second-to-last argument, while the address
 * and exit rows get null there.
 */
using UnityEngine;

public class PageHome
{
  //--
  private static string key = "PageHome";

  /// <summary>
  /// Takes only null, "Visible" or "Closed", the sole values assigned in this class, and never goes
  /// back to null, so the build branch runs at most once per run. If a GO call throws midway, stage
  /// is still null and the next Index starts the build from the top again.
  /// </summary>
  private static string stage = null;

  /// <summary>
  /// The origin that every position in Index is offset from. As static floats they are 0 until
  /// InitPage runs. They are read only in the build branch, so changing them after the first build
  /// leaves the existing elements where they were.
  /// </summary>
  public static float _x;
  public static float _y;
  public static float _z;

  /// <summary>
  /// Only stores the origin, so it must run before the first Index to take effect. With InitPage(0,
  /// 2, 5), for example, the panel lands at (-1.8, -4.0, 5.1) and the first header image at (-1.3,
  /// 4.85, 5).
  /// </summary>
  public static void InitPage(float x, float y, float z)
  {
    _x = x;
    _y = y;
    _z = z;
  }

  /// <summary>
  /// Dispatches on stage. A repeat call while visible returns at once, a call after Close goes
  /// through Restore, and only the very first call reaches the build, which sets stage to "Visible"
  /// as its last step.
  /// </summary>
  public static void Index()
  {
    if (stage == "Visible")
    {
      return;
    }
    else if (stage == "Closed")
    {
      // Restore also sets stage to "Visible", so Close and Index can alternate any number of times
      // without adding the elements twice.
      Restore();
      return;
    }
    else if (stage == null) /* but does not yet exist */
    {
      string name = "panelHome";

      float width = 10.0f;
      float height = 10.0f;

      // The 10 by 10 panel is the only element with a z offset, +0.1, so it sits 0.1 further along
      // z than every other element, all of which stay at _z.
      Vector3 position = new Vector3(_x - 1.8f, _y - 6.0f, _z + 0.1f);

      GO.AddPanel(name, width, height, position, key);

      //---

      string nameNISOO7Home = "imageNISOO7Home";
      // The two header images share the 1.8 by 0.4 size and the row _y + 2.85. Their x positions,
      // _x - 1.3 and _x + 0.6, are 1.9 apart, 0.1 more than that width.
      string fileNISOO7Home = "TORRORIO.png";

      float widthImage = 1.8f;
      float heightImage = 0.4f;

      Vector3 positionNISOO7Home
       = new Vector3(_x - 1.3f, _y + 2.85f, _z);

      // The second-to-last argument is a page name: this image passes "PageAbout" and the next one
      // passes "PageUnity".
      GO.AddImageLink(nameNISOO7Home,
                      fileNISOO7Home,
                      widthImage,
                      heightImage,
                      positionNISOO7Home,
                      "PageAbout",
                      key);

      string nameNISOO7pikoHome = "imageNISOO7pikoHome";
      string fileNISOO7pikoHome = "NISOO7piko.png";

      Vector3 positionNISOO7pikoHome
       = new Vector3(_x + 0.6f, _y + 2.85f, _z);

      GO.AddImageLink(nameNISOO7pikoHome,
                      fileNISOO7pikoHome,
                      widthImage,
                      heightImage,
                      positionNISOO7pikoHome,
                      "PageUnity",
                      key);

      //---

      string textTORRORIO =
        "Зразкова Студія Програм.\n" +
        "Sample Software Studio.";

      // Underline strings are plain underscores passed beside the text, here one line of
      // underscores per text line (two and two). Their lengths are typed by hand, so a change to
      // the wording needs a matching change here.
      string textNISOO7underline =
        "____________________________________________\n" +
        "______________________________________";

      int textTORRORIO_1FontSize = 14;
      // Only this first text block uses the local. The later rows pass GO.ColorBlue or
      // GO.ColorDarkCyan directly, so changing this local recolours just one block.
      Color textNISOO7Color = GO.ColorBlue;

      // The four text blocks share x at _x - 2.0 and step down y: +2.6 at font 14, +1.86 at font
      // 10, +1.58 at font 12 and -0.4 at font 12. The 1.98 gap before the last is the span given
      // to the eight-line third block, so changing its line count means moving the fourth.
      Vector3 positionTextTORRORIO_1 = new Vector3(_x - 2.0f,
                                                 _y + 2.6f,
                                                 _z);

      GO.AddTextUnderlineLink("textTORRORIO_1",
                              textTORRORIO,
                              textNISOO7underline,
                              textNISOO7Color,
                              textTORRORIO_1FontSize,
                              positionTextTORRORIO_1,
                              "PageAbout",
                              key);

      string textTORRORIO_2Home =
        "We do simply - complex.Ми робимо просто - складне.";

      string textTORRORIO_2Underline =
        "__________________________________________";

      // Font 10 is the smallest on the page, and this one-line block has only 0.28 of y before the
      // next block at +1.58.
      int textTORRORIO_2FontSize = 10;
      Vector3 positionTextTORRORIO_2 = new Vector3(_x - 2.0f,
                                                 _y + 1.86f,
                                                 _z);

      GO.AddTextUnderlineLink("textTORRORIO_2Home",
                              textTORRORIO_2Home,
                              textTORRORIO_2Underline,
                              GO.ColorBlue,
                              textTORRORIO_2FontSize,
                              positionTextTORRORIO_2,
                              "PageAbout",
                              key);

      string textTORRORIO_3Home =
        "<i> Діяльність Activities:\n</i>" +
        "Комп'ютерне програмування.\n" +
        "Computer programming.\n" +
        "Консультування з питань створення та розвитку " +
        "інформаційних систем.\n" +
        "Advice on the creation and development of information systems.\n" +
        "Веб - портали.Комп'ютерні ігри.\n" +
        "Web portals. Computer games.";

      string textTORRORIO_3Underline =
        " _________________\n" +
        "________________________\n" +
        "___________________\n" +
        "___________________________________________________________\n" +
        "__________________________________________________\n" +
        "__________________________\n" +
        "________________________";

      int textTORRORIO_3FontSize = 12;

      Vector3 positionTextTORRORIO_3Home = new Vector3(_x - 2.0f,
                                                     _y + 1.58f,
                                                     _z);

      // Like the two blocks above, this one passes "PageAbout", so the first three text blocks and
      // the first header image share one target.
      GO.AddTextUnderlineLink("textTORRORIO_3Home",
                              textTORRORIO_3Home,
                              textTORRORIO_3Underline,
                              GO.ColorBlue,
                              textTORRORIO_3FontSize,
                              positionTextTORRORIO_3Home,
                              "PageAbout",
                              key);

      string textTORRORIO_4Home =
      "Весь стек програмного забезпечення базується на власних розробках.\n" +
      "The entire software stack is based on our own development.\n" +
      "Якісно створюємо любе програмне забезпечення, спеціалізуємось " +
      "на складному.\n" +
      "We create any quality software, we specialize in complex.";

      string textTORRORIO_4Underline =
      "__________________________________________________________\n" +
      "_______________________________________________\n" +
      "__________________________________________________________________\n" +
      "_____________________________________________";


      int textTORRORIO_4FontSize = 12;

      Vector3 positionTextTORRORIO_4Home = new Vector3(_x - 2.0f,
                                                     _y - 0.4f,
                                                     _z);

      // Differs from the three blocks above in both colour, GO.ColorDarkCyan, and target,
      // "PageCreator".
      GO.AddTextUnderlineLink("textTORRORIO_4Home",
                              textTORRORIO_4Home,
                              textTORRORIO_4Underline,
                              GO.ColorDarkCyan,
                              textTORRORIO_4FontSize,
                              positionTextTORRORIO_4Home,
                              "PageCreator",
                              key);

      //---

      string textUnity = "Unity applications Unity додатки";

      string textUnityUnderline = "__________________________";

      int textUnityFontSize = 18;
      // The four icon rows below share one pattern: text at _x - 1.8 and a 0.4 by 0.4 icon at _x -
      // 1.6, so each icon is 0.2 right of and 0.2 above its text. The rows are 0.5 apart at y
      // -1.8, -2.3, -2.8 and -3.3, all at font 18.
      Vector3 positionTextUnity = new Vector3(_x - 1.8f,
                                              _y - 1.8f,
                                              _z);

      string fileUnity = "Unity_Logo.png";

      float widthUnityImage = 0.4f;
      float heightUnityImage = 0.4f;

      Vector3 positionUnityImage = new Vector3(_x - 1.6f,
                                               _y - 1.6f,
                                               _z);

      // Text position comes before image position in the argument list. Both are Vector3, so
      // swapping them still compiles and would only show up as swapped placement.
      GO.AddImageTextUnderlineLink(
                         "textUnityHome",
                         fileUnity,
                         textUnity,
                         textUnityUnderline,
                         GO.ColorBlue,
                         textUnityFontSize,
                         widthUnityImage,
                         heightUnityImage,
                         positionTextUnity,
                         positionUnityImage,
                         "PageUnity",
                         key);

      string textProducts = "TORRORIO Products Продукція";

      string textProductsUnderline = "_______________________";

      //----

      int textProductsFontSize = 18;

      Vector3 positionTextProducts = new Vector3(_x - 1.8f,
                                                 _y - 2.3f,
                                                 _z);

      // The Products, Office and Lab rows all use blueball.png; only the row above has its own
      // image, Unity_Logo.png.
      string fileProd = "blueball.png";

      float widthProdImage = 0.4f;
      float heightProdImage = 0.4f;

      Vector3 positionProdImage = new Vector3(_x - 1.6f,
                                              _y - 2.1f,
                                              _z);

      GO.AddImageTextUnderlineLink(
                           "textProductsHome",
                           fileProd,
                           textProducts,
                           textProductsUnderline,
                           GO.ColorBlue,
                           textProductsFontSize,
                           widthProdImage,
                           heightProdImage,
                           positionTextProducts,
                           positionProdImage,
                           "PageProducts",
                           key);

      string textOffice = "TORRORIO Office Офіс";

      string textOfficeUnderline = "________________";

      //---

      int textOfficeFontSize = 18;
      Vector3 positionTextOffice = new Vector3(_x - 1.8f,
                                               _y - 2.8f,
                                               _z);

      string fileOffice = "blueball.png";

      float widthOfficeImage = 0.4f;
      float heightOfficeImage = 0.4f;

      Vector3 positionOfficeImage = new Vector3(_x - 1.6f,
                                               _y - 2.6f,
                                               _z);

      GO.AddImageTextUnderlineLink(
                    "textOfficeHome",
                    fileOffice,
                    textOffice,
                    textOfficeUnderline,
                    GO.ColorBlue,
                    textOfficeFontSize,
                    widthOfficeImage,
                    heightOfficeImage,
                    positionTextOffice,
                    positionOfficeImage,
                    "PageOffice",
                    key);


      string textLab = "TORRORIO Lab Лабораторія";

      string textLabUnderline = "_____________________";

      //---

      int textLabFontSize = 18;

      Vector3 positionTextLab = new Vector3(_x - 1.8f,
                                            _y - 3.3f,
                                            _z);

      string fileLab = "blueball.png";

      float widthLabImage = 0.4f;
      float heightLabImage = 0.4f;

      Vector3 positionLabImage = new Vector3(_x - 1.6f,
                                             _y - 3.1f,
                                             _z);

      GO.AddImageTextUnderlineLink(
                     "textLabHome",
                     fileLab,
                     textLab,
                     textLabUnderline,
                     GO.ColorBlue,
                     textLabFontSize,
                     widthLabImage,
                     heightLabImage,
                     positionTextLab,
                     positionLabImage,
                     "PageLab",
                     key);

      //--

      int textFeedbackFontSize = 16;
      // Continues the column at _x - 1.8, 0.4 below the Lab row, but as a text link with no icon,
      // at font 16, targeting "PageFeedback".
      Vector3 positionTextFeedback
       = new Vector3(_x - 1.8f, _y - 3.7f, _z);

      string textFeedback = "TORRORIO Feedback Зворотній зв'язок";

      string textFeedbackUnderline = "______________________________";

      GO.AddTextUnderlineLink("textFeedbackHome",
                              textFeedback,
                              textFeedbackUnderline,
                              GO.ColorBlue,
                              textFeedbackFontSize,
                              positionTextFeedback,
                              "PageFeedback",
                              key);


      //--

      string textCard = Init.verTORRORIO;

      // The text is read from Init.verTORRORIO only when the page is built, so a later change to
      // that value is not seen while the page is just restored. The underline stays 18 underscores
      // whatever that text's length.
      string textCardUnderline = "__________________";

      int textCardFontSize = 9;
      // Card and Config share the row _y - 4.5, at _x and _x + 2.5.
      Vector3 positionTextCard = new Vector3(_x,
                                             _y - 4.5f,
                                             _z);

      GO.AddTextUnderlineLink("textCardHome",
                              textCard,
                              textCardUnderline,
                              GO.ColorBlue,
                              textCardFontSize,
                              positionTextCard,
                              "PageCard",
                              key);

      //--
      string textConfig = "Config";

      string textConfigUnderline = "_____";

      Vector3 positionTextConfig
       = new Vector3(_x + 2.5f, _y - 4.5f, _z);

      // Config reuses textCardFontSize, so changing that 9 resizes both entries of this row.
      GO.AddTextUnderlineLink("textConfigHome",
                              textConfig,
                              textConfigUnderline,
                              GO.ColorBlue,
                              textCardFontSize,
                              positionTextConfig,
                              "PageConfig",
                              key);

      //---

      string textHttp = "https://studio.example";

      string textHttpUnderline = "________________";

      int textHttpFontSize = 14;

      Vector3 positionTextHttp = new Vector3(_x - 1.8f,
                                             _y - 5.0f,
                                             _z);

      // Passes a null target, as Exit does below, while every other link call on the page passes a
      // page name.
      GO.AddTextUnderlineLink("textHttpHome",
                              textHttp,
                              textHttpUnderline,
                              GO.ColorBlue,
                              textHttpFontSize,
                              positionTextHttp,
                              null,
                              key);

      //---

      string textExit = "Exit Вихід";

      string textExitUnderline = "________";

      int textExitFontSize = 14;

      // Exit is the lowest element, at (_x + 1.0, _y - 5.5), and like the fourth text block it
      // uses GO.ColorDarkCyan.
      Vector3 positionTextExit = new Vector3(_x + 1.0f,
                                             _y - 5.5f,
                                             _z);

      GO.AddTextUnderlineLink("textExitHome",
                              textExit,
                              textExitUnderline,
                              GO.ColorDarkCyan,
                              textExitFontSize,
                              positionTextExit,
                              null,
                              key);

      //--------
      stage = "Visible";
    }
  }//Index

  /// <summary>
  /// Acts only while stage is "Visible". Before the first Index stage is null, and after a Close it
  /// is "Closed", so in both cases this is a no-op and GO.CloseGObyKey is never called twice in a
  /// row.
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
  /// Private and reached only from Index when stage is "Closed". It reuses the key instead of
  /// rebuilding, so elements keep the positions computed at the first build even if InitPage has
  /// run since.
  /// </summary>
  private static void Restore()
  {
    GO.RestoreGObyKey(key);
    stage = "Visible";
  }//Restore

}//PageHome

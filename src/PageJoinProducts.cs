/*
 * Builds the join products page once and afterwards only restores it, with the same stage dispatch
 * as the other page classes: null builds, "Closed" goes through Restore, and "Visible" returns.
 * Its panel is 29 high and placed at _y - 16.0, unlike the 10-high panels elsewhere. The elements
 * run from the heading at _y + 12.3 down to the last link at _y - 16.0. One long text block sits
 * among three link rows, all with null targets, and GO.Back gets "PageProducts".
 */
using UnityEngine;

public class PageJoinProducts
{
  //--
  private static string key = "PageJoinProducts";

  /// <summary>
  /// Takes only null, "Visible" or "Closed" and never goes back to null, so the long build below
  /// runs at most once per run.
  /// </summary>
  private static string stage = null;

  /// <summary>
  /// The origin for every offset below. It is 0 until InitPage runs and is read only during the
  /// build.
  /// </summary>
  public static float _x;
  public static float _y;
  public static float _z;

  /// <summary>
  /// With InitPage(0, 0, 0), the panel lands at (-1.8, -16.0, 0.1) and the GO.Back entry at (-1.5,
  /// 12.0, 0).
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
      string name = "panelJoinProducts";

      float width = 10.0f;
      // Height 29, with the panel at _y - 16.0, where the other pages use 10 and _y - 6.0. This
      // height, that offset and the element offsets from +12.3 to -16.0 change together, so
      // lengthening textAbout means adjusting all three.
      float height = 29.0f;

      Vector3 position = new Vector3(_x - 1.8f, _y - 16.0f, _z + 0.1f);

      GO.AddPanel(name, width, height, position, key);

      //---

      GO.Back("imageBackJoinProducts",
               "PageProducts",
               new Vector3(_x - 1.5f, _y + 12.0f, _z),
               key);

      // The heading at _y + 12.3 sits 0.3 above the GO.Back entry at _y + 12.0.
      // PageInformationPlatform, PageLab and PageNeuroCloudProducts instead put their heading 0.1
      // below it.
      GO.AddText(textName: "textJoinProducts",
                 "Join products" +
                 "\nПродукція Приєднання",
                 GO.ColorBlue,
                 16,
                 new Vector3(_x - 1.0f, _y + 12.3f, _z),
                 key);

      //---

      float height1 = 11.3f;

      string textHttp1 = "QUAVINOR виділяє окрему "+
                         "Хмару1 під технологію Приєднання\n" +
                         "TORRORIO allocates a separate "+
                         "Cloud1 for Join technology";

      // Two underscore lines for the two text lines, each length typed by hand.
      string textHttpUnderline1 = "_________________________________________________\n" +
      "_____________________________________________";

      // Declared once and reused by all three link rows, so one change resizes them together.
      int textHttpFontSize = 14;

      // height1 holds this row's y offset, 11.3, which is 0.8 above the second link row at _y +
      // 10.5.
      Vector3 positionTextHttp1 = new Vector3(_x - 1.5f,
                                             _y + height1,
                                             _z);

      // Null target, as for the other two link rows.
      GO.AddTextUnderlineLink("textHttpJoinProducts1",
                              textHttp1,
                              textHttpUnderline1,
                              GO.ColorBlue,
                              textHttpFontSize,
                              positionTextHttp1,
                              null,
                              key);

      //---

      string textHttp = "Вхід в Join https://studio.example/Join";

      string textHttpUnderline = "_____________________________";

      // The second row at _y + 10.5 is 0.5 above the text block that starts at _y + 10.0.
      Vector3 positionTextHttp = new Vector3(_x - 1.5f,
                                             _y + 10.5f,
                                             _z);

      GO.AddTextUnderlineLink("textHttpJoin",
                              textHttp,
                              textHttpUnderline,
                              GO.ColorBlue,
                              textHttpFontSize,
                              positionTextHttp,
                              null,
                              key);

      //---

      string textAbout
      = "<i>About Join Про Приєднання</i>\n\n"+
        "Технологія Приєднання базується на Хмарі1.\n"+
        "Join technology is based on Cloud1.\n\n"+

        "Хмара1 розгорнута в домені https://studio.example\n"+
        "Cloud1 is deployed in the domain https://studio.example\n\n"+

        "Хмара1 забезпечує створення захищеного каналу обміну даними\n"+
        "між Клієнтом та Джерелом.\n"+
        "Cloud1 provides the creation of a secure communication channel\n"+
        "between the Client and the Source.\n\n"+

        "Клієнт замовляє дані, Джерело їх формує і видає.\n"+
        "The Client orders the data, the Source generates and issues them.\n\n"+

        "Хмара1 не фіксує дані в домені.\n"+
        "Cloud1 does not capture data in the domain.\n\n"+

        "Джерело має закрите найменування по якому Хмара1 забезпечує\n"+
        "обмін даними з Клієнтами.\n"+
        "The Source has a private name under which Cloud1 provides\n"+
        "data exchange with Clients.\n\n"+

        "В якості Клієнта, QUAVINOR може запропонувати вже створені Win-, Unity-,\n"+
        "Web-додатки.\n"+
        "As a Client, TORRORIO can offer already created Win-, Unity-,\n"+
        "Web-applications.\n\n"+

        "Додатково, можна замовити розвиток вже існуючих додатків,\n"+
        "або створення нових.\n"+
        "Additionally, you can order the development of existing applications\n"+
        "or the creation of new ones.\n\n"+

        "QUAVINOR може передати замовнику шаблони для створення\n"+
        "своїх Клієнтів.\n"+
        "TORRORIO can provide the customer with templates for creating\n"+
        "its Clients.\n\n"+

        "В якості Джерела, QUAVINOR може запропонувати додатки та Win-сервіси\n"+
        "для доступу до ресурсів комп’ютера(сервера) замовника.\n"+
        "As a Source, TORRORIO can offer applications and Win-services\n"+
        "to access the computer resources(server) of the customer.\n\n"+

        "Windows-сервіс SrvTORRORIO забезпечує роботу, керування та оновлення\n"+
        "наступного:\n"+
        "The Windows service SrvTORRORIO provides operation, management and\n"+
        "updating of the following:\n\n"+

        " - Prc-сутність, періодичні dll запуски в окремому домені\n"+
        "   Windows-сервіса;\n"+
        " - Prc-essence, periodic dll launches in a separate domain\n"+
        "   of the Windows service;\n\n"+

        " - Job-сутність, разові exe запуски в окремих доменах\n"+
        "   Windows-сервіса;\n"+
        " - Job-essence, one-time exe starts in separate domains\n"+
        "   of the Windows service;\n\n"+

        " - S-сутність, разові dll запуски в домені Windows-сервіса;\n"+
        " - S-essence, one-time dll launches in the domain\n"+
        "   of the Windows service;\n\n"+

        " - Cns-сутність, консольний додаток для автозапуску з правами\n"+
        "   користувача комп’ютера.\n"+
        " - Cns-essence, a console application for autorun with computer\n"+
        "   user rights.\n\n"+

        "QUAVINOR може передати замовнику шаблони для створення своїх сутностей.\n"+
        "TORRORIO can provide the customer with templates for creating its essences.\n\n"+

        "Запропоновані технології дають можливість Приєднати ресурси вашого\n"+
        "комп’ютера (сервера) як Джерела до Хмари1.\n"+
        "The proposed technologies allow you to Join the resources of your\n"+
        "computer (server) as a Source to the Cloud1.\n\n"+

        "Хмара1 забезпечує доступ віддаленого Клієнта до Джерела по його\n"+
        "непублічному найменуванню.\n"+
        "Cloud1 provides remote Client access to the Source by its\n"+
        "non-public name.\n\n"+

        "Можливе використання протоколу http: (порт 80).\n"+
        "В цьому випадку використовуються вбудовані в Хмару1 механізми захисту.\n"+
        "It is possible to use the http: protocol(port 80).\n"+
        "In this case, protection mechanisms built into Cloud1 are used.";

      // The block starts at (_x - 2.0, _y + 10.0), 0.5 left of the link rows, at font 13, the
      // smallest on this page. It runs down over all its explicit \n lines, and its length decides
      // how much of the space above the final link at _y - 16.0 it fills.
      GO.AddText(textName: "textAbout",
                 textAbout,
                 GO.ColorBlue,
                 13,
                 new Vector3(_x - 2.0f, _y + 10.0f, _z),
                 key);

      //---

      string textHttp2 = "https://studio.example/JoinProducts";

      string textHttpUnderline2 = "___________________________";

      Vector3 positionTextHttp2 = new Vector3(_x - 1.5f,
                                             _y - 16.0f,
                                             _z);

      // The closing link has the same y offset, -16.0, as the panel, and reuses textHttpFontSize
      // from the first row.
      GO.AddTextUnderlineLink("textHttpJoinProducts2",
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
  /// No-op unless visible, so calling it before the first Index or twice in a row does nothing.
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
  /// Reached only from Index in the "Closed" stage. It passes key and sets stage, without touching
  /// the 29-high layout.
  /// </summary>
  private static void Restore()
  {
    GO.RestoreGObyKey(key);
    stage = "Visible";
  }//Restore

}//PageJoinProducts

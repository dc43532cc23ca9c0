/*
 * Builds a fixed information page of bilingual text blocks and a few links, created once and then
 * closed or restored as a group. As in the other pages, InitPage stores the origin and Index runs
 * a three-state machine on stage: null builds everything, Closed restores, and Visible returns at
 * once. The only interactive pieces are underline links whose targets are other page names, plus
 * one link with a null target.
 */
using UnityEngine;
using static TORRORIO;
using System.Collections.Generic;
public class PageCreator{
  static public float _x, _y, _z;
  static string key="PageCreator";
  //=========================================
  static public void InitPage(float x, float y, float z){
    _x=x;_y=y;_z=z;
  }
  //=========================================
  static string stage=null;
  //-----------------------------------------
  static public void Index(){
    if(stage=="Visible"){return;}//-----------
    if(stage=="Closed"){Restore();return;}
    //-----------------------------------------
    if(stage==null){
      // The panel is 26 units tall rather than the 10 used by the other pages, matching content
      // that runs from _y+19.5 down to _y-3.
      GO.AddPanel("panelCreator", 11.1f, 26f, new Vector3(_x-1.8f, _y-5.2f, _z+0.1f), key);
      GO.Back("imageBackCreator","PageLab", new Vector3(_x-1.5f, _y+19.5f, _z), key);
      GO.AddText("textCreator","CreatorTORRORIO\nРозробникNISOO7",GO.ColorBlue,18,new Vector3(_x-0.5f, _y+19.4f, _z), key);
//---------------------------------------------------
      string text="Концепція TORRORIO\nThe concept of TORRORIO";
      // The variable text is reused for each block in turn, and each value is read by the call
      // right after it, so moving an assignment past its call would pair the wrong text with an
      // element.
      GO.AddText("text0Creator",text,GO.ColorBlue,16,new Vector3(_x-1, _y+18.5f, _z), key);
//---------------------------------------------------
      text="Рівень презентації повинен охоплювати максимальну кількість платформ.\n"+
"The level of presentation should cover the maximum number of platforms.\n\n"+
"Використовувати одну мову програмування.\n"+
"Use one programming language.\n\n"+
"Використовувати суворо типізовані об'єктно-орієнтовані операції.\n"+
"Strictly typed object-oriented operations are used.\n\n"+
"Мова програмування є C#.\n"+
"The programming language is C#.\n\n"+
"<i>Basic tools</i>:\n"+
"C#, ASP.NET, Windows Presentation Foundation, Visual Studio,";
      // The empty-string prefix leaves text unchanged; this block ends with a tool list that the
      // separate link below continues on the same line.
      GO.AddText("text1Creator",""+text,GO.ColorBlue,14,new Vector3(_x-2, _y+17.5f, _z), key);
      text="Unity.";
      string text1="____";
      // Placed at (_x+6.1, _y+13.35) so it lines up with the end of the tool list above; text1 is
      // the underline drawn for it.
      GO.AddTextUnderlineLink("text2Creator",text,text1,GO.ColorBlue,14,new Vector3(_x+6.1f, _y+13.35f, _z), "PageUnity", key);
      text="Взаємодія елементів систем НІСОО7 забезпечується Хмарами НІСОО7.\n"+
"The interaction of the elements of TORRORIO systems is provided by TORRORIO Clouds.\n"+
"На приклад For example:";
      GO.AddText("text3Creator",text,GO.ColorBlue,14,new Vector3(_x-2, _y+12.6f, _z), key);
      text="Join, ";
      text1="___";
      // Join and Cloud2 share y=_y+12 and differ only in x, forming one line of links under the
      // "For example" text.
      GO.AddTextUnderlineLink("textJoinCreator",text,text1,GO.ColorBlue,14,new Vector3(_x+1.4f, _y+12f, _z), "PageJoinProducts", key);
      text="Cloud2";
      text1="______";
      GO.AddTextUnderlineLink("textCloud2Creator",text,text1,GO.ColorBlue,14,new Vector3(_x+2.2f, _y+12f, _z), "PageCloud2Products", key);
      text="<i>AC(AContent) class</i>\n"+
"Для уніфікації представлення даних в системах TORRORIO використовується\n"+
"клас AC. Клас AC це ієрархічна структура об'єктів.\n"+
"The AC class is used to unify the representation of data in TORRORIO systems.\n"+
"The AC class is a hierarchical structure of objects.\n\n"+
"<i>CKB (Cell Knowledge Base) class</i>\n"+
"Для уніфікації інформаційних потоків в системах TORRORIO використовується\n"+
"клас CKB. Клас CKB упаковує об'єкт AC в бінарний масив та реалізує навігацію.\n"+
"Об'єкт CKB працює або в файлі або в пам'яті.\n"+
"The CKB class is used to unify information flows in TORRORIO systems.\n"+
"The CKB class packs an AC object into a binary array and implements navigation.\n"+
"The CKB object works either on file or in memory.\n\n"+
"На базі класів AC та CKB створюються нейроні мережі.\n"+
"Neural networks are created on the basis of AC and CKB classes.\n\n"+
"Об'єкти AC та CKB також дозволяють створювати спрощенні бази даних\n"+
"в вузлах інформаційних потоків систем TORRORIO.\n"+
"The AC and CKB objects also allow for the creation of simplified databases\n"+
"in the TORRORIO information flow nodes.\n\n"+
"Структура об'єкта CKB оптимізована змінною mode.\n"+
"The structure of the CKB object is optimized by the variable mode.\n\n"+
"<i>RCC (Repository-Crypt-Cell) class</i>\n"+
"Масштабіруємі асоциативні сховища створюються класом RCC.\n"+
"RCC клас базується на структурі CKB класів.\n"+
"Scalable associative repositories are created by the RCC class.\n"+
"The RCC class is based on the structure of the CKB classes.\n\n"+
"Дані в RCC оптимізовані. Ієрархічні структури даних використовуються\n"+
"багаторазово.\n"+
"Data in RCC is optimized. Hierarchical data structures are used repeatedly.\n\n"+
"На базі класу RCC створюються різноманітні сховища.\n"+
"Various repositories are created based on the RCC class.\n\n"+
"На приклад For example:\n"+
"TAC (ThemeAssociateContent)\n"+
"FS (FileStorage)\n"+
"Dic (Dictionary)";
      // The longest block starts at _y+11.2, and the address link at _y-3 is placed below where it
      // ends.
      GO.AddText("text4Creator",text,GO.ColorBlue,14,new Vector3(_x-2, _y+11.2f, _z), key);
      string text0="https://torrorio.example/Creator";
      text1="_______________________";
      // Passes null as the link target, unlike the other links on this page, which pass a page
      // name.
      GO.AddTextUnderlineLink("textHttpCreator",text0,text1,GO.ColorBlue,14,new Vector3(_x-1, _y-3, _z), null, key);
      //--------------------------------------
      stage="Visible";
    }
  }
  //=========================================
  static public void Close(){
    // Close and Restore here pass the plain key, while PageDic and PageFeedback append "*".
    if(stage=="Visible"){
      GO.CloseGObyKey(key);
      stage="Closed";
    }
  }
  //=========================================
  static void Restore(){
    GO.RestoreGObyKey(key);
    stage="Visible";
  }
}

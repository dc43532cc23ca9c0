/*
 * Builds the about page on the first Index call, and after that only hides and brings back what it
 * built. The static stage string drives this: null means nothing is built yet, "Visible" means the
 * objects are up, and "Closed" means Close has put them away under key.
 */
using UnityEngine;
using static TORRORIO;
/// <summary>
/// About page of the studio, with the same null/"Visible"/"Closed" lifecycle as the other pages.
/// Like PageCreator it is tall and aimed 20 above its origin.
/// </summary>
public class PageAbout{
  static public float _x, _y, _z;
  /// <summary>
  /// Every object on the page is registered under this one key, so the single CloseGObyKey and
  /// RestoreGObyKey calls act on all of them.
  /// </summary>
  static string key="PageAbout";
  //=========================================
  static public void InitPage(float x, float y, float z){
    // These are read only while the page is being built, so InitPage must run before the first
    // Index; calling it later does not move a page that already exists.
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
      GO.AddPanel("panelAbout", 11.1f, 26f, new Vector3(_x-1.8f, _y-5.2f, _z+0.1f), key);
      GO.Back("imageBackAbout","PageHome", new Vector3(_x-1.5f, _y+19.5f, _z), key);
      GO.AddText("textTitleAbout","About TORRORIO\nПро TORRORIO",GO.ColorBlue,18,new Vector3(_x-0.5f, _y+19.4f, _z), key);
//---------------------------------------------------
      string text="Зразкова Студія Програм.\nSample Software Studio.\n\n"+
"Ми робимо просто - складне.\nWe do simply - complex.";
      GO.AddText("text0About",text,GO.ColorBlue,16,new Vector3(_x-1, _y+18.5f, _z), key);
//---------------------------------------------------
      text="<i> Діяльність Activities:</i>\n"+
"Комп'ютерне програмування.\n"+
"Computer programming.\n"+
"Консультування з питань створення та розвитку інформаційних систем.\n"+
"Advice on the creation and development of information systems.\n"+
"Веб - портали.Комп'ютерні ігри.\n"+
"Web portals. Computer games.\n\n"+
"Весь стек програмного забезпечення базується на власних розробках.\n"+
"The entire software stack is based on our own development.";
      GO.AddText("text1About",text,GO.ColorBlue,14,new Vector3(_x-2, _y+17f, _z), key);
      string text0="https://studio.example/About";
      string text1="_______________________";
      GO.AddTextUnderlineLink("textHttpAbout",text0,text1,GO.ColorBlue,14,new Vector3(_x-1, _y+13.5f, _z), null, key);
      //--------------------------------------
      stage="Visible";
    }
  }
  //=========================================
  static public void Close(){
    // Close on a page that was never built, or is already closed, does nothing, so stage only
    // becomes "Closed" when there are objects to restore.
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

/*
 * Runs a small dictionary lookup: a word link opens an on-screen English keyboard, key presses
 * edit a text element, and ENTER sends the word to SearchDicGtk with "en-ru" and lists the
 * results. Page elements use key, while the keyboard, the rebuilt word link and the result text
 * use key+"key", which KeyBoardENL and Search pass to DestroyGObyKey before redrawing. The typed
 * word lives only in the text of the textWord element, which EnterWord creates, Input edits and
 * Search reads and destroys. The stage machine in Index, Close and Restore follows the other
 * pages.
 */
using UnityEngine;
using static TORRORIO;
using System.Collections.Generic;
public class PageDic{
  static public float _x, _y, _z;
  static string key="PageDic";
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
      GO.AddPanel("panelDic", 10f, 10f, new Vector3(_x-1.8f, _y-6, _z+0.1f), key);
      GO.Back("imageBackDic","PageLab", new Vector3(_x-1.5f, _y+2.9f, _z), key);
      GO.AddText("textDic","DicTORRORIO СловникNISOO7",GO.ColorBlue,16,new Vector3(_x-1f, _y+3, _z), key);
      string text="https://torrorio.example/Dic";
      string text1="___________________";
      GO.AddTextUnderlineLink("textHttpDic",text,text1,GO.ColorBlue,14,new Vector3(_x-1.5f, _y+2.5f, _z), null, key);
      // The placeholder "<word>" with a six-underscore underline marks an empty entry; Search
      // rebuilds this same element with the same placeholder when the word is empty.
      GO.AddTextUnderlineLink("textEnterWord", "<word>","______",GO.ColorBlue,16,new Vector3(_x-1.5f, _y+2f, _z), "PageDic.EnterWord", null, key);
      stage="Visible";
    }
  }
  //=========================================
  static public void Close(){
    if(stage=="Visible"){
      // Passes key+"*" rather than the plain key; the keyboard and results are registered under
      // key+"key", which also begins with key.
      GO.CloseGObyKey(key+"*");
      stage="Closed";
    }
  }
  //=========================================
  static void Restore(){
    GO.RestoreGObyKey(key+"*");
    stage="Visible";
  }
  //=========================================
  static public void EnterWord(string par){
    // Both the link and its companion with a trailing underscore are removed, matching the name
    // pairs destroyed elsewhere, before the editable textWord takes the same position.
    GO.DestroyGO("textEnterWord");
    GO.DestroyGO("textEnterWord_");
    // par becomes the starting text, so after a search the previous word can be edited instead of
    // retyped.
    GO.AddText("textWord",par,Color.black,16,new Vector3(_x-1.5f, _y+2f, _z), key);
    KeyBoardENL();
  }
  //=========================================
  static public void Search(){
    GO.DestroyGObyKey(key+"key");
    // textWord must exist here, since only EnterWord creates it; its text is read before the
    // element is destroyed.
    string s=(GO.FindGO("textWord").Link as GameObject).GetComponent<TextMesh>().text;
    GO.DestroyGO("textWord");
    string word=s;
    string underline=null;
    // The underline length follows the word: "cat" gives "___", while an empty or null word falls
    // back to the placeholder and six underscores.
    if(s==null || s.Length==0){s="<word>";underline="______";}
    else{for(int i=0;i<s.Length;i++){underline+="_";}}
    // The searched word, not the placeholder, is passed as the link parameter, so clicking it
    // reopens the editor starting from that word.
    GO.AddTextUnderlineLink("textEnterWord", s,underline,GO.ColorBlue,16,new Vector3(_x-1.5f, _y+2f, _z), "PageDic.EnterWord", word, key+"key");
    // The raw word is searched, not the placeholder, even when it is empty or null.
    AC ret=TORRORIO.SearchDicGtk("en-ru",word);
    string text=null;
    // Each child entry's text becomes one line; with no children, text stays null and the result
    // element shows nothing.
    foreach(AC lc in ret.LstC){
      text+=lc.text+"\n";
    }
    // The result element is created on the first search, and later searches only replace its text.
    if(GO.FindGO("textRet")==null){
      GO.AddText("textRet",text,Color.black,14,new Vector3(_x-1.5f, _y+1.6f, _z), key+"key");
    }else{
      (GO.FindGO("textRet").Link as GameObject).GetComponent<TextMesh>().text=text;
    }
  }
  static public void Input(string s){
    TextMesh word=(GO.FindGO("textWord").Link as GameObject).GetComponent<TextMesh>();
    // DEL clears the whole word; BS removes the last character, e.g. "cat" becomes "ca", and does
    // nothing on an empty word; SPACE adds a blank and any other string is appended verbatim.
    if(s=="DEL"){word.text=null;return;}//----------------------
    if(s=="BS"){
      if(word.text!=null && word.text.Length>0){word.text=word.text.Remove(word.text.Length-1,1);return;}
    }else if(s=="SPACE"){
      word.text+=" ";
    }else{
      word.text+=s;
    }
  }
  //=========================================
  static void KeyBoardENL(){
    GO.DestroyGObyKey(key+"key");
    // Three rows of keys 0.5 apart: the first starts at _x-1.7 and runs q to p up to _x+2.8, the
    // second is shifted right by delta/3 (about 0.167) and down 0.5, and the third returns to
    // _x-1.7 one more row down.
    float delta=0.5f;float xx=_x+-1.7f;float yy=_y+1.0f;
    GO.AddKey("imageq" , EN("q"), new Vector3(xx+0*delta, yy, _z), "PageDic.Input.q", key+"key");
    GO.AddKey("imagew" , EN("w"), new Vector3(xx+1*delta, yy, _z), "PageDic.Input.w", key+"key");
    GO.AddKey("imagee" , EN("e"), new Vector3(xx+2*delta, yy, _z), "PageDic.Input.e", key+"key");
    GO.AddKey("imager" , EN("r"), new Vector3(xx+3*delta, yy, _z), "PageDic.Input.r", key+"key");
    GO.AddKey("imaget" , EN("t"), new Vector3(xx+4*delta, yy, _z), "PageDic.Input.t", key+"key");
    GO.AddKey("imagey" , EN("y"), new Vector3(xx+5*delta, yy, _z), "PageDic.Input.y", key+"key");
    GO.AddKey("imageu" , EN("u"), new Vector3(xx+6*delta, yy, _z), "PageDic.Input.u", key+"key");
    GO.AddKey("imagei" , EN("i"), new Vector3(xx+7*delta, yy, _z), "PageDic.Input.i", key+"key");
    GO.AddKey("imageo" , EN("o"), new Vector3(xx+8*delta, yy, _z), "PageDic.Input.o", key+"key");
    GO.AddKey("imagep" , EN("p"), new Vector3(xx+9*delta, yy, _z), "PageDic.Input.p", key+"key");
    yy-=delta;xx+=delta/3;
    GO.AddKey("imagea" , EN("a"), new Vector3(xx+0*delta, yy, _z), "PageDic.Input.a", key+"key");
    GO.AddKey("images" , EN("s"), new Vector3(xx+1*delta, yy, _z), "PageDic.Input.s", key+"key");
    GO.AddKey("imaged" , EN("d"), new Vector3(xx+2*delta, yy, _z), "PageDic.Input.d", key+"key");
    GO.AddKey("imagef" , EN("f"), new Vector3(xx+3*delta, yy, _z), "PageDic.Input.f", key+"key");
    GO.AddKey("imageg" , EN("g"), new Vector3(xx+4*delta, yy, _z), "PageDic.Input.g", key+"key");
    GO.AddKey("imageh" , EN("h"), new Vector3(xx+5*delta, yy, _z), "PageDic.Input.h", key+"key");
    GO.AddKey("imagej" , EN("j"), new Vector3(xx+6*delta, yy, _z), "PageDic.Input.j", key+"key");
    GO.AddKey("imagek" , EN("k"), new Vector3(xx+7*delta, yy, _z), "PageDic.Input.k", key+"key");
    GO.AddKey("imagel" , EN("l"), new Vector3(xx+8*delta, yy, _z), "PageDic.Input.l", key+"key");
    yy-=delta;xx-=delta/3;
    GO.AddKey("imagez" , EN("z"), new Vector3(xx+0*delta, yy, _z), "PageDic.Input.z", key+"key");
    GO.AddKey("imagex" , EN("x"), new Vector3(xx+1*delta, yy, _z), "PageDic.Input.x", key+"key");
    GO.AddKey("imagec" , EN("c"), new Vector3(xx+2*delta, yy, _z), "PageDic.Input.c", key+"key");
    GO.AddKey("imagev" , EN("v"), new Vector3(xx+3*delta, yy, _z), "PageDic.Input.v", key+"key");
    GO.AddKey("imageb" , EN("b"), new Vector3(xx+4*delta, yy, _z), "PageDic.Input.b", key+"key");
    GO.AddKey("imagen" , EN("n"), new Vector3(xx+5*delta, yy, _z), "PageDic.Input.n", key+"key");
    GO.AddKey("imagem" , EN("m"), new Vector3(xx+6*delta, yy, _z), "PageDic.Input.m", key+"key");
    // Space, BS and DEL sit after m on the bottom row; ENTER at xx+10*delta targets Search instead
    // of Input.
    GO.AddKey("imageSP", SMBL(" "), new Vector3(xx+7*delta, yy, _z), "PageDic.Input.SPACE", key+"key");
    GO.AddKey("imageBS", CNTR("BS"), new Vector3(xx+8*delta, yy, _z), "PageDic.Input.BS", key+"key");
    GO.AddKey("imageDEL", CNTR("DEL"), new Vector3(xx+9*delta, yy, _z), "PageDic.Input.DEL", key+"key");
    GO.AddKey("imageENTER", CNTR("ENTER"), new Vector3(xx+10*delta, yy, _z), "PageDic.Search", key+"key");
  }
  /// <summary>
  /// These wrappers return the byte array passed to AddKey for each label, looked up with GO.rcc
  /// through GetEN, GetSMBL and GetCNTR.
  /// </summary>
  static byte[] EN(string en){return TORRORIO.GetEN(en,GO.rcc);}
  static byte[] SMBL(string smbl){return TORRORIO.GetSMBL(smbl,GO.rcc);}
  static byte[] CNTR(string cntr){return TORRORIO.GetCNTR(cntr,GO.rcc);}
}

/*
 * Builds a settings page for three tuning values held on Init (deltaTouch, deltaMove and
 * deltaClick), each shown as a number with Inc, Dec and Set links beside it. InitPage must run
 * first, because Index places every element relative to the stored origin _x, _y, _z. Index, Close
 * and Restore form a small state machine on stage: the first Index creates the elements, Close
 * moves Visible to Closed, and a later Index restores them rather than rebuilding. Each handler
 * changes one Init value and then writes the new text into the matching value element in two
 * places.
 */
using UnityEngine;
using static TORRORIO;
public class PageConfig{
  /// <summary>
  /// Page origin set by InitPage; every position in Index is an offset from it, e.g. the panel sits
  /// at (_x-1.8, _y-6, _z+0.1).
  /// </summary>
  static public float _x, _y, _z;
  /// <summary>
  /// Group key passed with every element created here and with the close and restore calls.
  /// </summary>
  static string key="PageConfig";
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
      // Reached only when stage is null, so the elements are created once; Index while Visible
      // does nothing, and Index while Closed restores them instead.
      GO.AddPanel("panelConfig", 10f, 10f, new Vector3(_x-1.8f, _y-6, _z+0.1f), key);
      GO.Back("imageBackConfig","PageHome", new Vector3(_x-1.5f, _y+2.9f, _z), key);
      GO.AddText("textConfig","Config "+Init.ver,GO.ColorBlue,14,new Vector3(_x-0.5f, _y+2.9f, _z), key);
      GO.AddText("textDeltaTouch","deltaTouch:",GO.ColorBlue,14,new Vector3(_x-1.5f, _y+1.5f, _z), key);
      GO.AddText("textDeltaTouchVal",Init.deltaTouch.ToString("f3"),GO.ColorBlue,14,new Vector3(_x, _y+1.5f, _z), key);
      // The string before key is this link's target; the three rows differ only in y (+1.5, +0.5,
      // -0.5) and in the value they name.
      GO.AddTextUnderlineLink("textDeltaTouchInc", "Inc","___",GO.ColorBlue,14,new Vector3(_x+1, _y+1.5f, _z), "PageConfig.deltaTouchInc", key);
      GO.AddTextUnderlineLink("textDeltaTouchDec", "Dec","___",GO.ColorBlue,14,new Vector3(_x+2, _y+1.5f, _z), "PageConfig.deltaTouchDec", key);
      GO.AddTextUnderlineLink("textDeltaTouchSet", "Set","___",GO.ColorBlue,14,new Vector3(_x+3, _y+1.5f, _z), "PageConfig.deltaTouchSet", key);
      GO.AddText("textDeltaMove","deltaMove:",GO.ColorBlue,14,new Vector3(_x-1.5f, _y+0.5f, _z), key);
      GO.AddText("textDeltaMoveVal",Init.deltaMove.ToString("f3"),GO.ColorBlue,14,new Vector3(_x, _y+0.5f, _z), key);
      GO.AddTextUnderlineLink("textDeltaMoveInc", "Inc","___",GO.ColorBlue,14,new Vector3(_x+1, _y+0.5f, _z), "PageConfig.deltaMoveInc", key);
      GO.AddTextUnderlineLink("textDeltaMoveDec", "Dec","___",GO.ColorBlue,14,new Vector3(_x+2, _y+0.5f, _z), "PageConfig.deltaMoveDec", key);
      GO.AddTextUnderlineLink("textDeltaMoveSet", "Set","___",GO.ColorBlue,14,new Vector3(_x+3, _y+0.5f, _z), "PageConfig.deltaMoveSet", key);
      GO.AddText("textDeltaClick","deltaClick:",GO.ColorBlue,14,new Vector3(_x-1.5f, _y-0.5f, _z), key);
      // deltaClick uses plain ToString, so it appears without decimals, e.g. 300.
      GO.AddText("textDeltaClickVal",Init.deltaClick.ToString(),GO.ColorBlue,14,new Vector3(_x, _y-0.5f, _z), key);
      GO.AddTextUnderlineLink("textDeltaClickInc", "Inc","___",GO.ColorBlue,14,new Vector3(_x+1, _y-0.5f, _z), "PageConfig.deltaClickInc", key);
      GO.AddTextUnderlineLink("textDeltaClickDec", "Dec","___",GO.ColorBlue,14,new Vector3(_x+2, _y-0.5f, _z), "PageConfig.deltaClickDec", key);
      GO.AddTextUnderlineLink("textDeltaClickSet", "Set","___",GO.ColorBlue,14,new Vector3(_x+3, _y-0.5f, _z), "PageConfig.deltaClickSet", key);
      //--------------------------------------
      stage="Visible";
    }
  }
  //=========================================
  static public void Close(){
    // Acts only from Visible, so calling Close before the page was ever built, or twice in a row,
    // leaves stage unchanged.
    if(stage=="Visible"){
      GO.CloseGObyKey(key);
      stage="Closed";
    }
  }
  //=========================================
  static void Restore(){
    // Called only from Index when stage is Closed; setting Visible makes a further Index return
    // early.
    GO.RestoreGObyKey(key);
    stage="Visible";
  }
  //****************Handlers*****************
  //===========================================
  static public void DeltaTouchInc(){
    // The step is 0.5 and no range is enforced; from the Set value 10, one Inc gives 10.5, written
    // as "10.50".
    Init.deltaTouch+=0.5f;
    // The value element is looked up by name each time, so it must already exist; the new string
    // goes both into the TextMesh on its Link and into LstA[0].LstC[0].b through AC.ToBA, so both
    // places hold the same text.
    AC val=GO.FindGO("textDeltaTouchVal");
    (val.Link as GameObject).GetComponent<TextMesh>().text=Init.deltaTouch.ToString("f2");
    val.LstA[0].LstC[0].b=AC.ToBA(Init.deltaTouch.ToString("f2"));
  }
  //===========================================
  static public void DeltaTouchDec(){
    Init.deltaTouch-=0.5f;
    AC val=GO.FindGO("textDeltaTouchVal");
    (val.Link as GameObject).GetComponent<TextMesh>().text=Init.deltaTouch.ToString("f2");
    val.LstA[0].LstC[0].b=AC.ToBA(Init.deltaTouch.ToString("f2"));
  }
  //===========================================
  static public void DeltaTouchSet(){
    // Set assigns a fixed value rather than reading one: 10 for deltaTouch, 0.05 for deltaMove,
    // 300 for deltaClick.
    Init.deltaTouch=10f;
    AC val=GO.FindGO("textDeltaTouchVal");
    (val.Link as GameObject).GetComponent<TextMesh>().text=Init.deltaTouch.ToString("f2");
    val.LstA[0].LstC[0].b=AC.ToBA(Init.deltaTouch.ToString("f2"));
  }
  //===========================================
  static public void DeltaMoveInc(){
    // Steps by 0.01 and prints three decimals: from 0.05, Inc gives 0.06, written as "0.060".
    Init.deltaMove+=0.01f;
    AC val=GO.FindGO("textDeltaMoveVal");
    (val.Link as GameObject).GetComponent<TextMesh>().text=Init.deltaMove.ToString("f3");
    val.LstA[0].LstC[0].b=AC.ToBA(Init.deltaMove.ToString("f3"));
  }
  //===========================================
  static public void DeltaMoveDec(){
    Init.deltaMove-=0.01f;
    AC val=GO.FindGO("textDeltaMoveVal");
    (val.Link as GameObject).GetComponent<TextMesh>().text=Init.deltaMove.ToString("f3");
    val.LstA[0].LstC[0].b=AC.ToBA(Init.deltaMove.ToString("f3"));
  }
  //===========================================
  static public void DeltaMoveSet(){
    Init.deltaMove=0.05f;
    AC val=GO.FindGO("textDeltaMoveVal");
    (val.Link as GameObject).GetComponent<TextMesh>().text=Init.deltaMove.ToString("f3");
    val.LstA[0].LstC[0].b=AC.ToBA(Init.deltaMove.ToString("f3"));
  }
  //===========================================
  static public void DeltaClickInc(){
    // deltaClick steps by 10, e.g. from the Set value 300 it becomes 310 after Inc and 290 after
    // Dec.
    Init.deltaClick+=10;
    AC val=GO.FindGO("textDeltaClickVal");
    (val.Link as GameObject).GetComponent<TextMesh>().text=Init.deltaClick.ToString();
    val.LstA[0].LstC[0].b=AC.ToBA(Init.deltaClick.ToString());
  }
  //===========================================
  static public void DeltaClickDec(){
    Init.deltaClick-=10;
    AC val=GO.FindGO("textDeltaClickVal");
    (val.Link as GameObject).GetComponent<TextMesh>().text=Init.deltaClick.ToString();
    val.LstA[0].LstC[0].b=AC.ToBA(Init.deltaClick.ToString());
  }
  //===========================================
  static public void DeltaClickSet(){
    Init.deltaClick=300;
    AC val=GO.FindGO("textDeltaClickVal");
    (val.Link as GameObject).GetComponent<TextMesh>().text=Init.deltaClick.ToString();
    val.LstA[0].LstC[0].b=AC.ToBA(Init.deltaClick.ToString());
  }
}

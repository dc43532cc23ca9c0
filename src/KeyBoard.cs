using UnityEngine;
using static TORRORIO;
/// <summary>
/// On-screen keyboard shared by the pages that take typed text (PageFeedback). The page sets ret
/// (itself) and par (its mode) and calls Index; ENTER returns to ret with par, ESC with "ESC".
/// Its objects use the key ret+"KeyBoard", so the page's Close and Restore (key+"*") take them along.
/// </summary>
public class KeyBoard{
  static public float _x, _y, _z;
  static public string text=null;
  static public string ret=null;
  static public string par=null;
  //=========================================
  static public void InitPage(float x, float y, float z){
    _x=x;_y=y;_z=z;
  }
  //=========================================
  static public void Index(){
    string key=ret+"KeyBoard";
    GO.DestroyGObyKey(key);
    text="";
    GO.AddText("textKeyBoard",text,Color.black,14,new Vector3(_x-1.5f, _y+2f, _z), key);
    // Keys are 0.5 apart, in three rows offset like a physical keyboard, as on PageDic.
    float delta=0.5f;float xx=_x+-1.7f;float yy=_y+1.0f;
    string[] rows={"qwertyuiop","asdfghjkl","zxcvbnm"};
    for(int r=0;r<rows.Length;r++){
      for(int i=0;i<rows[r].Length;i++){
        string s=rows[r][i].ToString();
        GO.AddKey("imageKeyBoard"+s, GetEN(s,GO.rcc), new Vector3(xx+i*delta+(r==1?delta/3:0), yy-r*delta, _z), "KeyBoard.Input."+s, key);
      }
    }
    yy-=2*delta;
    GO.AddKey("imageKeyBoardSP", GetSMBL(" ",GO.rcc), new Vector3(xx+7*delta, yy, _z), "KeyBoard.Input.SPACE", key);
    GO.AddKey("imageKeyBoardBS", GetCNTR("BS",GO.rcc), new Vector3(xx+8*delta, yy, _z), "KeyBoard.Back", key);
    // ENTER and ESC return to the page: the click's l is ret and its n the mode.
    GO.AddKey("imageKeyBoardENTER", GetCNTR("ENTER",GO.rcc), new Vector3(xx+9*delta, yy, _z), ret, par, key);
    GO.AddKey("imageKeyBoardESC", GetCNTR("ESC",GO.rcc), new Vector3(xx+10*delta, yy, _z), ret, "ESC", key);
  }
  //=========================================
  static public void Input(string s){
    text+=(s=="SPACE")?" ":s;
    Show();
  }
  //=========================================
  static public void Back(){
    if(text!=null && text.Length>0) text=text.Remove(text.Length-1,1);
    Show();
  }
  //=========================================
  // The shown text and its stored record change together, so a restored keyboard shows the same text.
  static void Show(){
    AC t=GO.FindGO("textKeyBoard");
    (t.Link as GameObject).GetComponent<TextMesh>().text=text;
    t.LstA[0].LstC[0].b=AC.ToBA(text);
  }
}

/*
 * Runs a feedback page with two send paths, a feedback message and an email, sharing one external
 * KeyBoard for text entry. The input links call KeyBoardFeedback or KeyBoardMail, which destroy
 * the page elements by name and set KeyBoard.ret and KeyBoard.par before showing the keyboard.
 * Index(string) then redraws the page for the matching par value, showing KeyBoard.text and a Send
 * link that carries it. The send handlers report the result and put the input link back. The
 * parameterless Index builds the initial page with the usual stage states.
 */
using UnityEngine;
using static TORRORIO;
public class PageFeedback{
  static public float _x, _y, _z;
  static string key="PageFeedback";
  /// <summary>
  /// Public, unlike the stage fields of the other pages, so code outside this class can read or
  /// reset it.
  /// </summary>
  public static string stage=null;
  //=========================================
  static public void InitPage(float x, float y, float z){
    _x=x;_y=y;_z=z;
    // The keyboard is positioned from the same origin as this page.
    KeyBoard.InitPage(x,y,z);
  }
  static public void Index(string par){
    // Runs for every par value, including ones that no branch below matches.
    GO.DestroyGObyKey(key+"KeyBoard");
    // Feedback mode: the typed text and its Send link replace the feedback input link, while the
    // mail input stays available.
    if(par=="feedback"){
      Back();
      TextFeedback();
      GO.AddText("textTextFeedback",KeyBoard.text,Color.black,14,new Vector3(_x-1.5f, _y+1.8f, _z), key);
      string s="Send Відправити";
      string underline="______________";
      GO.AddTextUnderlineLink("textSendFeedback",s,underline,GO.ColorBlue,14,new Vector3(_x-1.3f, _y+0.5f, _z), "PageFeedback.SendFeedback", KeyBoard.text, key);
      GO.AddText("textRetSendFeedback",null,GO.ColorBlue,12,new Vector3(_x-1.5f, _y, _z), key);
      InputMail();
      TextMail1();
      TextMail2();
      return;
    }
    // Mail mode mirrors feedback: the typed text appears under the mail lines, and the feedback
    // input link is shown instead.
    if(par=="mail"){
      Back();
      TextFeedback();
      TextMail1();
      TextMail2();
      GO.AddText("textTextMail",KeyBoard.text,Color.black,14,new Vector3(_x-1.2f, _y-1.8f, _z), key);
      string s="Send Відправити";
      string underline="______________";
      GO.AddTextUnderlineLink("textSendMail",s,underline,GO.ColorDarkCyan,14,new Vector3(_x-1.5f, _y-3.2f, _z), "PageFeedback.SendMail", KeyBoard.text, key);
      GO.AddText("textRetSendMail",null,GO.ColorDarkCyan,12,new Vector3(_x-1.3f, _y-3.8f, _z), key);
      InputFeedback();
      return;
    }
    // ESC redraws the page as it first looked, without any typed text.
    if(par=="ESC"){
      Back();
      TextFeedback();
      InputFeedback();
      TextMail1();
      TextMail2();
      InputMail();
      return;
    }
  }
  static public void Index(){
    if(stage=="Visible"){return;}//-----------
    if(stage=="Closed"){Restore();return;}
    //-----------------------------------------
    if(stage==null){
      // The panel is created only here; Index(string) redraws the content without adding another
      // panel.
      GO.AddPanel("panelFeedback", 10, 10, new Vector3(_x-1.8f, _y-6, _z+0.1f), key);
      Back();
      TextFeedback();
      InputFeedback();
      TextMail1();
      TextMail2();
      InputMail();
      //--------------------------------------
      stage="Visible";
    }
  }
  static void Back(){
    GO.Back("imageBackFeedback","PageHome", new Vector3(_x-1.5f, _y+2.9f, _z), key);
  }
  static void TextFeedback(){
    GO.AddText("textFeedback","TORRORIO Feedback\nЗворотній зв'язок",GO.ColorBlue,16,new Vector3(_x-1f, _y+3, _z), key);
  }
  static void InputFeedback(){
    GO.AddTextUnderlineLink("textInputFeedback","InputText","_______",GO.ColorBlue,14,new Vector3(_x-1, _y+2.2f, _z), "PageFeedback.KeyBoardFeedback", key);
  }
  static void TextMail1(){
    GO.AddText("textMail1","feedback@torrorio.example",GO.ColorDarkCyan,18,new Vector3(_x-1.5f, _y-0.5f, _z), key);
  }
  static void TextMail2(){
    GO.AddText("textMail2","Send an email Відправити листа",GO.ColorDarkCyan,14,new Vector3(_x-1.5f, _y-1, _z), key);
  }
  static void InputMail(){
    GO.AddTextUnderlineLink("textInputMail","InputText","_______",GO.ColorDarkCyan,14,new Vector3(_x-1, _y-1.4f, _z), "PageFeedback.KeyBoardMail", key);
  }
  static public void Close(){
    if(stage=="Visible"){
      GO.CloseGObyKey(key+"*");
      stage="Closed";
    }
  }
  //=========================================
  static void Restore(){
    GO.RestoreGObyKey(key+"*");
    stage="Visible";
  }
//***********Pages-Keyboard**********************************************
  static public void KeyBoardFeedback(){
    ClearFeedback();
    KeyBoard.ret="PageFeedback";
    KeyBoard.par="feedback";
    KeyBoard.Index();
  }
  static public void KeyBoardMail(){
    ClearFeedback();
    KeyBoard.ret="PageFeedback";
    KeyBoard.par="mail";
    KeyBoard.Index();
  }
  /// <summary>
  /// Destroys every element the page creates by name, including the underscore companions of links;
  /// the panel is not in the list.
  /// </summary>
  static void ClearFeedback(){
    GO.DestroyGO("imageBackFeedback");
    GO.DestroyGO("textFeedback");
    GO.DestroyGO("textInputFeedback");
    GO.DestroyGO("textInputFeedback_");
    GO.DestroyGO("textMail1");
    GO.DestroyGO("textMail2");
    GO.DestroyGO("textInputMail");
    GO.DestroyGO("textInputMail_");
    GO.DestroyGO("textTextFeedback");
    GO.DestroyGO("textTextMail");
    GO.DestroyGO("textSendFeedback");
    GO.DestroyGO("textSendFeedback_");
    GO.DestroyGO("textSendMail");
    GO.DestroyGO("textSendMail_");
    GO.DestroyGO("textRetSendFeedback");
    GO.DestroyGO("textRetSendMail");
  }
  static public void SendFeedback(string par){
    string s=TORRORIO.Feedback(par);
    TextMesh tm=(GO.FindGO("textRetSendFeedback").Link as GameObject).GetComponent<TextMesh>();
    // A result containing "OK" is shown in the element's existing color; anything else, including
    // null, turns the text red.
    if(s!=null && s.Contains("OK")){tm.text=s;
    }else{tm.color=Color.red;tm.text=s;}
    // The Send link is replaced by the input link, so a second message has to be typed again.
    GO.DestroyGO("textSendFeedback");
    GO.DestroyGO("textSendFeedback_");
    InputFeedback();
  }
  static public void SendMail(string par){
    // "TORRORIO3D" is passed as the first argument together with the typed text.
    string s=TORRORIO.SendMail("TORRORIO3D",par);
    TextMesh tm=(GO.FindGO("textRetSendMail").Link as GameObject).GetComponent<TextMesh>();
    if(s!=null && s.Contains("OK")){tm.text=s;
    }else{tm.color=Color.red;tm.text=s;}
    GO.DestroyGO("textSendMail");
    GO.DestroyGO("textSendMail_");
    InputMail();
  }
}

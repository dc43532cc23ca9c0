/*
 * Drives a Unity 3D menu scene. Start loads a resource container, sets up the camera, shaders and
 * cursor, then places eighteen pages at fixed world positions. Each frame, Update turns mouse,
 * arrow, Insert and Delete keys, or the first touch, into OnDown and OnEnded calls by raycasting
 * to the name of the hit object. Direction buttons set flags that Move reads to step the camera.
 * Other objects arm the shared Cclick record, and Update dispatches its action once its deadline
 * passes. Page actions fill Cgoto with a target so GoToPage glides the camera there, and Zone
 * opens the page group whose depth band holds the camera and closes the others.
 */
using System;
using System.IO;
using UnityEngine;

public class Init : MonoBehaviour
{
    public static string ver = "TORRORIO3D 2.0";
    public static string verTORRORIO = "TORRORIO ver.4.1 2020";
    public static bool fAndroid = false;

    public static GameObject cameraGO;
    /// <summary>
    /// Starting camera position. With z at -10 the camera is below -1, which is Zone's first band,
    /// so the Home, About and Office group is shown first.
    /// </summary>
    static Vector3 beginCamera = new Vector3(0f, 0f, -10f);

    /// <summary>
    /// These six flags stay set while a direction button is held. Move adds deltaMove along the
    /// matching axis for each set flag, and OnDown clears the opposite flag so each axis has one
    /// active direction.
    /// </summary>
    static bool fClickUp = false;
    static bool fClickDown = false;
    static bool fClickRight = false;
    static bool fClickLeft = false;
    static bool fClickI = false;
    static bool fClickD = false;

    public static float deltaTouch = 10f;
    /// <summary>
    /// Milliseconds from press to action. SetClick sets Cclick.Link to now plus this value, and
    /// Update runs the action once that time has passed, so the pressed item shows ColorClick for
    /// about 300 ms first.
    /// </summary>
    public static int deltaClick = 300;

    /// <summary>
    /// Holds the single pending click. text names the action, n is its argument, Link is the
    /// DateTime deadline and LstR is copied from the pressed object. A new press replaces whatever
    /// was pending.
    /// </summary>
    static TORRORIO.AC Cclick = new TORRORIO.AC { t = "click" };

    /// <summary>
    /// Distance per frame for both Move and GoToPage. The calibration in Update overwrites 0.05
    /// after about one second, so the speed becomes roughly baseCalibration units per second
    /// whatever the frame rate.
    /// </summary>
    public static float deltaMove = 0.05f;
    /// <summary>
    /// While text is non-null, Update calls GoToPage instead of Move, and Link must then hold a
    /// Vector3 target. GoToPage sets both back to null on arrival.
    /// </summary>
    public static TORRORIO.AC Cgoto = new TORRORIO.AC { t = "GoTo" };

    /// <summary>
    /// Created in Start and shifted by every camera move, so the state and error texts keep their
    /// place on screen.
    /// </summary>
    static GameObject textStateGO;
    static GameObject textErrorGO;

    /// <summary>
    /// dtCalibration marks the end of the one-second measuring window, count_calibration counts
    /// Update frames inside it, and fCalibration is cleared once deltaMove has been set.
    /// </summary>
    static DateTime dtCalibration = DateTime.Now;
    static int count_calibration = 0;
    static bool fCalibration = true;
    static float baseCalibration = 2.0f;  // Оперативность выбора пунктов меню

    void Awake()
    {
        // Android reads touches; elsewhere Update reads the mouse and keys and SetCursor sets the
        // cursor. InitRCC also uses persistentDataPath on Android.
        fAndroid = Application.platform == RuntimePlatform.Android;
        //fAndroid = true;                 //Включить, если требуется тестировать Android в Unity Editor       
        // This overrides the field's initial 2.0, so the calibration in Update divides 1.0, not
        // 2.0, by the frame count.
        baseCalibration = 1.0f;            // Оперативность выбора пунктов меню
    }

    void Start()
    {
        try
        {
            // Order matters here. InitRCC fills GO.rcc before SetCursor reads the cursor image
            // from it, and InitShader stores the shaders in GO before the GO.Create calls run. An
            // exception skips all remaining steps, and its message goes to Error.
            InitRCC();
            InitCamera();
            InitShader();
            SetCursor();

            GO.CreatePiko();
            textStateGO = GO.CreateText3D("textState", null, GO.ColorBlue, 10, new Vector3(-1.4f, -2.48f, -5f), new Vector3(0.1f, 0.1f, 1.0f), false, true);
            textErrorGO = GO.CreateText3D("textError", null, GO.ColorRed, 10, new Vector3(-1.4f, -2.6f, -5f), new Vector3(0.1f, 0.1f, 1.0f), false, true);
            // Each row of three pages shares a z value (0, 10, 20, 30, 40, 50). This matches
            // Zone's bands once GoToPage subtracts 9 from z. For example, PageCard at z 10 gives a
            // camera z of 1, inside the band from -1 to 9 where Zone opens Unity, Lab and Card.
            PageHome.InitPage(-0.5f, 1.5f, 0f);
            PageAbout.InitPage(-12, -8.5f, 0f);
            PageOffice.InitPage(10, 1.5f, 0f);
            PageUnity.InitPage(-0.5f, 1.5f, 10f);
            PageLab.InitPage(-11, 1.5f, 10f);
            PageCard.InitPage(10, 1.5f, 10f);
            PageFeedback.InitPage(-0.5f, 1.5f, 20f);
            PageCreator.InitPage(-12, -8.5f, 20f);
            PageConfig.InitPage(10, 1.5f, 20f);
            PageJoinProducts.InitPage(-0.5f, 1.5f, 30f);
            PageProducts.InitPage(-11, 1.5f, 30f);
            PageCloud2Products.InitPage(10, 1.5f, 30f);
            PageInformationPlatform.InitPage(-0.5f, 1.5f, 40f);
            PageTestNN.InitPage(-11, 1.5f, 40f);
            PageNeuroCloudProducts.InitPage(10, 1.5f, 40f);
            PageTestFS.InitPage(-0.5f, 1.5f, 50f);
            PageDic.InitPage(-11, 1.5f, 50f);
            PageTestJoin.InitPage(10, 1.5f, 50f);

            GO.CreateSound("sel.wav");
        }
        catch (Exception e)
        {
            Error("Error Start:" + e.Message);
        }
    }

    void Update()
    {
        try
        {
            // Calibration
            if (fCalibration)
            {
                // On the first frame this sets the deadline one second ahead; later frames only
                // count until it passes. At 60 fps the count is about 60 when the time is up, so
                // deltaMove = 1.0 / 60 ≈ 0.0167, about one unit per second.
                if (count_calibration == 0)
                {
                    dtCalibration = DateTime.Now.AddMilliseconds(1 * 1000);
                }
                else if (DateTime.Now > dtCalibration)
                {
                    deltaMove = baseCalibration / count_calibration;
                    fCalibration = false;
                }

                count_calibration++;
            }

            // While a page trip is under way, Move is skipped, so held direction buttons have no
            // effect until GoToPage clears Cgoto.
            if (Init.Cgoto.text != null) GoToPage();
            else Move();

            // Timer Click
            if (Init.Cclick.text != null && Init.Cclick.Link != null &&
                System.DateTime.Now > (DateTime)Init.Cclick.Link)
            {
                // The pending action runs only when text is set and the deadline from SetClick has
                // passed. text is copied first because ResetClick below nulls it, and the dispatch
                // must still see it.
                string text = Init.Cclick.text;
                string n = Init.Cclick.n;
                TORRORIO.AC C = null;
                // C is the first entry of the first LstR element, or null when either list is
                // empty. Only PageTestFS.FS uses it.
                if (Init.Cclick.LstR.Count > 0 && Init.Cclick.LstR[0].LstC.Count > 0) C = Init.Cclick.LstR[0].LstC[0];

                // Resetting before the dispatch restores the highlight color and makes the action
                // fire once, even if its handler throws.
                ResetClick();

                // Texts are matched exactly, except the two prefix cases that use Contains.
                // Navigation branches clear the error line and put a page position into
                // Cgoto.Link, which GoToPage then offsets by (+0.6, -1.5, -9). A text that matches
                // no branch is dropped.
                if (text == "Quit")
                {
                    Application.Quit();
                }
                else if (text == "OpenURL")
                {
                    Application.OpenURL(n);
                }

                else if (text == "PageHome")
                {
                    Error(null);

                    Cgoto.text = "PageHome";
                    Cgoto.Link = new Vector3(PageHome._x, PageHome._y, PageHome._z);
                }
                else if (text == "PageAbout")
                {
                    Error(null);

                    Cgoto.text = "PageAbout";
                    // PageAbout sits at y -8.5. Adding 20 gives 11.5, and GoToPage's -1.5 brings
                    // the camera to y 10.
                    Cgoto.Link = new Vector3(PageAbout._x, PageAbout._y + 20f, PageAbout._z);
                }
                else if (text == "PageUnity")
                {
                    Error(null);

                    Cgoto.text = "PageUnity";
                    Cgoto.Link = new Vector3(PageUnity._x, PageUnity._y, PageUnity._z);
                }
                else if (text == "PageProducts")
                {
                    Error(null);

                    Cgoto.text = "PageProducts";
                    Cgoto.Link = new Vector3(PageProducts._x, PageProducts._y, PageProducts._z);
                }
                else if (text == "PageJoinProducts")
                {
                    Error(null);

                    Cgoto.text = "PageJoinProducts";
                    // PageJoinProducts sits at y 1.5. Adding 10 gives 11.5, so the camera ends at
                    // y 10; PageCloud2Products below uses the same lift.
                    Cgoto.Link = new Vector3(PageJoinProducts._x, PageJoinProducts._y + 10f, PageJoinProducts._z);
                }
                else if (text == "PageCloud2Products")
                {
                    Error(null);

                    Cgoto.text = "PageCloud2Products";
                    Cgoto.Link = new Vector3(PageCloud2Products._x, PageCloud2Products._y + 10f, PageCloud2Products._z);
                }
                else if (text == "PageNeuroCloudProducts")
                {
                    Error(null);

                    Cgoto.text = "PageNeuroCloudProducts";
                    Cgoto.Link = new Vector3(PageNeuroCloudProducts._x, PageNeuroCloudProducts._y, PageNeuroCloudProducts._z);
                }
                else if (text == "PageInformationPlatform")
                {
                    Error(null);

                    Cgoto.text = "PageInformationPlatform";
                    Cgoto.Link = new Vector3(PageInformationPlatform._x, PageInformationPlatform._y, PageInformationPlatform._z);
                }
                else if (text == "PageOffice")
                {
                    Error(null);

                    Cgoto.text = "PageOffice";
                    Cgoto.Link = new Vector3(PageOffice._x, PageOffice._y, PageOffice._z);
                }
                else if (text == "PageLab")
                {
                    Error(null);

                    Cgoto.text = "PageLab";
                    Cgoto.Link = new Vector3(PageLab._x, PageLab._y, PageLab._z);
                }
                else if (text == "PageCreator")
                {
                    Error(null);

                    Cgoto.text = "PageCreator";
                    // PageCreator sits at y -8.5. Adding 17 gives 8.5, so the camera ends at y 7.
                    Cgoto.Link = new Vector3(PageCreator._x, PageCreator._y + 17f, PageCreator._z);
                }
                else if (text == "PageDic")
                {
                    Error(null);

                    Cgoto.text = "PageDic";
                    Cgoto.Link = new Vector3(PageDic._x, PageDic._y, PageDic._z);
                }
                else if (text == "PageDic.Search")
                {
                    PageDic.Search();
                }
                else if (text == "PageDic.EnterWord")
                {
                    PageDic.EnterWord(n);
                }
                else if (text != null && text.Contains("PageDic.Input."))
                {
                    // Replace strips every occurrence of the prefix, so "PageDic.Input.A" gives
                    // the key "A".
                    string key = text.Replace("PageDic.Input.", null);
                    PageDic.Input(key);
                }
                else if (text == "PageTestNN")
                {
                    Error(null);

                    Cgoto.text = "PageTestNN";
                    Cgoto.Link = new Vector3(PageTestNN._x, PageTestNN._y, PageTestNN._z);
                }
                else if (text == "PageTestJoin")
                {
                    Error(null);

                    Cgoto.text = "PageTestJoin";
                    Cgoto.Link = new Vector3(PageTestJoin._x, PageTestJoin._y, PageTestJoin._z);
                }
                else if (text == "PageTestFS")
                {
                    Error(null);

                    Cgoto.text = "PageTestFS";
                    Cgoto.Link = new Vector3(PageTestFS._x, PageTestFS._y, PageTestFS._z);
                }
                else if (text == "PageTestFS.FS")
                {
                    // C may be null here when Cclick.LstR or its first element's list is empty.
                    PageTestFS.FS(C);
                }
                else if (text == "PageFeedback")
                {
                    // With an argument n, the page is updated in place through Index(n) without
                    // moving the camera; without one, the camera travels to the page.
                    if (n != null) PageFeedback.Index(n);
                    else
                    {
                        Error(null);

                        Cgoto.text = "PageFeedback";
                        Cgoto.Link = new Vector3(PageFeedback._x, PageFeedback._y, PageFeedback._z);
                    }
                }
                else if (text == "PageFeedback.KeyBoardFeedback")
                {
                    PageFeedback.KeyBoardFeedback();
                }
                else if (text == "PageFeedback.KeyBoardMail")
                {
                    PageFeedback.KeyBoardMail();
                }
                else if (text == "PageFeedback.SendFeedback")
                {
                    PageFeedback.SendFeedback(n);
                }
                else if (text == "PageFeedback.SendMail")
                {
                    PageFeedback.SendMail(n);
                }
                else if (text == "PageCard")
                {
                    Error(null);

                    Cgoto.text = "PageCard";
                    Cgoto.Link = new Vector3(PageCard._x, PageCard._y, PageCard._z);
                }
                else if (text == "PageConfig")
                {
                    Error(null);

                    Cgoto.text = "PageConfig";
                    Cgoto.Link = new Vector3(PageConfig._x, PageConfig._y, PageConfig._z);
                }
                else if (text == "PageConfig.deltaTouchInc")
                {
                    PageConfig.DeltaTouchInc();
                }
                else if (text == "PageConfig.deltaTouchDec")
                {
                    PageConfig.DeltaTouchDec();
                }
                else if (text == "PageConfig.deltaTouchSet")
                {
                    PageConfig.DeltaTouchSet();
                }
                else if (text == "PageConfig.deltaMoveInc")
                {
                    PageConfig.DeltaMoveInc();
                }
                else if (text == "PageConfig.deltaMoveDec")
                {
                    PageConfig.DeltaMoveDec();
                }
                else if (text == "PageConfig.deltaMoveSet")
                {
                    PageConfig.DeltaMoveSet();
                }
                else if (text == "PageConfig.deltaClickInc")
                {
                    PageConfig.DeltaClickInc();
                }
                else if (text == "PageConfig.deltaClickDec")
                {
                    PageConfig.DeltaClickDec();
                }
                else if (text == "PageConfig.deltaClickSet")
                {
                    PageConfig.DeltaClickSet();
                }
                else if (text != null && text.Contains("KeyBoard.Input."))
                {
                    // The prefix is stripped the same way as for PageDic, so "KeyBoard.Input.7"
                    // passes "7" to KeyBoard.Input.
                    string key = text.Replace("KeyBoard.Input.", null);
                    KeyBoard.Input(key);
                }
                else if (text == "KeyBoard.Back")
                {
                    KeyBoard.Back();
                }
            }

            // On desktop, mouse press and release are raycast from the cursor. A miss passes null,
            // which OnDown treats as cancelling the pending click and OnEnded treats as stopping
            // all movement.
            if (!fAndroid)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    RaycastHit hitInfo;
                    if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hitInfo))
                    {
                        OnDown(hitInfo.collider.gameObject.name);
                    }
                    else
                    {
                        OnDown(null);
                    }
                }
                // Arrow, Insert and Delete map to the same names as the on-screen buttons. These
                // key checks hang off this else-if chain, so they are skipped in a frame where the
                // mouse button is released, and at most one key press or release is handled per
                // frame. For example, pressing Up and Left in the same frame starts only Up.
                if (Input.GetMouseButtonUp(0))
                {
                    RaycastHit hitInfo;
                    if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hitInfo))
                    {
                        OnEnded(hitInfo.collider.gameObject.name);
                    }
                    else
                    {
                        OnEnded(null);
                    }
                }
                else if (Input.GetKeyDown(KeyCode.UpArrow)) OnDown("pikoUp");
                else if (Input.GetKeyDown(KeyCode.DownArrow)) OnDown("pikoDown");
                else if (Input.GetKeyDown(KeyCode.LeftArrow)) OnDown("pikoLeft");
                else if (Input.GetKeyDown(KeyCode.RightArrow)) OnDown("pikoRight");
                else if (Input.GetKeyDown(KeyCode.Insert)) OnDown("pikoI");
                else if (Input.GetKeyDown(KeyCode.Delete)) OnDown("pikoD");
                else if (Input.GetKeyUp(KeyCode.UpArrow)) OnEnded("pikoUp");
                else if (Input.GetKeyUp(KeyCode.DownArrow)) OnEnded("pikoDown");
                else if (Input.GetKeyUp(KeyCode.LeftArrow)) OnEnded("pikoLeft");
                else if (Input.GetKeyUp(KeyCode.RightArrow)) OnEnded("pikoRight");
                else if (Input.GetKeyUp(KeyCode.Insert)) OnEnded("pikoI");
                else if (Input.GetKeyUp(KeyCode.Delete)) OnEnded("pikoD");
            }
            else
            {
                // Only the first touch counts, and only its Began and Ended phases. A touch that
                // ends over no collider stops all movement through OnEnded(null).
                if (Input.touchCount > 0)
                {
                    TouchPhase tp = Input.GetTouch(0).phase;
                    if (tp == TouchPhase.Began)
                    {
                        RaycastHit hitInfo;
                        if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.GetTouch(0).position), out hitInfo))
                        {
                            OnDown(hitInfo.collider.gameObject.name);
                        }
                        else
                        {
                            OnDown(null);
                        }
                    }
                    else if (tp == TouchPhase.Ended)
                    {
                        RaycastHit hitInfo;
                        if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.GetTouch(0).position), out hitInfo))
                        {
                            OnEnded(hitInfo.collider.gameObject.name);
                        }
                        else
                        {
                            OnEnded(null);
                        }
                    }
                }
            }
        }
        catch (Exception e)
        {
            // An exception ends this frame's work and shows its message in the error text; the
            // next frame runs normally.
            Error("Error Update: " + e.Message);
        }
    }

    /// <summary>
    /// The step is built from the flags. If Up and Down were both set, Down would win because it is
    /// assigned later, but OnDown keeps them exclusive. Each axis is then clamped: a step that
    /// would pass x -12..15, y -10..10 or z -20..45 clears that direction's flag, restores its
    /// button color and zeroes the axis. Example: at x -11.98 moving left with deltaMove 0.05, x
    /// would reach -12.03, so Left stops and x stays put.
    /// </summary>
    static void Move()  // Плавное движение в указанном направлении
    {
        Vector3 move = new Vector3(0f, 0f, 0f);  // Нет движения

        if (fClickUp) move.y = deltaMove;
        if (fClickDown) move.y = -deltaMove;
        if (fClickRight) move.x = deltaMove;
        if (fClickLeft) move.x = -deltaMove;
        if (fClickI) move.z = deltaMove;
        if (fClickD) move.z = -deltaMove;

        if (cameraGO.transform.position.x + move.x < -12f) { ResetLeft(); move.x = 0f; }
        if (cameraGO.transform.position.x + move.x > 15f) { ResetRight(); move.x = 0f; }
        if (cameraGO.transform.position.y + move.y < -10f) { ResetDown(); move.y = 0f; }
        if (cameraGO.transform.position.y + move.y > 10f) { ResetUp(); move.y = 0f; }
        if (cameraGO.transform.position.z + move.z < -20f) { ResetD(); move.z = 0f; }
        if (cameraGO.transform.position.z + move.z > 45f) { ResetI(); move.z = 0f; }

        // The camera, both texts and the six navigation objects all get the same move, so the
        // interface stays fixed on screen. Zone then updates which pages are open.
        cameraGO.transform.position += move;
        if (textStateGO != null) textStateGO.transform.position += move;
        if (textErrorGO != null) textErrorGO.transform.position += move;
        DeltaMovePiko(move);

        Zone();
    }

    /// <summary>
    /// The target is the page position plus (0.6, -1.5, -9), which puts the camera 9 units in front
    /// of the page. Each axis steps by deltaMove toward the target while it is more than deltaMove
    /// away. Example: PageHome at (-0.5, 1.5, 0) gives the target (0.1, 0, -9). From (0, 0, -10)
    /// with deltaMove 0.0167, x needs about 5 steps and z about 60 frames.
    /// </summary>
    static void GoToPage()  // Плавное перемещение к странице
    {
        Vector3 move = new Vector3(0f, 0f, 0f);  // Нет движения
        // The cast needs Cgoto.Link to hold a Vector3 whenever text is set; every navigation
        // branch in Update sets both together.
        Vector3 link = (Vector3)Init.Cgoto.Link;
        link.x += 0.6f;
        link.y -= 1.5f;
        link.z -= 9f;

        Vector3 cameraPosition = Init.cameraGO.transform.position;
        if (Math.Abs(cameraPosition.x - link.x) > Init.deltaMove)
        {
            if (cameraPosition.x < link.x) move.x = Init.deltaMove;
            else if (cameraPosition.x > link.x) move.x = -Init.deltaMove;
        }
        if (Math.Abs(cameraPosition.y - link.y) > Init.deltaMove)
        {
            if (cameraPosition.y < link.y) move.y = Init.deltaMove;
            else if (cameraPosition.y > link.y) move.y = -Init.deltaMove;
        }
        if (Math.Abs(cameraPosition.z - link.z) > Init.deltaMove)
        {
            if (cameraPosition.z < link.z) move.z = Init.deltaMove;
            else if (cameraPosition.z > link.z) move.z = -Init.deltaMove;
        }
        // On arrival no axis moves, because each step needs a gap larger than deltaMove. The
        // camera therefore stops up to deltaMove short of the exact target, and control then
        // returns to Move.
        if (Math.Abs(cameraPosition.x - link.x) <= Init.deltaMove &&
            Math.Abs(cameraPosition.y - link.y) <= Init.deltaMove &&
            Math.Abs(cameraPosition.z - link.z) <= Init.deltaMove)
        {
            Init.Cgoto.text = null;
            Init.Cgoto.Link = null;
        }

        cameraGO.transform.position += move;
        if (textStateGO != null) textStateGO.transform.position += move;
        if (textErrorGO != null) textErrorGO.transform.position += move;
        DeltaMovePiko(move);

        Zone();
    }

    static void DeltaMovePiko(Vector3 delta)  // Перемещение кнопок навигации вместе с камерой
    {
        GO.goUp.transform.position += delta;
        GO.goDown.transform.position += delta;
        GO.goLeft.transform.position += delta;
        GO.goRight.transform.position += delta;
        GO.goI.transform.position += delta;
        GO.goD.transform.position += delta;
    }

    // Вызов PageHome и PageAbout
    // Вызов PageUnity и PageLab и PageCard
    // Вызов PageFeedback и PageCreator и PageConfig
    // Вызов PageJoinProducts и PageProducts и PageCloud2Products
    // Вызов PageInformationPlatform и PageTestNN и PageNeuroCloudProducts
    // Вызов PageTestFS и PageDic и PageTestJoin
    static void Zone()
    {
        // Zone picks the page group from camera z in ten-unit bands: below -1, -1 to 9, 9 to 19,
        // 19 to 29, 29 to 39 and 39 to 49. It calls Index on that group's three pages and Close on
        // the other fifteen. It runs after every Move or GoToPage, so Index and Close repeat while
        // the camera stays in a band. At exactly -1, 9, 19, 29 or 39 no branch matches and nothing
        // changes. Move's limit of z 45 keeps the camera below the last band's top.
        if (cameraGO.transform.position.z < -1.0f)
        {
            PageHome.Index();
            PageAbout.Index();
            PageOffice.Index();

            PageUnity.Close();
            PageLab.Close();
            PageCard.Close();

            PageFeedback.Close();
            PageCreator.Close();
            PageConfig.Close();

            PageJoinProducts.Close();
            PageProducts.Close();
            PageCloud2Products.Close();

            PageInformationPlatform.Close();
            PageTestNN.Close();
            PageNeuroCloudProducts.Close();

            PageTestFS.Close();
            PageDic.Close();
            PageTestJoin.Close();
        }

        if (cameraGO.transform.position.z > -1.0f && cameraGO.transform.position.z < 9.0f)
        {
            PageUnity.Index();
            PageLab.Index();
            PageCard.Index();

            PageHome.Close();
            PageAbout.Close();
            PageOffice.Close();

            PageFeedback.Close();
            PageCreator.Close();
            PageConfig.Close();

            PageJoinProducts.Close();
            PageProducts.Close();
            PageCloud2Products.Close();

            PageInformationPlatform.Close();
            PageTestNN.Close();
            PageNeuroCloudProducts.Close();

            PageTestFS.Close();
            PageDic.Close();
            PageTestJoin.Close();
        }

        if (cameraGO.transform.position.z > 9.0f && cameraGO.transform.position.z < 19f)
        {
            PageFeedback.Index();
            PageCreator.Index();
            PageConfig.Index();

            PageHome.Close();
            PageAbout.Close();
            PageOffice.Close();

            PageUnity.Close();
            PageLab.Close();
            PageCard.Close();

            PageJoinProducts.Close();
            PageProducts.Close();
            PageCloud2Products.Close();

            PageInformationPlatform.Close();
            PageTestNN.Close();
            PageNeuroCloudProducts.Close();

            PageTestFS.Close();
            PageDic.Close();
            PageTestJoin.Close();
        }

        if (cameraGO.transform.position.z > 19f && cameraGO.transform.position.z < 29f)
        {
            PageJoinProducts.Index();
            PageProducts.Index();
            PageCloud2Products.Index();

            PageHome.Close();
            PageAbout.Close();
            PageOffice.Close();

            PageUnity.Close();
            PageLab.Close();
            PageCard.Close();

            PageFeedback.Close();
            PageCreator.Close();
            PageConfig.Close();

            PageInformationPlatform.Close();
            PageTestNN.Close();
            PageNeuroCloudProducts.Close();

            PageTestFS.Close();
            PageDic.Close();
            PageTestJoin.Close();
        }

        if (cameraGO.transform.position.z > 29f && cameraGO.transform.position.z < 39f)
        {
            PageInformationPlatform.Index();
            PageTestNN.Index();
            PageNeuroCloudProducts.Index();

            PageHome.Close();
            PageAbout.Close();
            PageOffice.Close();

            PageUnity.Close();
            PageLab.Close();
            PageCard.Close();

            PageFeedback.Close();
            PageCreator.Close();
            PageConfig.Close();

            PageJoinProducts.Close();
            PageProducts.Close();
            PageCloud2Products.Close();

            PageTestFS.Close();
            PageDic.Close();
            PageTestJoin.Close();
        }

        if (cameraGO.transform.position.z > 39f && cameraGO.transform.position.z < 49f)
        {
            PageTestFS.Index();
            PageDic.Index();
            PageTestJoin.Index();

            PageHome.Close();
            PageAbout.Close();
            PageOffice.Close();

            PageUnity.Close();
            PageLab.Close();
            PageCard.Close();

            PageFeedback.Close();
            PageCreator.Close();
            PageConfig.Close();

            PageJoinProducts.Close();
            PageProducts.Close();
            PageCloud2Products.Close();

            PageInformationPlatform.Close();
            PageTestNN.Close();
            PageNeuroCloudProducts.Close();
        }
    }

    /// <summary>
    /// A direction button sets its own flag and clears the opposite one, so pressing Down while Up
    /// is held reverses the motion. Other names are looked up with GO.FindGO, and an unknown name
    /// or null cancels the pending click.
    /// </summary>
    static void OnDown(string nameGO)
    {
        if (nameGO == "pikoUp")
        {
            SetUp();
            ResetDown();
        }
        else if (nameGO == "pikoDown")
        {
            SetDown();
            ResetUp();
        }
        else if (nameGO == "pikoLeft")
        {
            SetLeft();
            ResetRight();
        }
        else if (nameGO == "pikoRight")
        {
            SetRight();
            ResetLeft();
        }
        else if (nameGO == "pikoI")
        {
            SetI();
            ResetD();
        }
        else if (nameGO == "pikoD")
        {
            SetD();
            ResetI();
        }
        else if (nameGO != null)
        {
            TORRORIO.AC c = GO.FindGO(nameGO);
            if (c != null)
            {
                // Names containing "pre" are never armed as clicks. They go straight to
                // PageTestNN.OnClick when the record's l contains "PageTestNN", and are otherwise
                // ignored.
                if (nameGO.Contains("pre"))
                {
                    if (c != null && c.l.Contains("PageTestNN")) PageTestNN.OnClick(c.l);
                }
                else
                {
                    // SetClick must run first because it calls ResetClick, which nulls
                    // Cclick.text; setting the text afterwards keeps the new action. SetClick sets
                    // the deadline only for an object with a TextMesh, or a MeshRenderer when its
                    // name contains "image".
                    SetClick(c.Link as GameObject);

                    // "Exit" is tested before "Http", so a name containing both quits. An "Http"
                    // name that matches none of the cases below sets no action of its own.
                    if (nameGO.Contains("Exit"))
                    {
                        Cclick.text = "Quit";
                    }
                    else if (nameGO.Contains("Http"))
                    {
                        if (nameGO == "textHttpHome")
                        {
                            Cclick.text = "OpenURL";
                            Cclick.n = "https://portal.example";
                        }
                        else if (nameGO == "textHttpAbout")
                        {
                            Cclick.text = "OpenURL";
                            Cclick.n = "https://portal.example/About";
                        }
                        else if (nameGO == "textHttpProducts")
                        {
                            Cclick.text = "OpenURL";
                            Cclick.n = "https://portal.example/Products";
                        }
                        else if (nameGO == "textHttpOffice")
                        {
                            Cclick.text = "OpenURL";
                            Cclick.n = "https://portal.example/Office";
                        }
                        else if (nameGO == "textHttpUnity")
                        {
                            Cclick.text = "OpenURL";
                            Cclick.n = "https://portal.example/Unity";
                        }
                        else if (nameGO == "textHttpLab")
                        {
                            Cclick.text = "OpenURL";
                            Cclick.n = "https://portal.example/Lab";
                        }
                        else if (nameGO == "textHttpCreator")
                        {
                            Cclick.text = "OpenURL";
                            Cclick.n = "https://portal.example/Creator";
                        }
                        else if (nameGO == "textHttpDic")
                        {
                            Cclick.text = "OpenURL";
                            Cclick.n = "https://portal.example/Dic";
                        }
                        else if (nameGO == "textHttpJoin")
                        {
                            Cclick.text = "OpenURL";
                            Cclick.n = "https://portal.example/Join";
                        }
                        else if (nameGO == "textHttpJoinProducts1" ||
                            nameGO == "textHttpJoinProducts2")
                        {
                            Cclick.text = "OpenURL";
                            Cclick.n = "https://portal.example/JoinProducts";
                        }
                        else if (nameGO == "textHttpCloud2")
                        {
                            Cclick.text = "OpenURL";
                            Cclick.n = "https://portal.example/Cloud2";
                        }
                        else if (nameGO == "textHttpCloud2Products1" ||
                            nameGO == "textHttpCloud2Products2")
                        {
                            Cclick.text = "OpenURL";
                            Cclick.n = "https://portal.example/Cloud2Products";
                        }
                        else if (nameGO == "textHttpNeuroCloud")
                        {
                            Cclick.text = "OpenURL";
                            Cclick.n = "https://portal.example/NeuroCloud";
                        }
                        else if (nameGO == "textHttpNeuroCloudProducts")
                        {
                            Cclick.text = "OpenURL";
                            Cclick.n = "https://portal.example/NeuroCloudProducts";
                        }
                        else if (nameGO == "textHttpInformationPlatform")
                        {
                            Cclick.text = "OpenURL";
                            Cclick.n = "https://portal.example/InformationPlatform";
                        }
                        else if (nameGO == "textHttpTestFS")
                        {
                            Cclick.text = "OpenURL";
                            Cclick.n = "https://portal.example/TestFS";
                        }
                        else if (nameGO == "textHttpTestNN")
                        {
                            Cclick.text = "OpenURL";
                            Cclick.n = "https://portal.example/TestNN";
                        }
                        else if (nameGO == "textHttpTestJoin")
                        {
                            Cclick.text = "OpenURL";
                            Cclick.n = "https://portal.example/TestJoin";
                        }
                    }
                    else
                    {
                        // Other objects carry their action in the record found by FindGO: l
                        // becomes the dispatch text, n its argument, and LstR is passed along for
                        // use as C in Update.
                        Cclick.text = c.l;
                        Cclick.n = c.n;
                        Cclick.LstR = c.LstR;
                    }
                }
            }
            else ResetClick();
        }
        else ResetClick();
    }

    /// <summary>
    /// Releasing either button of an axis stops both directions on it. Releasing over anything
    /// else, or over nothing, stops all six. The pending click is left alone, so its action still
    /// runs after the delay.
    /// </summary>
    static void OnEnded(string nameGO)
    {
        if (nameGO == "pikoUp")
        {
            ResetUp(); ResetDown();
        }
        else if (nameGO == "pikoDown")
        {
            ResetUp(); ResetDown();
        }
        else if (nameGO == "pikoLeft")
        {
            ResetLeft(); ResetRight();
        }
        else if (nameGO == "pikoRight")
        {
            ResetLeft(); ResetRight();
        }
        else if (nameGO == "pikoI")
        {
            ResetI(); ResetD();
        }
        else if (nameGO == "pikoD")
        {
            ResetI(); ResetD();
        }
        else
        {
            ResetUp(); ResetDown(); ResetLeft(); ResetRight(); ResetI(); ResetD();
        }
    }

    static void SetUp()
    {
        // Each Set and Reset pair keeps a flag and its button color in step: ColorClick while
        // held, ColorDarkCyan otherwise.
        fClickUp = true;
        GO.goUp.GetComponent<MeshRenderer>().material.color = GO.ColorClick;
    }

    static void ResetUp()
    {
        fClickUp = false;
        GO.goUp.GetComponent<MeshRenderer>().material.color = GO.ColorDarkCyan;
    }

    static void SetDown()
    {
        fClickDown = true;
        GO.goDown.GetComponent<MeshRenderer>().material.color = GO.ColorClick;
    }

    static void ResetDown()
    {
        fClickDown = false;
        GO.goDown.GetComponent<MeshRenderer>().material.color = GO.ColorDarkCyan;
    }

    static void SetLeft()
    {
        fClickLeft = true;
        GO.goLeft.GetComponent<MeshRenderer>().material.color = GO.ColorClick;
    }

    static void ResetLeft()
    {
        fClickLeft = false;
        GO.goLeft.GetComponent<MeshRenderer>().material.color = GO.ColorDarkCyan;
    }

    static void SetRight()
    {
        fClickRight = true;
        GO.goRight.GetComponent<MeshRenderer>().material.color = GO.ColorClick;
    }

    static void ResetRight()
    {
        fClickRight = false;
        GO.goRight.GetComponent<MeshRenderer>().material.color = GO.ColorDarkCyan;
    }

    static void SetI()
    {
        fClickI = true;
        GO.goI.GetComponent<MeshRenderer>().material.color = GO.ColorClick;
    }

    static void ResetI()
    {
        fClickI = false;
        GO.goI.GetComponent<MeshRenderer>().material.color = GO.ColorDarkCyan;
    }

    static void SetD()
    {
        fClickD = true;
        GO.goD.GetComponent<MeshRenderer>().material.color = GO.ColorClick;
    }

    static void ResetD()
    {
        fClickD = false;
        GO.goD.GetComponent<MeshRenderer>().material.color = GO.ColorDarkCyan;
    }

    /// <summary>
    /// Replaces the state line. There is no null check, so it works only after Start has created
    /// textStateGO.
    /// </summary>
    public static void State(string state)
    {
        textStateGO.GetComponent<TextMesh>().text = state;
    }

    /// <summary>
    /// Passing null clears the line, which every navigation branch does before moving. It reads
    /// textErrorGO without a null check, so it works only after Start has created it; ClearError is
    /// the variant that checks.
    /// </summary>
    public static void Error(string error)
    {
        textErrorGO.GetComponent<TextMesh>().text = error;
    }

    public static void ClearError()
    {
        if (textErrorGO != null) textErrorGO.GetComponent<TextMesh>().text = null;
    }

    /// <summary>
    /// On Android the file lives in persistentDataPath, elsewhere in dataPath. A missing file is
    /// first written from the embedded Res.rcc bytes, then parsed into GO.rcc.
    /// </summary>
    public static void InitRCC()
    {
        string pr = null;
        if (fAndroid) pr = Path.Combine(Application.persistentDataPath, "res.rcc");
        else pr = Path.Combine(Application.dataPath, "res.rcc");
        if (!File.Exists(pr)) File.WriteAllBytes(pr, Res.rcc);
        GO.rcc = TORRORIO.TAC.CreateRCC(File.ReadAllBytes(pr));

        byte[] t = null;
        // Any exception from the lookup is swallowed and leaves t null, which is then handled like
        // a wrong version.
        try
        {
            t = TORRORIO.TAC.SearchContent("Ver", "Ver", GO.rcc);
        }
        catch
        {

        }

        // Unless the "Ver" entry reads exactly "1.6", the file on disk is overwritten with Res.rcc
        // and parsed again. A file with any other version, or none, is replaced by the embedded
        // bytes.
        if (t == null || TORRORIO.AC.ToStr(t) != "1.6")
        {
            File.WriteAllBytes(pr, Res.rcc);
            GO.rcc = TORRORIO.TAC.CreateRCC(File.ReadAllBytes(pr));
        }
    }

    public static void InitCamera()
    {
        // If no object named "Main Camera" exists this throws; Start's catch reports it and skips
        // the remaining setup. Later code moves the camera only through this cameraGO reference.
        cameraGO = GameObject.Find("Main Camera");
        if (cameraGO == null) throw new Exception("Camera is absent");

        cameraGO.isStatic = true;
        cameraGO.transform.position = beginCamera;
        Camera cameraC = cameraGO.GetComponent<Camera>();
        cameraC.orthographic = false;
        cameraC.clearFlags = CameraClearFlags.SolidColor;
        cameraC.backgroundColor = GO.ColorClick;
    }

    public static void InitShader()  // Шаблоны для объекта из кода
    {
        // Shaders are taken from two scene objects named "Quad" and "Quad1" and kept in GO fields.
        // A missing object throws and stops Start.
        GameObject qGO = GameObject.Find("Quad");
        if (qGO == null) throw new Exception("Error QuadGO");
        GO.shaderSelfIllumin_Diffuse = qGO.GetComponent<MeshRenderer>().material.shader;

        GameObject q1GO = GameObject.Find("Quad1");
        if (q1GO == null) throw new Exception("Error Quad1GO");
        GO.shaderSelfIllumin_VertexLit = q1GO.GetComponent<MeshRenderer>().material.shader;
    }

    private static void SetCursor()
    {
        if (!fAndroid)
        {
            // A 0x0 texture is created, and LoadImage replaces its size and pixels with the
            // decoded cursor2.png read from GO.rcc. It is shown as a software cursor with its
            // hotspot at (4, 4).
            Texture2D CursorTexture = new Texture2D(0, 0);
            CursorTexture.LoadImage(TORRORIO.GetImageRCC("cursor2.png", GO.rcc));

            Cursor.SetCursor(CursorTexture, new Vector2(4, 4), CursorMode.ForceSoftware);
        }
    }

    /// <summary>
    /// Clears any previous click, then stores the object's current color as an "r,g,b,a" string
    /// together with its component and a type tag. It then paints the object ColorClick and sets
    /// the deadline. Objects whose name contains "image" use the MeshRenderer's material color;
    /// others use the TextMesh color. If the component is missing, nothing is armed beyond the
    /// reset.
    /// </summary>
    static void SetClick(GameObject go)  // Click
    {
        if (go != null && go.name != null)
        {
            ResetClick();
            if (go.name.Contains("image"))
            {
                MeshRenderer component = go.GetComponent<MeshRenderer>();
                if (component != null)
                {
                    Cclick.C = new TORRORIO.AC { t = "MeshRenderer", Link = component, text = Init.Color32toString(component.material.color) };
                    component.material.color = GO.ColorClick;
                    Cclick.Link = System.DateTime.Now.AddMilliseconds(Init.deltaClick);
                    return;
                }
            }
            else
            {
                TextMesh component = go.GetComponent<TextMesh>();
                if (component != null)
                {
                    Cclick.C = new TORRORIO.AC { t = "TextMesh", Link = component, text = Init.Color32toString(component.color) };
                    component.color = GO.ColorClick;
                    Cclick.Link = System.DateTime.Now.AddMilliseconds(Init.deltaClick);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Nulls the text and deadline, then restores the color saved in the first LstC entry, choosing
    /// TextMesh or MeshRenderer by its t tag. It empties the list, so a second call changes no
    /// colors. n and LstR are left as they are.
    /// </summary>
    static void ResetClick()  // no Click
    {
        Cclick.text = null;
        Cclick.Link = null;
        if (Cclick.LstC.Count > 0)
        {
            if (Cclick.LstC[0].t == "TextMesh")
            {
                TextMesh component = Cclick.LstC[0].Link as TextMesh;
                component.color = Init.StringToColor32(Cclick.LstC[0].text);
            }
            else if (Cclick.LstC[0].t == "MeshRenderer")
            {
                MeshRenderer component = Cclick.LstC[0].Link as MeshRenderer;
                component.material.color = Init.StringToColor32(Cclick.LstC[0].text);
            }
            Cclick.LstC[0].Link = null;
            Cclick.LstC.Clear();
        }
    }

    /// <summary>
    /// For example, (0, 139, 139, 255) becomes "0,139,139,255". A material Color passed here
    /// converts implicitly, mapping each 0..1 channel to 0..255.
    /// </summary>
    public static string Color32toString(Color32 color)
    {
        return color.r.ToString() + "," + color.g.ToString() + "," + color.b.ToString() + "," + color.a.ToString();
    }

    /// <summary>
    /// Inverse of Color32toString. It expects at least four comma-separated numbers from 0 to 255;
    /// otherwise Convert.ToByte or the array index throws.
    /// </summary>
    public static Color32 StringToColor32(string color)
    {
        string[] s = color.Split(',');
        return new Color32(Convert.ToByte(s[0]), Convert.ToByte(s[1]), Convert.ToByte(s[2]), Convert.ToByte(s[3]));
    }
}

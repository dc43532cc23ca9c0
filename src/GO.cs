/*
 * Builds flat Unity scene objects (quads, 3D text, textured or tinted planes and a set of
 * on-screen arrow pads) from hand-made four-vertex meshes, and keeps a registry of them. The
 * Create methods only build GameObjects. The Add methods call them and also build an AC descriptor
 * that records each object's kind, name, size, flags and, under "color", "position", "scale" or
 * "shader", the values used to build it. Each Add method assigns its records to CLstGO.C; the
 * find, destroy, restore and close methods then walk CLstGO.LstC and match records by name or by
 * key mask. CloseGO drops only the GameObject and keeps its record, and RestoreGO later rebuilds
 * the object from that stored descriptor. The shaders, rcc and Init.cameraGO must be set before
 * the create methods that use them are called.
 */
using System;
using UnityEngine;
using static TORRORIO;
using NISOO7 = TORRORIO;

/// <summary>
/// Every member is static, so no instance is needed; deriving from MonoBehaviour lets the methods
/// below call Object.Destroy without qualifying it.
/// </summary>
public class GO : MonoBehaviour
{
    /// <summary>
    /// Both shaders must be assigned before any create method runs. The Diffuse shader is used by
    /// the arrow pads, the coloured planes and AddKey; the VertexLit shader is used by panels,
    /// images and AddKeyVertexLit.
    /// </summary>
    public static Shader shaderSelfIllumin_Diffuse;
    public static Shader shaderSelfIllumin_VertexLit;

    /// <summary>
    /// These six handles are filled by CreatePiko. A second call replaces them without destroying
    /// the earlier objects.
    /// </summary>
    public static GameObject goUp;
    public static GameObject goDown;
    public static GameObject goLeft;
    public static GameObject goRight;
    public static GameObject goI;
    public static GameObject goD;

    /// <summary>
    /// The RGB values here are repeated as literals in the IsColor checks below, so a change to one
    /// must be copied to the other.
    /// </summary>
    public static Color32 ColorBlue = new Color32(0, 0, 255, 255);//синий
    public static Color32 ColorDarkCyan = new Color32(0, 139, 139, 255);//темный циан
    public static Color32 ColorCloud = new Color32(250, 246, 237, 255);
    public static Color32 ColorRed = new Color32(255, 0, 0, 255);//красный
    public static Color32 ColorClick = new Color32(61, 180, 255, 255);//голубой
    public static Color32 ColorLightYellow = new Color32(255, 255, 224, 255);//светло желтый
    public static Color32 ColorGainsboro = new Color32(220, 220, 220, 255);

    /// <summary>
    /// Shared registry for every Add method in this class. Each new record is assigned to its C,
    /// and FindGO, DestroyGO, RestoreGObyKey and CloseGObyKey walk its LstC.
    /// </summary>
    private static AC CLstGO = new AC() { t = "LstGO"};

    /// <summary>
    /// Compares only r, g and b and ignores alpha, so (0, 0, 255, 128) also counts as blue.
    /// </summary>
    public static bool IsColorBlue(Color32 color)
    {
        if ((color.r == 0) && (color.g == 0) && (color.b == 255)) return true; else return false;
    }
    public static bool IsColorDarkCyan(Color32 color)
    {
        if ((color.r == 0) && (color.g == 139) && (color.b == 139)) return true; else return false;
    }
    public static bool IsColorCloud(Color32 color)
    {
        if ((color.r == 250) && (color.g == 246) && (color.b == 237)) return true; else return false;
    }
    public static bool IsColorClick(Color32 color)
    {
        if ((color.r == 61) && (color.g == 180) && (color.b == 255)) return true; else return false;
    }
    public static bool IsColorLightYellow(Color32 color)
    {
        if ((color.r == 255) && (color.g == 255) && (color.b == 224)) return true; else return false;
    }
    public static bool IsColorGainsboro(Color32 color)
    {
        if ((color.r == 220) && (color.g == 220) && (color.b == 220)) return true; else return false;
    }

    /// <summary>
    /// Builds six small dark-cyan pads near the camera: four direction pads around a centre point,
    /// plus two pads to the right of it. All six reuse one mesh, and each gets its own collider and
    /// material.
    /// </summary>
    public static void CreatePiko()
    {
        float width = 0.8f;
        float height = 0.8f;
        float depth = 0.1f;

        // The whole group is placed relative to Init.cameraGO, so the camera must exist first. For
        // a camera at (0, 0, 0) the centre point is (-0.075, -0.18, 0.5).
        float x = Init.cameraGO.transform.position.x - 0.075f;
        float y = Init.cameraGO.transform.position.y - 0.18f;
        float z = Init.cameraGO.transform.position.z + 0.5f;

        // A scale of 0.05 turns the 0.8-unit quad into a 0.04-unit pad. Rotated 45 degrees, its
        // tips reach about 0.028 from its centre, which is less than the 0.035 offset below, so
        // the four direction pads do not overlap.
        Vector3 scale = new Vector3(0.05f, 0.05f, 0.1f);
        // The up, down, left and right pads sit 0.035 from the centre point along each axis.
        Vector3 positionUp = new Vector3(x, y + 0.035f, z);
        Vector3 positionDown = new Vector3(x, y - 0.035f, z);
        Vector3 positionLeft = new Vector3(x - 0.035f, y, z);
        Vector3 positionRight = new Vector3(x + 0.035f, y, z);
        Vector3 positionI = new Vector3(x + 0.1f, y - 0.05f, z);
        Vector3 positionD = new Vector3(x + 0.165f, y - 0.05f, z);

        // Half sizes are used so the corners lie symmetric around the local origin, where the
        // collider is centred.
        float hwidth = 0.5f * width;
        float hheight = 0.5f * height;

        Vector3[] vertexes = new Vector3[4];
        Vector2[] uvs = new Vector2[4];
        int[] triangles = new int[6];

        // The corners run from -width/2 to width/2, so the quad is centred on the collider. With
        // 0.8 it spans -0.4..0.4.
        vertexes[0].x = -hwidth;
        vertexes[0].y = -hheight;

        vertexes[1].x = -hwidth + width;
        vertexes[1].y = -hheight;

        vertexes[2].x = -hwidth;
        vertexes[2].y = -hheight + height;

        vertexes[3].x = -hwidth + width;
        vertexes[3].y = -hheight + height;

        // UVs map corner 0 to the texture's lower left and corner 3 to its upper right, so a
        // texture covers the whole quad once.
        uvs[0].x = 0;
        uvs[0].y = 0;

        uvs[1].x = 1;
        uvs[1].y = 0;

        uvs[2].x = 0;
        uvs[2].y = 1;

        uvs[3].x = 1;
        uvs[3].y = 1;

        // Triangles (3,1,2) and (2,1,0) both run clockwise when seen from negative z, which Unity
        // treats as the front face. The quad is therefore visible from that side only.
        triangles[0] = 3;
        triangles[1] = 1;
        triangles[2] = 2;
        triangles[3] = 2;
        triangles[4] = 1;
        triangles[5] = 0;

        // A single mesh is built here and assigned as sharedMesh to all six pads, so any later
        // edit to its vertices shows on every pad.
        Mesh mesh = new Mesh();
        mesh.vertices = vertexes;
        mesh.uv = uvs;
        mesh.triangles = triangles;
        mesh.RecalculateNormals();

        ///Up
        goUp = new GameObject("pikoUp");
        // The transform already exists on a new GameObject, so GetComponent returns it rather than
        // null.
        Transform transformUp = goUp.GetComponent<Transform>();
        transformUp.position = positionUp;
        transformUp.localScale = scale;
        transformUp.Rotate(new Vector3(0, 0, 45));
        goUp.isStatic = true;
        // The collider size is in local units, so the 0.05 scale shrinks it together with the
        // mesh.
        goUp.AddComponent<BoxCollider>().size = new Vector3(width, height, depth);
        goUp.AddComponent<MeshFilter>().sharedMesh = mesh;
        MeshRenderer meshRendererUp = goUp.AddComponent<MeshRenderer>();
        // Each pad gets its own Material instance, so recolouring one pad, for example to
        // ColorClick, leaves the others dark cyan.
        meshRendererUp.material = new Material(GO.shaderSelfIllumin_Diffuse);
        meshRendererUp.material.color = ColorDarkCyan;

        ///Down
        goDown = new GameObject("pikoDown");
        Transform transformDown = goDown.GetComponent<Transform>();
        transformDown.position = positionDown;
        transformDown.localScale = scale;
        transformDown.Rotate(new Vector3(0, 0, 45));
        goDown.isStatic = true;
        goDown.AddComponent<BoxCollider>().size = new Vector3(width, height, depth);
        goDown.AddComponent<MeshFilter>().sharedMesh = mesh;
        MeshRenderer meshRendererDown = goDown.AddComponent<MeshRenderer>();
        meshRendererDown.material = new Material(GO.shaderSelfIllumin_Diffuse);
        meshRendererDown.material.color = ColorDarkCyan;

        ///Left
        goLeft = new GameObject("pikoLeft");
        Transform transformLeft = goLeft.GetComponent<Transform>();
        transformLeft.position = positionLeft;
        transformLeft.localScale = scale;
        transformLeft.Rotate(new Vector3(0, 0, 45));
        goLeft.isStatic = true;
        goLeft.AddComponent<BoxCollider>().size = new Vector3(width, height, depth);
        goLeft.AddComponent<MeshFilter>().sharedMesh = mesh;
        MeshRenderer meshRendererLeft = goLeft.AddComponent<MeshRenderer>();
        meshRendererLeft.material = new Material(GO.shaderSelfIllumin_Diffuse);
        meshRendererLeft.material.color = ColorDarkCyan;

        ///Right
        goRight = new GameObject("pikoRight");
        Transform transformRight = goRight.GetComponent<Transform>();
        transformRight.position = positionRight;
        transformRight.localScale = scale;
        transformRight.Rotate(new Vector3(0, 0, 45));
        goRight.isStatic = true;
        goRight.AddComponent<BoxCollider>().size = new Vector3(width, height, depth);
        goRight.AddComponent<MeshFilter>().sharedMesh = mesh;
        MeshRenderer meshRendererRight = goRight.AddComponent<MeshRenderer>();
        meshRendererRight.material = new Material(GO.shaderSelfIllumin_Diffuse);
        meshRendererRight.material.color = ColorDarkCyan;

        ///I
        goI = new GameObject("pikoI");
        Transform transformI = goI.GetComponent<Transform>();
        transformI.position = positionI;
        transformI.localScale = scale;
        goI.isStatic = true;
        goI.AddComponent<BoxCollider>().size = new Vector3(width, height, depth);
        goI.AddComponent<MeshFilter>().sharedMesh = mesh;
        MeshRenderer meshRendererI = goI.AddComponent<MeshRenderer>();
        meshRendererI.material = new Material(GO.shaderSelfIllumin_Diffuse);
        meshRendererI.material.color = ColorDarkCyan;

        ///D
        goD = new GameObject("pikoD");
        Transform transformD = goD.GetComponent<Transform>();
        transformD.position = positionD;
        transformD.localScale = scale;
        goD.isStatic = true;
        goD.AddComponent<BoxCollider>().size = new Vector3(width, height, depth);
        goD.AddComponent<MeshFilter>().sharedMesh = mesh;
        MeshRenderer meshRendererD = goD.AddComponent<MeshRenderer>();
        meshRendererD.material = new Material(GO.shaderSelfIllumin_Diffuse);
        meshRendererD.material.color = ColorDarkCyan;
    }

    /// <summary>
    /// Builds a cloud-coloured quad that uses the VertexLit shader. fCollider decides whether a
    /// BoxCollider is added, and fStatic sets isStatic. Nothing is registered; AddPanel does that.
    /// </summary>
    public static GameObject CreatePanel(string name, float width, float height, Vector3 position, bool fCollider, bool fStatic)
    {
        // Depth is used only for the collider; the quad itself is flat.
        float depth = 0.1f;

        Vector3 scale = new Vector3(1, 1, 0.1f);//Начало координат в центре объекта

        float hwidth = 0.5f;
        float hheight = 0.5f;

        Vector3[] vertexes = new Vector3[4];
        Vector2[] uvs = new Vector2[4];
        int[] triangles = new int[6];

        vertexes[0].x = -hwidth;
        vertexes[0].y = -hheight;

        vertexes[1].x = -hwidth + width;
        vertexes[1].y = -hheight;

        vertexes[2].x = -hwidth;
        vertexes[2].y = -hheight + height;

        vertexes[3].x = -hwidth + width;
        vertexes[3].y = -hheight + height;

        uvs[0].x = 0;
        uvs[0].y = 0;

        uvs[1].x = 1;
        uvs[1].y = 0;

        uvs[2].x = 0;
        uvs[2].y = 1;

        uvs[3].x = 1;
        uvs[3].y = 1;

        triangles[0] = 3;
        triangles[1] = 1;
        triangles[2] = 2;
        triangles[3] = 2;
        triangles[4] = 1;
        triangles[5] = 0;

        Mesh mesh = new Mesh();
        mesh.vertices = vertexes;
        mesh.uv = uvs;
        mesh.triangles = triangles;
        mesh.RecalculateNormals();

        GameObject go = new GameObject(name);
        Transform transform = go.GetComponent<Transform>();
        transform.position = position;
        transform.localScale = scale;
        go.isStatic = fStatic;
        // Without a collider, a raycast cannot hit the panel. AddPanel passes false here.
        if (fCollider) go.AddComponent<BoxCollider>().size = new Vector3(width, height, depth);
        go.AddComponent<MeshFilter>().sharedMesh = mesh;
        MeshRenderer meshRenderer = go.AddComponent<MeshRenderer>();
        // This shader must be assigned beforehand. Colour is set after the material is attached,
        // so it applies to this object's own copy.
        meshRenderer.material = new Material(GO.shaderSelfIllumin_VertexLit);
        meshRenderer.material.color = ColorCloud;

        return go;
    }

    /// <summary>
    /// Creates a 3D text object with the built-in Arial font at the given font size, colour,
    /// position and scale. When fCollider is true, a BoxCollider is added so the text can be hit.
    /// </summary>
    public static GameObject CreateText3D(string name, string text, Color32 color, int fontSize, Vector3 position, Vector3 scale, bool fCollider, bool fStatic)
    {
        GameObject go = new GameObject(name);
        go.transform.position = position;
        go.transform.localScale = scale;
        TextMesh textMesh = go.AddComponent<TextMesh>();

        textMesh.text = text;
        textMesh.color = color;
        textMesh.fontSize = fontSize;
        textMesh.fontStyle = FontStyle.Normal;
        // Arial.ttf is loaded from Unity's built-in resources, so no font asset needs to ship with
        // the project.
        textMesh.font = Resources.GetBuiltinResource<Font>("Arial.ttf");

        // The collider keeps the width and height it has when it is added; only its depth is
        // forced to 0.1.
        if (fCollider) { BoxCollider boxCollider = go.AddComponent<BoxCollider>(); Vector3 vector = boxCollider.size; vector.z = 0.1f; boxCollider.size = vector; };

        go.isStatic = fStatic;

        return go;
    }

    /// <summary>
    /// Builds a width-by-height quad centred on its origin, with one solid colour and the shader
    /// the caller passes in. The other two CreatePlane overloads build the same mesh but fill it
    /// with a texture.
    /// </summary>
    public static GameObject CreatePlane(string name, Color32 color, Shader shader, float width, float height, Vector3 position, bool fCollider, bool fStatic)
    {
        //Начало координат в центре объекта
        float hwidth = 0.5f * width;
        float hheight = 0.5f * height;

        Vector3[] vertexes = new Vector3[4];
        Vector2[] uvs = new Vector2[4];
        int[] triangles = new int[6];

        vertexes[0].x = -hwidth;
        vertexes[0].y = -hheight;

        // Corners are derived from corner 0, so width 2 and height 1 give x from -1 to 1 and y
        // from -0.5 to 0.5.
        vertexes[1].x = vertexes[0].x + width;
        vertexes[1].y = vertexes[0].y;

        vertexes[2].x = vertexes[0].x;
        vertexes[2].y = vertexes[0].y + height;

        vertexes[3].x = vertexes[0].x + width;
        vertexes[3].y = vertexes[0].y + height;

        uvs[0].x = 0;
        uvs[0].y = 0;

        uvs[1].x = 1;
        uvs[1].y = 0;

        uvs[2].x = 0;
        uvs[2].y = 1;

        uvs[3].x = 1;
        uvs[3].y = 1;

        triangles[0] = 3;
        triangles[1] = 1;
        triangles[2] = 2;
        triangles[3] = 2;
        triangles[4] = 1;
        triangles[5] = 0;

        Mesh mesh = new Mesh();
        mesh.vertices = vertexes;
        mesh.uv = uvs;
        mesh.triangles = triangles;
        mesh.RecalculateNormals();

        GameObject go = new GameObject(name);
        // No scale is set, so the object keeps Unity's default scale of 1 and the mesh appears at
        // its given size.
        go.GetComponent<Transform>().position = position;
        go.isStatic = fStatic;
        // This overload gives the collider a depth of 1; the two textured overloads use 0.1.
        if (fCollider) go.AddComponent<BoxCollider>().size = new Vector3(width, height, 1);
        go.AddComponent<MeshFilter>().sharedMesh = mesh;
        MeshRenderer meshRenderer = go.AddComponent<MeshRenderer>();
        meshRenderer.material = new Material(shader);
        meshRenderer.material.color = color;

        return go;
    }


    /// <summary>
    /// Same quad as the colour overload, but textured with an image looked up by name. The result
    /// is what RestoreGO rebuilds for an "Image" record.
    /// </summary>
    public static GameObject CreatePlane(string name, string nameImage, Shader shader, float width, float height, Vector3 position, bool fCollider, bool fStatic)
    {
        //Начало координат в центре объекта

        float hwidth = 0.5f * width;
        float hheight = 0.5f * height;

        Vector3[] vertexes = new Vector3[4];
        Vector2[] uvs = new Vector2[4];
        int[] triangles = new int[6];

        vertexes[0].x = -hwidth;
        vertexes[0].y = -hheight;

        vertexes[1].x = vertexes[0].x + width;
        vertexes[1].y = vertexes[0].y;

        vertexes[2].x = vertexes[0].x;
        vertexes[2].y = vertexes[0].y + height;

        vertexes[3].x = vertexes[0].x + width;
        vertexes[3].y = vertexes[0].y + height;

        uvs[0].x = 0;
        uvs[0].y = 0;

        uvs[1].x = 1;
        uvs[1].y = 0;

        uvs[2].x = 0;
        uvs[2].y = 1;

        uvs[3].x = 1;
        uvs[3].y = 1;

        triangles[0] = 3;
        triangles[1] = 1;
        triangles[2] = 2;
        triangles[3] = 2;
        triangles[4] = 1;
        triangles[5] = 0;

        Mesh mesh = new Mesh();
        mesh.vertices = vertexes;
        mesh.uv = uvs;
        mesh.triangles = triangles;
        mesh.RecalculateNormals();

        GameObject go = new GameObject(name);
        go.GetComponent<Transform>().position = position;
        go.isStatic = fStatic;
        if (fCollider) go.AddComponent<BoxCollider>().size = new Vector3(width, height, 0.1f);
        go.AddComponent<MeshFilter>().sharedMesh = mesh;
        MeshRenderer meshRenderer = go.AddComponent<MeshRenderer>();
        meshRenderer.material = new Material(shader);

        // ImageConversion.LoadImage replaces the texture's size with the decoded image's size, so
        // starting at 0 by 0 is enough.
        Texture2D texture2D = new Texture2D(0, 0);
        // A name that contains "Gtk:" is loaded through GetImageGtk with every "Gtk:" removed, so
        // "Gtk:home" becomes "home". Any other name goes to GetImageRCC with the static rcc, which
        // must already be set.
        if (nameImage.Contains("Gtk:")) ImageConversion.LoadImage(texture2D, NISOO7.GetImageGtk(nameImage.Replace("Gtk:", ""))); else
            ImageConversion.LoadImage(texture2D, NISOO7.GetImageRCC(nameImage, rcc));
        meshRenderer.material.mainTexture = texture2D;

        return go;
    }
    /// <summary>
    /// Textures the quad from raw image bytes and then tints it. AddKey uses this overload, and
    /// RestoreGO rebuilds "ImageBA" records through it.
    /// </summary>
    public static GameObject CreatePlane(string name, byte[] image, Color32 color, Shader shader, float width, float height, Vector3 position, bool fCollider, bool fStatic)
    {
        //Начало координат в центре объекта

        float hwidth = 0.5f * width;
        float hheight = 0.5f * height;

        Vector3[] vertexes = new Vector3[4];
        Vector2[] uvs = new Vector2[4];
        int[] triangles = new int[6];

        vertexes[0].x = -hwidth;
        vertexes[0].y = -hheight;

        vertexes[1].x = vertexes[0].x + width;
        vertexes[1].y = vertexes[0].y;

        vertexes[2].x = vertexes[0].x;
        vertexes[2].y = vertexes[0].y + height;

        vertexes[3].x = vertexes[0].x + width;
        vertexes[3].y = vertexes[0].y + height;

        uvs[0].x = 0;
        uvs[0].y = 0;

        uvs[1].x = 1;
        uvs[1].y = 0;

        uvs[2].x = 0;
        uvs[2].y = 1;

        uvs[3].x = 1;
        uvs[3].y = 1;

        triangles[0] = 3;
        triangles[1] = 1;
        triangles[2] = 2;
        triangles[3] = 2;
        triangles[4] = 1;
        triangles[5] = 0;

        Mesh mesh = new Mesh();
        mesh.vertices = vertexes;
        mesh.uv = uvs;
        mesh.triangles = triangles;
        mesh.RecalculateNormals();

        GameObject go = new GameObject(name);
        go.GetComponent<Transform>().position = position;
        go.isStatic = fStatic;
        if (fCollider) go.AddComponent<BoxCollider>().size = new Vector3(width, height, 0.1f);
        go.AddComponent<MeshFilter>().sharedMesh = mesh;
        MeshRenderer meshRenderer = go.AddComponent<MeshRenderer>();
        meshRenderer.material = new Material(shader);

        Texture2D texture2D = new Texture2D(0, 0);
        ImageConversion.LoadImage(texture2D, image);
        meshRenderer.material.mainTexture = texture2D;
        // The colour is set after the texture, so the shader multiplies it with the texture;
        // Gainsboro dims the image slightly.
        meshRenderer.material.color = color;

        return go;
    }
    /// <summary>
    /// Creates a panel with no collider and marked static, wraps it in a "GO" record carrying the
    /// caller's key, and registers that record. The returned list holds that one record.
    /// </summary>
    public static System.Collections.Generic.List<NISOO7.AC> AddPanel(string name, float width, float height, Vector3 position, string key)
    {
        System.Collections.Generic.List<NISOO7.AC> lstC = new System.Collections.Generic.List<NISOO7.AC>();
        GameObject go = GO.CreatePanel(name, width, height, position, false, true);

        // RestoreGO reads these fields back. t selects the rebuild case, l is split on 'x' into
        // width and height (width 1.5 and height 2 give "1.5x2"), n becomes the collider flag and
        // k the static flag. Any value other than the exact string "false" counts as true.
        NISOO7.AC c = new NISOO7.AC() { text = name, t = "Panel", n = "false", k="true", l = width.ToString() + "x" + height.ToString() };
        c.C = new NISOO7.AC() { t = "position", Link = position };
        // The outer record's k holds the caller's key, which the ByKey methods match with a mask.
        // Link holds the live GameObject, and A wraps the descriptor that RestoreGO reads as
        // LstA[0].LstC[0].
        NISOO7.AC C = new NISOO7.AC { text = name, t = "GO", k = key, Link = go, A = new NISOO7.AC.AA { C = c } };

        // Registering here is what makes the object visible to FindGO and to the Destroy, Close
        // and Restore methods.
        lstC.Add(C); CLstGO.C = C;
        return lstC;
    }
    /// <summary>
    /// Plain text with no collider. It uses the shared scaleText3D and keeps enough in its
    /// descriptor for RestoreGO to redraw it.
    /// </summary>
    public static System.Collections.Generic.List<NISOO7.AC> AddText(string textName, string text, Color32 color, int fontSize, Vector3 position, string key)
    {
        System.Collections.Generic.List<NISOO7.AC> lstC = new System.Collections.Generic.List<NISOO7.AC>();
        GameObject go = GO.CreateText3D(textName, text, color, fontSize, position, GO.scaleText3D, false, true);

        // b holds the text as bytes from AC.ToBA; RestoreGO turns it back into a string with
        // AC.ToStr. l holds the font size, which RestoreGO parses with Convert.ToInt32.
        NISOO7.AC c = new NISOO7.AC() { text = textName, t = "Text", n = "false", k = "true", l = fontSize.ToString(), b = AC.ToBA(text) };
        // The "Text" case in RestoreGO reads "color", "position" and "scale" through Content, so
        // all three entries must be present. The colour is boxed as Color32 because RestoreGO
        // casts it back to exactly that type.
        c.C = new NISOO7.AC() { t = "color", Link = color };
        c.C = new NISOO7.AC() { t = "position", Link = position };
        // Vector3 is a struct, so the current scaleText3D is boxed as a copy. A later change to
        // scaleText3D does not alter records already stored.
        c.C = new NISOO7.AC() { t = "scale", Link = GO.scaleText3D };
        NISOO7.AC C = new NISOO7.AC { text = textName, t = "GO", k = key, Link = go, A = new NISOO7.AC.AA { C = c } };

        lstC.Add(C); CLstGO.C = C;
        return lstC;
    }
    /// <summary>
    /// Same as AddText, but the text gets a collider (n is "true"), and the outer record carries
    /// the link string in l.
    /// </summary>
    public static System.Collections.Generic.List<NISOO7.AC> AddTextLink(string name, string text, Color32 color, int fontSize, Vector3 position, string link, string key)
    {
        System.Collections.Generic.List<NISOO7.AC> lstC = new System.Collections.Generic.List<NISOO7.AC>();
        GameObject go = GO.CreateText3D(name, text, color, fontSize, position, GO.scaleText3D, true, true);

        NISOO7.AC c = new NISOO7.AC() { text = name, t = "Text", n = "true", k = "true", l = fontSize.ToString(), b = AC.ToBA(text) };
        c.C = new NISOO7.AC() { t = "color", Link = color };
        c.C = new NISOO7.AC() { t = "position", Link = position };
        c.C = new NISOO7.AC() { t = "scale", Link = GO.scaleText3D };
        NISOO7.AC C = new NISOO7.AC { text = name, t = "GO", k = key, Link = go, l = link, A = new NISOO7.AC.AA { C = c } };

        lstC.Add(C); CLstGO.C = C;
        return lstC;
    }
    /// <summary>
    /// Clickable text plus an optional second text object drawn at the same spot. The returned list
    /// holds one or two records, in that order.
    /// </summary>
    public static System.Collections.Generic.List<NISOO7.AC> AddTextUnderlineLink(string name, string text, string underline, Color32 color, int fontSize, Vector3 position, string link, string key)
    {
        System.Collections.Generic.List<NISOO7.AC> lstC = new System.Collections.Generic.List<NISOO7.AC>();
        GameObject go = GO.CreateText3D(name, text, color, fontSize, position, GO.scaleText3D, true, true);

        NISOO7.AC c = new NISOO7.AC() { text = name, t = "Text", n = "true", k = "true", l = fontSize.ToString(), b = AC.ToBA(text) };
        c.C = new NISOO7.AC() { t = "color", Link = color };
        c.C = new NISOO7.AC() { t = "position", Link = position };
        c.C = new NISOO7.AC() { t = "scale", Link = GO.scaleText3D };
        NISOO7.AC C = new NISOO7.AC { text = name, t = "GO", k = key, Link = go, l = link, A = new NISOO7.AC.AA { C = c } };

        lstC.Add(C); CLstGO.C = C;

        // When underline is null only the main text is made, and the list holds a single record.
        if (underline != null)
        {
            // The underline object is named with a trailing "_", sits at the same position and has
            // no collider. Hits therefore land on the main text, and the underline record carries
            // no link.
            GameObject go1 = GO.CreateText3D(name + "_", underline, color, fontSize, position, GO.scaleText3D, false, true);

            NISOO7.AC c1 = new NISOO7.AC() { text = name + "_", t = "Text", n = "false", k = "true", l = fontSize.ToString(), b = AC.ToBA(underline) };
            c1.C = new NISOO7.AC() { t = "color", Link = color };
            c1.C = new NISOO7.AC() { t = "position", Link = position };
            c1.C = new NISOO7.AC() { t = "scale", Link = GO.scaleText3D };
            NISOO7.AC C1 = new NISOO7.AC { text = name + "_", t = "GO", k = key, Link = go1, A = new NISOO7.AC.AA { C = c1 } };

            lstC.Add(C1); CLstGO.C = C1;
        }

        return lstC;
    }
    /// <summary>
    /// Same as the overload above, but the main record's n is set to par instead of being left
    /// unset.
    /// </summary>
    public static System.Collections.Generic.List<NISOO7.AC> AddTextUnderlineLink(string name, string text, string underline, Color32 color, int fontSize, Vector3 position,  string link, string par, string key)
    {
        System.Collections.Generic.List<NISOO7.AC> lstC = new System.Collections.Generic.List<NISOO7.AC>();
        GameObject go = GO.CreateText3D(name, text, color, fontSize, position, GO.scaleText3D, true, true);

        NISOO7.AC c = new NISOO7.AC() { text = name, t = "Text", n = "true", k = "true", l = fontSize.ToString(), b = AC.ToBA(text) };
        c.C = new NISOO7.AC() { t = "color", Link = color };
        c.C = new NISOO7.AC() { t = "position", Link = position };
        c.C = new NISOO7.AC() { t = "scale", Link = GO.scaleText3D };
        // On this outer record n holds par, while the descriptor's n still holds the collider flag
        // that RestoreGO uses.
        NISOO7.AC C = new NISOO7.AC { text = name, t = "GO", k = key, Link = go, l = link, n = par, A = new NISOO7.AC.AA { C = c } };

        lstC.Add(C); CLstGO.C = C;

        if (underline != null)
        {
            GameObject go1 = GO.CreateText3D(name + "_", underline, color, fontSize, position, GO.scaleText3D, false, true);

            NISOO7.AC c1 = new NISOO7.AC() { text = name + "_", t = "Text", n = "false", k = "true", l = fontSize.ToString(), b = AC.ToBA(underline) };
            c1.C = new NISOO7.AC() { t = "color", Link = color };
            c1.C = new NISOO7.AC() { t = "position", Link = position };
            c1.C = new NISOO7.AC() { t = "scale", Link = GO.scaleText3D };
            NISOO7.AC C1 = new NISOO7.AC { text = name + "_", t = "GO", k = key, Link = go1, A = new NISOO7.AC.AA { C = c1 } };

            lstC.Add(C1); CLstGO.C = C1;
        }

        return lstC;
    }

    /// <summary>
    /// An image plane with no collider, built through the name-based CreatePlane overload, so names
    /// containing "Gtk:" and rcc resources are both supported.
    /// </summary>
    public static System.Collections.Generic.List<NISOO7.AC> AddImage(string name, string nameImage, float width, float height, Vector3 position, string key)
    {
        System.Collections.Generic.List<NISOO7.AC> lstC = new System.Collections.Generic.List<NISOO7.AC>();
        GameObject go = GO.CreatePlane(name, nameImage, GO.shaderSelfIllumin_VertexLit, width, height, position, false, true);

        // b holds the image name, not its pixels. RestoreGO turns it back into a name and reloads
        // the image on each rebuild.
        NISOO7.AC c = new NISOO7.AC() { text = name, t = "Image", n = "false", k = "true", l = width.ToString() + "x" + height.ToString(), b = AC.ToBA(nameImage) };
        c.C = new NISOO7.AC() { t = "position", Link = position };
        // "Image" records are rebuilt from "position" and "shader"; "color" is not stored.
        c.C = new NISOO7.AC() { t = "shader", Link = GO.shaderSelfIllumin_VertexLit };
        NISOO7.AC C = new NISOO7.AC { text = name, t = "GO", k = key, Link = go, A = new NISOO7.AC.AA { C = c } };

        lstC.Add(C); CLstGO.C = C;
        return lstC;
    }

    /// <summary>
    /// Same as AddImage, but the plane has a collider and the record carries the link.
    /// </summary>
    public static System.Collections.Generic.List<NISOO7.AC> AddImageLink(string name, string nameImage, float width, float height, Vector3 position, string link, string key)
    {
        System.Collections.Generic.List<NISOO7.AC> lstC = new System.Collections.Generic.List<NISOO7.AC>();
        GameObject go = GO.CreatePlane(name, nameImage, GO.shaderSelfIllumin_VertexLit, width, height, position, true, true);

        NISOO7.AC c = new NISOO7.AC() { text = name, t = "Image", n = "true", k = "true", l = width.ToString() + "x" + height.ToString(), b = AC.ToBA(nameImage) };
        c.C = new NISOO7.AC() { t = "position", Link = position };
        c.C = new NISOO7.AC() { t = "shader", Link = GO.shaderSelfIllumin_VertexLit };
        NISOO7.AC C = new NISOO7.AC { text = name, t = "GO", k = key, Link = go, l = link, A = new NISOO7.AC.AA { C = c } };

        lstC.Add(C); CLstGO.C = C;
        return lstC;
    }

    /// <summary>
    /// Makes clickable text, an optional underline, and then a clickable image named "image" + name
    /// at positionImage. Text and image share the same link. The returned list holds the text, the
    /// underline if any, and the image, in that order.
    /// </summary>
    public static System.Collections.Generic.List<NISOO7.AC> AddImageTextUnderlineLink(string name, string nameImage, string text, string underline, Color32 color, int fontSize, float width, float height, Vector3 positionImage, Vector3 position, string link, string key)
    {
        System.Collections.Generic.List<NISOO7.AC> lstC = new System.Collections.Generic.List<NISOO7.AC>();
        GameObject go = GO.CreateText3D(name, text, color, fontSize, position, GO.scaleText3D, true, true);

        NISOO7.AC c = new NISOO7.AC() { text = name, t = "Text", n = "true", k = "true", l = fontSize.ToString(), b = AC.ToBA(text) };
        c.C = new NISOO7.AC() { t = "color", Link = color };
        c.C = new NISOO7.AC() { t = "position", Link = position };
        c.C = new NISOO7.AC() { t = "scale", Link = GO.scaleText3D };
        NISOO7.AC C = new NISOO7.AC { text = name, t = "GO", k = key, Link = go, l = link, A = new NISOO7.AC.AA { C = c } };

        lstC.Add(C); CLstGO.C = C;

        if (underline != null)
        {
            GameObject go1 = GO.CreateText3D(name + "_", underline, color, fontSize, position, GO.scaleText3D, false, true);

            NISOO7.AC c1 = new NISOO7.AC() { text = name + "_", t = "Text", n = "false", k = "true", l = fontSize.ToString(), b = AC.ToBA(underline) };
            c1.C = new NISOO7.AC() { t = "color", Link = color };
            c1.C = new NISOO7.AC() { t = "position", Link = position };
            c1.C = new NISOO7.AC() { t = "scale", Link = GO.scaleText3D };
            NISOO7.AC C1 = new NISOO7.AC { text = name + "_", t = "GO", k = key, Link = go1, A = new NISOO7.AC.AA { C = c1 } };

            lstC.Add(C1); CLstGO.C = C1;
        }

        // go, c and C are reused for the image, and the text record has already been registered
        // above, so reusing them loses nothing.
        go = CreatePlane("image" + name, nameImage, GO.shaderSelfIllumin_VertexLit, width, height, positionImage, true, true);

        c = new NISOO7.AC() { text = "image" + name, t = "Image", n = "true", k = "true", l = width.ToString() + "x" + height.ToString(), b = AC.ToBA(nameImage) };
        c.C = new NISOO7.AC() { t = "position", Link = positionImage };
        c.C = new NISOO7.AC() { t = "shader", Link = GO.shaderSelfIllumin_VertexLit };
        C = new NISOO7.AC { text = "image" + name, t = "GO", k = key, Link = go, l = link, A = new NISOO7.AC.AA { C = c } };

        lstC.Add(C); CLstGO.C = C;

        return lstC;
    }
    /// <summary>
    /// Same as the overload above, but par goes into n on the text record only; the image record
    /// does not get it.
    /// </summary>
    public static System.Collections.Generic.List<NISOO7.AC> AddImageTextUnderlineLink(string name, string nameImage, string text, string underline, Color32 color, int fontSize, float width, float height, Vector3 positionImage, Vector3 position, string link, string par, string key)
    {
        System.Collections.Generic.List<NISOO7.AC> lstC = new System.Collections.Generic.List<NISOO7.AC>();
        GameObject go = GO.CreateText3D(name, text, color, fontSize, position, GO.scaleText3D, true, true);

        NISOO7.AC c = new NISOO7.AC() { text = name, t = "Text", n = "true", k = "true", l = fontSize.ToString(), b = AC.ToBA(text) };
        c.C = new NISOO7.AC() { t = "color", Link = color };
        c.C = new NISOO7.AC() { t = "position", Link = position };
        c.C = new NISOO7.AC() { t = "scale", Link = GO.scaleText3D };
        NISOO7.AC C = new NISOO7.AC { text = name, t = "GO", k = key, Link = go, l = link, n = par, A = new NISOO7.AC.AA { C = c } };

        lstC.Add(C); CLstGO.C = C;

        if (underline != null)
        {
            GameObject go1 = GO.CreateText3D(name + "_", underline, color, fontSize, position, GO.scaleText3D, false, true);

            NISOO7.AC c1 = new NISOO7.AC() { text = name + "_", t = "Text", n = "false", k = "true", l = fontSize.ToString(), b = AC.ToBA(underline) };
            c1.C = new NISOO7.AC() { t = "color", Link = color };
            c1.C = new NISOO7.AC() { t = "position", Link = position };
            c1.C = new NISOO7.AC() { t = "scale", Link = GO.scaleText3D };
            NISOO7.AC C1 = new NISOO7.AC { text = name + "_", t = "GO", k = key, Link = go1, A = new NISOO7.AC.AA { C = c1 } };

            lstC.Add(C1); CLstGO.C = C1;
        }

        go = CreatePlane("image" + name, nameImage, GO.shaderSelfIllumin_VertexLit, width, height, positionImage, true, true);

        c = new NISOO7.AC() { text = "image" + name, t = "Image", n = "true", k = "true", l = width.ToString() + "x" + height.ToString(), b = AC.ToBA(nameImage) };
        c.C = new NISOO7.AC() { t = "position", Link = positionImage };
        c.C = new NISOO7.AC() { t = "shader", Link = GO.shaderSelfIllumin_VertexLit };
        C = new NISOO7.AC { text = "image" + name, t = "GO", k = key, Link = go, l = link, A = new NISOO7.AC.AA { C = c } };

        lstC.Add(C); CLstGO.C = C;
        return lstC;
    }
    /// <summary>
    /// Same layout as above, but both the text record and the image record carry Cpar inside an
    /// AC.AR assigned to R. The underline record does not.
    /// </summary>
    public static System.Collections.Generic.List<NISOO7.AC> AddImageTextUnderlineLink(string name, string nameImage, string text, string underline, Color32 color, int fontSize, float width, float height, Vector3 positionImage, Vector3 position, string link, NISOO7.AC Cpar, string key)
    {
        System.Collections.Generic.List<NISOO7.AC> lstC = new System.Collections.Generic.List<NISOO7.AC>();
        GameObject go = GO.CreateText3D(name, text, color, fontSize, position, GO.scaleText3D, true, true);

        NISOO7.AC c = new NISOO7.AC() { text = name, t = "Text", n = "true", k = "true", l = fontSize.ToString(), b = AC.ToBA(text) };
        c.C = new NISOO7.AC() { t = "color", Link = color };
        c.C = new NISOO7.AC() { t = "position", Link = position };
        c.C = new NISOO7.AC() { t = "scale", Link = GO.scaleText3D };
        NISOO7.AC C = new NISOO7.AC { text = name, t = "GO", k = key, Link = go, l = link, R = new NISOO7.AC.AR() { C = Cpar }, A = new NISOO7.AC.AA { C = c } };

        lstC.Add(C); CLstGO.C = C;

        if (underline != null)
        {
            GameObject go1 = GO.CreateText3D(name + "_", underline, color, fontSize, position, GO.scaleText3D, false, true);

            NISOO7.AC c1 = new NISOO7.AC() { text = name + "_", t = "Text", n = "false", k = "true", l = fontSize.ToString(), b = AC.ToBA(underline) };
            c1.C = new NISOO7.AC() { t = "color", Link = color };
            c1.C = new NISOO7.AC() { t = "position", Link = position };
            c1.C = new NISOO7.AC() { t = "scale", Link = GO.scaleText3D };
            NISOO7.AC C1 = new NISOO7.AC { text = name + "_", t = "GO", k = key, Link = go1, A = new NISOO7.AC.AA { C = c1 } };

            lstC.Add(C1); CLstGO.C = C1;
        }

        go = CreatePlane("image" + name, nameImage, GO.shaderSelfIllumin_VertexLit, width, height, positionImage, true, true);

        c = new NISOO7.AC() { text = "image" + name, t = "Image", n = "true", k = "true", l = width.ToString() + "x" + height.ToString(), b = AC.ToBA(nameImage) };
        c.C = new NISOO7.AC() { t = "position", Link = positionImage };
        c.C = new NISOO7.AC() { t = "shader", Link = GO.shaderSelfIllumin_VertexLit };
        C = new NISOO7.AC { text = "image" + name, t = "GO", k = key, Link = go, l = link, R = new NISOO7.AC.AR() { C = Cpar }, A = new NISOO7.AC.AA { C = c } };

        lstC.Add(C); CLstGO.C = C;
        return lstC;
    }
    /// <summary>
    /// A solid-colour plane with the Diffuse shader and no collider. Its descriptor holds
    /// "position", "color" and "shader", which is what the "Plane" case in RestoreGO reads.
    /// </summary>
    public static System.Collections.Generic.List<NISOO7.AC> AddPlane(string name, Color32 color, float width, float height, Vector3 position, string key)
    {
        System.Collections.Generic.List<NISOO7.AC> lstC = new System.Collections.Generic.List<NISOO7.AC>();
        GameObject go = CreatePlane(name, color, GO.shaderSelfIllumin_Diffuse, width, height, position, false, true);

        NISOO7.AC c = new NISOO7.AC() { text = name, t = "Plane", n = "false", k = "true", l = width.ToString() + "x" + height.ToString() };
        c.C = new NISOO7.AC() { t = "position", Link = position };
        c.C = new NISOO7.AC() { t = "color", Link = color };
        c.C = new NISOO7.AC() { t = "shader", Link = GO.shaderSelfIllumin_Diffuse };
        NISOO7.AC C = new NISOO7.AC { text = name, t = "GO", k = key, Link = go, A = new NISOO7.AC.AA { C = c } };

        lstC.Add(C); CLstGO.C = C;
        return lstC;
    }
    /// <summary>
    /// Same as AddPlane, but with a collider and the link stored on the record; AddMatrixLink
    /// builds its cells from this.
    /// </summary>
    public static System.Collections.Generic.List<NISOO7.AC> AddPlaneLink(string name, Color32 color, float width, float height, Vector3 position, string link, string key)
    {
        System.Collections.Generic.List<NISOO7.AC> lstC = new System.Collections.Generic.List<NISOO7.AC>();
        GameObject go = CreatePlane(name, color, GO.shaderSelfIllumin_Diffuse, width, height, position, true, true);

        NISOO7.AC c = new NISOO7.AC() { text = name, t = "Plane", n = "true", k = "true", l = width.ToString() + "x" + height.ToString() };
        c.C = new NISOO7.AC() { t = "position", Link = position };
        c.C = new NISOO7.AC() { t = "color", Link = color };
        c.C = new NISOO7.AC() { t = "shader", Link = GO.shaderSelfIllumin_Diffuse };
        NISOO7.AC C = new NISOO7.AC { text = name, t = "GO", k = key, Link = go, l = link, A = new NISOO7.AC.AA { C = c } };

        lstC.Add(C); CLstGO.C = C;
        return lstC;
    }

    /// <summary>
    /// Adds a 0.5 by 0.5 clickable "ret_over.png" image. The name has no "Gtk:", so the image is
    /// loaded through rcc.
    /// </summary>
    public static System.Collections.Generic.List<NISOO7.AC> Back(string name, string link, Vector3 position, string key)
    {
        System.Collections.Generic.List<NISOO7.AC> lstC = new System.Collections.Generic.List<NISOO7.AC>();
        lstC.AddRange(AddImageLink(name, "ret_over.png", 0.5f, 0.5f, position, link, key));
        return lstC;
    }
    /// <summary>
    /// Adds a 0.4 by 0.4 clickable key from raw image bytes, tinted Gainsboro, with the Diffuse
    /// shader.
    /// </summary>
    public static System.Collections.Generic.List<NISOO7.AC> AddKey(string name, byte[] image, Vector3 position, string link, string key)
    {
        float width = 0.4f;
        float height = 0.4f;

        System.Collections.Generic.List<NISOO7.AC> lstC = new System.Collections.Generic.List<NISOO7.AC>();
        GameObject go = GO.CreatePlane(name, image, GO.ColorGainsboro, GO.shaderSelfIllumin_Diffuse, width, height, position, true, true);

        // t "ImageBA" stores the image bytes themselves in b, so RestoreGO can rebuild the key
        // without going through rcc.
        NISOO7.AC c = new NISOO7.AC() { text = name, t = "ImageBA", n = "true", k = "true", l = width.ToString() + "x" + height.ToString(), b = image };
        c.C = new NISOO7.AC() { t = "position", Link = position };
        c.C = new NISOO7.AC() { t = "shader", Link = GO.shaderSelfIllumin_Diffuse };
        c.C = new NISOO7.AC() { t = "color", Link = GO.ColorGainsboro };
        NISOO7.AC C = new NISOO7.AC { text = name, t = "GO", k = key, Link = go, l = link, A = new NISOO7.AC.AA { C = c } };

        lstC.Add(C); CLstGO.C = C;
        return lstC;
    }
    /// <summary>
    /// Same as AddKey, but with the VertexLit shader. The shader is recorded in the descriptor, so
    /// a rebuild keeps it.
    /// </summary>
    public static System.Collections.Generic.List<NISOO7.AC> AddKeyVertexLit(string name, byte[] image, Vector3 position, string link, string key)
    {
        float width = 0.4f;
        float height = 0.4f;
        Shader shader = GO.shaderSelfIllumin_VertexLit;
        Color32 color = GO.ColorGainsboro;

        System.Collections.Generic.List<NISOO7.AC> lstC = new System.Collections.Generic.List<NISOO7.AC>();
        GameObject go = GO.CreatePlane(name, image, color, shader, width, height, position, true, true);

        NISOO7.AC c = new NISOO7.AC() { text = name, t = "ImageBA", n = "true", k = "true", l = width.ToString() + "x" + height.ToString(), b = image };
        c.C = new NISOO7.AC() { t = "position", Link = position };
        c.C = new NISOO7.AC() { t = "shader", Link = shader };
        c.C = new NISOO7.AC() { t = "color", Link = color };
        NISOO7.AC C = new NISOO7.AC { text = name, t = "GO", k = key, Link = go, l = link, A = new NISOO7.AC.AA { C = c } };

        lstC.Add(C); CLstGO.C = C;
        return lstC;
    }
    /// <summary>
    /// Same as the first AddKey, plus par stored in n on the outer record.
    /// </summary>
    public static System.Collections.Generic.List<NISOO7.AC> AddKey(string name, byte[] image, Vector3 position, string link, string par, string key)
    {
        float width = 0.4f;
        float height = 0.4f;

        System.Collections.Generic.List<NISOO7.AC> lstC = new System.Collections.Generic.List<NISOO7.AC>();
        GameObject go = GO.CreatePlane(name, image, GO.ColorGainsboro, GO.shaderSelfIllumin_Diffuse, width, height, position, true, true);

        NISOO7.AC c = new NISOO7.AC() { text = name, t = "ImageBA", n = "true", k = "true", l = width.ToString() + "x" + height.ToString(), b = image };
        c.C = new NISOO7.AC() { t = "position", Link = position };
        c.C = new NISOO7.AC() { t = "shader", Link = GO.shaderSelfIllumin_Diffuse };
        c.C = new NISOO7.AC() { t = "color", Link = GO.ColorGainsboro };
        NISOO7.AC C = new NISOO7.AC { text = name, t = "GO", k = key, Link = go, l = link, n = par, A = new NISOO7.AC.AA { C = c } };

        lstC.Add(C); CLstGO.C = C;
        return lstC;
    }

    /// <summary>
    /// Lays out a grid of row by column clickable planes, each width by height, from the top-left
    /// position. Columns go right and rows go down. Zero rows or columns gives an empty list.
    /// </summary>
    public static System.Collections.Generic.List<NISOO7.AC> AddMatrixLink(string name, int column, int row, Color32 color, Vector3 position, float width, float height, string link, string key)
    {
        System.Collections.Generic.List<NISOO7.AC> lstC = new System.Collections.Generic.List<NISOO7.AC>();
        for (int i = 0; i < row; i++)
        {
            float h = height * i;

            for (int j = 0; j < column; j++)
            {
                float w = width * j;
                // The cell at column j and row i sits at x + width*j, y - height*i. With name "m",
                // link "cell" and j = 1, i = 2, the name is "m12" and the link is "cell1x2".
                lstC.AddRange(GO.AddPlaneLink(name + j + i, color, width, height, new Vector3(position.x + w, position.y - h, position.z), link + j + "x" + i, key));
            }
        }
        return lstC;
    }

    /// <summary>
    /// Adds clickable numbers from begin to end inclusive, each with a "_" underline. If begin is
    /// greater than end, nothing is added.
    /// </summary>
    public static System.Collections.Generic.List<NISOO7.AC> AddLineLink(string name, int begin, int end, Color32 color, int fontSize, Vector3 position, float step, string link, string key)
    {
        System.Collections.Generic.List<NISOO7.AC> lstC = new System.Collections.Generic.List<NISOO7.AC>();
        for (int i = begin; i <= end; i++)
        {
            // The x offset is i*step, counted from zero rather than from begin. With begin 3 and
            // step 0.2, the first number sits 0.6 right of position.
            lstC.AddRange(GO.AddTextUnderlineLink(name + i, i.ToString(), "_", color, fontSize, new Vector3(position.x + i * step, position.y, position.z), link + i, key));
        }
        return lstC;
    }

    /// <summary>
    /// Resource source passed to GetImageRCC and GetSoundRCC. It must be set before images without
    /// "Gtk:" or sounds are loaded.
    /// </summary>
    public static NISOO7.RCC rcc = null;

    /// <summary>
    /// Scale given to every text object made by the Add methods. It is copied into each text
    /// descriptor so a rebuild uses the same value.
    /// </summary>
    public static Vector3 scaleText3D = new Vector3(0.2f, 0.2f, 0.1f); //размер текста

    /// <summary>
    /// Plays a sound from rcc once at the world origin. If no samples come back, it does nothing.
    /// </summary>
    public static void CreateSound(string nameSound)
    {
        float[] sound = NISOO7.GetSoundRCC(nameSound, rcc);
        if (sound != null)
        {
            // The clip is mono at 44100 Hz, so its length in seconds is the sample count divided
            // by 44100; 22050 samples play for 0.5 s.
            AudioClip clip = AudioClip.Create(nameSound, sound.Length, 1, 44100, false);
            clip.SetData(sound, 0);
            AudioSource.PlayClipAtPoint(clip, new Vector3(0, 0, 0));
        }
    }



    #region FindGO DestroyGO

    /// <summary>
    /// Returns the first registered record whose text equals nameGO, or null. Names are not checked
    /// for uniqueness, so later duplicates are never found.
    /// </summary>
    public static NISOO7.AC FindGO(string nameGO)
    {
        foreach (NISOO7.AC C in CLstGO.LstC)
        {
            if (C.text == nameGO) return C;
        }
        return null;
    }
    /// <summary>
    /// Builds a new record with t "LstCgo" and assigns to its C each registered record whose key
    /// matches the mask under AC.CompareMask. It never returns null, even when nothing matches.
    /// </summary>
    public static NISOO7.AC FindGObyKey(string mask_keyGO)
    {
        NISOO7.AC C = new NISOO7.AC(){ text = mask_keyGO, t = "LstCgo" };
        foreach (NISOO7.AC C1 in CLstGO.LstC)
        {
            if (AC.CompareMask(C1.k, mask_keyGO)) C.C = C1;
        }
        return C;
    }

    /// <summary>
    /// Destroys and unregisters only the first record whose text equals nameGO. An unknown name
    /// does nothing.
    /// </summary>
    public static void DestroyGO(string nameGO)
    {
        foreach (NISOO7.AC C in CLstGO.LstC)
        {
            if (C.text == nameGO)
            {
                // Object.Destroy removes the object at the end of the frame. Link is cleared now
                // so later Close or Restore calls see no live object.
                if (C.Link != null) { Destroy(C.Link as GameObject); C.Link = null; }
                CLstGO.LstC.Remove(C);
                // The loop stops right after the removal, so it does not go on walking the list it
                // just changed.
                break;
            }
        }
    }

    /// <summary>
    /// Destroys every object whose key matches the mask and then unregisters those records. Matches
    /// are first assigned to the scratch record C1.
    /// </summary>
    public static void DestroyGObyKey(string mask_keyGO)
    {
        NISOO7.AC C1 = new AC();
        foreach (NISOO7.AC C in CLstGO.LstC)
        {
            if (AC.CompareMask(C.k, mask_keyGO)) 
            { 
                if (C.Link != null) { Destroy(C.Link as GameObject); C.Link = null; }               
                C1.C = C;
            }
        }
        // Removal waits for this second loop over C1.LstC, so the registry is not changed while
        // the first loop is still walking it.
        foreach (NISOO7.AC C in C1.LstC)
        {
            CLstGO.LstC.Remove(C);
        }
    }
    /// <summary>
    /// Destroys every registered object and empties the registry. Any record held elsewhere keeps
    /// only a null Link.
    /// </summary>
    public static void DestroyLstGO()
    {
        foreach (NISOO7.AC C in CLstGO.LstC)
        {
            if (C.Link != null) { Destroy(C.Link as GameObject); C.Link = null; }            
        }
        CLstGO.LstC.Clear();
    }

    /// <summary>
    /// Rebuilds each matching record's object. It runs over records already in the registry and
    /// does not add new ones.
    /// </summary>
    public static void RestoreGObyKey(string mask_keyGO)
    {
        foreach (NISOO7.AC C in CLstGO.LstC)
        {
            if (AC.CompareMask(C.k, mask_keyGO)) GO.RestoreGO(C);
        }
    }

    /// <summary>
    /// Recreates the GameObject for a registered record from its first descriptor and stores it in
    /// Cgo.Link. A record with no descriptor, or with a t not listed below, is left unchanged. The
    /// previous Link is not destroyed here, which is why CloseGO runs first to clear it.
    /// </summary>
    public static void RestoreGO(NISOO7.AC Cgo)
    {
        try
        {
            // Both counts are checked so the indexing below cannot fail on a record that has no
            // descriptor.
            if ((Cgo.LstA.Count > 0) && (Cgo.LstA[0].LstC.Count > 0))
            {
                NISOO7.AC C = Cgo.LstA[0].LstC[0];
                switch (C.t)
                {
                    // The font size comes back from l with Convert.ToInt32. n becomes fCollider
                    // and k becomes fStatic; only the exact string "false" turns a flag off, and
                    // null turns it on.
                    case "Text": Cgo.Link = CreateText3D(C.text, NISOO7.AC.ToStr(C.b), (Color32)C.Content("color").Link, Convert.ToInt32(C.l), 
                        (Vector3)C.Content("position").Link, (Vector3)C.Content("scale").Link, (C.n == "false") ? false : true, (C.k == "false") ? false : true); break;
                    // l is split on 'x' into width and height: "0.5x0.5" becomes 0.5 and 0.5. A
                    // missing 'x' makes index 1 throw, which ends up in the catch below.
                    case "Image": Cgo.Link = GO.CreatePlane(C.text, NISOO7.AC.ToStr(C.b), (Shader)C.Content("shader").Link,
                        Convert.ToSingle(C.l.Split('x')[0]), Convert.ToSingle(C.l.Split('x')[1]),
                        (Vector3)C.Content("position").Link, (C.n == "false") ? false : true, (C.k == "false") ? false : true); break;
                    // The image bytes come straight from b and the tint from the stored "color",
                    // so nothing is reloaded by name.
                    case "ImageBA": Cgo.Link = GO.CreatePlane(C.text, C.b, (Color32)C.Content("color").Link, (Shader)C.Content("shader").Link,
                        Convert.ToSingle(C.l.Split('x')[0]), Convert.ToSingle(C.l.Split('x')[1]),
                        (Vector3)C.Content("position").Link, (C.n == "false") ? false : true, (C.k == "false") ? false : true); break;
                    case "Plane": Cgo.Link = GO.CreatePlane(C.text, (Color32)C.Content("color").Link, (Shader)C.Content("shader").Link,
                        Convert.ToSingle(C.l.Split('x')[0]), Convert.ToSingle(C.l.Split('x')[1]),
                        (Vector3)C.Content("position").Link, (C.n == "false") ? false : true, (C.k == "false") ? false : true); break;
                    // A panel needs only its size and "position"; the cloud colour and shader are
                    // fixed inside CreatePanel.
                    case "Panel": Cgo.Link = GO.CreatePanel(C.text,
                        Convert.ToSingle(C.l.Split('x')[0]), Convert.ToSingle(C.l.Split('x')[1]),
                        (Vector3)C.Content("position").Link, (C.n == "false") ? false : true, (C.k == "false") ? false : true); break;
                }
            }
        }
        catch (Exception e)
        {
            // Any cast, parse or lookup failure is rethrown with an "Error RestoreGO " prefix and
            // the original message only; the original exception is not attached as the inner
            // exception.
            throw new Exception("Error RestoreGO " + e.Message);
        }
        
    }

    /// <summary>
    /// Destroys the objects of matching records but leaves the records registered, so
    /// RestoreGObyKey can bring them back.
    /// </summary>
    public static void CloseGObyKey(string mask_keyGO)
    {
        foreach (NISOO7.AC C in CLstGO.LstC)
        {
            if (AC.CompareMask(C.k, mask_keyGO)) GO.CloseGO(C);
        }
    }
    /// <summary>
    /// Does nothing when Link is already null, so calling it twice is harmless.
    /// </summary>
    public static void CloseGO(NISOO7.AC Cgo)
    {
        if (Cgo.Link != null) { Destroy(Cgo.Link as GameObject); Cgo.Link = null; }
    }

    #endregion
}

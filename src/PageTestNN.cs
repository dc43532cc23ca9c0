using System;
using UnityEngine;
using static TORRORIO;

/// <summary>
/// Static page of the neural-net test: a grid of cells to press. A cell toggles between two
/// colours at once (Init.OnDown sends names containing "pre" straight to OnClick).
/// </summary>
public class PageTestNN
{
    static string key = "PageTestNN";

    static int column = 5;
    static int row = 7;
    static float cell = 0.3f;

    public static float _x, _y, _z;

    public static void InitPage(float x, float y, float z)
    {
        _x = x; _y = y; _z = z;
    }

    static string stage = null;
    /// <summary>Meaning of stage (значення стадій):
    /// null: no stage 
    /// "Visible": visible 
    /// "Closed": closed, but not deleted (скрита, але не знищена)
    /// </summary>
    public static void Index()
    {
        if (stage == "Visible") return;
        if (stage == "Closed") { Restore(); return; }
        if (stage == null)
        {
            // Panel 10x10 visible
            GO.AddPanel("panelTestNN", 10, 10,
                new Vector3(_x - 1.8f, _y - 6, _z + 0.1f), key);

            GO.Back("imageBackTestNN", "PageLab",
                new Vector3(_x - 1.5f, _y + 2.9f, _z), key);

            // label
            GO.AddText("textTestNN", "NeuralNet testing\nТестування нейронної мережі", GO.ColorBlue, 16,
                new Vector3(_x - 1.0f, _y + 3f, _z),
                key);

            string http = "https://portal.example/TestNN";
            string underline = "______________________";
            GO.AddTextUnderlineLink("textHttpTestNN", http, underline, GO.ColorBlue, 14,
                    new Vector3(_x - 1.5f, _y + 2.2f, _z),
                    null, key);

            // Cells "pre"+column+row, linked to "PageTestNN."+column+"x"+row.
            GO.AddMatrixLink("pre", column, row, GO.ColorLightYellow,
                new Vector3(_x - 1.0f, _y + 1.4f, _z), cell, cell, "PageTestNN.", key);

            stage = "Visible";
        }
    }

    public static void Close()
    {
        if (stage == "Visible")
        {
            GO.CloseGObyKey(key);
            stage = "Closed";
        }
    }

    private static void Restore()
    {
        GO.RestoreGObyKey(key);
        stage = "Visible";
    }

    /// <summary>
    /// l is "PageTestNN."+column+"x"+row. The cell's colour and its stored record change together,
    /// so a restored page shows the same cells.
    /// </summary>
    public static void OnClick(string l)
    {
        string[] cr = l.Replace("PageTestNN.", "").Split('x');
        AC C = GO.FindGO("pre" + cr[0] + cr[1]);
        if (C == null || C.Link == null) return;
        MeshRenderer meshRenderer = (C.Link as GameObject).GetComponent<MeshRenderer>();
        Color32 color = GO.IsColorLightYellow(meshRenderer.material.color) ? GO.ColorBlue : GO.ColorLightYellow;
        meshRenderer.material.color = color;
        C.LstA[0].LstC[0].Content("color").Link = color;
    }
}

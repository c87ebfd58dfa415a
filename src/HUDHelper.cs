/*
 * Holds static HUD references that scene scripts fill in: sprite fields, the gunSymbols table and
 * two canvases. It also shows or clears the death message and places a tooltip over a world point.
 * HUDCanvas and toolTipCanvas must be assigned before these methods are called.
 */
using UnityEngine;
using UnityEngine.UI;

public static class HUDHelper
{

    public static Sprite blueSine;
    public static Sprite blueSquare;

    public static Sprite blueSaw;
    public static Sprite orangeSine;
    public static Sprite orangeSquare;

    public static Sprite orangeSaw;
    public static Sprite pinkSine;
    public static Sprite pinkSquare;

    public static Sprite pinkSaw;
    public static Sprite greenSine;
    public static Sprite greenSquare;
    public static Sprite greenSaw;

    /// <summary>
    /// HUDManager.Start fills this table in blue, orange, pink, green order, with sine, square and
    /// saw for each colour.
    /// </summary>
    public static Sprite[] gunSymbols;

    public static void Die()
    {
        HUDCanvas.GetComponent<Text>().text = "You dead\nPress key to undead";
    }

    public static void Revive()
    {
        // Clears the death message that Die wrote.
        HUDCanvas.GetComponent<Text>().text = string.Empty;
    }

    public static Canvas toolTipCanvas;

    public static Canvas HUDCanvas;

    public static void showToolTip(string tip, float x, float y)
    {
        Vector2 targetPos = new Vector2(x,y);
        // Converts the world point to viewport coordinates from 0 to 1, then scales them by the
        // canvas size. For example, viewport (0.5, 0.25) on an 800x600 canvas gives (400, 150).
        // Child 0, the backdrop, and child 1, the text, are both moved there.
        Vector2 screenPoint = Camera.main.WorldToViewportPoint(targetPos);
        screenPoint.x = screenPoint.x * toolTipCanvas.GetComponent<RectTransform>().sizeDelta.x;
        screenPoint.y = screenPoint.y * toolTipCanvas.GetComponent<RectTransform>().sizeDelta.y;

        toolTipCanvas.GetComponent<Canvas>().enabled = true;
        toolTipCanvas.transform.GetChild(0).GetComponent<RectTransform>().position = screenPoint;
        toolTipCanvas.transform.GetChild(1).GetComponent<Text>().text = tip;
        toolTipCanvas.transform.GetChild(1).GetComponent<RectTransform>().position = screenPoint;
    }

    public static void hideToolTip()
    {
        // Hides the tooltip without clearing its text; the next showToolTip overwrites it.
        toolTipCanvas.GetComponent<Canvas>().enabled = false;
    }

}

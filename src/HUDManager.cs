/*
 * Copies the sprites set on this component into HUDHelper.gunSymbols at start, so static code can
 * look them up by index. It also hides one child of the HUD canvas.
 */
using UnityEngine;
using UnityEngine.UI;

public class HUDManager : MonoBehaviour
{
    public Sprite sceneBlueSine;
    public Sprite sceneBlueSquare;

    public Sprite sceneBlueSaw;
    public Sprite sceneOrangeSine;
    public Sprite sceneOrangeSquare;

    public Sprite sceneOrangeSaw;
    public Sprite scenePinkSine;
    public Sprite scenePinkSquare;

    public Sprite scenePinkSaw;
    public Sprite sceneGreenSine;
    public Sprite sceneGreenSquare;
    public Sprite sceneGreenSaw;
    // Start is called before the first frame update
    void Start()
    {
        // The index is colour times 3 plus shape. For example, pink is colour 2 and saw is shape
        // 2, giving index 2*3+2 = 8.
        HUDHelper.gunSymbols = new Sprite[] { sceneBlueSine,    sceneBlueSquare,    sceneBlueSaw,
                                              sceneOrangeSine,  sceneOrangeSquare,  sceneOrangeSaw,
                                              scenePinkSine,    scenePinkSquare,    scenePinkSaw,
                                              sceneGreenSine,   sceneGreenSquare,   sceneGreenSaw };
        // GetChild is zero-based, so this hides the eighth child. HUDHelper.HUDCanvas must already
        // be set when this runs.
        HUDHelper.HUDCanvas.transform.GetChild(7).gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

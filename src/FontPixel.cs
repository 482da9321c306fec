/*
 * Each time it is enabled, switches every listed font's texture to point filtering so glyphs
 * render unsmoothed.
 */
using UnityEngine;

public class FontPixel : MonoBehaviour
{
    public Font[] fonts;
    private void OnEnable()
    {
        for (int i = 0; i< fonts.Length; i++)
        {
            fonts[i].material.mainTexture.filterMode = FilterMode.Point;
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}

/*
 * Serializable data holders: BikeParts keeps an array of Point entries, and each Point holds a
 * scene object, material, texture and purchase-state fields.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class BikeParts {

    public Point[] parts;
}

[System.Serializable]
public class Point
{
    public GameObject point;
    public string nameOfpart;
    public string title;
    public Material material;
    public RawImage imageOnPaint;
    public string textureFilename = "null";
    public Transform lookFrom;
    public bool buyed = true;
    public Color lastBuyedColor;
    public string lastBuyedTextureFilename = "null";
}

/*
 * Holds one shop item's data: its name, price and visuals, and the scene objects for its selected,
 * bought, locked and buying states.
 */
using System;
using UnityEngine;

[Serializable]
public class itemCard
{
    public string name;

    public Sprite image;

    public string filename;

    public string article;

    public int price;

    public GameObject select;

    public GameObject selectBuyed;

    public GameObject @lock;

    public GameObject deSelect;

    public GameObject deSelectBuyed;

    public GameObject buying;

    public string type;

    public Texture2D texture;

    public Material material;

    public Color32 color;

    public itemCard()
    {
    }
}

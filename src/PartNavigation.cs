/*
 * Lets the player step through the parts of one bike, easing the camera onto the selected part and
 * repainting it with a preset color. NumberOfPart indexes bikes[numBike].parts, and numBike is the
 * PlayerPrefs "Bike" value minus one, so the stored choice is 1-based. Update moves the camera
 * toward the current part while isEdit is set, and back to the pose captured in Start otherwise.
 * Part colors and texture names are kept per bike in colors_<numBike>.kod under the persistent
 * data path. loadColor runs on the first Update, and startNavigation and stopNavigation bracket
 * each edit session with a load and a save.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;

[Serializable]
public class PartNavigation : MonoBehaviour
{
    public int NumberOfPart;
    public string TypeOfBike;
    public Text titlePart;
    public Vector3 camPos;
    public Quaternion camRot;
    public bike[] bikes;
    public Color[] colors;
    public bool isEdit;
    public GameObject cam;
    /// <summary>
    /// Camera pose from Start that Update eases back to whenever isEdit is false, and that
    /// stopNavigation(1) restores at once.
    /// </summary>
    private Vector3 defPos;
    private Quaternion defRot;
    public int numBike;
    public GameObject mainMenu;
    private bool Set;
    /// <summary>
    /// Stays true until the first Update, which loads the saved colors once and then clears it.
    /// </summary>
    private bool FU = true;

    public virtual void Start()
    {
        if (cam != null)
        {
            camRot = cam.transform.rotation;
            camPos = cam.transform.position;
        }
        NumberOfPart = 0;
        numBike = PlayerPrefs.GetInt("Bike") - 1;
        defRot = cam.transform.rotation;
        defPos = cam.transform.position;
    }

    public virtual void saveColor()
    {
        string data = null;
        // Builds one element per part, named after nameOfpart. A plain part stores its color as
        // r_g_b_a, e.g. <Frame texture="none">1_0_0_1</Frame>, while a textured part keeps only
        // the texture name with empty content.
        for (int index = 0; index < bikes[numBike].parts.Length; index++)
        {
            Color col = bikes[numBike].parts[index].material.color;
            if (bikes[numBike].parts[index].textureFilename == "none")
            {
                data = data + "<" + bikes[numBike].parts[index].nameOfpart + " texture=\"none\">" + col.r + "_" + col.g + "_" + col.b + "_" + col.a + "</" + bikes[numBike].parts[index].nameOfpart + ">";
            }
            else
                data = data + "<" + bikes[numBike].parts[index].nameOfpart + " texture=\"" + bikes[numBike].parts[index].textureFilename + "\"></" + bikes[numBike].parts[index].nameOfpart + ">";
        }
        XMLParse parse = new XMLParse();
        parse.setXml("<?xml version=\"1.0\"?><parts>" + data + "</parts>");
        parse.Save(Application.persistentDataPath + "/colors_" + numBike + ".kod");
    }

    public virtual void loadColor()
    {
        // With no file yet, saveColor writes the current material colors so that later loads find
        // a complete file.
        if (File.Exists(Application.persistentDataPath + "/colors_" + numBike + ".kod"))
        {
            XMLParse parse = new XMLParse();
            // Lines are joined without separators before Crypt.Decrypt, so the stored document is
            // read back as one string.
            string[] data = File.ReadAllLines(Application.persistentDataPath + "/colors_" + numBike + ".kod");
            string encrypted = string.Empty;
            for (int counter = 0; counter < data.Length; counter++)
            {
                encrypted = encrypted + data[counter];
            }
            parse.setXml(Crypt.Decrypt(encrypted));
            int index = 0;
            while (true)
            {
                if (index >= bikes[numBike].parts.Length) break;
                string texture = parse.getAttributes("/parts/" + bikes[numBike].parts[index].nameOfpart, "texture");
                if (texture == "none")
                {
                    string color = parse.getValue("/parts/" + bikes[numBike].parts[index].nameOfpart);
                    // Expects four underscore-separated floats in r, g, b, a order, as saveColor
                    // writes them.
                    string[] rgba = color.Split(new string[1] { "_" }, StringSplitOptions.None);
                    bikes[numBike].parts[index].material.color = new Color(UnityBuiltins.parseFloat(rgba[0]), UnityBuiltins.parseFloat(rgba[1]), UnityBuiltins.parseFloat(rgba[2]), UnityBuiltins.parseFloat(rgba[3]));
                    bikes[numBike].parts[index].textureFilename = "none";
                }
                else
                {
                    // A textured part gets a white tint so the texture from Resources/customPaint
                    // shows unaltered.
                    bikes[numBike].parts[index].material.color = Color.white;
                    bikes[numBike].parts[index].textureFilename = texture;
                    bikes[numBike].parts[index].material.mainTexture = Resources.Load("customPaint/" + texture) as Texture;
                }
                index++;
            }
        }
        else
            saveColor();
    }

    public virtual void startNavigation()
    {
        isEdit = true;
        NumberOfPart = 0;
        numBike = PlayerPrefs.GetInt("Bike") - 1;
        loadColor();
    }

    public virtual void startClothes()
    {
        isEdit = true;
        NumberOfPart = 0;
        // Uses fixed index 7 in bikes instead of the PlayerPrefs choice, and loads no saved
        // colors.
        numBike = 7;
    }

    public virtual void stopNavigation(int n)
    {
        isEdit = false;
        // Saves before numBike is reset, so the edits go to the file of the set being edited.
        // loadColor then reapplies the selected bike's saved state.
        saveColor();
        NumberOfPart = 0;
        numBike = PlayerPrefs.GetInt("Bike") - 1;
        // Only n == 1 snaps the camera home; for other values Update eases it back.
        if (n == 1)
        {
            cam.transform.position = defPos;
            cam.transform.rotation = defRot;
        }
        loadColor();
    }

    public virtual void getNextPart()
    {
        NumberOfPart++;
        // Wraps forward: with 5 parts, index 4 becomes 0.
        if (NumberOfPart >= bikes[numBike].parts.Length)
            NumberOfPart = 0;
    }

    public virtual void getPrevPart()
    {
        // Wraps backward: with 5 parts, index 0 becomes 4.
        if (NumberOfPart == 0)
            NumberOfPart = bikes[numBike].parts.Length - 1;
        else
            NumberOfPart--;
    }

    public virtual void setPart(int nums)
    {
        // Stored without a range check. Update indexes parts with it, so it must lie within 0 to
        // parts.Length - 1.
        NumberOfPart = nums;
    }

    public virtual void Update()
    {
        if (FU)
        {
            loadColor();
            FU = false;
        }
        
        if (isEdit)
        {
            // Holding Z advances one part per frame.
            if (Input.GetKey(KeyCode.Z)) getNextPart();
            // The target is the part's av position minus its Offset. The factor 0.05 * deltaTime *
            // 90 equals 4.5 * deltaTime, about 0.075 of the remaining gap per frame at 60 fps, so
            // the motion slows as it nears the target.
            cam.transform.position = Vector3.Slerp(cam.transform.position, bikes[numBike].parts[NumberOfPart].av.transform.position - bikes[numBike].parts[NumberOfPart].Offset, 0.05f * Time.deltaTime * 90);
            cam.transform.rotation = Quaternion.Slerp(cam.transform.rotation, Quaternion.Euler(bikes[numBike].parts[NumberOfPart].rotateCam.x, bikes[numBike].parts[NumberOfPart].rotateCam.y, bikes[numBike].parts[NumberOfPart].rotateCam.z), 0.05f * Time.deltaTime * 90);
            titlePart.text = bikes[numBike].parts[NumberOfPart].nameOfpart;
        }
        else
        {
            if (cam != null)
            {
                cam.transform.position = Vector3.Slerp(cam.transform.position, defPos, 0.05f * Time.deltaTime * 90);
                cam.transform.rotation = Quaternion.Slerp(cam.transform.rotation, defRot, 0.05f * Time.deltaTime * 90);
            }
        }
    }

    public virtual void changeColor(int num)
    {
        // num is 1-based: button 1 picks colors[0]. The texture is cleared and marked "none" so
        // saveColor writes the color.
        bikes[numBike].parts[NumberOfPart].material.color = colors[num - 1];
        bikes[numBike].parts[NumberOfPart].material.mainTexture = null;
        bikes[numBike].parts[NumberOfPart].textureFilename = "none";
    }

    public virtual void LoadMenu()
    {
        // Spawns a new mainMenu instance and removes this whole object without calling saveColor.
        UnityEngine.Object.Instantiate(mainMenu);
        UnityEngine.Object.Destroy(gameObject);
    }
}

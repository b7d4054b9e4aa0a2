/// <summary>
/// The menu's slides, the same carousel as the level slider.
/// </summary>
[System.Serializable]
public class UISlides : UIChangeLevel
{
}

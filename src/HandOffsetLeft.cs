using UnityEngine;

/// <summary>
/// Marks a hand target whose offset has been set.
/// </summary>
[System.Serializable]
public class HandOffsetLeft : MonoBehaviour
{
}

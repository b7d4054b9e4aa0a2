/*
 * Declares an empty serializable component with no fields or behavior of its own.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerData : MonoBehaviour
{
}

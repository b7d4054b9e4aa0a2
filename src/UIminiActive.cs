/*
 * Empty MonoBehaviour whose Start and Update do nothing.
 */
using UnityEngine;

[System.Serializable]
public class UIminiActive : MonoBehaviour
{

    public void Start()
    {
    }

    public void Update()
    {

    }
    
}

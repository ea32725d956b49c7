using UnityEngine;

/// <summary>
/// On each car model: the material of the car's body, which the paint shop tints.
/// </summary>
public class PlayShare : MonoBehaviour
{
    public Material bodyMaterial;
}

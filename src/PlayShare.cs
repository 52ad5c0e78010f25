/*
 * A component that holds only the Material of a car body.
 */
using UnityEngine;

public class PlayShare : MonoBehaviour
{
    public Material bodyMaterial;
}

/*
 * Marker component: a piece carrying it counts as correct and can pass green to pieces that touch
 * it.
 */
using UnityEngine;
using UnityEngine.UI;

public class dogru : MonoBehaviour
{
    public bool Evet = true;
}

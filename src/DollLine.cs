/*
 * Declares an empty component with no fields or methods of its own.
 */
using UnityEngine;
using eeGames.Widget;
    public class DollLine : MonoBehaviour
    {
    }

using UnityEngine;

public class MapMarker : MonoBehaviour
{
    // Cleared by the animators when the enemy dies.
    public bool isActive = true;
}

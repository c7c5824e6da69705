using UnityEngine;

// Removed from a knocked person by CarHealth.Death2.
public class EnemyMover : MonoBehaviour
{
}

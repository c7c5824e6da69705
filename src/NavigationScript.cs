using UnityEngine;

public class NavigationScript : MonoBehaviour
{
    /// <summary>
    /// Turns the enemy to face the player about the vertical axis.
    /// </summary>
    public void LookAtPlayer()
    {
        Vector3 target = GameManager.instance.player.transform.position;
        transform.LookAt(new Vector3(target.x, transform.position.y, target.z));
    }
}

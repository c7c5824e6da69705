using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Walks the NavMeshAgent around the targetPoint waypoints in index order, wrapping back to the
/// first.
/// </summary>
public class NavMeshSetForBoy : MonoBehaviour {

    public GameObject target;

    public GameObject[] targetPoint;

    public int currentPoint;

    public bool onceFlagAttack, onceFlagRun, onceFlagWalk;

    // Use this for initialization
    void Start () {
        onceFlagWalk = onceFlagRun = onceFlagAttack = true;

        // Integer Random.Range excludes its upper bound, so the starting waypoint is drawn from 0
        // to Length - 1.
        currentPoint = Random.Range(0, targetPoint.Length);
        target = targetPoint[currentPoint];
    }
	
	// Update is called once per frame
	void Update () {
        float dis = Vector3.Distance(gameObject.transform.position,target.transform.position);
        gameObject.GetComponent<NavMeshAgent>().SetDestination(target.transform.position);

        // Within 20 units of the current target, move on to the next waypoint, wrapping to index 0
        // after the last one.
        if (dis <= 20 && onceFlagAttack)
        {

            if (currentPoint < targetPoint.Length - 1)
            {
                currentPoint++;
            }
            else
            {
                currentPoint = 0;
            }

            target = targetPoint[currentPoint];
        }
        else
        {
            
        }
	}
}

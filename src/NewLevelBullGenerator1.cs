using UnityEngine;
using UnityEngine.SceneManagement;


/// <summary>
/// Spawns random enemies at random points as children of this object, rescheduling itself until
/// noOfBullsInLevel[0] attempts are used.
/// </summary>
public class NewLevelBullGenerator1 : MonoBehaviour {

    static NewLevelBullGenerator1 Instance;       // Use for Singleton
    public GameObject[] orcsPoll;        // use for store enemy 
    public Transform[] genetationPoint;            // use for generation points
    public float regenerationTime;    // use for regeneration time
    public GameObject orcParentObj;  // use for parent of generated units
    public GameObject[] orcTargetPoints;     // use for random targetpoint
    public int counter;
    public int breakPoint;           // use for Break point
    public int generateLimit;       // use for limit of spawned units
    public int counterSizeinc;       // use for increment the size
    Vector3 ElephantOrignalScale;
    GameObject elephant;
    public int[] noOfBullsInLevel;
    public int counterBull;
    // Use this for initialization


    public static NewLevelBullGenerator1 instance                       // Use for get a single instance
    {
        get
        {
            return NewLevelBullGenerator1.Instance;
        }
    }

    private void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        counter = 0;
        breakPoint = 10;
        orcParentObj = gameObject;
        GenerateOrc();
    }

    public void GenerateOrc()
    {
        // Attempts skipped by generateLimit still count, so a full parent uses up the quota.
        if(counterBull < this.noOfBullsInLevel[0])
        {
            counterBull++;
            // childCount includes every child, so at most generateLimit can exist.
            if (transform.childCount < this.generateLimit)    // if number of enemy is smaller than generateLimit then generate one
            {
                this.counter += 1;
                elephant = Instantiate(orcsPoll[Random.Range(0, orcsPoll.Length)], genetationPoint[Random.Range(0, genetationPoint.Length)].transform.position, Quaternion.identity, orcParentObj.transform);
                ElephantOrignalScale = orcParentObj.transform.localScale;
                elephant.transform.localScale = ElephantOrignalScale;
                // Clamped to 2 to 6 s. On every tenth spawn, if it is at least 5 s, it drops by
                // 2.5 s, so 6 becomes 3.5 and then stays.
                regenerationTime = Mathf.Clamp(regenerationTime, 2.0f, 6.0f);
                if (((this.counter) == this.breakPoint) && (this.regenerationTime >= 5))
                {
                    this.regenerationTime -= 2.5f;     // reduce time of generated of unit
                    breakPoint += 10;
                }
            }
            // Reschedules even when nothing spawned, so spawning resumes once children are
            // destroyed.
            this.Invoke("GenerateOrc", regenerationTime);

            
        }
            
    }




    public GameObject GetOrcTarget()
    {
        return orcTargetPoints[Random.Range(0, orcTargetPoints.Length)];
    }





    // Update is called once per frame
    void Update()
    {

    }
}

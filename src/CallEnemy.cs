/*
 * Spawns enemy and obstacle prefabs along a course as the motorcycle approaches them. After a
 * five-second delay, CreatEnemy fills listEnemy with EnemyObject records, each holding a position
 * and a type from 1 to 6. While the game state is GAME_PLAY, LateUpdate instantiates enemies[type
 * - 1] for each record whose z is less than distanceToCall ahead of the bike, and marks the record
 * so it spawns only once. When the bike's z passes 15800 plus 16000 per completed round, sovong is
 * increased and CreatEnemy appends another copy of the layout shifted forward, so the course
 * repeats. Police (type 4) spawn only while at most one object tagged enemyPolice exists.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Holds the spawn layout and the distance check. It expects a scene object named "Motorcycle" with
/// a BikeControler component, and that object's transform z is the reference for every distance
/// test.
/// </summary>
public class CallEnemy : MonoBehaviour
{
    /// <summary>
    /// Prefabs indexed by type minus one, so type 1 uses enemies[0] and type 6 uses enemies[5]. The
    /// array needs at least six entries once every type in the layout is reached.
    /// </summary>
    public GameObject[] enemies;
    /// <summary>
    /// Every spawn record from every batch. No code here removes entries, so the per-frame scan in
    /// LateUpdate grows by a full batch each round.
    /// </summary>
    List<EnemyObject> listEnemy = new List<EnemyObject>();
    /// <summary>
    /// Number of extra batches added so far. Each batch shifts its z values by sovong * 16000 (stop
    /// men by sovong * 15955), and the next batch is due when the bike passes 15800 + sovong *
    /// 16000.
    /// </summary>
    int sovong = 0;
    /// <summary>
    /// World units ahead of the bike's z within which a record is spawned. This is a public field,
    /// so a value set in the inspector replaces the default of 500.
    /// </summary>
    public float distanceToCall = 500;
    /// <summary>
    /// Recomputed at the start of every LateUpdate; while true, type 4 records may spawn.
    /// </summary>
    bool deployPolice = true;
    
    void Start()
    {
        // The first batch is built only after the coroutine's delay, so until then listEnemy is
        // empty and LateUpdate spawns nothing.
        StartCoroutine(waitForCallEnemies());
    }

    /// <summary>
    /// Coroutine started once from Start; it builds the first batch with sovong still 0.
    /// </summary>
    IEnumerator waitForCallEnemies()
    {
        // WaitForSeconds counts scaled time, so a time scale of zero holds the first batch back.
        yield return new WaitForSeconds(5);
        // creat enemies;
        CreatEnemy();
    }

    /// <summary>
    /// Unity calls this after every Update of the frame. It first refreshes deployPolice, then
    /// spawns records in range, then extends the course if the bike has passed the round threshold.
    /// </summary>
    void LateUpdate()
    {
        // FindGameObjectsWithTag returns only active objects, so police that were destroyed or
        // deactivated no longer count.
        int numberOfPolice = GameObject.FindGameObjectsWithTag("enemyPolice").Length;
        // Zero or one police present allows more; two or more blocks type 4 spawns for the whole
        // of this frame.
        if (numberOfPolice <= 1)
        {
            deployPolice = true;
        }
        else
        {
            deployPolice = false;
        }
        // Both spawning and batch extension are skipped in any other game state. Records already
        // in range then wait and spawn on the first GAME_PLAY frame.
        if (GameOverScrip.state == GameOverScrip.GAME_PLAY)
        {
            // Scans every record each frame, including those already called; nothing inside the
            // loop changes the list.
            for (int i = 0; i < listEnemy.Count; i++)
            {
                if (listEnemy[i].isCalled == false)
                {
                    // Only an upper bound is tested, so records already behind the bike also pass.
                    // With the bike at z 1000 and distanceToCall 500, every uncalled record with z
                    // below 1500 spawns this frame. The bike is looked up again for each uncalled
                    // record.
                    if (listEnemy[i].position.z < ((BikeControler)GameObject.Find("Motorcycle").GetComponent("BikeControler")).transform.position.z + distanceToCall)
                    {
                        // Set before the type checks, so a type 4 record skipped because
                        // deployPolice is false stays marked and is not spawned later. A record
                        // added twice under one reference spawns once, because the flag sits on
                        // the shared object.
                        listEnemy[i].isCalled = true;
                        // Types 1, 3 and 6 use the identity rotation; types 2, 4 and 5 each use
                        // their own fixed Euler angles.
                        if (listEnemy[i].type == 1)
                        {
                            Quaternion r = Quaternion.Euler(0, 0, 0);
                            // Instantiate places a new copy of the prefab at the record's
                            // position; this script keeps no reference to the copy.
                            Instantiate(enemies[listEnemy[i].type - 1], listEnemy[i].position, r);

                        }
                        if (listEnemy[i].type == 2)
                        {
                            Quaternion r = Quaternion.Euler(0.201426f, 356.9107f, 359.9494f);
                            Instantiate(enemies[listEnemy[i].type - 1], listEnemy[i].position, r);

                        }
                        if (listEnemy[i].type == 3)
                        {
                            Quaternion r = Quaternion.Euler(0, 0, 0);
                            Instantiate(enemies[listEnemy[i].type - 1], listEnemy[i].position, r);

                        }
                        // Only type 4 depends on the police count; the other types spawn whenever
                        // they come into range.
                        if (deployPolice && listEnemy[i].type == 4)
                        {
                            Quaternion r = Quaternion.Euler(0.1496709f, 0.3658775f, 358.2267f);
                            Instantiate(enemies[listEnemy[i].type - 1], listEnemy[i].position, r);

                        }
                        if (listEnemy[i].type == 5)
                        {
                            Quaternion r = Quaternion.Euler(-2.790771f, 0, 0);
                            Instantiate(enemies[listEnemy[i].type - 1], listEnemy[i].position, r);

                        }
                        if (listEnemy[i].type == 6)
                        {
                            Quaternion r = Quaternion.Euler(0, 0, 0);
                            Instantiate(enemies[listEnemy[i].type - 1], listEnemy[i].position, r);

                        }

                    }
                }
            }


            // Worked example: with sovong 0 the threshold is 15800. Once it is passed, sovong
            // becomes 1, the new batch starts at z 16000 plus each base offset, and the next
            // threshold is 31800. At most one batch is added per frame.
            if (((BikeControler)GameObject.Find("Motorcycle").GetComponent("BikeControler")).transform.position.z > 15800 + sovong * 16000)
            {
                // Incremented before CreatEnemy so the new batch is built with the new offset.
                sovong++;
                // Appends the next layout. Records from earlier rounds stay in the list, already
                // marked as called.
                CreatEnemy();
            }

        }
    }

    /// <summary>
    /// Appends one full layout to listEnemy, with every z offset by the current round. Entries are
    /// grouped by type rather than sorted by z, which is fine because LateUpdate scans the whole
    /// list. x and y are fixed per entry, except for the birds' x.
    /// </summary>
    private void CreatEnemy()
    {

        // Creat obstacles
        EnemyObject obj = new EnemyObject(new Vector3(81.0f, -0.8160353f, 485 + (sovong * 16000)), 3);
        // Type 3 records sit at y -0.8160353 with base z from 485 to 14069; with sovong 1, the
        // first one sits at z 16485.
        listEnemy.Add(obj);

        obj = new EnemyObject(new Vector3(64, -0.8160353f, 6114 + (sovong * 16000)), 3);
        listEnemy.Add(obj);

        obj = new EnemyObject(new Vector3(78, -0.8160353f, 7430 + (sovong * 16000)), 3);
        listEnemy.Add(obj);

        obj = new EnemyObject(new Vector3(78, -0.8160353f, 9605 + (sovong * 16000)), 3);
        listEnemy.Add(obj);

        obj = new EnemyObject(new Vector3(75, -0.8160353f, 14069 + (sovong * 16000)), 3);
        listEnemy.Add(obj);

        obj = new EnemyObject(new Vector3(63, -0.8160353f, 9090 + (sovong * 16000)), 3);
        listEnemy.Add(obj);

        obj = new EnemyObject(new Vector3(83, -0.8160353f, 5268 + (sovong * 16000)), 3);
        listEnemy.Add(obj);

        obj = new EnemyObject(new Vector3(66, -0.8160353f, 2664 + (sovong * 16000)), 3);
        listEnemy.Add(obj);

        obj = new EnemyObject(new Vector3(69.93876f, -0.8160353f, 12360 + (sovong * 16000)), 3);
        listEnemy.Add(obj);

        // Type 2 records sit at y about -1.396, spread across the whole 16000-unit round.
        obj = new EnemyObject(new Vector3(63, -1.396035f, 12575 + (sovong * 16000)), 2);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(69.93876f, -1.3960354f, 5763 + (sovong * 16000)), 2);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(78, -1.3960354f, 10664 + (sovong * 16000)), 2);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(80, -1.396035f, 1205 + (sovong * 16000)), 2);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(69.93876f, -1.3960354f, 13268 + (sovong * 16000)), 2);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(64, -1.396035f, 12802 + (sovong * 16000)), 2);
        listEnemy.Add(obj);

        obj = new EnemyObject(new Vector3(63, -1.3960354f, 13825 + (sovong * 16000)), 2);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(69.93876f, -1.3960354f, 6438 + (sovong * 16000)), 2);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(62, -1.3960354f, 11921 + (sovong * 16000)), 2);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(65, -1.3960354f, 4768 + (sovong * 16000)), 2);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(79, -1.3960354f, 2983 + (sovong * 16000)), 2);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(71, -1.3960354f, 8242 + (sovong * 16000)), 2);
        listEnemy.Add(obj);

        // This adds the record created just above a second time. Both list slots hold one object,
        // so it spawns once.
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(63, -1.3960354f, 9279 + (sovong * 16000)), 2);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(64, -1.3960354f, 10370 + (sovong * 16000)), 2);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(63, -1.3960354f, 9805 + (sovong * 16000)), 2);
        listEnemy.Add(obj);

        obj = new EnemyObject(new Vector3(78, -1.3960354f, 3089 + (sovong * 16000)), 2);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(69.93876f, -1.3960354f, 6895 + (sovong * 16000)), 2);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(65, -1.3960354f, 5352 + (sovong * 16000)), 2);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(62, -1.3960354f, 7714 + (sovong * 16000)), 2);
        listEnemy.Add(obj);

        obj = new EnemyObject(new Vector3(78, -1.3960354f, 3798 + (sovong * 16000)), 2);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(66, -1.3960354f, 3603 + (sovong * 16000)), 2);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(64, -1.3960354f, 14918 + (sovong * 16000)), 2);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(69.93876f, -1.3960354f, 9966 + (sovong * 16000)), 2);
        listEnemy.Add(obj);

        obj = new EnemyObject(new Vector3(65, -1.3960354f, 1455 + (sovong * 16000)), 2);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(78, -1.3960354f, 8618 + (sovong * 16000)), 2);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(64, -1.3960354f, 11346 + (sovong * 16000)), 2);
        listEnemy.Add(obj);

        obj = new EnemyObject(new Vector3(78, -1.3960354f, 11110 + (sovong * 16000)), 2);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(79, -1.3960354f, 239 + (sovong * 16000)), 2);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(64, -1.3960354f, 727 + (sovong * 16000)), 2);
        listEnemy.Add(obj);


        // Type 1 records sit at y 10.85896 with fractional base z values.
        obj = new EnemyObject(new Vector3(72.67993f, 10.85896f, 12233.91f + (sovong * 16000)), 1);
        listEnemy.Add(obj);
        // A second slot for the same reference; it spawns once, for the same reason as the earlier
        // repeated add.
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(66.76334f, 10.85896f, 9509.446f + (sovong * 16000)), 1);
        listEnemy.Add(obj);

        obj = new EnemyObject(new Vector3(80.23772f, 10.85896f, 6740.071f + (sovong * 16000)), 1);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(65.83504f, 10.85896f, 3500f + (sovong * 16000)), 1);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(72.67993f, 10.85896f, 2052.405f + (sovong * 16000)), 1);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(63.93876f, 10.85896f, 5000f + (sovong * 16000)), 1);
        listEnemy.Add(obj);

        obj = new EnemyObject(new Vector3(72.67993f, 10.85896f, 6285.906f + (sovong * 16000)), 1);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(79.58858f, 10.85896f, 8504.672f + (sovong * 16000)), 1);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(67.19297f, 10.85896f, 6565.797f + (sovong * 16000)), 1);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(79.62765f, 10.85896f, 11316.2f + (sovong * 16000)), 1);
        listEnemy.Add(obj);

        obj = new EnemyObject(new Vector3(73.2365f, 10.85896f, 11767.9f + (sovong * 16000)), 1);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(69.93876f, 10.85896f, 11977.9f + (sovong * 16000)), 1);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(79.45694f, 10.85896f, 12889.75f + (sovong * 16000)), 1);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(78.6004f, 10.85896f, 13009.06f + (sovong * 16000)), 1);
        listEnemy.Add(obj);

        obj = new EnemyObject(new Vector3(75.53371f, 10.85896f, 13436.97f + (sovong * 16000)), 1);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(63.63579f, 10.85896f, 7224.229f + (sovong * 16000)), 1);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(79.37036f, 10.85896f, 8902.081f + (sovong * 16000)), 1);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(71.20587f, 10.85896f, 7088.461f + (sovong * 16000)), 1);
        listEnemy.Add(obj);

        obj = new EnemyObject(new Vector3(81.28231f, 10.85896f, 2500f + (sovong * 16000)), 1);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(64.90946f, 10.85896f, 100f + (sovong * 16000)), 1);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(63.08706f, 10.85896f, 8716.563f + (sovong * 16000)), 1);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(80.72113f, 10.85896f, 10287.89f + (sovong * 16000)), 1);
        listEnemy.Add(obj);

        obj = new EnemyObject(new Vector3(80.56487f, 10.85896f, 4500f + (sovong * 16000)), 1);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(73.366f, 10.85896f, 10207.49f + (sovong * 16000)), 1);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(79.27448f, 10.85896f, 10567.75f + (sovong * 16000)), 1);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(71.65417f, 10.85896f, 5632.139f + (sovong * 16000)), 1);
        listEnemy.Add(obj);

        obj = new EnemyObject(new Vector3(80.74826f, 10.85896f, 1974.183f + (sovong * 16000)), 1);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(62.09951f, 10.85896f, 8027.686f + (sovong * 16000)), 1);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(81.28189f, 10.85896f, 8026.673f + (sovong * 16000)), 1);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(76.22554f, 10.85896f, 14000.95f + (sovong * 16000)), 1);
        listEnemy.Add(obj);

        obj = new EnemyObject(new Vector3(69.93876f, 10.85896f, 9720.947f + (sovong * 16000)), 1);
        listEnemy.Add(obj);
        

        // Type 4 records sit at y 1.2. Their base z runs up to 17238.03, past the 16000 round
        // length, so the tail of one batch overlaps the start of the next.
        obj = new EnemyObject(new Vector3(69.59968f, 1.2f, 452f + (sovong * 16000)), 4);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(65.20396f, 1.2f, 757.2729f + (sovong * 16000)), 4);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(79.74084f, 1.2f, 982.1361f + (sovong * 16000)), 4);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(65.59657f, 1.2f, 1690 + (sovong * 16000)), 4);
        listEnemy.Add(obj);

        obj = new EnemyObject(new Vector3(72.67993f, 1.2f, 1762.431f + (sovong * 16000)), 4);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(63.92754f, 1.2f, 1982 + (sovong * 16000)), 4);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(65.65685f, 1.2f, 2427.943f + (sovong * 16000)), 4);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(63.03662f, 1.2f, 3000.218f + (sovong * 16000)), 4);
        listEnemy.Add(obj);

        obj = new EnemyObject(new Vector3(80.49117f, 1.2f, 3316.635f + (sovong * 16000)), 4);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(69.93876f, 1.2f, 3733.975f + (sovong * 16000)), 4);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(72.67993f, 1.2f, 3551.769f + (sovong * 16000)), 4);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(66.20749f, 1.2f, 4047.137f + (sovong * 16000)), 4);
        listEnemy.Add(obj);

        obj = new EnemyObject(new Vector3(79.1017f, 1.2f, 4292.457f + (sovong * 16000)), 4);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(63.55386f, 1.2f, 4482.67f + (sovong * 16000)), 4);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(63.7719f, 1.2f, 4829.282f + (sovong * 16000)), 4);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(69.93876f, 1.2f, 5299.139f + (sovong * 16000)), 4);
        listEnemy.Add(obj);

        obj = new EnemyObject(new Vector3(61.42214f, 1.2f, 5468.774f + (sovong * 16000)), 4);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(72.67993f, 1.2f, 5661.516f + (sovong * 16000)), 4);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(82.78791f, 1.2f, 5996.503f + (sovong * 16000)), 4);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(69.93876f, 1.2f, 6048.012f + (sovong * 16000)), 4);
        listEnemy.Add(obj);

        obj = new EnemyObject(new Vector3(82.32227f, 1.2f, 6412.965f + (sovong * 16000)), 4);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(83.07447f, 1.2f, 6751.352f + (sovong * 16000)), 4);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(83.20651f, 1.2f, 6559.006f + (sovong * 16000)), 4);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(60.37293f, 1.2f, 6866.857f + (sovong * 16000)), 4);
        listEnemy.Add(obj);

        obj = new EnemyObject(new Vector3(71.44492f, 1.2f, 7127.529f + (sovong * 16000)), 4);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(62.57306f, 1.2f, 7390.224f + (sovong * 16000)), 4);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(70.61109f, 1.2f, 7713.121f + (sovong * 16000)), 4);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(61.39729f, 1.2f, 8075.489f + (sovong * 16000)), 4);
        listEnemy.Add(obj);

        obj = new EnemyObject(new Vector3(80.86282f, 1.2f, 8277.01f + (sovong * 16000)), 4);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(72.67993f, 1.2f, 8500.882f + (sovong * 16000)), 4);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(72.67993f, 1.2f, 8891.999f + (sovong * 16000)), 4);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(77.0127f, 1.2f, 9175.285f + (sovong * 16000)), 4);
        listEnemy.Add(obj);

        obj = new EnemyObject(new Vector3(69.00807f, 1.2f, 9342.972f + (sovong * 16000)), 4);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(79.97556f, 1.2f, 9603.015f + (sovong * 16000)), 4);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(78.1683f, 1.2f, 9943.748f + (sovong * 16000)), 4);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(80.15053f, 1.2f, 10361.05f + (sovong * 16000)), 4);
        listEnemy.Add(obj);

        obj = new EnemyObject(new Vector3(66.69495f, 1.2f, 10601.92f + (sovong * 16000)), 4);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(65.23975f, 1.2f, 10819.85f + (sovong * 16000)), 4);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(78.75085f, 1.2f, 11075.39f + (sovong * 16000)), 4);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(72.67993f, 1.2f, 11679.5f + (sovong * 16000)), 4);
        listEnemy.Add(obj);

        obj = new EnemyObject(new Vector3(69.93876f, 1.2f, 11883.97f + (sovong * 16000)), 4);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(77.90221f, 1.2f, 11968.67f + (sovong * 16000)), 4);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(79.23291f, 1.2f, 12257.66f + (sovong * 16000)), 4);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(63.38037f, 1.2f, 12543.91f + (sovong * 16000)), 4);
        listEnemy.Add(obj);

        obj = new EnemyObject(new Vector3(69.93876f, 1.2f, 12893.3f + (sovong * 16000)), 4);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(62.82308f, 1.2f, 13022.14f + (sovong * 16000)), 4);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(72.67993f, 1.2f, 13119.79f + (sovong * 16000)), 4);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(79.65601f, 1.2f, 13454 + (sovong * 16000)), 4);
        listEnemy.Add(obj);

        obj = new EnemyObject(new Vector3(72.67993f, 1.2f, 13725.51f + (sovong * 16000)), 4);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(81.46019f, 1.2f, 13919.15f + (sovong * 16000)), 4);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(71.42091f, 1.2f, 14271.54f + (sovong * 16000)), 4);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(72.67993f, 1.2f, 14595.32f + (sovong * 16000)), 4);
        listEnemy.Add(obj);
        // A separate object at the same position as the previous record. Because deployPolice is
        // computed once per frame, both can spawn together at one point.
        obj = new EnemyObject(new Vector3(72.67993f, 1.2f, 14595.32f + (sovong * 16000)), 4);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(72.67993f, 1.2f, 14795.32f + (sovong * 16000)), 4);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(72.67993f, 1.2f, 14995.32f + (sovong * 16000)), 4);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(72.67993f, 1.2f, 15195.32f + (sovong * 16000)), 4);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(72.67993f, 1.2f, 15395.32f + (sovong * 16000)), 4);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(72.67993f, 1.2f, 15795.32f + (sovong * 16000)), 4);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(72.67993f, 1.2f, 15995.32f + (sovong * 16000)), 4);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(72.67993f, 1.2f, 16295.32f + (sovong * 16000)), 4);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(72.67993f, 1.2f, 16495.32f + (sovong * 16000)), 4);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(72.67993f, 1.2f, 16895.32f + (sovong * 16000)), 4);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(69.4451f, 1.2f, 17238.03f + (sovong * 16000)), 4);
        listEnemy.Add(obj);


        // creat stop men
        obj = new EnemyObject(new Vector3(72.67993f, 0, 620.936f + (sovong * 15955)), 5);
        // Type 5 records shift by sovong * 15955 rather than 16000, so each round places them 45
        // units further back relative to the other types. In round 1 the first one sits at z
        // 620.936 + 15955 = 16575.936.
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(72.67993f, -0.6f, 4150 + (sovong * 15955)), 5);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(72.67993f, -0.6f, 5022 + (sovong * 15955)), 5);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(72.67993f, -0.9f, 8601 + (sovong * 15955)), 5);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(72.67993f, -0.9f, 10231 + (sovong * 15955)), 5);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(72.67993f, -0.9f, 13700 + (sovong * 15955)), 5);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(72.67993f, -0.9f, 12520 + (sovong * 15955)), 5);
        listEnemy.Add(obj);


        // creat birds
        obj = new EnemyObject(new Vector3(Random.Range(62, 75), 28, 989 + (sovong * 16000)), 6);
        // Type 6 records sit at y 28. The int overload of Random.Range returns 62 to 74 inclusive,
        // drawn anew for each bird in each batch.
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(Random.Range(62, 75), 28, 1117 + (sovong * 16000)), 6);
        listEnemy.Add(obj);
        obj = new EnemyObject(new Vector3(Random.Range(62, 75), 28, 1219 + (sovong * 16000)), 6);
        listEnemy.Add(obj);
    }
}

/// <summary>
/// Spawn record giving where to instantiate, which prefab slot to use (by type) and whether it has
/// already been spawned. It is created with new rather than through Instantiate.
/// </summary>
public class EnemyObject : Object
{
    public Vector3 position;
    public int type;
    /// <summary>
    /// Starts false; LateUpdate sets it once, and nothing in this code resets it.
    /// </summary>
    public bool isCalled = false;
    public GameObject prefab;
    /// <summary>
    /// type is stored as given with no range check, and LateUpdate later indexes enemies with type
    /// - 1.
    /// </summary>
    public EnemyObject(Vector3 position, int type)
    {
        this.position = position;
        this.type = type;
    }

}

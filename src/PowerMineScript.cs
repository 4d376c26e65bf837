/*
 * Places the player's power mines in rings around the player and keeps a row-by-slot grid of
 * flags, so deployMines spawns into a slot only while its flag is clear. mineInit sizes the grid
 * from the saved mine level, deployMines fills the free slots, and the MineItemScript recycle
 * event clears a slot so the next deployment refills it. resetPower recycles the active mines and
 * rebuilds the grid.
 */
using Extensions.ObjectPool;
using System.Collections.Generic;
using UnityEngine;

public class PowerMineScript: MonoBehaviour {
    const int MINES_PER_RING = 15;
    float MINE_RADIUS = MINE_DEFAULT_RADIUS;
    const float MINE_DEFAULT_RADIUS = 10f;
    const float MINE_POS_STEP = 3f;
    const float BASE_MINE_DAMAGE = 12f;
    const float MINE_DAMAGE_STEP = 6f;

    public MineItemScript minePrefab;
    public GameObject player;

    int minePowerLevel = 0;
    int rows = 0;
    bool[,] minesStatus;

    float angleStep = 0;
    float mpX, mpZ= 0;

    List<MineItemScript> plantedMinesList;
    
    void OnEnable()
    {
        MineItemScript.OnMineRecycled += onMineDestroyed;
    }

    void OnDisable()
    {
        MineItemScript.OnMineRecycled -= onMineDestroyed;
    }

    void Start () {
        
        mineInit();
        // This runs after mineInit because the pool size depends on rows: 1, 3 or 5 rings of 15
        // mines.
        ObjectPool.CreatePool(minePrefab, rows * MINES_PER_RING);
    }

    public void deployMines()
    {
        float angleTemp = 0;
        Vector3 playerPos = player.transform.position;
        MINE_RADIUS = MINE_DEFAULT_RADIUS;
        float damageTemp = BASE_MINE_DAMAGE;
        // Ring i sits at radius 10 + 3i and deals 12 + 6i plus the mine level, and ring 0 slot 0
        // goes at angle 0, 10 units along +x from the player.
        for (int i = 0; i < rows; i++) {
           
            for (int j = 0; j < MINES_PER_RING; j++)
            {
                if (!minesStatus[i, j])
                {
                    minesStatus[i, j] = true;
                    float angleInRadian = angleTemp * Mathf.Deg2Rad;
                    mpX = playerPos.x + MINE_RADIUS * Mathf.Cos(angleInRadian);
                    mpZ = playerPos.z + MINE_RADIUS * Mathf.Sin(angleInRadian);
                    Vector3 minePos = new Vector3(mpX, playerPos.y, mpZ);
                    MineItemScript mine = ObjectPool.Spawn(minePrefab);
                    mine.onSpawn(i, j, damageTemp+minePowerLevel,minePos);
                    plantedMinesList.Add(mine);
                }
                // The angle also advances for occupied slots, so a refilled slot lands where its
                // earlier mine stood.
                angleTemp += angleStep;
            }
            damageTemp += MINE_DAMAGE_STEP;
            // With a 24-degree step, each ring ends 360 degrees further on and then gains 12 more,
            // so ring 1 starts at 12 degrees and ring 2 at 24, which staggers neighbouring rings.
            angleTemp += angleStep/2;
            MINE_RADIUS += MINE_POS_STEP;
            
        }
    }

    public void resetPower()
    {
        for (int i = 0; i < plantedMinesList.Count; i++)
        {
            if (plantedMinesList[i].gameObject!=null
                && plantedMinesList[i].gameObject.activeSelf)
            {
                Debug.Log("simple recycle");
                plantedMinesList[i].onSimpleRecycle();
            }
        }
        mineInit();
    }

    void mineInit()
    {
        plantedMinesList = new List<MineItemScript>();
        minePowerLevel = PreferenceManager.getMinesLevel();
        if (minePowerLevel >= Constants.LV_AIRSTRIKE_3)
        {
            rows = 5;
        }
        else if (minePowerLevel>= Constants.LV_AIRSTRIKE_2)
        {
            rows = 3;
        }
        else
        {
            rows = 1;//15 mines
        }

        minesStatus = new bool[rows, MINES_PER_RING];
        angleStep = 360/(float)MINES_PER_RING;

    }

    /// <summary>
    /// The row and column come from the recycled mine and match the indices passed to onSpawn.
    /// </summary>
    void onMineDestroyed(int row, int col)
    {
        minesStatus[row, col] = false;
    }
}

/*
 * Computes kill points as enemies killed times points per enemy, e.g. 5 × 20 = 100.
 */
using UnityEngine;

public class GameMethods
{
    public static int calculateLevelKillPoints(int enemiesKilled,int perEnemyKP)
    {
        return enemiesKilled * perEnemyKP;
    }
}

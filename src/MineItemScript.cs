using UnityEngine;
using System;

/// <summary>
/// One planted mine of PowerMineScript. An enemy touching it takes its damage and the mine goes
/// back to the pool, reporting its slot so that slot can be filled again.
/// </summary>
public class MineItemScript : MonoBehaviour {
	public static event Action<int, int> OnMineRecycled;

	private int row;
	private int col;
	private float damage;

	public void onSpawn (int pRow, int pCol, float pDamage, Vector3 pos) {
		row = pRow;
		col = pCol;
		damage = pDamage;
		transform.position = pos;
	}

	void OnTriggerEnter (Collider other) {
		EnemyScript enemy = other.GetComponentInParent<EnemyScript> ();
		if (enemy && enemy.IsAlive) {
			enemy.setDamage (damage, transform.position);
			if (OnMineRecycled != null)
				OnMineRecycled (row, col);
			this.Recycle ();
		}
	}

	/// <summary>
	/// Back to the pool without reporting the slot; used when all mines are reset.
	/// </summary>
	public void onSimpleRecycle () {
		this.Recycle ();
	}
}

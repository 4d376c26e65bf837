// Scene "mines": the sniper player rig and HUD with the mines power, and an enemy 20 m out on the
// x axis that walks to the player after Begin, across the first ring's mine at 0 degrees.
using UnityEngine;
using UnityEngine.AI;

public static class MinesScene
{
	public static void Build () {
		SniperRig rig = SniperRig.Mission (1);
		PowerMineScript mines = rig.hud.mine = Scenes.Add<PowerMineScript> ("Mines");
		rig.hud.minePlotSound = AirstrikeScene.Sound ("MinePlot", rig.hud.gameObject, 1);
		mines.player = rig.player.gameObject;
		GameObject mine = Scenes.Prefab ("Mine");
		mine.tag = "Mine";
		mine.AddComponent<MeshRenderer> ();
		mine.AddComponent<SphereCollider> ().isTrigger = true;
		mines.minePrefab = mine.AddComponent<MineItemScript> ();

		EnemyScript enemy = Scenes.Add<EnemyScript> ("Enemy", GameObject.Find ("EnemyHandler").transform, "enemy");
		enemy.transform.position = new Vector3 (20, 0, 0);
		enemy.target = rig.player.gameObject;
		enemy.gameObject.AddComponent<BoxCollider> ().size = new Vector3 (1, 2, 1);
		enemy.gameObject.AddComponent<NavMeshAgent> ().speed = 2;
		Scenes.Set (enemy.gameObject.AddComponent<ModelAnimatorScript> (), "animator", enemy.gameObject.AddComponent<Animator> ());
	}
}

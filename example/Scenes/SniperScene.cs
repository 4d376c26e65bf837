// Scene "sniper": the player rig and two enemies under the Sniper3DEnemyHandler, with what the
// level menu and login would have set. "sniper-civilian" puts a civilian in the line of fire.
using UnityEngine;

public static class SniperScene
{
	public static void Build () { Build (false); }
	public static void BuildCivilian () { Build (true); }

	static void Build (bool civilian) {
		Constants.Selected_Level = 3;
		Constants.Level_Message = "Take out both targets";
		Sniper3DEnemyHandler handler = SniperRig.Mission (2).handler;
		handler.FailureMessage = "The targets got away";
		Enemy ("Enemy1", handler.transform, new Vector3 (0, -1.3f, 20), 150);
		Enemy ("Enemy2", handler.transform, new Vector3 (3.8f, -0.3f, 20), 200);
		if (civilian) Enemy ("Civilian", handler.transform, new Vector3 (0, -1.3f, 12), 100).isCivilian = true;
	}

	// a person standing in front of the camera: body collider, a head collider above it
	public static EnemyScript Enemy (string name, Transform parent, Vector3 position, float health) {
		EnemyScript enemy = Scenes.Add<EnemyScript> (name, parent, "enemy");
		enemy.transform.position = position;
		enemy.health = health;
		enemy.gameObject.AddComponent<Rigidbody> ().isKinematic = true;
		enemy.gameObject.AddComponent<BoxCollider> ().size = new Vector3 (1, 2, 1);
		Scenes.Set (enemy.gameObject.AddComponent<ModelAnimatorScript> (), "animator", enemy.gameObject.AddComponent<Animator> ());
		GameObject head = Scenes.Object ("Head", enemy.transform);
		head.transform.localPosition = new Vector3 (0, 1.3f, 0);
		head.AddComponent<BoxCollider> ().size = Vector3.one * 0.6f;
		head.AddComponent<DummyScript> ();
		return enemy;
	}
}

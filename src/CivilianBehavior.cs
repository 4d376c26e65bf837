using UnityEngine;
using System.Collections;
public class CivilianBehavior : MonoBehaviour {

	public Transform Path;
	private AnimationType[] _BehaviorPath;
	private EnemyScript _EnemyScript;

	// Use this for initialization
	void Start () {
		// Path must be assigned; also picks up Path's own AnimationType, skipping inactive
		// children.
		_BehaviorPath = Path.GetComponentsInChildren<AnimationType>();
		_EnemyScript = GetComponent<EnemyScript> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator StartBehavior(){
		yield return null;
	}
}

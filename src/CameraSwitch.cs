/*
 * Cycles through a set of objects so only one is active at a time, and shows that object's name in
 * a text label.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraSwitch : MonoBehaviour {

	public GameObject[] objects;

	private int currentActiveObject;

	public Text text;

	void OnEnable()
	{
		text.text = objects[currentActiveObject].name;
	}
	
	public void NextCamera()
	{
		// Wraps to 0 after the last entry. With 3 objects, index 2 goes to 0.
		int next = currentActiveObject + 1 < objects.Length ? currentActiveObject + 1 : 0;
		for (int i = 0; i < objects.Length; i++)
		{
			objects[i].SetActive(i == next);
		}
		
		currentActiveObject = next;
		text.text = objects[currentActiveObject].name;
	}
}

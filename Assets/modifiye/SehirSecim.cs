/*
 * Activates the free object when Menu.sehirSecim is 1, or drift when it is 2.
 */
using UnityEngine;

public class SehirSecim : MonoBehaviour {
	public GameObject free;
	public GameObject drift;
	
	void Start () {
		
		switch (Menu.sehirSecim)
		{ 
		
		case 1:
			free.SetActive(true);
			break;
		case 2:
			drift.SetActive(true);
			break;
		}
	}

	void Update () {
	
	}
}

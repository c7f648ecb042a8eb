/*
 * A static city number, set before the driving level's first frame.
 */
using UnityEngine;

public class Menu : MonoBehaviour {
	public static int sehirSecim;
}

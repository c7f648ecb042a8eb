/*
 * Applies the saved customisation when a scene starts. It shows the stored spoiler under the Car's
 * "spoilers" child, sets the body material and neon light colours from the stored names, and sets
 * the ride height offset. In the scene with build index 2 it also switches on the check marks for
 * the saved spoiler, colour and neon under root's Camera panels, so the customisation panels open
 * with the saved choices marked. Each lookup goes by the stored name, so the saved strings must
 * match child names in the hierarchy.
 */
using UnityEngine;

public class ModifiyeKontrol : MonoBehaviour {
	public GameObject Car;
	public UIRoot root;
	public Material renkMaterial;
	public Light neon;

	void Start () {
		Debug.Log(Application.loadedLevel);
		Car.transform.FindChild("spoilers").transform.FindChild(PlayerPrefs.GetString("spoiler")).gameObject.SetActive(true);
		renkAyarla(PlayerPrefs.GetString("renk"));
		neonAyarla(PlayerPrefs.GetString("neon"));
		Car.transform.FindChild("sahin").transform.FindChild("tofa___ahin1").transform.localPosition=new Vector3(0,PlayerPrefs.GetFloat("basma"),0);
		Debug.Log("neonbaslan"+PlayerPrefs.GetString("neon"));
		if(Application.loadedLevel==2){
			root.transform.FindChild("Camera").transform.FindChild("spoiler").transform.FindChild(PlayerPrefs.GetString("spoiler")).transform.FindChild("check").gameObject.SetActive(true);
			root.transform.FindChild("Camera").transform.FindChild("renkpanel").transform.FindChild(PlayerPrefs.GetString("renk")).transform.FindChild("check").gameObject.SetActive(true);
			root.transform.FindChild("Camera").transform.FindChild("neonpanel").transform.FindChild(PlayerPrefs.GetString("neon")).transform.FindChild("check").gameObject.SetActive(true);

		}
	

	}

	void Update () {
	
	}

	/// <summary>
	/// Unlike neonAyarla in Modifiye, this mapping also accepts "black". "purple" gives magenta,
	/// and an unmatched name leaves the light unchanged.
	/// </summary>
	private void neonAyarla(string neonsecim){
		switch(neonsecim){
		case "black":
			neon.color=Color.black;
			break;
		case "cyan":
			neon.color=Color.cyan;
			break;
		case "darkblue":
			neon.color=Color.blue;
			break;
		case "green":
			neon.color=Color.green;
			break;
		case "magenta":
			neon.color=Color.magenta;
			break;
		case "purple":
			neon.color=Color.magenta;
			break;
		case "red":
			neon.color=Color.red;
			break;
		case "white":
			neon.color=Color.white;
			break;
		case "yellow":
			neon.color=Color.yellow;
			break;
		default:
			break;
			
		}
	}

	private void renkAyarla(string renksecim){
		switch(renksecim){
		case "black":
			renkMaterial.color=Color.black;
			break;
		case "cyan":
			renkMaterial.color=Color.cyan;
			break;
		case "darkblue":
			renkMaterial.color=Color.blue;
			break;
		case "green":
			renkMaterial.color=Color.green;
			break;
		case "magenta":
			renkMaterial.color=Color.magenta;
			break;
		case "purple":
			renkMaterial.color=Color.magenta;
			break;
		case "red":
			renkMaterial.color=Color.red;
			break;
		case "white":
			renkMaterial.color=Color.white;
			break;
		case "yellow":
			renkMaterial.color=Color.yellow;
			break;
		default:
			break;
			
		}
	}




}

/*
 * Drives a car customisation screen: buttons switch between UI panels, preview a spoiler, body
 * colour, neon colour and ride height on the Car hierarchy, and save confirmed choices to
 * PlayerPrefs. Picking an option only previews it and stores its object name in spoilerSecim,
 * renkSecim or neonSecim. checkButton then saves that name under "spoiler", "renk" or "neon" and
 * moves the check marks. Leaving a panel through disModifiyeyeDon reloads the saved spoiler, and
 * under its flag conditions the saved colour or neon, undoing a preview that was not confirmed.
 * The slider writes the height to PlayerPrefs on every change, with no confirm step.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class Modifiye : MonoBehaviour {
		
	public UIPanel dispanel;
	public UIPanel icdispanel;
	public UIPanel neonpanel;
	public UIPanel renkpanel;
	public UIPanel spoilerpanel;
	public UIPanel basmapanel;
	public GameObject Car;
	public bool spoilerCheckButton;
	public bool renkCheckButton;
	public bool neonCheckButton;
	/// <summary>
	/// Name of the last previewed spoiler child, for example "spoiler3"; checkButton saves exactly
	/// this string.
	/// </summary>
	public string spoilerSecim;
	public string renkSecim;
	public string neonSecim;
	public Material renkMaterial;
	public Light neon;
	public GameObject garajKapisi;
	public UISlider basmaSlider;
	public float basmaDegeri;
	public float basmaValue;

	void Awake () {
	
		// The handler is registered before the saved value is assigned, so if the assignment
		// raises onChange the height is applied at once. With no saved key, GetFloat gives 0, so
		// the slider starts at its minimum.
		EventDelegate.Add(basmaSlider.onChange, OnSliderValueChange);
		basmaSlider.value=PlayerPrefs.GetFloat("basmaValue");
		Debug.Log("basmaaaa"+PlayerPrefs.GetFloat("basma"));	
	}
	
	
	void Update () {
	}
	

	private void dismodifiyebutton(){
		icdispanel.gameObject.SetActive(false);
		dispanel.gameObject.SetActive(true);
		// Moves the garage door object to y = 670 over 3 seconds; menu moves it back to the
		// origin.
		TweenPosition.Begin(garajKapisi, 3f, new Vector3(0f, 670f, 0f));
	}

	private void spoilerButton(){
		dispanel.gameObject.SetActive(false);
		spoilerpanel.gameObject.SetActive(true);
	}

	private void spoiler(GameObject g){
		// All spoilers are hidden first, so only the clicked one stays visible; g.name must match
		// a child under "spoilers".
		temizle("spoilers","spoiler",6);
		Car.transform.FindChild("spoilers").transform.FindChild(g.name).gameObject.SetActive(true);
		spoilerSecim=g.name;

	}

	/// <summary>
	/// Disables children named objeName plus 1 up to objeNumber minus 1. For example, ("spoilers",
	/// "spoiler", 6) hides spoiler1 to spoiler5 under the "spoilers" child of Car.
	/// </summary>
	private void temizle(string parentName, string objeName, int objeNumber){
		for(int i=1;i<objeNumber;i++){
			Car.transform.FindChild(parentName).transform.FindChild(objeName+i).gameObject.SetActive(false);		
		}
	}


	/// <summary>
	/// Hides the panel that holds g and shows the main panel again, then restores the saved state
	/// for that panel: the spoiler always, and colour or neon only while its check flag is false.
	/// </summary>
	private void disModifiyeyeDon(GameObject g){
		g.transform.parent.gameObject.SetActive(false);
		dispanel.gameObject.SetActive(true);
		if(g.transform.parent.name.Equals("spoiler")){
			temizle("spoilers","spoiler",6);
			Car.transform.FindChild("spoilers").transform.FindChild(PlayerPrefs.GetString("spoiler")).gameObject.SetActive(true);

		}
		if(g.transform.parent.name.Equals("renkpanel") && renkCheckButton==false){
			renkCevir(PlayerPrefs.GetString("renk"));
		}
		if(g.transform.parent.name.Equals("neonpanel") && neonCheckButton==false){
			neonCevir(PlayerPrefs.GetString("neon"));
		}
	}



	/// <summary>
	/// Saves the current selection for the panel that holds g and hides the check mark on every
	/// option before showing it on the selected one. The selected name must be one of those
	/// children.
	/// </summary>
	private void checkButton(GameObject g){
		
		if(g.transform.parent.name.Equals("spoiler")){
			spoilerCheckButton=true;
			PlayerPrefs.SetString("spoiler",spoilerSecim);
			// Indices 1 to 5 match the spoiler children that temizle hides.
			for(int i=1;i<6;i++){
				g.transform.parent.FindChild("spoiler"+i).transform.FindChild("check").gameObject.SetActive(false);
			}
			g.transform.parent.FindChild(spoilerSecim).transform.FindChild("check").gameObject.SetActive(true);
		}

		if(g.transform.parent.name.Equals("neonpanel")){
			PlayerPrefs.SetString("neon",neonSecim);
			

			g.transform.parent.FindChild("cyan").transform.FindChild("check").gameObject.SetActive(false);
			g.transform.parent.FindChild("darkblue").transform.FindChild("check").gameObject.SetActive(false);
			g.transform.parent.FindChild("green").transform.FindChild("check").gameObject.SetActive(false);
			g.transform.parent.FindChild("magenta").transform.FindChild("check").gameObject.SetActive(false);
			g.transform.parent.FindChild("purple").transform.FindChild("check").gameObject.SetActive(false);
			g.transform.parent.FindChild("red").transform.FindChild("check").gameObject.SetActive(false);
			g.transform.parent.FindChild("white").transform.FindChild("check").gameObject.SetActive(false);
			g.transform.parent.FindChild("yellow").transform.FindChild("check").gameObject.SetActive(false);

			
			g.transform.parent.FindChild(neonSecim).transform.FindChild("check").gameObject.SetActive(true);
			
		}

		// Both flags are cleared on every call, whichever panel g belongs to.
		neonCheckButton=false;

		if(g.transform.parent.name.Equals("renkpanel")){
			
			PlayerPrefs.SetString("renk",renkSecim);
			
			g.transform.parent.FindChild("black").transform.FindChild("check").gameObject.SetActive(false);
			g.transform.parent.FindChild("cyan").transform.FindChild("check").gameObject.SetActive(false);
			g.transform.parent.FindChild("darkblue").transform.FindChild("check").gameObject.SetActive(false);
			g.transform.parent.FindChild("green").transform.FindChild("check").gameObject.SetActive(false);
			g.transform.parent.FindChild("magenta").transform.FindChild("check").gameObject.SetActive(false);
			g.transform.parent.FindChild("purple").transform.FindChild("check").gameObject.SetActive(false);
			g.transform.parent.FindChild("red").transform.FindChild("check").gameObject.SetActive(false);
			g.transform.parent.FindChild("white").transform.FindChild("check").gameObject.SetActive(false);
			g.transform.parent.FindChild("yellow").transform.FindChild("check").gameObject.SetActive(false);
			
			g.transform.parent.FindChild(renkSecim).transform.FindChild("check").gameObject.SetActive(true);


		}

		renkCheckButton=false;

	}

	private void renkButton(){
		dispanel.gameObject.SetActive(false);
		renkpanel.gameObject.SetActive(true);
	}
	/// <summary>
	/// Previews the neon light colour. neonSecim is set even when the name has no case, and then
	/// the light keeps its colour. "purple" and "magenta" both give Color.magenta, and "darkblue"
	/// gives Color.blue.
	/// </summary>
	private void neonAyarla(GameObject g){
		neonSecim=g.name;	
		Debug.Log(neonSecim);
		switch(g.transform.name){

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

	/// <summary>
	/// Same name-to-colour mapping as neonAyarla, plus "black", applied to the body material.
	/// </summary>
	private void renkAyarla(GameObject g){
		renkSecim=g.name;
		Debug.Log(renkSecim);
		switch(g.transform.name){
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

	/// <summary>
	/// Restores the body colour from a saved name, with the same mapping as renkAyarla; it is used
	/// when leaving the colour panel.
	/// </summary>
	private void renkCevir(string renksecim){
		Debug.Log(renksecim);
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

	private void neonCevir(string neonsecim){
		Debug.Log("neonn"+neonsecim);
		switch(neonsecim){
			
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
	private void neonButton(){
		dispanel.gameObject.SetActive(false);
		neonpanel.gameObject.SetActive(true);
		
	}

	private void garajaDonus(){
		icdispanel.gameObject.SetActive(true);
		dispanel.gameObject.SetActive(false);
	}

	/// <summary>
	/// The door tween and the wait both last 3 seconds, so the "Menu" scene loads after the tween
	/// has run.
	/// </summary>
	private void menu(){
		TweenPosition.Begin(garajKapisi, 3f, Vector3.zero);
		StartCoroutine(MenuyeDonus(3f));
	}

	IEnumerator MenuyeDonus(float waitTime)
	{ 
		yield return new WaitForSeconds(waitTime);  
		Application.LoadLevel("Menu");
	}

	/// <summary>
	/// Lerp maps the slider's 0 to 1 range onto a vertical offset. For example, 0 gives -0.04, 1
	/// gives 0.03 and 0.5 gives -0.005. Both the offset and the raw slider value are saved, so
	/// Awake can put the slider back.
	/// </summary>
	void OnSliderValueChange()
	{
		basmaDegeri=Mathf.Lerp(-0.04f,0.03f,basmaSlider.value);
		PlayerPrefs.SetFloat("basma",basmaDegeri);
		// Only y is set, so the body's local x and z are always reset to 0.
		Car.transform.FindChild("sahin").transform.FindChild("tofa___ahin1").transform.localPosition=new Vector3(0,PlayerPrefs.GetFloat("basma"),0);
		PlayerPrefs.SetFloat("basmaValue",basmaSlider.value);

	}

	void basmaButton(){
		dispanel.gameObject.SetActive(false);
		basmapanel.gameObject.SetActive(true);

		// Reapplies the saved height when the panel opens.
		Car.transform.FindChild("sahin").transform.FindChild("tofa___ahin1").transform.localPosition=new Vector3(0,PlayerPrefs.GetFloat("basma"),0);
	}

}

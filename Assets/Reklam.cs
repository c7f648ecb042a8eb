/*
 * Shows a promo panel at start unless the saved PlayerPrefs key "reklam" is 9. Both buttons store
 * 9 and hide the panel, so it stays hidden on later launches.
 */
using UnityEngine;
public class Reklam : MonoBehaviour{
    public virtual void Start (){
        if(PlayerPrefs.GetInt("reklam") == 9) panel.gameObject.SetActive(false);
        else panel.gameObject.SetActive(true);
    }

    public virtual void Update (){
    }

    public virtual void facebook (){
        Application.OpenURL("http://promo.example/racer_android");
        PlayerPrefs.SetInt("reklam", 9);
        panel.gameObject.SetActive(false);
    }

    public virtual void cikisButton (){
        panel.gameObject.SetActive(false);
        PlayerPrefs.SetInt("reklam", 9);
    }

    public UIPanel panel;

}

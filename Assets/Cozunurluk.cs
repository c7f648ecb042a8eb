using UnityEngine;
using System;
[System.Serializable]
public class Cozunurluk : MonoBehaviour{
    [System.NonSerialized]
    public static float genislik;

    public virtual void Start (){
        Cozunurluk.genislik = Screen.width;
        Debug.Log("genisilk " + Cozunurluk.genislik);
    }

    public virtual void Update (){
    }

}

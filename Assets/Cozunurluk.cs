/*
 * Stores Screen.width at Start in a static field that DireksiyonAndroid reads to size its wheel.
 */
using UnityEngine;
using System;
public class Cozunurluk : MonoBehaviour{
    public static float genislik;

    public virtual void Start (){
        Cozunurluk.genislik = Screen.width;
        Debug.Log("genisilk " + Cozunurluk.genislik);
    }

    public virtual void Update (){
    }

}

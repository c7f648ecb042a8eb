/*
 * Touch version of the steering wheel. It sizes itself from Cozunurluk.genislik, so that field
 * must already be set when Start runs. It follows one finger by fingerId, so other touches don't
 * move it. While held, the change in finger angle around the centre turns the wheel, clamped to
 * plus or minus maksimumDonusAcisi. When released, the angle decays toward zero, and OnGUI draws
 * the texture rotated by the angle.
 */
using UnityEngine;
public class DireksiyonAndroid : MonoBehaviour{
    public float maksimumDonusAcisi = 500;

    public float direksiyonEbat = 256;

    public Vector2 deltaPivot = Vector2.zero;

    public float direksiyonDuzelmeHizi = 200;

    public Texture2D direksiyonTexture;

    public static float direksiyonEgim;

    private bool direksiyonTutuluyor;

    private Rect direksiyonKonum;

    private Vector2 direksiyonMerkez;

    private float direksiyonEskiEgim;

    /// <summary>
    /// -1 until a touch begins inside the wheel; it then holds that touch's fingerId.
    /// </summary>
    private int parmakId = -1;

    public virtual void Start (){
        // A width of exactly 1000 or 1300 matches no branch and keeps the inspector value, and an
        // unset width of 0 picks 275.
        if(Cozunurluk.genislik < 1000) direksiyonEbat = 275;
        else {
            if(Cozunurluk.genislik > 1000 && Cozunurluk.genislik < 1300) direksiyonEbat = 350;
            else {
                if(Cozunurluk.genislik > 1300) direksiyonEbat = 550;
            }
        }
        direksiyonTutuluyor = false;
        // The rect is 50 smaller than direksiyonEbat; e.g. width 1280 gives 350, so the wheel is
        // 300 by 300 at y = height - 375.
        direksiyonKonum = new Rect( 25,  Screen.height - direksiyonEbat - 25,  direksiyonEbat - 50,  direksiyonEbat - 50);
        direksiyonMerkez = new Vector2( direksiyonKonum.x + direksiyonKonum.width * 0.5f,  Screen.height - direksiyonKonum.y - direksiyonKonum.height * 0.5f);
        direksiyonEgim = 0;
    }

    public virtual float EgimiAl (){
        return direksiyonEgim;
    }

    public virtual void Update (){
        print(direksiyonEgim);
        var parmakKonum = new Vector2();
        if(direksiyonTutuluyor) {
            foreach(var dokunus in Input.touches) {
                if(dokunus.fingerId == parmakId) {
                    parmakKonum = dokunus.position;
                    // Ending or cancelling releases the wheel, but this frame's turn below is
                    // still applied.
                    if(dokunus.phase == TouchPhase.Ended || dokunus.phase == TouchPhase.Canceled) direksiyonTutuluyor = false;
                }
            }
            var parmakEgim = Vector2.Angle(Vector2.up, (parmakKonum - direksiyonMerkez));
            if(Vector2.Distance(parmakKonum, direksiyonMerkez) > 20) {
                if(parmakKonum.x > direksiyonMerkez.x) direksiyonEgim = direksiyonEgim - (parmakEgim - direksiyonEskiEgim);
                else direksiyonEgim = direksiyonEgim + (parmakEgim - direksiyonEskiEgim);
            }
            if(direksiyonEgim > maksimumDonusAcisi) direksiyonEgim = maksimumDonusAcisi;
            else {
                if(direksiyonEgim < -maksimumDonusAcisi) direksiyonEgim = -maksimumDonusAcisi;
            }
            direksiyonEskiEgim = parmakEgim;
        }
        else {
            foreach(var dokunus in Input.touches) {
                if(dokunus.phase == TouchPhase.Began) {
                    // Touch y is flipped to match the GUI rect; if several touches begin inside in
                    // one frame, the last one in the loop sets parmakId.
                    if(direksiyonKonum.Contains(new Vector2(dokunus.position.x,  Screen.height - dokunus.position.y))) {
                        direksiyonTutuluyor = true;
                        direksiyonEskiEgim = Vector2.Angle(Vector2.up, (dokunus.position - direksiyonMerkez));
                        parmakId = dokunus.fingerId;
                    }
                }
            }
            if(!Mathf.Approximately(0, direksiyonEgim)) {
                // Same decay as the mouse version: the angle steps toward zero by speed times
                // frame time and snaps to zero rather than overshoot.
                var eklenmeEgimi = direksiyonDuzelmeHizi * Time.deltaTime;
                if(Mathf.Abs(eklenmeEgimi) > Mathf.Abs(direksiyonEgim)) direksiyonEgim = 0;
                else {
                    if(direksiyonEgim > 0) direksiyonEgim = direksiyonEgim - eklenmeEgimi;
                    else direksiyonEgim = direksiyonEgim + eklenmeEgimi;
                }
            }
        }
    }

    public virtual void OnGUI (){
        var matriksYedek = GUI.matrix;
        GUIUtility.RotateAroundPivot(-direksiyonEgim, direksiyonKonum.center + deltaPivot);
        GUI.DrawTexture(direksiyonKonum, direksiyonTexture);
        GUI.matrix = matriksYedek;
    }

}

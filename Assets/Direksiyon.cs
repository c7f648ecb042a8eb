/*
 * Draws a steering wheel in the lower-left corner and turns it by mouse drag, keeping the angle in
 * the static direksiyonEgim. A click inside the wheel's rectangle starts a grab. From then on,
 * each frame adds the change in pointer angle, measured from straight up around the wheel centre,
 * and clamps the result to plus or minus maksimumDonusAcisi. When the wheel is released, the angle
 * decays toward zero at direksiyonDuzelmeHizi degrees per second. OnGUI draws the texture rotated
 * by the current angle.
 */
using UnityEngine;
public class Direksiyon : MonoBehaviour{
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

    public virtual void Start (){
        direksiyonTutuluyor = false;
        direksiyonKonum = new Rect( 50,  Screen.height - direksiyonEbat - 25,  direksiyonEbat,  direksiyonEbat);
        // The rect uses GUI coordinates (y down) and mousePosition has y up, so the centre's y is
        // flipped; e.g. height 720 and size 256 give rect y 439 and centre y 720-439-128 = 153.
        direksiyonMerkez = new Vector2( direksiyonKonum.x + direksiyonKonum.width * 0.5f,  Screen.height - direksiyonKonum.y - direksiyonKonum.height * 0.5f);
        direksiyonEgim = 0;
    }

    public virtual float EgimiAl (){
        return direksiyonEgim;
    }

    public virtual void Update (){
        print(direksiyonEgim);
        if(direksiyonTutuluyor) {
            Vector2 parmakKonum = Input.mousePosition;
            var parmakEgim = Vector2.Angle(Vector2.up, (parmakKonum - direksiyonMerkez));
            // Pointer moves within 20 pixels of the centre don't turn the wheel, but
            // direksiyonEskiEgim is still updated below.
            if(Vector2.Distance(parmakKonum, direksiyonMerkez) > 20) {
                // Vector2.Angle is unsigned (0 to 180), so the side of the centre sets the sign:
                // on the right, a growing angle turns the wheel negative.
                if(parmakKonum.x > direksiyonMerkez.x) direksiyonEgim = direksiyonEgim - (parmakEgim - direksiyonEskiEgim);
                else direksiyonEgim = direksiyonEgim + (parmakEgim - direksiyonEskiEgim);
            }
            if(direksiyonEgim > maksimumDonusAcisi) direksiyonEgim = maksimumDonusAcisi;
            else {
                if(direksiyonEgim < -maksimumDonusAcisi) direksiyonEgim = -maksimumDonusAcisi;
            }
            direksiyonEskiEgim = parmakEgim;
            if(Input.GetMouseButtonUp(0)) direksiyonTutuluyor = false;
        }
        else {
            if(Input.GetMouseButtonDown(0)) {
                if(direksiyonKonum.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y))) {
                    direksiyonTutuluyor = true;
                    direksiyonEskiEgim = Vector2.Angle(Vector2.up, ((Vector2)Input.mousePosition - direksiyonMerkez));
                }
            }
            if(!Mathf.Approximately(0, direksiyonEgim)) {
                var eklenmeEgimi = direksiyonDuzelmeHizi * Time.deltaTime;
                // Snaps to zero when one step would overshoot; e.g. speed 200 at 0.02 s is 4
                // degrees, so an angle of 3 becomes 0.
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
        // Restoring the saved matrix keeps the rotation off any GUI drawn afterwards.
        GUI.matrix = matriksYedek;
    }

}

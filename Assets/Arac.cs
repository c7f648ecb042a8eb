/*
 * Turns on-screen button presses into drive commands. The press and release methods only set
 * flags, and Update reads those flags every frame, writes CarMain.elFreni and CarMain.ileri, and
 * swaps the hand-brake and gear sprites to match. Kamera, Korna and Reset act at once on the
 * camera, its audio source or a scene reload.
 */
using UnityEngine;
public class Arac : MonoBehaviour{
    public bool ileri;

    public bool fren;

    public bool vitesIleri = true;

    public bool elFreni;

    public UISprite elFreniSprite;

    public UISprite vitesKutusu;

    public CameraControl MainCamera;

    public virtual void Start (){
    }

    public virtual void Update (){
        if(elFreni) {
            elFreniSprite.spriteName = "cektiktensonra";
            CarMain.elFreni = 1;
        }
        else {
            elFreniSprite.spriteName = "cekmedenonce";
            CarMain.elFreni = 0;
        }
        if(vitesIleri) {
            vitesKutusu.spriteName = "ilerivites";
            if(ileri) CarMain.ileri = 1;
            else {
                // In forward gear, brake alone gives -1 only while CarControl.gearInput is 1; with
                // neither pedal held the command is 0.
                if(fren && CarControl.gearInput == 1) CarMain.ileri = -1;
                else CarMain.ileri = 0;
            }
        }
        else {
            vitesKutusu.spriteName = "gerivites";
            // Reverse mirrors forward: gas gives -1, and brake gives +1 only while
            // CarControl.gearInput is -1.
            if(ileri) CarMain.ileri = -1;
            else {
                if(fren && CarControl.gearInput == -1) CarMain.ileri = 1;
                else CarMain.ileri = 0;
            }
        }
    }

    public virtual void ElFreni (){
        elFreni = true;
    }

    public virtual void ElFreniRelease (){
        elFreni = false;
    }

    public virtual void Gaz (){
        ileri = true;
    }

    public virtual void GazRelease (){
        ileri = false;
    }

    public virtual void Fren (){
        fren = true;
    }

    public virtual void FrenRelease (){
        fren = false;
    }

    public virtual void Vites (){
        // Each call flips the gear, and Update shows the new gear sprite on the next frame.
        vitesIleri = !vitesIleri;
    }

    public virtual void Kamera (){
        MainCamera.Next();
    }

    public virtual void Korna (){
        MainCamera.audio.Play();
    }

    public virtual void Reset (){
        Application.LoadLevel("Level");
    }

}

/*
 * Restores a saved outfit from a numbered save slot by reading each part's value from PlayerPrefs
 * and pushing it by SendMessage to the part objects wired in the inspector. Set the slot first
 * through slotchange1, slotchange2 or slotchange3. Loadonly then applies the values at once. Load
 * fades the LoadHideWall cover in, swaps every part while the cover is opaque, also sends the
 * values to DressUpCanvas, and fades the cover out again. The Load* string fields hold the values
 * read by the most recent load and are shared by both paths.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SVGImporter;

public class LoadScript : MonoBehaviour
{
    /// <summary>
    /// These part objects receive the loaded values by SendMessage. Each one's component needs a
    /// one-string method named change, plus changeonly for the objects Loadonly addresses, as
    /// MYSETchange provides; otherwise SendMessage reports a missing receiver.
    /// </summary>
    public GameObject objAccessorie;
    public GameObject objAccessorie2;
    public GameObject objBackhair;
    public GameObject objBangs;
    public GameObject objBangsline;
    public GameObject objBody;
    public GameObject objFace;
    public GameObject objLeftarm;
    public GameObject objLefteye;
    public GameObject objLeftfoot;
    public GameObject objLeftknee;
    public GameObject objLeftshoulder;
    public GameObject objLeftitem;
    public GameObject objMouse;
    public GameObject objNose;
    public GameObject objRightarm;
    public GameObject objRighteye;
    public GameObject objRightfoot;
    public GameObject objRightknee;
    public GameObject objRightshoulder;
    public GameObject objRightitem;
    public GameObject objBackAccessorie;
    public GameObject objWall;
    public GameObject objCenter;
    public GameObject objtiyoko;
    public GameObject LayerSelectobj;
    public GameObject objSave;
    /// <summary>
    /// Receives one message per part, named after that part, and only from the effect load in
    /// Loading.
    /// </summary>
    public GameObject DressUpCanvas;

    public GameObject UI;
    /// <summary>
    /// Cover whose alpha SetValue drives; it is opaque while Loading swaps the parts.
    /// </summary>
    public SVGRenderer LoadHideWall;
    Animator UIanimator;

    /// <summary>
    /// These hold the values most recently read from PlayerPrefs, one per part. Each load
    /// overwrites them before sending, so they reflect a slot only after a load has run. LoadWall
    /// is filled only by Loading.
    /// </summary>
    public string LoadAccessorie;
    public string LoadAccessorie2;
    public string LoadBackhair;
    public string LoadBangs;
    public string LoadBangsline;
    public string LoadBody;
    public string LoadFace;
    public string LoadLeftarm;
    public string LoadLefteye;
    public string LoadLeftfoot;
    public string LoadLeftknee;
    public string LoadLeftshoulder;
    public string LoadLeftitem;
    public string LoadMouse;
    public string LoadNose;
    public string LoadRightarm;
    public string LoadRighteye;
    public string LoadRightfoot;
    public string LoadRightknee;
    public string LoadRightshoulder;
    public string LoadRightitem;
    public string LoadBackAccessorie;
    public string LoadWall;
    public string LoadCenter;

    /// <summary>
    /// Slot number appended to every PlayerPrefs key. With slot 2 the body is read from key "Body2"
    /// and the second accessory from "Accessorie22". It stays 0 until a slotchange method runs,
    /// which gives keys such as "Body0".
    /// </summary>
    public int slot;
    //ロードしたいスロットを設定する
    public void slotchange1()
    {
        // Only changes which keys the next load reads; nothing is loaded until Loadonly or Load
        // runs.
        slot = 1;
    }
    public void slotchange2()
    {
        slot = 2;


    }
    public void slotchange3()
    {
        slot = 3;
    }
    //タイトルロードバージョン（エフェクトなし）
    public void Loadonly()
    {
        // PlayerPrefs.GetString returns an empty string for a key that was never saved, so an
        // unused slot still yields a value for every part, and all the sends below still run.
        LoadAccessorie = PlayerPrefs.GetString("Accessorie" + slot);
        LoadAccessorie2 = PlayerPrefs.GetString("Accessorie2" + slot);
        LoadBackhair = PlayerPrefs.GetString("Backhair" + slot);
        LoadBangs = PlayerPrefs.GetString("Bangs" + slot);
        LoadBangsline = PlayerPrefs.GetString("Bangsline" + slot);
        LoadBody = PlayerPrefs.GetString("Body" + slot);
        LoadFace = PlayerPrefs.GetString("Face" + slot);
        LoadLeftarm = PlayerPrefs.GetString("Leftarm" + slot);
        LoadLefteye = PlayerPrefs.GetString("Lefteye" + slot);
        LoadLeftfoot = PlayerPrefs.GetString("Leftfoot" + slot);
        LoadLeftknee = PlayerPrefs.GetString("Leftknee" + slot);
        LoadLeftshoulder = PlayerPrefs.GetString("Leftshoulder" + slot);
        LoadLeftitem = PlayerPrefs.GetString("Leftitem" + slot);
        LoadMouse = PlayerPrefs.GetString("Mouse" + slot);
        LoadNose = PlayerPrefs.GetString("Nose" + slot);
        LoadRightarm = PlayerPrefs.GetString("Rightarm" + slot);
        LoadRighteye = PlayerPrefs.GetString("Righteye" + slot);
        LoadRightfoot = PlayerPrefs.GetString("Rightfoot" + slot);
        LoadRightknee = PlayerPrefs.GetString("Rightknee" + slot);
        LoadRightshoulder = PlayerPrefs.GetString("Rightshoulder" + slot);
        LoadRightitem = PlayerPrefs.GetString("Rightitem" + slot);
        LoadBackAccessorie = PlayerPrefs.GetString("BackAccessorie" + slot);
        LoadCenter = PlayerPrefs.GetString("Center" + slot);

        // Each SendMessage runs synchronously, in this order. The wall is neither read nor sent on
        // this path, so objWall keeps its current graphic.
        objAccessorie.SendMessage("changeonly", LoadAccessorie);
        objAccessorie2.SendMessage("changeonly", LoadAccessorie2);
        objBackhair.SendMessage("changeonly", LoadBackhair);
        objBangs.SendMessage("changeonly", LoadBangs);
        objBangsline.SendMessage("changeonly", LoadBangsline);
        objBody.SendMessage("changeonly", LoadBody);
        objFace.SendMessage("changeonly", LoadFace);
        objLeftarm.SendMessage("changeonly", LoadLeftarm);
        objLefteye.SendMessage("changeonly", LoadLefteye);
        objLeftfoot.SendMessage("changeonly", LoadLeftfoot);
        objLeftknee.SendMessage("changeonly", LoadLeftknee);
        objLeftshoulder.SendMessage("changeonly", LoadLeftshoulder);
        objLeftitem.SendMessage("changeonly", LoadLeftitem);
        objMouse.SendMessage("changeonly", LoadMouse);
        objNose.SendMessage("changeonly", LoadNose);
        objRightarm.SendMessage("changeonly", LoadRightarm);
        objRighteye.SendMessage("changeonly", LoadRighteye);
        objRightfoot.SendMessage("changeonly", LoadRightfoot);
        objRightknee.SendMessage("changeonly", LoadRightknee);
        objRightshoulder.SendMessage("changeonly", LoadRightshoulder);
        objRightitem.SendMessage("changeonly", LoadRightitem);
        objBackAccessorie.SendMessage("changeonly", LoadBackAccessorie);
        objCenter.SendMessage("changeonly", LoadCenter);

    }
    //エフェクト付きロード
    public void Load()
    {
        // Fades the cover from transparent to opaque over 0.25 seconds. iTween calls SetValue by
        // name with each intermediate value, so renaming SetValue stops the fade.
        iTween.ValueTo(this.gameObject, iTween.Hash("from", 0f, "to", 1f, "time", 0.25f, "onupdate", "SetValue"));

        StartCoroutine(Loading());
    }
    IEnumerator Loading()
    {
        // Waits out the 0.25-second fade-in so the parts change only once the cover is fully
        // opaque; shortening this wait without shortening the tween would expose the swap.
        yield return new WaitForSeconds(0.25f);
        LoadAccessorie = PlayerPrefs.GetString("Accessorie" + slot);
        LoadAccessorie2 = PlayerPrefs.GetString("Accessorie2" + slot);
        LoadBackhair = PlayerPrefs.GetString("Backhair" + slot);
        LoadBangs = PlayerPrefs.GetString("Bangs" + slot);
        LoadBangsline = PlayerPrefs.GetString("Bangsline" + slot);
        LoadBody = PlayerPrefs.GetString("Body" + slot);
        LoadFace = PlayerPrefs.GetString("Face" + slot);
        LoadLeftarm = PlayerPrefs.GetString("Leftarm" + slot);
        LoadLefteye = PlayerPrefs.GetString("Lefteye" + slot);
        LoadLeftfoot = PlayerPrefs.GetString("Leftfoot" + slot);
        LoadLeftknee = PlayerPrefs.GetString("Leftknee" + slot);
        LoadLeftshoulder = PlayerPrefs.GetString("Leftshoulder" + slot);
        LoadLeftitem = PlayerPrefs.GetString("Leftitem" + slot);
        LoadMouse = PlayerPrefs.GetString("Mouse" + slot);
        LoadNose = PlayerPrefs.GetString("Nose" + slot);
        LoadRightarm = PlayerPrefs.GetString("Rightarm" + slot);
        LoadRighteye = PlayerPrefs.GetString("Righteye" + slot);
        LoadRightfoot = PlayerPrefs.GetString("Rightfoot" + slot);
        LoadRightknee = PlayerPrefs.GetString("Rightknee" + slot);
        LoadRightshoulder = PlayerPrefs.GetString("Rightshoulder" + slot);
        LoadRightitem = PlayerPrefs.GetString("Rightitem" + slot);
        LoadBackAccessorie = PlayerPrefs.GetString("BackAccessorie" + slot);
        LoadWall = PlayerPrefs.GetString("Wall" + slot);
        LoadCenter = PlayerPrefs.GetString("Center" + slot);

        // Uses change rather than changeonly on every part, and unlike Loadonly it also updates
        // objWall.
        objAccessorie.SendMessage("change", LoadAccessorie);
        objAccessorie2.SendMessage("change", LoadAccessorie2);
        objBackhair.SendMessage("change", LoadBackhair);
        objBangs.SendMessage("change", LoadBangs);
        objBangsline.SendMessage("change", LoadBangsline);
        objBody.SendMessage("change", LoadBody);
        objFace.SendMessage("change", LoadFace);
        objLeftarm.SendMessage("change", LoadLeftarm);
        objLefteye.SendMessage("change", LoadLefteye);
        objLeftfoot.SendMessage("change", LoadLeftfoot);
        objLeftknee.SendMessage("change", LoadLeftknee);
        objLeftshoulder.SendMessage("change", LoadLeftshoulder);
        objLeftitem.SendMessage("change", LoadLeftitem);
        objMouse.SendMessage("change", LoadMouse);
        objNose.SendMessage("change", LoadNose);
        objRightarm.SendMessage("change", LoadRightarm);
        objRighteye.SendMessage("change", LoadRighteye);
        objRightfoot.SendMessage("change", LoadRightfoot);
        objRightknee.SendMessage("change", LoadRightknee);
        objRightshoulder.SendMessage("change", LoadRightshoulder);
        objRightitem.SendMessage("change", LoadRightitem);
        objBackAccessorie.SendMessage("change", LoadBackAccessorie);
        objWall.SendMessage("change", LoadWall);
        objCenter.SendMessage("change", LoadCenter);

        // Each message name here needs a matching method on a component of DressUpCanvas. Only the
        // left-side arm, eye, foot and shoulder values are passed, under side-neutral names. Knee,
        // right-side and Center values are not passed.
        DressUpCanvas.SendMessage("LoadAccessorie", LoadAccessorie);
        DressUpCanvas.SendMessage("LoadAccessorie2", LoadAccessorie2);
        DressUpCanvas.SendMessage("LoadBackhair", LoadBackhair);
        DressUpCanvas.SendMessage("LoadBangs", LoadBangs);
        DressUpCanvas.SendMessage("LoadBangsline", LoadBangsline);
        DressUpCanvas.SendMessage("LoadBody", LoadBody);
        DressUpCanvas.SendMessage("LoadFace", LoadFace);
        DressUpCanvas.SendMessage("LoadArm", LoadLeftarm);
        DressUpCanvas.SendMessage("LoadEye", LoadLefteye);
        DressUpCanvas.SendMessage("LoadFoot", LoadLeftfoot);
        DressUpCanvas.SendMessage("LoadShoulder", LoadLeftshoulder);
        DressUpCanvas.SendMessage("LoadMouse", LoadMouse);
        DressUpCanvas.SendMessage("LoadNose", LoadNose);
        DressUpCanvas.SendMessage("LoadLeftitem", LoadLeftitem);
        DressUpCanvas.SendMessage("LoadRightitem", LoadRightitem);
        DressUpCanvas.SendMessage("LoadBackAccessorie", LoadBackAccessorie);
        DressUpCanvas.SendMessage("LoadWall", LoadWall);

        // Keeps the cover opaque for half a second after the swap, then fades it out over 0.25
        // seconds, so a full Load takes about one second.
        yield return new WaitForSeconds(0.5f);
        iTween.ValueTo(this.gameObject, iTween.Hash("from", 1f, "to", 0f, "time", 0.25f, "onupdate", "SetValue"));


    }
    /// <summary>
    /// iTween update callback that sets the cover to white with the given alpha, from 0 (fully
    /// transparent) to 1 (opaque).
    /// </summary>
    private void SetValue(float alpha)
    {
        LoadHideWall.color = new Color(1, 1, 1, alpha);
    }
}

/*
 * One icon in the background panel. It caches its child images and text, then shows either a
 * locked placeholder or its own icon with an optional selection highlight. Taps are passed on to
 * the panel's SelBgCellEvent.
 */
using UnityEngine;
using UnityEngine.UI;

public class BgSelcell : MonoBehaviour
{
    Image iconImg;
    Image wenhao;
    Text destext;
    Image selImg;
    public bool isSel = false;
    public bool isUnLock = false;

    public int iconId;



    public void InitInfo()
    {
        // Must run before UpdateCellState, which uses these references; the children are found by
        // the names wenhao, text and sel.
        this.iconImg = this.transform.GetComponent<Image>();
        this.wenhao = this.transform.Find("wenhao").GetComponent<Image>();
        this.destext = this.transform.Find("text").GetComponent<Text>();
        this.selImg = this.transform.Find("sel").GetComponent<Image>();
    }

    public void SetIsunLock(bool b)
    {
        this.isUnLock = b;
    }

    public void UpdateCellState()
    {
        if (!isUnLock)
        {
            // Id -1 asks for the shared locked image, and the selection highlight is never shown
            // on a locked icon.
            var icon = GlobaleData.GetBgIcon(-1);
            iconImg.sprite = icon;
            wenhao.gameObject.SetActive(true);
            destext.gameObject.SetActive(true);
            selImg.gameObject.SetActive(false);
        }
        else
        {
            var icon = GlobaleData.GetBgIcon(iconId);
            iconImg.sprite = icon;
            wenhao.gameObject.SetActive(false);
            destext.gameObject.SetActive(false);
            selImg.gameObject.SetActive(false);

            if (this.isSel)
            {
                selImg.gameObject.SetActive(true);
            }


        }

    }

    public void CellTouchEvent()
    {
        Game.Instance.BgHandelUI.SelBgCellEvent(this);
    }




    void Start()
    {

    }
    void Update()
    {

    }
}

/*
 * One button in the pass-selection list. Setting IsOpen enables or disables the button and
 * switches the label between the UI white and grey, setting PassId rewrites the label, and a click
 * asks Game.Instance to play that pass.
 */
using UnityEngine;
using UnityEngine.UI;

public class PassCell : MonoBehaviour 
{
    [SerializeField]
    private Button btn;
    [SerializeField]
    private Text text;
    public Game gameControl;

    private bool isOpen;
    public bool IsOpen
    {
        set
        {
            isOpen = value;
            btn.interactable = isOpen;

            if (isOpen)
            { 
                text.color = GlobaleData.GetUIColor(UIColor.wenziweixuanzhongbai); 
            }
            else
            { 
                text.color = Color.gray;
            }
        }
        get
        {
            return isOpen;
        }
    }

    private int passId;
    public int PassId
    {
        set
        {
            passId = value;
            text.text = passId.ToString();
        }
        get
        {
            return passId;
        }
    }

    public void cellTouchEvent()
    {
        // Uses the stored id, not the label text.
        Game.Instance.PlayPass(passId);
    }
}

/*
 * Help panel shown and hidden by toggling its own GameObject's active state; the close handler
 * just hides it.
 */
using UnityEngine;
using UnityEngine.UI;

public class HelpUI : MonoBehaviour, IUIManager
{
    public void Init()
    {

    }

    public void Show()
    {
        transform.gameObject.SetActive(true);
    }

    public void Hide()
    {
        transform.gameObject.SetActive(false);
    }

    public void CloseClick()
    {
        Hide();
    }
}

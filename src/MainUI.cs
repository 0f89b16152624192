using UnityEngine;

/// <summary>
/// Main menu panel; Begin hands control to Game.BeginGame.
/// </summary>
public class MainUI : MonoBehaviour, IUIManager
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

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

    public void Begin()
    {
        Game.Instance.BeginGame();
    }

}

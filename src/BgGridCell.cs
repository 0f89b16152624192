/*
 * Holds one board cell's position, type and selection flag, and recolours its Image whenever the
 * type or the flag changes. The colour comes from GlobaleData.GetColorByCellType using both
 * values, so setting Type and IsSelected in either order ends with the same colour. A child named
 * Text shows the step number given by the grid when labels are enabled.
 */
using UnityEngine;


using UnityEngine.UI;


public class BgGridCell : MonoBehaviour
{
    public int Row { get; set; }

    public int Col { get; set; }


    /// <summary>
    /// Cells that are never placed on a path keep Type_null.
    /// </summary>
    CellType _type = CellType.Type_null;

    bool _isSelected;

    public CellType Type
    {
        get
        {
            return _type;
        }
        set
        {

            this._type = value;
            this.UpdateType(this._type);
        }
    }
    void UpdateType(CellType type)
    {
        this.GetComponent<Image>().color = GlobaleData.GetColorByCellType(type, this.IsSelected);

    }

    public void SetContentSize(float w, float h)
    {
        Vector2 size = new Vector2(w, h);
        gameObject.GetComponent<RectTransform>().sizeDelta = size;
    }


    Text stepText;


    public Game gameControl;

    public void UpdateStep(int step)
    {
        if (stepText == null)
        {
            // Looked up by child name once, on first use.
            stepText = this.transform.Find("Text").GetComponent<Text>();
        }
        stepText.text = step.ToString();
        // Zero or negative steps, start cells and end cells hide the label, so the -1 given at
        // cell creation hides it.
        if (step <= 0 || this.Type == CellType.Type_start || this.Type == CellType.Type_end)
        {
            stepText.gameObject.SetActive(false);
        }
        else
        {
            stepText.gameObject.SetActive(true);
        }
    }



    public bool IsSelected
    {
        get
        {
            return _isSelected;
        }
        set
        {
            this._isSelected = value;
            this.UpdateType(this.Type);
        }
    }

    void Awake()
    {
        // Sets the field directly, without the recolour the property would trigger.
        _isSelected = false;
    }

    public void Reset()
    {
        this.IsSelected = false;
    }
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    /// <summary>
    /// Toggles selection only for types other than start, null and end.
    /// </summary>
    public void TouchCellEvent()
    {
        if (this.Type == CellType.Type_start)
        {
            return;
        }
        else if (this.Type == CellType.Type_null)
        {
            return;
        }
        else if (this.Type == CellType.Type_end)
        {
            return;
        }

        this.IsSelected = !this.IsSelected;

    }

    public bool IsFinish()
    {

        // Only an unselected Type_canUse cell keeps a pass from being won.
        if (this.Type == CellType.Type_canUse && !this.IsSelected)
        {
            return false;
        }

        return true;
    }
}

/*
 * Builds a square board of UI cells, generates each pass's path as a random chain of knight moves,
 * and turns single-finger taps into moves along that path. UpdateMapInfo rebuilds in a fixed
 * order: ResetGrid destroys the old cells, GenerateGridInfo sizes and places a new grid, and
 * RandomPassInfo marks the path and pushes the start cell. During play, touchCellList holds the
 * player's route with the start cell at index 0. Three marker images show the start, the end and
 * the current head of the route. dataKeySet records visited cells only while a path is being
 * generated, and it is emptied before play begins.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BgGrid : MonoBehaviour
{
    [SerializeField]
    BgGridCell cellPrefab;

    [SerializeField]
    Canvas canvas;

    /// <summary>
    /// Indexed [row, col] with row 0 at the top; a new array replaces it each time GenerateGridInfo
    /// runs.
    /// </summary>
    BgGridCell[,] bgGridCellArr;
    Vector2 curGridScreenStartPos = Vector2.zero;
    /// <summary>
    /// Top-left corner of the grid in this object's local space; each cell's offset from GetCellPos
    /// is added to it.
    /// </summary>
    Vector2 curGridLocalStartPos = Vector2.zero;
    /// <summary>
    /// Side of one square cell, in local units that equal screen pixels once GenerateGridInfo has
    /// undone the canvas scale.
    /// </summary>
    float curcellSize = 1;

    /// <summary>
    /// Row and column counts are always set equal (8, or 10 from pass 100 on), so several methods
    /// use gridCellRow for both axes.
    /// </summary>
    int gridCellRow = 1;
    int gridCellCol = 1;


    /// <summary>
    /// The player's route in tap order: index 0 is the start cell pushed by PushStartCell, and the
    /// last entry is where the next knight move must begin.
    /// </summary>
    List<BgGridCell> touchCellList = new List<BgGridCell>();


    [SerializeField]
    Image signImg;

    [SerializeField]
    Image startImg;

    [SerializeField]
    Image endImg;

    /// <summary>
    /// Keys (row * gridCellRow + col) of cells already on the path being generated; GetCanMoveList
    /// skips them so the path never revisits a cell.
    /// </summary>
    HashSet<int> dataKeySet = new HashSet<int>();


    public void Init()
    {
        // Creates the first grid; ResetGrid reads bgGridCellArr's dimensions, so a grid must exist
        // before UpdateMapInfo runs.
        GenerateGridInfo(1);
    }

    void UpdateSignSize(float size)
    {
        // Markers are 90% of a cell, e.g. 127.5 px cells give 114.75 px markers, which leaves a
        // margin inside the cell.
        Vector2 signSize = new Vector2(size, size) * 0.9f;
        signImg.gameObject.GetComponent<RectTransform>().sizeDelta = signSize;
        startImg.gameObject.GetComponent<RectTransform>().sizeDelta = signSize;
        endImg.gameObject.GetComponent<RectTransform>().sizeDelta = signSize;
    }

    void UpdateStartPosInfo(BgGridCell cell)
    {
        RectTransform cellRect = cell.GetComponent<RectTransform>();
        RectTransform startRect = startImg.GetComponent<RectTransform>();
        // Offsets half a cell right and down from the cell's anchored position; SetAsLastSibling
        // moves the marker to the end of its sibling order so UI rendering draws it after its
        // siblings.
        startRect.anchoredPosition = cellRect.anchoredPosition + new Vector2(curcellSize * 0.5f, curcellSize * -0.5f);
        startImg.transform.SetAsLastSibling();
    }

    void UpdateEndPosInfo(BgGridCell cell)
    {
        RectTransform cellRect = cell.GetComponent<RectTransform>();
        RectTransform endRect = endImg.GetComponent<RectTransform>();
        // Uses the same placement and draw order as the start marker.
        endRect.anchoredPosition = cellRect.anchoredPosition + new Vector2(curcellSize * 0.5f, curcellSize * -0.5f);
        endImg.transform.SetAsLastSibling();
    }

    void UpdateSignPosInfo(BgGridCell cell)
    {
        // A null cell or the start cell hides the marker, so it appears only once the route has
        // moved past the start.
        if (cell && cell.Type != CellType.Type_start)
        {
            RectTransform cellRect = cell.GetComponent<RectTransform>();
            RectTransform signRect = signImg.GetComponent<RectTransform>();
            signRect.anchoredPosition = cellRect.anchoredPosition + new Vector2(curcellSize * 0.5f, curcellSize * -0.5f);
            signImg.transform.SetAsLastSibling();
            signImg.gameObject.SetActive(true);
        }
        else
        {
            signImg.gameObject.SetActive(false);
        }
    }

    void GenerateGridInfo(int passId)
    {

        float scaleRate = canvas.transform.localScale.x;


        // Only the canvas x scale is read and it is used for both axes; these top and bottom
        // bands, in screen pixels, are kept free of the grid.
        float topHeight = 400 * scaleRate;
        float bottomHeight = 250 * scaleRate;

        gridCellRow = 8;
        gridCellCol = 8;
        // Passes from 100 upward use a 10x10 board, and lower passes use 8x8.
        if (100 <= passId)
        {
            gridCellRow = 10;
            gridCellCol = 10;
        }



        int row = this.gridCellRow;
        // col also takes the row count, and the two are equal here.
        int col = this.gridCellRow;

        int w = Screen.width;
        int h = Screen.height;
        int a_space = 30;
        // The grid gets the screen width minus a 30 px margin on each side, or the height left
        // between the bands if that is smaller.
        float gridTotalSize = w - 2 * a_space;

        gridTotalSize = Mathf.Min(gridTotalSize, h - (topHeight + bottomHeight));

        // Example: a 1080x1920 screen at scale 1 gives min(1020, 1270) = 1020, so each of 8 cells
        // is 127.5 px, with startX = -510 and startY = 510, which centres the grid on the local
        // origin.
        float cellSize = (gridTotalSize / row);

        float rowSize = cellSize * row;
        float colSize = cellSize * col;
        float startX = -rowSize * 0.5f;
        float startY = colSize * 0.5f;

        this.curcellSize = cellSize;

        this.UpdateSignSize(this.curcellSize);



        curGridLocalStartPos = new Vector2(startX, startY);

        // Screen-space top-left corner (origin bottom-left, y up), used by HandleTouch for hit
        // testing.
        curGridScreenStartPos = new Vector2(w * 0.5f + startX, h * 0.5f + startY);


        // Undoes the canvas scale so one local unit is one screen pixel, which matches the pixel
        // sizes computed above and the screen-space hit test in HandleTouch.
        this.transform.localScale = new Vector3(1 / scaleRate, 1 / scaleRate, 1);

        CreateGrid(row, col, cellSize);
    }

    /// <summary>
    /// Maps a flat key back to a cell and runs the same move handling as a screen tap; e.g. key 19
    /// on an 8-wide grid is row 2, col 3.
    /// </summary>
    public void TouchBgGridCell(int key)
    {
        this.GetRowColByKey(out int row, out int col, key, this.gridCellRow);

        HandleTouchByRowCol(row, col);
    }

    /// <summary>
    /// Row-major flat index: row 2, col 3 with maxRow 8 gives 19. GetRowColByKey reverses it for
    /// keys from 0 to maxRow*maxRow-1.
    /// </summary>
    int GetKeyByRowCol(int row, int col, int maxRow)
    {
        int key = row * maxRow + col;
        return key;
    }

    void GetRowColByKey(out int row, out int col, int key, int maxRow)
    {
        row = key / maxRow;
        col = key % maxRow;
    }

    void CreateGrid(int row, int col, float gridSize)
    {
        // Cells are created row by row, left to right, each one placed from the same top-left
        // origin.
        this.bgGridCellArr = new BgGridCell[row, col];
        for (int rowIndex = 0; rowIndex < row; rowIndex++)
        {

            for (int colIndex = 0; colIndex < col; colIndex++)
            {
                BgGridCell cell = this.CreateGridCell(rowIndex, colIndex, gridSize, this.curGridLocalStartPos);
                this.bgGridCellArr[rowIndex, colIndex] = cell;

            }
        }
    }

    BgGridCell CreateGridCell(int row, int col, float gridSize, Vector2 pos0)
    {
        // Parented under this object, whose local space curGridLocalStartPos is measured in.
        BgGridCell cell = Instantiate(cellPrefab, transform);
        cell.Row = row;
        cell.Col = col;
        cell.SetContentSize(gridSize, gridSize);
        cell.IsSelected = false;
        // Step -1 hides the step label until RandomPassInfo numbers the path cells.
        cell.UpdateStep(-1);

        RectTransform cellRect = cell.GetComponent<RectTransform>();

        Vector2 pos = pos0 + GetCellPos(row, col);

        cellRect.anchoredPosition = pos;

        return cell;
    }

    /// <summary>
    /// Columns step right and rows step down; e.g. row 1, col 2 with 127.5 px cells is (255,
    /// -127.5) from the top-left corner.
    /// </summary>
    Vector2 GetCellPos(int row, int col)
    {
        Vector2 result = new Vector2(0, 0);
        result.x = col * this.curcellSize;
        result.y = -row * curcellSize;
        return result;
    }

    /// <summary>
    /// Public entry with the same effect as UpdateMapInfo.
    /// </summary>
    public void ResetPlayArr(int passid, bool isShow)
    {
        this.UpdateMapInfo(passid, isShow);
    }










    /// <summary>
    /// Clears path data and destroys all cells; GenerateGridInfo must run next to rebuild the array
    /// before any cell is read.
    /// </summary>
    public void ResetGrid()
    {
        // The route is emptied too, because the cells it refers to are destroyed below.
        dataKeySet.Clear();


        touchCellList.Clear();

        int row = this.bgGridCellArr.GetLength(0);
        int col = this.bgGridCellArr.GetLength(1);

        for (int rowIndex = 0; rowIndex < row; rowIndex++)
        {
            for (int colIndex = 0; colIndex < col; colIndex++)
            {
                BgGridCell cell = this.bgGridCellArr[rowIndex, colIndex];
                if (cell)
                {
                    // Unity destroys the objects at the end of the frame, but the array slots are
                    // nulled at once.
                    Destroy(cell.gameObject);
                    this.bgGridCellArr[rowIndex, colIndex] = null;
                }
            }
        }
    }

    void AddHashSet(int row, int col)
    {
        // Uses the same row-major key as GetKeyByRowCol, with gridCellRow as the width; adding a
        // key that is already present leaves the set unchanged.
        int key = GetHashSetKey(row, col);
        this.dataKeySet.Add(key);
    }


    bool IsHaveHashSet(int row, int col)
    {
        int key = GetHashSetKey(row, col);
        return dataKeySet.Contains(key);
    }

    int GetHashSetKey(int row, int col)
    {
        int key = (row * this.gridCellRow + col);
        return key;
    }

    public void UpdateMapInfo(int passId, bool isShowStep)
    {
        this.ResetGrid();
        this.GenerateGridInfo(passId);
        this.RandomPassInfo(passId, isShowStep);

    }


    /// <summary>
    /// Every path cell passes through here, so the list and dataKeySet stay in step during
    /// generation.
    /// </summary>
    void AddToStepList(ConfigInfo info, List<ConfigInfo> vlist)
    {
        vlist.Add(info);
        this.AddHashSet(info.row, info.col);
    }

    /// <summary>
    /// Returns the in-bounds knight-move targets of info's cell that are not in dataKeySet, each
    /// tagged Type_canUse. During play the set is empty, so only the board bounds limit the result.
    /// </summary>
    void GetCanMoveList(ConfigInfo info, out List<ConfigInfo> canMoveList)
    {
        canMoveList = new List<ConfigInfo>();
        this.GetCanUsePos(this.gridCellRow, info.row, info.col, out List<Vector2Int> posList);
        for (int index = 0; index < posList.Count; index++)
        {
            Vector2Int pos = posList[index];

            if (IsHaveHashSet(pos.y, pos.x))
            {
                continue;
            }
            // Vector2Int carries (col, row), so y is the row and x is the column.
            ConfigInfo _info = new ConfigInfo(pos.y, pos.x, CellType.Type_canUse);
            canMoveList.Add(_info);
        }
    }

    void GetCanUsePos(int max, int r, int c, out List<Vector2Int> posList)
    {
        posList = new List<Vector2Int>();
        // The eight knight moves: two steps along one axis and one step along the other.
        Vector2Int[] arr = new Vector2Int[]
         {
            new  Vector2Int(c-2,r-1),
            new  Vector2Int(c-1,r-2),
            new  Vector2Int(c+1,r-2),
            new  Vector2Int(c+2,r-1),
            new  Vector2Int(c-2,r+1),
            new  Vector2Int(c-1,r+2),
            new  Vector2Int(c+1,r+2),
            new  Vector2Int(c+2,r+1),
         };

        for (int index = 0; index < arr.Length; index++)
        {
            Vector2Int pos = arr[index];

            // Both axes are checked against the same size because the board is square; e.g. from
            // row 0, col 0 only (row 2, col 1) and (row 1, col 2) remain.
            if (0 <= pos.x && pos.x < max && 0 <= pos.y && pos.y < max)
            {
                posList.Add(pos);
            }
        }
    }

    /// <summary>
    /// Number of knight moves to try when generating a pass, so the path has at most this many
    /// cells after the start. Passes 1 to 5 get passId + 1 (pass 3 tries 4 moves), and later bands
    /// grow in fixed steps.
    /// </summary>
    int GetPassStep(int passId)
    {
        int step = 2;
        if (passId <= 5)
        {
            step = passId + 1;
        }
        else if (passId <= 10)
        {
            step = 7;
        }
        else if (passId <= 15)
        {
            step = 9;
        }
        else if (passId <= 25)
        {
            step = 11;
        }
        else if (passId <= 35)
        {
            step = 13;
        }
        else if (passId <= 50)
        {
            step = 15;
        }
        else if (passId <= 60)
        {
            step = 17;
        }
        else if (passId <= 70)
        {
            step = 20;
        }
        else if (passId <= 80)
        {
            step = 24;
        }
        else if (passId <= 90)
        {
            step = 26;
        }
        else if (passId <= 100)
        {
            step = 28;
        }
        else if (passId <= 110)
        {
            step = 30;
        }
        else
        {
            // Beyond pass 110 a random bonus from the seeded generator is added; pass 150 calls
            // Range(7, 10), which gives 42 to 44 moves.
            step = 35 + UnityEngine.Random.Range(passId / 20, passId / 15);
        }
        return step;
    }

    public void RandomPassInfo(int passId, bool isShowStep)
    {
        // The seed depends only on passId (pass 1 gives 104), so a pass regenerates the same
        // start, path and step count every time it is built.
        int seed = passId * passId + 3 * passId + 100;

        UnityEngine.Random.InitState(seed);

        int row = this.gridCellRow;
        int col = this.gridCellCol;

        CellType cellType = CellType.Type_start;
        List<ConfigInfo> vList = new List<ConfigInfo>();
        // The start can be any cell on the board.
        int r = UnityEngine.Random.Range(0, row);
        int c = UnityEngine.Random.Range(0, col);
        ConfigInfo info = new ConfigInfo(r, c, cellType);

        AddToStepList(info, vList);

        int passStep = this.GetPassStep(passId);
        // Each step extends from the current last cell to a random unvisited knight target; the
        // walk stops early when no unvisited target is left.
        for (int index = 0; index < passStep; index++)
        {
            ConfigInfo lastInfo = vList[vList.Count - 1];
            this.GetCanMoveList(lastInfo, out List<ConfigInfo> canMoveList);
            if (0 < canMoveList.Count)
            {
                int size = canMoveList.Count;
                int randIndex = UnityEngine.Random.Range(0, size);
                ConfigInfo _info = canMoveList[randIndex];
                AddToStepList(_info, vList);
            }
            else
            {
                break;
            }
        }

        // With two cells or fewer, no end cell is marked and only an error is logged.
        if (vList.Count <= 2)
        {
            Debug.Log($"error pass = {passId}");
        }
        else
        {
            ConfigInfo lastInfo = vList[vList.Count - 1];
            // ConfigInfo is a struct, so lastInfo is a copy; it is removed and re-added so the
            // Type_end change is stored in the list. Its key is already in dataKeySet, so the set
            // does not change.
            vList.RemoveAt(vList.Count - 1);
            lastInfo.cellType = CellType.Type_end;
            this.AddToStepList(lastInfo, vList);

            BgGridCell cell = this.bgGridCellArr[lastInfo.row, lastInfo.col];
            UpdateEndPosInfo(cell);



            Debug.Log($"finish pass = {passId}");

        }




        // After this clear, GetIsCanMoveToCell judges moves by board bounds alone; taps on cells
        // off the path are still ignored because those cells keep Type_null.
        this.dataKeySet.Clear();

        int step = 0;
        foreach (ConfigInfo item in vList)
        {
            BgGridCell cell = this.bgGridCellArr[item.row, item.col];
            // Type is set before UpdateStep because UpdateStep hides the label on start and end
            // cells; the start's step 0 is hidden as well.
            cell.Type = item.cellType;
            if (isShowStep)
            {
                cell.UpdateStep(step);
            }
            step++;

        }

        // r and c still hold the start chosen above, and pushing that cell puts it at index 0 of
        // touchCellList for play.
        BgGridCell startCell = this.bgGridCellArr[r, c];
        this.PushStartCell(startCell);

    }



    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Reacts only to one finger, only in the play state and only while the background panel is
        // closed. It acts when the touch ends, so each tap is handled once.
        int touchCount = Input.touchCount;
        if (touchCount == 1 && Game.Instance.GameState == GameState.GameState_playUI)
        {
            if (!Game.Instance.BgHandelUI.IsShow())
            {
                Touch touch = Input.GetTouch(0);
                if (touch.phase == TouchPhase.Ended)
                {
                    this.HandleTouch(touch.position);
                }

            }

        }
    }

    /// <summary>
    /// Makes this cell the route's first entry; the sign marker is hidden because the head is still
    /// on the start.
    /// </summary>
    public void PushStartCell(BgGridCell cell)
    {
        this.PushCell(cell);
        this.UpdateStartPosInfo(cell);
        this.UpdateSignPosInfo(null);
    }

    /// <summary>
    /// Appends to the route and moves the sign marker onto the new head.
    /// </summary>
    public void PushCell(BgGridCell cell)
    {
        this.touchCellList.Add(cell);
        UpdateSignPosInfo(cell);
    }

    public void RemoveCell(BgGridCell cell)

    {
        // The start cell at index 0 is never removed, so with one entry nothing happens. The last
        // entry is removed whichever cell is passed, and the sign moves back to the new head,
        // hiding if that is the start.
        if (2 <= this.touchCellList.Count)
        {
            cell.IsSelected = false;
            touchCellList.RemoveAt(this.touchCellList.Count - 1);
            BgGridCell lastCell = touchCellList[this.touchCellList.Count - 1];
            UpdateSignPosInfo(lastCell);
        }
    }


    void CellClickSound()
    {
        MusicManager.Instance.PlayMusic(SoundType.SoundType_cell);
    }

    /// <summary>
    /// True when toCell is a knight move from fromCell inside the board; GetCanMoveList does not
    /// read the Type_null in the probe.
    /// </summary>
    public bool GetIsCanMoveToCell(BgGridCell fromCell, BgGridCell toCell)
    {

        this.GetCanMoveList(new ConfigInfo(fromCell.Row, fromCell.Col, CellType.Type_null), out List<ConfigInfo> list);

        for (int index = 0; index < list.Count; index++)
        {
            ConfigInfo info = list[index];
            if (info.row == toCell.Row && info.col == toCell.Col)
            {
                return true;
            }
        }
        return false;
    }


    /// <summary>
    /// An empty route makes taps do nothing. Taps on the start are ignored, a tap on the route's
    /// head undoes it, an unselected path cell a knight move away is added, and the end cell wins
    /// only when every path cell is selected.
    /// </summary>
    void HandleTouchByRowCol(int row, int col)
    {
        int size = touchCellList.Count;
        if (0 < size)
        {
            BgGridCell cell_temp = this.bgGridCellArr[row, col];
            BgGridCell cell_last = touchCellList[size - 1];

            if (cell_temp.Type == CellType.Type_start)
            {
                return;
            }
            else if (cell_temp.Type == CellType.Type_canUse)
            {
                // Tapping the current head undoes it; selected cells further back cannot be
                // removed directly.
                if (cell_temp == cell_last)
                {
                    this.CellClickSound();
                    RemoveCell(cell_temp);
                    return;
                }
                else
                {

                    if (!cell_temp.IsSelected)
                    {
                        if (this.GetIsCanMoveToCell(cell_last, cell_temp))
                        {
                            cell_temp.IsSelected = true;
                            PushCell(cell_temp);
                            this.CellClickSound();
                        }

                        return;
                    }

                }
            }
            else if (cell_temp.Type == CellType.Type_end)
            {
                // Winning needs a legal knight move from the head and a true IsWin, so every path
                // cell must be selected first; the order of visits does not have to match the
                // generated path.
                if (this.GetIsCanMoveToCell(cell_last, cell_temp) && this.IsWin())
                {
                    this.CellClickSound();
                    Game.Instance.WinEvent();
                }
            }
        }

    }

    void HandleTouch(Vector2 touchPos)
    {
        // Grid side in screen pixels; the row count serves for both axes because the board is
        // square.
        float realSize = this.gridCellRow * curcellSize;


        float startX = curGridScreenStartPos.x;

        float endX = startX + realSize;

        float touchX = touchPos.x;
        float touchY = touchPos.y;

        float startY = curGridScreenStartPos.y;
        float endY = startY - realSize;
        // Screen y grows upward, so the top-left corner gives the top edge and endY is the bottom
        // edge.
        if (startX <= touchX && touchX <= endX && endY <= touchY && touchY <= startY)
        {
            Vector2 offsetPos = touchPos - new Vector2(startX, endY);
            // Min puts a touch exactly on the right or top edge, which would give index n, into
            // the last cell; rowV counts from the bottom and is flipped to a top-based row.
            // Example with 127.5 px cells and corner (30, 1470): touch (100, 1400) gives offset
            // (70, 950), so col 0, rowV 7 and row 0.
            int col = Mathf.Min((int)(offsetPos.x / curcellSize), gridCellRow - 1);
            int rowV = Mathf.Min((int)(offsetPos.y / curcellSize), gridCellRow - 1);
            int row = gridCellRow - rowV - 1;

            HandleTouchByRowCol(row, col);

        }



    }

    // Update is called once per frame
    void LateUpdate()
    {

    }
    // 判断此处是否可以移动
    bool IsCanUseCell(int row, int col)
    {

        return false;
    }

    /// <summary>
    /// A pass is won when no Type_canUse cell is left unselected; cells of any other type always
    /// count as finished.
    /// </summary>
    bool IsWin()
    {
        int row = this.bgGridCellArr.GetLength(0);
        int col = this.bgGridCellArr.GetLength(1);

        for (int rowIndex = 0; rowIndex < row; rowIndex++)
        {
            for (int colIndex = 0; colIndex < col; colIndex++)
            {
                BgGridCell cell = this.bgGridCellArr[rowIndex, colIndex];
                if (!cell.IsFinish())
                {
                    return false;
                }
            }
        }
        return true;
    }


    /// <summary>
    /// Value type: a copy read from a list must be written back to change the stored entry.
    /// </summary>
    public struct ConfigInfo
    {
        public int row;
        public int col;
        public CellType cellType;

        public ConfigInfo(int _row, int _col, CellType type)
        {
            row = _row;
            col = _col;
            cellType = type;
        }
    }
}

/*
 * Builds the game's scene in code when Host.LoadGame runs the [RuntimeInitializeOnLoadMethod]
 * method. Templates go under an inactive Prefabs root, and everything else goes under a Canvas
 * that stays inactive until every object is made and every field is written, so no Awake sees an
 * unset field. Create and CreateScreen add components to a new child object. CreateButton adds a
 * Button whose onClick calls a handler, and Serialize writes a field by name through reflection.
 * Commands later reaches these handlers by clicking the buttons by name.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The game's scene, built in code when the game loads: the objects under a Canvas, their
/// serialized fields set as Unity's serializer sets them, and each button bound to its handler.
/// </summary>
public static class GameScene
{
    [RuntimeInitializeOnLoadMethod]
    static void LoadScene()
    {
        // Prefabs hang under an inactive root, kept out of play as prefab assets are.
        var prefabs = new GameObject("Prefabs");
        // Host wakes and runs only behaviours that are active in the hierarchy, so scripts on the
        // templates never run here. A clone keeps its own activeSelf of true, so under an active
        // parent its scripts do run.
        prefabs.SetActive(false);
        // The canvas is activated last, so every field is set before the first Awake.
        var canvas = Create<Canvas>("Canvas", null);
        canvas.gameObject.SetActive(false);
        var root = canvas.transform;

        // Made before Game, so its Start makes the ad slots before Game.Start uses them.
        var adsManager = Create<AdsManager>("AdsManager", root);
        adsManager.information = Create<Text>("information", adsManager.transform);
        Create<MusicManager>("MusicManager", root);
        Create<LineRenderer>("DrawLine", root).gameObject.AddComponent<DrawLine>();
        // Host starts behaviours in creation order, so Game's Start comes after AdsManager,
        // MusicManager and DrawLine and before the Start of any screen script made below.
        var game = Create<Game>("Game", root);

        var mainUI = CreateScreen<MainUI>("MainUI", root);
        CreateButton("Begin", mainUI.transform, mainUI.Begin);

        var selPassUI = CreateScreen<SelPassUI>("SelPassUI", root);
        var scrollRect = Create<ScrollRect>("ScrollRect", selPassUI.transform);
        // The host gives every GameObject a RectTransform, so GetComponent finds one on this plain
        // object.
        scrollRect.content = CreateObject("Content", scrollRect.transform).GetComponent<RectTransform>();
        // The template's button calls this template's cellTouchEvent; Instantiate re-points copied
        // button handlers at each copy.
        var passCell = Create<Image>("PassCell", prefabs.transform).gameObject.AddComponent<PassCell>();
        Serialize(passCell, "btn", CreateButton(passCell, passCell.cellTouchEvent));
        Serialize(passCell, "text", Create<Text>("text", passCell.transform));
        Serialize(selPassUI, "scrollRect", scrollRect);
        Serialize(selPassUI, "passCellPrefab", passCell);
        CreateButton("Back", selPassUI.transform, selPassUI.BackClick);

        var playUI = CreateScreen<PlayUI>("PlayUI", root);
        var bgGrid = Create<BgGrid>("BgGrid", playUI.transform);
        var gridCell = Create<Image>("BgGridCell", prefabs.transform).gameObject.AddComponent<BgGridCell>();
        Create<Text>("Text", gridCell.transform);
        Serialize(bgGrid, "cellPrefab", gridCell);
        Serialize(bgGrid, "canvas", canvas);
        Serialize(bgGrid, "signImg", Create<Image>("signImg", bgGrid.transform));
        Serialize(bgGrid, "startImg", Create<Image>("startImg", bgGrid.transform));
        Serialize(bgGrid, "endImg", Create<Image>("endImg", bgGrid.transform));
        Serialize(playUI, "bgGrid", bgGrid);
        Serialize(playUI, "passIdText", Create<Text>("passIdText", playUI.transform));
        var hint = Create<Text>("xiaoteishiText", playUI.transform);
        hint.text = "马走日：从绿色起点跳过每个格子，到红色终点";
        Serialize(playUI, "xiaoteishiText", hint);
        // PlayUI's own startImg and endImg are separate objects from bgGrid's children of the same
        // names.
        Serialize(playUI, "startImg", Create<Image>("startImg", playUI.transform));
        Serialize(playUI, "endImg", Create<Image>("endImg", playUI.transform));
        Serialize(playUI, "soundbtn", CreateButton("soundbtn", playUI.transform, playUI.SoundEvent));
        // Several screens have a Back button, so click Back N tells them apart by hierarchy order
        // among the active ones.
        CreateButton("Back", playUI.transform, playUI.BackClick);
        CreateButton("Reset", playUI.transform, playUI.ResetClick);
        CreateButton("Help", playUI.transform, playUI.HelpClick);
        // These buttons sit on PlayUI, so they show and hide with it, while their handlers and
        // fields belong to Game.
        Serialize(game, "rewardBtn", CreateButton("rewardBtn", playUI.transform, game.RewardEvent));
        Serialize(game, "selBgCellbtn", CreateButton("selBgCellbtn", playUI.transform, game.OpenSelbgIconUI));

        var resultUI = CreateScreen<ResultUI>("ResultUI", root);
        Serialize(resultUI, "nextBtn", CreateButton("nextBtn", resultUI.transform, resultUI.NextClick));
        Serialize(resultUI, "tips", Create<Text>("tips", resultUI.transform));
        CreateButton("Back", resultUI.transform, resultUI.BackClick);
        CreateButton("Refresh", resultUI.transform, resultUI.RefreshClick);
        CreateButton("Score", resultUI.transform, resultUI.OnScoreEvent);
        // Ads and Refuse hang under this panel, so deactivating the externObj GameObject hides
        // both of them.
        var externObj = Create<Image>("externObj", resultUI.transform).gameObject;
        CreateButton("Ads", externObj.transform, resultUI.OnAdsEvent);
        CreateButton("Refuse", externObj.transform, resultUI.OnRefuseEvent);
        Serialize(resultUI, "externObj", externObj);

        var helpUI = CreateScreen<HelpUI>("HelpUI", root);
        CreateButton("Close", helpUI.transform, helpUI.CloseClick);

        var bgHandleUI = CreateScreen<BgHandleUI>("BgHandleUI", root);
        var bgCellRoot = CreateObject("bgCellRoot", bgHandleUI.transform);
        var icon = Create<Image>("BgSelcell", prefabs.transform).gameObject.AddComponent<BgSelcell>();
        CreateButton(icon, icon.CellTouchEvent);
        Create<Image>("wenhao", icon.transform);
        Create<Text>("text", icon.transform);
        Create<Image>("sel", icon.transform);
        Serialize(bgHandleUI, "iconPrefab", icon);
        Serialize(bgHandleUI, "bgCellRoot", bgCellRoot);
        CreateButton("Close", bgHandleUI.transform, bgHandleUI.CloseClick);

        Serialize(game, "mainUI", mainUI);
        Serialize(game, "playUI", playUI);
        Serialize(game, "selPassUI", selPassUI);
        Serialize(game, "resultUI", resultUI);
        Serialize(game, "helpUI", helpUI);
        // Serialize matches names exactly, so this must match Game's field as it is spelled there.
        Serialize(game, "bgHandelUI", bgHandleUI);

        // Activation runs Awake on every behaviour under the Canvas in creation order; Start waits
        // for the host's first frame.
        canvas.gameObject.SetActive(true);
    }

    static GameObject CreateObject(string name, Transform parent)
    {
        var obj = new GameObject(name);
        // SetParent moves the object out of the roots list where its constructor put it; with a
        // null parent it stays a root, moved to the end.
        obj.transform.SetParent(parent);
        return obj;
    }

    static T Create<T>(string name, Transform parent) where T : Component, new()
    {
        return CreateObject(name, parent).AddComponent<T>();
    }

    /// <summary>
    /// A screen is a panel Image with its script.
    /// </summary>
    static T CreateScreen<T>(string name, Transform parent) where T : Component, new()
    {
        return Create<Image>(name, parent).gameObject.AddComponent<T>();
    }

    static Button CreateButton(string name, Transform parent, UnityAction handler)
    {
        return CreateButton(Create<Image>(name, parent), handler);
    }

    /// <summary>
    /// Makes an object with an Image a button.
    /// </summary>
    static Button CreateButton(Component target, UnityAction handler)
    {
        var button = target.gameObject.AddComponent<Button>();
        button.onClick.AddListener(handler);
        return button;
    }

    /// <summary>
    /// Sets a serialized field, private ones too, as Unity's serializer does.
    /// </summary>
    static void Serialize(object target, string field, object value)
    {
        // Without DeclaredOnly the lookup also finds public inherited fields, but not private
        // fields of a base class. A missing name makes GetField return null, and the SetValue call
        // then throws a NullReferenceException.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }
}

/*
 * Builds the game's object tree in code and drives it from text commands. Build destroys every
 * object, adds GameBaseMgr and the play-screen scripts to an inactive root, and fills each empty
 * public GameObject or Component field with a new child named after that field, so Find and show
 * can reach it by name. Activating the root runs Awake, and one frame then runs Start. Do turns
 * each command into Input values, a UI event or a message, then runs a frame, using the static
 * dialog fields as direct handles.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Unity's part and no more: builds the game's scene in code, as Unity loads it from the scene
/// file, runs frames and passes the host's input, one line at a time.
/// </summary>
public static class Session
{
    public const float FrameTime = 1.0f / 30.0f;

    public static UIResultDlg resultDlg;
    public static UIResultItemPopupDlg itemPopup;
    public static UIMiniMapDlg miniMap;
    public static UIScreenTouch screenTouch;

    //----------------------------------------------------------------
    // Loads the scene and runs its first frame. Each object is made inactive, its components added and every field that a script reads given
    // its own object named after the field; then the root is activated.
    public static GameBaseMgr Build()
    {
        // Destroys every object from an earlier Build and clears mouse input. XcSingleton objects
        // such as GameInfoMgr are not touched, so save data and run values carry over.
        Host.Clear();

        GameObject _root = new GameObject("GameBaseMgr");
        // Kept inactive while the tree is built, so no Awake runs on half-filled fields;
        // AddComponent wakes a behaviour at once only when its object is active in the hierarchy.
        _root.SetActive(false);

        GameBaseMgr _base = Add<GameBaseMgr>(_root);
        Add<UIShowMoney>(Child("showMoney", _root.transform));

        Transform _play = _base.playParent.transform;
        Add<UIPlayShowMoney>(Child("playShowMoney", _play));
        screenTouch = Add<UIScreenTouch>(Child("screenTouch", _play));
        miniMap = Add<UIMiniMapDlg>(Child("miniMap", _play));
        resultDlg = Add<UIResultDlg>(Child("resultDlg", _play));
        itemPopup = Add<UIResultItemPopupDlg>(Child("itemPopup", _play));
        // Deactivated before the root wakes, so their Awake waits until they are first opened.
        resultDlg.gameObject.SetActive(false);
        itemPopup.gameObject.SetActive(false);

        _root.SetActive(true);
        // In this frame GameBaseMgr starts first, because it was made first. Its SetState(main)
        // deactivates playParent, so the running check skips the scripts under it and they do not
        // start yet.
        Host.Frame(FrameTime);
        return _base;
    }

    static GameObject Child(string _name, Transform _parent)
    {
        GameObject _obj = new GameObject(_name);
        _obj.transform.parent = _parent;
        return _obj;
    }

    static T Add<T>(GameObject _obj) where T : Component
    {
        return (T)Add(typeof(T), _obj);
    }

    /// <summary>
    /// Returns what a field of type _type should hold on _obj: the object itself for GameObject,
    /// its transform for Transform, and otherwise a newly added component whose own empty fields
    /// are filled the same way, one child per field.
    /// </summary>
    static object Add(Type _type, GameObject _obj)
    {
        if (typeof(GameObject) == _type)
            return _obj;
        if (typeof(Transform) == _type)
            return _obj.transform;

        Component _com = _obj.AddComponent(_type);

        foreach (FieldInfo _field in _type.GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // An array field gets one element of its element type; for example, a Text[] field
            // named labels gets a one-item array holding the Text on a child called labels.
            Type _fieldType = _field.FieldType.IsArray ? _field.FieldType.GetElementType() : _field.FieldType;

            if (null != _field.GetValue(_com) || (typeof(GameObject) != _fieldType && false == typeof(Component).IsAssignableFrom(_fieldType)))
                continue;

            object _value = Add(_fieldType, Child(_field.Name, _obj.transform));

            if (_field.FieldType.IsArray)
            {
                Array _array = Array.CreateInstance(_fieldType, 1);
                _array.SetValue(_value, 0);
                _value = _array;
            }
            _field.SetValue(_com, _value);
        }
        return _com;
    }

    //----------------------------------------------------------------
    // The active objects under the root, in the hierarchy's order.
    static IEnumerable<GameObject> Active(Transform _transform)
    {
        if (false == _transform.gameObject.activeSelf)
            yield break;

        yield return _transform.gameObject;

        for (int i = 0; i < _transform.childCount; ++i)
        {
            foreach (GameObject _obj in Active(_transform.GetChild(i)))
                yield return _obj;
        }
    }

    /// <summary>
    /// Returns the first active object with that name in depth-first order, from the root down.
    /// Inactive objects and objects outside the root's tree are not found, and a name that repeats
    /// resolves to the earlier one.
    /// </summary>
    public static GameObject Find(string _name)
    {
        foreach (GameObject _obj in Active(GameBaseMgr.Instance.transform))
        {
            if (_name == _obj.name)
                return _obj;
        }
        return null;
    }

    static string PathOf(Transform _transform)
    {
        // Paths start below the root: a child of the root gives its own name, and each deeper
        // level adds to its parent's path, as in playParent/resultDlg.
        return null == _transform.parent.parent ? _transform.name : PathOf(_transform.parent) + "/" + _transform.name;
    }

    //----------------------------------------------------------------
    // One line of host input; each but wait and show takes one frame.
    public static void Do(string _line)
    {
        string[] _words = _line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string _arg = 1 < _words.Length ? _words[1] : "";
        GameObject _obj = Find(_arg);

        switch (0 < _words.Length ? _words[0] : "")
        {
            case "":
                return;
            case "wait":
                // Seconds become rounded frames: wait 1 runs 30 frames, wait 0.1 runs 3, and zero
                // or less runs none. The number is parsed with the invariant culture, so it takes
                // a dot as the decimal point.
                for (int i = (int)Math.Round(float.Parse(_arg, CultureInfo.InvariantCulture) / FrameTime); 0 < i; --i)
                    Host.Frame(FrameTime);
                return;
            case "show":
                foreach (GameObject _shown in Active(GameBaseMgr.Instance.transform))
                {
                    if (null != _shown.GetComponent<Text>())
                        Console.WriteLine("  " + PathOf(_shown.transform) + " = " + _shown.GetComponent<Text>().text);
                    else if (null != _shown.GetComponent<Button>())
                        Console.WriteLine("  " + PathOf(_shown.transform) + " [button]");
                    else if (null != _shown.GetComponent<Toggle>())
                        Console.WriteLine("  " + PathOf(_shown.transform) + (_shown.GetComponent<Toggle>().isOn ? " [on]" : " [off]"));
                }
                return;
            case "click":
                if (null == _obj || null == _obj.GetComponent<Button>())
                {
                    Console.WriteLine("no active button named " + _arg);
                    return;
                }
                _obj.GetComponent<Button>().onClick.Invoke();
                break;
            case "toggle":
                if (null == _obj || null == _obj.GetComponent<Toggle>())
                {
                    Console.WriteLine("no active toggle named " + _arg);
                    return;
                }
                _obj.GetComponent<Toggle>().isOn = !_obj.GetComponent<Toggle>().isOn;
                break;
            case "key":
                if (false == Enum.TryParse(_arg, out KeyCode _key))
                {
                    Console.WriteLine("no key named " + _arg);
                    return;
                }
                // Held for the one following frame only, because Host.Frame clears keysDown at its
                // end.
                Input.keysDown.Add(_key);
                break;
            case "press":
            case "move":
            case "release":
                // Needs x then y in screen pixels. press sets down and held, move sets only held,
                // and release sets up and clears held. Down and up last one frame while held
                // stays, so press 100 0 then release 20 0 is an 80-pixel swipe to the left.
                Input.mousePosition = new Vector3(float.Parse(_words[1], CultureInfo.InvariantCulture), float.Parse(_words[2], CultureInfo.InvariantCulture), 0);
                Input.mouseButtonDown = "press" == _words[0];
                Input.mouseButtonUp = "release" == _words[0];
                Input.mouseButton = "release" != _words[0];
                break;
            case "video":
                // The activity reports a watched video to the object named in the last showVideo.
                string _call = AndroidJavaObject.calls.FindLast(_c => _c.StartsWith("showVideo "));
                GameObject _target = null == _call ? null : Find(_call.Substring("showVideo ".Length));
                if (null == _target)
                {
                    Console.WriteLine("no active object asked for a video");
                    return;
                }
                _target.SendMessage("videoCallBack");
                break;
            case "run":
                // Stands in for the gameplay that this code lacks: a run ends.
                if (false == resultDlg.transform.parent.gameObject.activeInHierarchy)
                {
                    Console.WriteLine("no run is being played");
                    return;
                }
                // Takes gold then score: run 120 3400 sets the run's gold to 120 and the saved
                // score to 3400 before the result dialog opens.
                XcSingleton<GameLogicMgr>.Instance.getGold = long.Parse(_words[1]);
                XcSingleton<GameInfoMgr>.Instance.gameData.SetScore(long.Parse(_words[2]));
                resultDlg.Open();
                break;
            default:
                Console.WriteLine("unknown input: " + _line);
                return;
        }
        Host.Frame(FrameTime);
    }
}

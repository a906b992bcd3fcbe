using UnityEngine;

/// <summary>
/// Loads assets from Resources.
/// </summary>
public class ResUtil
{
    public static TextAsset LoadTextAsset(string _path)
    {
        return Resources.Load<TextAsset>(_path);
    }

    public static Sprite LoadSprite(string _path)
    {
        return Resources.Load<Sprite>(_path);
    }

    // A copy of the prefab at path under parent; null where there is none.
    public static GameObject CreateGameObject(string _path, Transform _parent)
    {
        GameObject _prefab = Resources.Load<GameObject>(_path);

        if (null == _prefab)
            return null;

        return GameObject.Instantiate(_prefab, _parent);
    }
}

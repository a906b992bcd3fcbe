using UnityEngine;

/// <summary>
/// Base of the dialogs that open and close by activating their object.
/// </summary>
public class UIDlgActiveBase : MonoBehaviour
{
    public bool isOpen { get { return gameObject.activeSelf; } }

    //----------------------------------------------------------------
    void Awake()
    {
        AwakeLogic();
    }

    void Update()
    {
        UpdateLogic();
    }

    protected virtual void AwakeLogic()
    {
    }

    protected virtual void UpdateLogic()
    {
    }

    //----------------------------------------------------------------
    public virtual void Open()
    {
        gameObject.SetActive(true);
    }

    public virtual void Close()
    {
        gameObject.SetActive(false);
    }
}

using UnityEngine;

/// <summary>
/// A slot that shows and hides its object.
/// </summary>
public class UISlot : MonoBehaviour
{
    public virtual void Open()
    {
        gameObject.SetActive(true);
    }

    public virtual void Close()
    {
        gameObject.SetActive(false);
    }
}

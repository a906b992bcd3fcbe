using UnityEngine;

public class InputMgr
{
    // UI colliders are on the UI layer.
    private const int m_uiLayer = 5;

    public static bool IsCheckUIRect(Ray _ray)
    {
        return Physics.Raycast(_ray, Mathf.Infinity, 1 << m_uiLayer);
    }
}

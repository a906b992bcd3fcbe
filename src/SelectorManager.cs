using UnityEngine;

/// <summary>
/// The shop's character carousel: a horizontal swipe moves the selection one character.
/// </summary>
public class SelectorManager : MonoBehaviour
{
    // A press and release further apart than this is a swipe.
    private const float m_swipeLength = 50.0f;

    private int m_selectIndex = 0;
    private Vector3 m_pressPos;

    public int getSelectIndex { get { return m_selectIndex; } }

    //----------------------------------------------------------------
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            m_pressPos = Input.mousePosition;
            return;
        }

        if (false == Input.GetMouseButtonUp(0))
            return;

        float _moveX = Input.mousePosition.x - m_pressPos.x;

        if (m_swipeLength >= Mathf.Abs(_moveX))
            return;

        // A swipe to the left shows the next character.
        int _count = XcSingleton<TableMgr>.Instance.userTable.getList.Count;
        m_selectIndex = Mathf.Clamp(m_selectIndex + (0 > _moveX ? 1 : -1), 0, _count - 1);
    }
}

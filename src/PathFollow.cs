using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Uses scene gizmos to draw a closed loop through the child transforms in hierarchy order.
/// </summary>
public class PathFollow : MonoBehaviour
{
    private Color m_lineColor = new Color(0, 0, 0);

    public Color GetColor()
    {
        return m_lineColor;
    }

    private List<Transform> m_listNode = new List<Transform>();

    /// <summary>
    /// Collects the nodes once, since a built player draws no gizmos.
    /// </summary>
    private void Start()
    {
        OnDrawGizmos();
    }

    private void OnDrawGizmos()
    {
        Gizmos.color = m_lineColor;

        // The result includes this object's own transform, which is skipped below.
        Transform[] arrayNode = GetComponentsInChildren<Transform>();

        // The list is rebuilt at start and on each draw, so the getters see the last collection.
        m_listNode.Clear();

        for (int i = 0; i < arrayNode.Length; ++i)
        {
            if (arrayNode[i] != transform)
            {
                m_listNode.Add(arrayNode[i]);
            }
        }

        for(int i = 0; i < m_listNode.Count; ++i)
        {
            // Draw till the last node
            if(i < m_listNode.Count - 1)
            {
                Gizmos.DrawLine(m_listNode[i].position,
                                m_listNode[i + 1].position);

                // Drawing a sphere
                // Only visible when in scene
                Gizmos.DrawWireSphere(m_listNode[i].position, 0.1f);
            }
            // On the last node
            else
            {
                // Going back to the starting point
                Gizmos.DrawLine(m_listNode[i].position,
                    m_listNode[0].position);

                // Drawing a sphere
                // Only visible when in scene
                Gizmos.DrawWireSphere(m_listNode[i].position, 0.1f);
            }
        }
    }

    public Transform GetListItem(int pos)
    {
        // Throws when pos is outside 0 to GetItemNumber() - 1.
        return m_listNode[pos];
    }

    public int GetItemNumber()
    {
        return m_listNode.Count;
    }
}

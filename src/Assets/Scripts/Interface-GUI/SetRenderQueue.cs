using UnityEngine;

/// <summary>
/// Sets the render queue values of this object's materials.
/// </summary>

[AddComponentMenu("Rendering/SetRenderQueue")]
public class SetRenderQueue : MonoBehaviour
{
	/// <summary>
	/// 3000 is Unity's Transparent queue.
	/// </summary>
	[SerializeField] protected int[] m_queues = new int[] { 3000 };
	
	protected void Update()
	{
        // Reapplied every frame, so queues changed elsewhere are overwritten.
        Material[] materials = GetComponent<Renderer>().materials;

        // Paired by index. Materials beyond m_queues keep their queue, and extra queue values are
        // ignored.
        for (int i = 0; i < materials.Length && i < m_queues.Length; i++)
        {
            materials[i].renderQueue = m_queues[i];
        }
    }
}

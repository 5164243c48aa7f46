/*
 * Base for scope indicators; Hide destroys the whole object after a delay.
 */
using UnityEngine;

public abstract class ScopeVisualizer : MonoBehaviour
{
    public void Hide(float delay) {
        Destroy(gameObject, delay);
    }
    
    public abstract void Show();
}

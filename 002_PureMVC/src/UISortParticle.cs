/*
 * Every frame, copies the render queue of a target NGUI widget's draw call, offset by one, onto
 * all materials of the renderers under this object, so the effects sort directly behind or in
 * front of that widget.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("UISort/UISortParticle")]
public class UISortParticle : MonoBehaviour
{
    public UIWidget widgetTarget;

    [System.NonSerialized]
    private List<Renderer> m_renderer;

    public bool infrontOfMe = true;

    void Awake()
    {
        // Inactive children are included, but renderers added after Awake are never updated.
        m_renderer = new List<Renderer>(GetComponentsInChildren<Renderer>(true));
    }

    void LateUpdate()
    {
        if (widgetTarget != null && widgetTarget.drawCall != null)
        {
            // With infrontOfMe set and a draw-call queue of 3000, the particles get 2999, draw
            // first, and the widget covers them.
            int rq = infrontOfMe ? widgetTarget.drawCall.renderQueue - 1 : widgetTarget.drawCall.renderQueue + 1;

            foreach (Renderer renderer in m_renderer)
            {
                Material[] materials = renderer.materials;
                foreach (Material mat in materials)
                {
                    mat.renderQueue = rq;
                }
            }
        }
    }
}
